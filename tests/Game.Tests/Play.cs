// Drives the game through the example's scene builders and commands, as a player at the start would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public static class Play
{
	/// <summary>
	/// Path of the current run's prefs file, handed out by PrefsFile so a later Start can reload
	/// it.
	/// </summary>
	static string prefs;

	// A new player: no saved progress, the splash loaded and passed.
	public static void Start (string scene = "splash", string prefsFile = null)
	{
		// Without a file a new temporary one is emptied, so the player starts with no progress; a
		// given file keeps what it holds.
		prefs = prefsFile ?? Path.GetTempFileName ();
		if (prefsFile == null) File.WriteAllText (prefs, "");
		Engine.UsePrefs (prefs);
		Scenes.Register ();
		// Statics outlive scenes and earlier tests, so each is reset here; seed and frame rate are
		// fixed so runs match.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		bikeSelection.bikeCount = 1;
		bikeSelection.GameMode = false;
		MainMenuScript.helpbool = false;
		Engine.Tilt (0);
		Engine.Seed (1);
		Engine.FrameRate (50);
		Engine.Load (scene);
		Engine.Frames (3);
		Engine.TakeLog ();
	}

	public static string PrefsFile { get { return prefs; } }

	public static List<string> Run (string line) { return Program.Run (line).ToList (); }

	public static void Press (string style, int k = 1)
	{
		List<string> r = Run ("press " + style + " " + k);
		Assert.True (r.Count == 0, string.Join ("\n", r) + "\n" + string.Join ("\n", Run ("screen")));
	}

	public static bool Shows (string name) { return Scenes.Button (name, 1) != null || Engine.ScreenRecord ().Any (r => r.texture == name); }

	/// <summary>
	/// Strips the two-character type tag PlayerPrefs stores, so SetInt (key, 4) reads back as "4";
	/// a missing key gives null.
	/// </summary>
	public static string Pref (string key) { string v; return Engine.Prefs ().TryGetValue (key, out v) ? v.Substring (2) : null; }

	public static string Texture (string obj) { return GameObject.Find (obj).renderer.material.mainTexture.name; }

	public static void NoExceptions ()
	{
		List<string> errors = Engine.TakeLog ().Where (l => l.StartsWith ("exception")).ToList ();
		Assert.True (errors.Count == 0, string.Join ("\n", errors));
	}
}
