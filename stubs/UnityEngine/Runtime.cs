// Stand-in for Unity's Input, Time, Screen, Application, PlayerPrefs and Debug, fed and read by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape, Space, Return, LeftArrow, RightArrow, UpArrow, DownArrow }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
		public int fingerId { get; internal set; }
	}

	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static Vector3 acceleration { get; internal set; }
		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone (); } }
		public static Touch GetTouch (int i) { return current [i]; }
		public static bool GetKeyDown (KeyCode k) { return keysDown.Contains (k); }
		public static float GetAxis (string name) { float v; return axes.TryGetValue (name, out v) ? v : 0; }
		public static float GetAxisRaw (string name) { return Math.Sign (GetAxis (name)); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeSinceLevelLoad { get { return time - Engine.levelLoadedAt; } }
	}

	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public static class Screen
	{
		/// <summary>
		/// The size stays 1280 by 720 until the host sets it, unlike Unity, which reports the real
		/// screen.
		/// </summary>
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		internal float progressValue;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		public float progress { get { return progressValue; } }
	}

	public static class Application
	{
		public static bool isEditor { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get { return Engine.SceneIndex (loadedLevelName); } }
		public static void LoadLevel (string name) { Engine.RequestLoad (name); }
		public static void LoadLevel (int index) { Engine.RequestLoad (Engine.SceneName (index)); }
		public static AsyncOperation LoadLevelAsync (string name) { return Engine.LoadAsync (name); }
		/// <summary>
		/// Only logs the link as a "url: " line, whereas Unity's OpenURL opens it in the system
		/// browser.
		/// </summary>
		public static void OpenURL (string url) { Engine.Log ("url: " + url); }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Log ("debug: " + message); }
		/// <summary>
		/// Both DrawRay overloads are empty here, whereas Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	// Kept in a file (the PLAYERPREFS environment variable, else playerprefs.txt) so progress lasts between runs.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static bool dirty;
		internal static string path;

		static Dictionary<string, string> Values ()
		{
			if (values != null) return values;
			values = new Dictionary<string, string> ();
			if (path == null) path = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.txt";
			if (File.Exists (path))
				foreach (string line in File.ReadAllLines (path)) {
					int eq = line.IndexOf ('=');
					if (eq > 0) values [line.Substring (0, eq)] = line.Substring (eq + 1);
				}
			return values;
		}
		internal static void Use (string file) { path = file; values = null; }
		internal static IDictionary<string, string> All () { return Values (); }

		public static void SetInt (string key, int v) { Values () [key] = "i:" + v; dirty = true; }
		/// <summary>
		/// Newlines become spaces here, unlike Unity, which stores the string as given.
		/// </summary>
		public static void SetString (string key, string v) { Values () [key] = "s:" + v.Replace ("\n", " "); dirty = true; }
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int def)
		{
			string v;
			return Values ().TryGetValue (key, out v) && v.StartsWith ("i:") ? int.Parse (v.Substring (2)) : def;
		}
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string def)
		{
			string v;
			return Values ().TryGetValue (key, out v) && v.StartsWith ("s:") ? v.Substring (2) : def;
		}
		internal static void Flush () { if (dirty) Save (); }
		public static void Save ()
		{
			dirty = false;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> kv in Values ()) lines.Add (kv.Key + "=" + kv.Value);
			File.WriteAllLines (path, lines);
		}
	}
}
