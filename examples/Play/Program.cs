// The start: does Unity's part. Builds the scenes, loads the splash, runs the frames, feeds the
// player's taps and keys in from standard input (one command a line) and prints what the game shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Printed for any unknown command and whenever a command's arguments are missing or fail to
	/// parse.
	/// </summary>
	const string Usage = "commands: frames N | tap X Y | hold X Y N | press STYLE [K] | key NAME | axis NAME V | tilt X | scene NAME | screen | find NAME | prefs | log | seed N | size W H";

	public static void Main ()
	{
		Scenes.Register ();
		Engine.Load ("splash");
		Engine.Frames (3);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			// Skipping blank lines keeps w[0] in Run present, since a trimmed line that is not
			// empty always has a first word.
			if (line.Length == 0) continue;
			// A missing argument (w[1] past the end of the array), a bad number, an int out of
			// range or an unknown key name prints the usage instead of ending the loop. The try
			// also covers the foreach, so errors raised while Screen or Find are being iterated
			// are caught too.
			try {
				foreach (string output in Run (line)) Console.WriteLine (output);
			} catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine (Usage);
			}
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float F (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	public static IEnumerable<string> Run (string line)
	{
		string[] w = line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// rest keeps the inner spaces, so "scene" and "find" accept names with spaces: "find Main
		// Camera" gives "Main Camera".
		string rest = line.Substring (w [0].Length).Trim ();
		switch (w [0]) {
		case "frames": Engine.Frames (int.Parse (w [1])); break;
		case "tap": Engine.Tap (F (w [1]), F (w [2])); break;
		case "hold": Engine.Hold (F (w [1]), F (w [2]), int.Parse (w [3])); break;
		case "press":
			GUIRecord b = Scenes.Button (w [1], w.Length > 2 ? int.Parse (w [2]) : 1);
			if (b == null) return new string[] { "no button " + w [1] + " on the screen" };
			// Taps the button's centre: a rect at x 100 with width 40 is tapped at x 120.
			Engine.Tap (b.rect.x + b.rect.width / 2, b.rect.y + b.rect.height / 2);
			break;
		// Case is ignored, so "space" matches KeyCode.Space; an unknown name throws
		// ArgumentException, which prints the usage.
		case "key": Engine.Key ((KeyCode)Enum.Parse (typeof(KeyCode), w [1], true)); break;
		case "axis": Engine.Axis (w [1], F (w [2])); break;
		case "tilt": Engine.Tilt (F (w [1])); break;
		// The extra frame lets the new scene's behaviours run Start and a first Update before the
		// next command is read.
		case "scene": Engine.Load (rest); Engine.Frames (1); break;
		case "screen": return Screen ();
		case "find": return Find (rest);
		case "prefs":
			List<string> p = new List<string> ();
			// Each value loses its first two characters, and sorting keeps the output order fixed
			// from run to run.
			foreach (KeyValuePair<string, string> kv in Engine.Prefs ()) p.Add (kv.Key + " = " + kv.Value.Substring (2));
			p.Sort ();
			return p;
		// TakeLog clears the log, so each "log" shows only what came after the previous one.
		case "log": return Engine.TakeLog ();
		case "seed": Engine.Seed (int.Parse (w [1])); break;
		case "size": Engine.Size (int.Parse (w [1]), int.Parse (w [2])); break;
		default: return new string[] { Usage };
		}
		return new string[0];
	}

	static IEnumerable<string> Screen ()
	{
		yield return "scene " + Application.loadedLevelName + ", time " + Time.time.ToString ("F2", CultureInfo.InvariantCulture);
		foreach (GUIRecord r in Engine.ScreenRecord ()) yield return "  " + r;
		foreach (GameObject g in Engine.Objects ()) {
			// Inactive objects are left out; an active object can give both a text line and a GUI
			// texture line.
			if (!g.activeInHierarchy) continue;
			TextMesh t = g.GetComponent<TextMesh> ();
			if (t != null) yield return "  text " + g.name + " \"" + t.text + "\"";
			GUITexture gt = g.GetComponent<GUITexture> ();
			if (gt != null && gt.enabled && gt.texture != null) yield return "  guitexture " + g.name + " " + gt.texture.name;
		}
	}

	static IEnumerable<string> Find (string name)
	{
		GameObject g = GameObject.Find (name);
		if (g == null) {
			// There is no break, so the last scene object with that name wins; this scan also
			// covers inactive objects.
			foreach (GameObject o in Engine.Objects ()) if (o.name == name) g = o;
			if (g == null) { yield return "no object " + name; yield break; }
		}
		yield return g.name + " at " + g.transform.position + (g.activeInHierarchy ? " active" : " inactive") + ", tag " + g.tag;
		foreach (Component c in Engine.Components (g)) {
			List<string> fields = new List<string> ();
			foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				object v = f.GetValue (c);
				// Array fields are skipped, which keeps each component to one line.
				if (v is Array) continue;
				// A destroyed Unity object tests false, so it is shown as null rather than by its
				// name.
				fields.Add (f.Name + "=" + (v is UnityEngine.Object && !(UnityEngine.Object)v ? "null" : v));
			}
			if (c is Animation) fields.Add ("playing=" + Engine.Playing ((Animation)c));
			yield return "  " + c.GetType ().Name + (fields.Count > 0 ? ": " + string.Join (", ", fields) : "");
		}
	}
}
