using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the example with the given saved PlayerPrefs and fails the test on any
/// logged error.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.GetTempFileName();

	/// <summary>Saved PlayerPrefs as "key=value" pairs: an int, a float with a dot, else a string.</summary>
	protected void Launch(params string[] saved)
	{
		File.WriteAllLines(prefs, saved.Select(s => s.Split('=')).Select(kv => kv[0]
			+ (int.TryParse(kv[1], out _) ? "\tint\t" : float.TryParse(kv[1], out _) ? "\tfloat\t" : "\tstring\t") + kv[1]));
		Relaunch();
	}

	protected static string Today => DateTime.Today.ToShortDateString();

	protected void Relaunch() => Example.Start(prefs);

	/// <summary>Straight into an endless run with the tutorial done.</summary>
	protected void StartEndless(params string[] saved)
	{
		Launch(saved.Append("Tutorial=1").ToArray());
		Run("send UI/PanelManager ClickStart", "send UI/PanelManager ClickPlay", "wait 0.3");
	}

	/// <summary>Challenge mode into level index (0-9).</summary>
	protected void StartLevel(int index, params string[] saved)
	{
		Launch(saved.Append("Tutorial=1").ToArray());
		Run("send UI/PanelManager ClickChallenge", "send UI/PanelManager ClickPlay",
			"send UI/PanelManager/ChallengePanel/Levels/" + index + " OnClick", "send UI/PanelManager StartChallenge", "wait 0.2");
	}

	protected static string Run(params string[] commands) => string.Concat(commands.Select(Example.Run));
	protected static GameObject At(string path) => GameObject.Find(path);
	protected static string Label(string path) => At("UI/PanelManager/" + path).GetComponent<UILabel>().text;
	protected static Player P => Player.self;

	protected static string[] Panels()
	{
		Transform t = PanelManager.self.transform;
		return Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).Select(c => c.name).ToArray();
	}

	/// <summary>Enters the active object with T nearest the player, by its parent/name path.</summary>
	protected static GameObject EnterNearest<T>() where T : Component
	{
		GameObject go = Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<T>() != null)
			.OrderBy(o => Vector3.Distance(o.transform.position, P.transform.position)).First();
		Run("enter \"" + go.transform.parent.name + "/" + go.name + "\"");
		return go;
	}

	protected static string Pref(string key) =>
		Engine.Prefs.TryGetValue(key, out object v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : null;

	public void Dispose()
	{
		File.Delete(prefs);
		Assert.True(Engine.Errors == 0, string.Join("\n", Engine.Log.Where(l => l.StartsWith("ERROR"))));
	}
}
