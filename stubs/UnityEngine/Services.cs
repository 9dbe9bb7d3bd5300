// Stand-in for Unity's static services: Time (a simulated clock), Input (fed by the host), Debug
// (into Engine.Log), PlayerPrefs (kept in a file the host names), Application, Screen,
// RenderSettings and LayerMask.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
	}

	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Escape, Space, Return, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount => touches.Length;
		public static Vector3 acceleration { get; internal set; }
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log.Add(message == null ? "Null" : message.ToString());

		public static void LogError(object message)
		{
			Engine.Errors++;
			Engine.Log.Add("ERROR " + message);
		}
	}

	/// <summary>Values live in memory and are written to the host's file on every change.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Load(string path)
		{
			values.Clear();
			file = path;
			if (path == null || !File.Exists(path)) return;
			foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t', 3)).Where(f => f.Length == 3))
			{
				values[f[0]] = f[1] == "int" ? int.Parse(f[2], CultureInfo.InvariantCulture)
					: f[1] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
			}
		}

		static void Set(string key, object value)
		{
			values[key] = value;
			if (file == null) return;
			File.WriteAllLines(file, values.OrderBy(p => p.Key, System.StringComparer.Ordinal).Select(p =>
				p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t"
				+ System.Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);

		public static void DeleteAll()
		{
			values.Clear();
			if (file != null) File.WriteAllText(file, "");
		}
	}

	public enum RuntimePlatform { OSXEditor, Android }

	public static class Application
	{
		/// <summary>
		/// Fixed to Android in this stub whatever the host runs on; Unity reports the platform
		/// actually running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;

		/// <summary>The registered scene is built at the start of the next frame.</summary>
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			if (!Engine.HasScene(levelName))
			{
				Debug.LogError("Level '" + levelName + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			AsyncOperation operation = new AsyncOperation();
			Engine.loads.Add((levelName, operation));
			return operation;
		}

		/// <summary>
		/// Only logs "OpenURL " plus the URL here, which the tests match in Engine.Log; Unity opens
		/// the URL.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			// Only logs and raises a flag for the host in this stub; Unity's Quit closes the
			// running player.
			Engine.QuitRequested = true;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class RenderSettings
	{
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; }
		public static Color fogColor { get; set; }
	}

	/// <summary>The project's layers: Unity's built-in ones and "Player" at 8.</summary>
	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player" };
		public static int NameToLayer(string layerName) => layerName == "" ? -1 : System.Array.IndexOf(names, layerName);
	}
}
