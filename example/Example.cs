using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The engine's part: loads the scenes, then hands each command, a player's tap, key, swipe, tilt or
/// trigger, to the game and prints the log lines it caused.
/// </summary>
public static class Example
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "prefs.txt");
		Console.Write(string.Concat(Engine.Log.Select(l => "  " + l + "\n")) + Screen());
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Console.WriteLine("> " + line);
			Console.Write(Run(line));
		}
	}

	/// <summary>Starts the game afresh, with PlayerPrefs kept in prefsPath, and runs its first frame.</summary>
	public static void Start(string prefsPath)
	{
		Engine.Reset(prefsPath);
		Scenes.Register();
		Engine.LoadScene("main");
		Engine.Frame();
	}

	/// <summary>Runs one command; returns the log lines it caused, then what it prints.</summary>
	public static string Run(string line)
	{
		int logged = Engine.Log.Count;
		string shown;
		try { shown = Execute(Split(line)); }
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			shown = "bad command: " + line + "\n";
		}
		return string.Concat(Engine.Log.Skip(logged).Select(l => "  " + l + "\n")) + shown;
	}

	static string Execute(string[] a)
	{
		switch (a[0])
		{
			case "wait":
				Engine.Wait(Number(a[1]));
				return "";
			case "send":
				GameObject target = Engine.FindAll(a[1]).FirstOrDefault();
				if (target == null) return "nothing active at " + a[1] + "\n";
				target.SendMessage(a[2], a.Length > 3 ? Argument(a[3]) : null);
				return "";
			case "key":
				Engine.PressKey(Enum.Parse<KeyCode>(a[1], true));
				return "";
			case "swipe":
				// One finger down, halfway, all the way, then lifted: a frame each.
				Vector2 from = new Vector2(400, 240), by = new Vector2(Number(a[1]), Number(a[2]));
				for (int i = 0; i < 3; i++)
				{
					Engine.SetTouches(from + by * (i / 2f));
					Engine.Frame();
				}
				Engine.SetTouches();
				Engine.Frame();
				return "";
			case "tilt":
				Engine.Tilt(Number(a[1]));
				return "";
			case "enter":
				// Where several objects share the path, the one nearest the player is entered.
				Vector3 at = Player.self.transform.position;
				GameObject trigger = Engine.FindAll(a[1]).OrderBy(go => Vector3.Distance(go.transform.position, at)).FirstOrDefault();
				return trigger != null && Engine.Enter(trigger, Player.self.gameObject) ? "" : "no active trigger at " + a[1] + "\n";
			case "screen":
				return Screen();
			case "prefs":
				return string.Concat(Engine.Prefs.OrderBy(p => p.Key, StringComparer.Ordinal)
					.Select(p => p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture) + "\n"));
			default:
				return "unknown command: " + a[0] + "\n";
		}
	}

	/// <summary>Words split on spaces; double quotes keep a path with spaces together.</summary>
	static string[] Split(string line)
	{
		var words = new List<string>();
		bool quoted = false;
		var word = new StringBuilder();
		foreach (char c in line.Trim() + " ")
		{
			if (c == '"') quoted = !quoted;
			else if (c == ' ' && !quoted)
			{
				if (word.Length > 0) words.Add(word.ToString());
				word.Clear();
			}
			else word.Append(c);
		}
		return words.Count > 0 ? words.ToArray() : new[] { "" };
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static object Argument(string s)
	{
		if (bool.TryParse(s, out bool b)) return b;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
		return s;
	}

	/// <summary>The panels shown with their labels, the player, the camera and the live road pieces.</summary>
	public static string Screen()
	{
		var sb = new StringBuilder();
		var shown = new List<Transform>();
		Transform panels = PanelManager.self.transform;
		for (int i = 0; i < panels.childCount; i++) shown.Add(panels.GetChild(i));
		shown.Add(LoadingPanel.self.loadingDialog.transform);
		shown.Add(GameObject.Find("/UI/Daily/DailyTween")?.transform);
		foreach (Transform panel in shown.Where(t => t != null && t.gameObject.activeInHierarchy))
		{
			sb.AppendLine("panel " + panel.name);
			Labels(panel, "", sb);
		}
		Player p = Player.self;
		sb.AppendLine(FormattableString.Invariant(
			$"player {p.gameState} at {p.transform.position} coins {p.attribute.CurCoin} score {(int)p.attribute.CurScore} distance {(int)p.attribute.CurDistance} lives {Data.self.Life}"));
		sb.AppendLine("camera at " + Camera.main.transform.position);
		sb.AppendLine("roads: " + string.Join(", ", Engine.Objects
			.Where(go => go.activeInHierarchy && go.transform.parent == null && go.GetComponent<RoadUtil>() != null)
			.Select(go => go.name + " " + go.transform.position)));
		return sb.ToString();
	}

	static void Labels(Transform t, string path, StringBuilder sb)
	{
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (!child.gameObject.activeSelf) continue;
			UILabel label = child.GetComponent<UILabel>();
			if (label != null) sb.AppendLine("  " + path + child.name + ": " + label.text);
			Labels(child, path + child.name + "/", sb);
		}
	}
}
