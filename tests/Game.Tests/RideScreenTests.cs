/*
 * Each test builds a fresh player, seeds levels and Mission, loads endlessMode or knockout,
 * switches off traffic and pickups, presses the start arrow and rides 20 frames. Rider and Track
 * look the player up on every use because reloads replace it, while static counters such as
 * trackEndless.checkPoints and endlessmodeControl.score survive loads and are set directly to jump
 * ahead.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Time mode, pause, game over, level complete and the missions of the Harley ride.
public class RideScreenTests
{
	static endlessmodeControl Rider { get { return GameObject.FindGameObjectWithTag ("Player").GetComponent<endlessmodeControl> (); } }
	static trackEndless Track { get { return Rider.GetComponent<trackEndless> (); } }

	static void Ride (string scene, int levels, int mission = 0)
	{
		Play.Start ("splash");
		PlayerPrefs.SetInt ("levels", levels);
		PlayerPrefs.SetInt ("Mission", mission);
		Engine.Load (scene);
		Engine.Frames (3);
		GameObject.Find ("traffic").SetActive (false);
		GameObject.Find ("pickups").SetActive (false);
		Play.Press ("arrow");
		Engine.Frames (20);
	}

	static void RideTo (float z)
	{
		for (int i = 0; i < 200 && Rider.transform.position.z < z; i++) Engine.Frames (25);
		Engine.Frames (10);
	}

	[Fact]
	public void TimeModeCountsDownAndEachCheckpointAddsTime ()
	{
		Ride ("endlessMode", 1);
		Assert.True (Play.Shows ("timeBar"));
		// The timer starts at 50 and at least 0.4 s (20 frames at 50 fps) has run, so it reads
		// between 48 and 49.6.
		Assert.InRange (Track.timer, 48f, 49.6f);
		RideTo (-20);
		Assert.Equal (1, trackEndless.checkPoints);
		// Reaching the first checkpoint at z -20 lifts the timer to 70 to 74, above the 50 it
		// began with.
		Assert.InRange (Track.timer, 70f, 74f);
		Assert.Contains (Engine.Objects (), g => g.GetComponent<TextMesh> () != null && g.GetComponent<TextMesh> ().text == "Checkpoint 1 cleared");
		Play.NoExceptions ();
	}

	[Fact]
	public void TheFifthCheckpointClearsTheLevelAndUnlocksKnockout ()
	{
		Ride ("endlessMode", 1, 7);
		// Mission 7 with a fifth checkpoint: next resets Mission to 1 and levels to 0 and loads
		// knockout.
		trackEndless.checkPoints = 4;
		RideTo (-20);
		Engine.Frames (100);
		Assert.Equal ("LevelComplete", endlessmodeGraphics.gameMode);
		Assert.Equal ("True", Play.Pref ("knockoutunlock"));
		Play.Press ("nextStyle");
		Assert.Equal ("1", Play.Pref ("Mission"));
		Assert.Equal ("0", Play.Pref ("levels"));
		Engine.Frames (10);
		Assert.Equal ("knockout", Application.loadedLevelName);
		Play.NoExceptions ();
	}

	[Fact]
	public void ASecondTimeRideAfterAClearedOneStartsAtItsStartLine ()
	{
		Ride ("endlessMode", 1);
		// With two preset, three more checkpoints clear the level; a new time ride must then start
		// again from 0 checkpoints and 50 seconds.
		trackEndless.checkPoints = 2;
		for (int i = 0; i < 200 && endlessmodeGraphics.gameMode == "Idle"; i++) Engine.Frames (25);
		Assert.Equal ("LevelComplete", endlessmodeGraphics.gameMode);
		Play.Press ("menuStyle");
		Engine.Frames (2);
		Play.Press ("timeMode");
		Engine.Frames (20);
		Assert.True (Play.Shows ("arrow"));
		Assert.Equal (0, trackEndless.checkPoints);
		Assert.Equal (50f, Track.timer);
		Play.NoExceptions ();
	}

	[Fact]
	public void WhenTheTimeRunsOutTheGameIsOver ()
	{
		Ride ("endlessMode", 1);
		// Half a second left runs out within 40 frames (0.8 s), showing TimeOverTex rather than
		// crashTex.
		Track.timer = 0.5f;
		Engine.Frames (40);
		Assert.Equal ("GameOver", endlessmodeGraphics.gameMode);
		Assert.True (Play.Shows ("TimeOverTex"));
		Assert.False (Play.Shows ("crashTex"));
		Play.NoExceptions ();
	}

	[Fact]
	public void PauseShowsTheStatsBanksTheScoreAndResumesOrLeaves ()
	{
		Ride ("endlessMode", 0);
		PlayerPrefs.SetInt ("cash", 0);
		endlessmodeControl.score = 120;
		Play.Press ("pauseStyle");
		Assert.Equal ("Pause", endlessmodeGraphics.gameMode);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Play.Shows ("pausedText"));
		Assert.Equal ("120", Play.Pref ("cash"));
		float z = Rider.transform.position.z;
		Engine.Frames (20);
		// timeScale 0 freezes the rider: 20 frames leave z unchanged.
		Assert.Equal (z, Rider.transform.position.z);
		Play.Press ("resumeStyle");
		Engine.Frames (20);
		Assert.True (Rider.transform.position.z > z);
		endlessmodeControl.score = 150;
		Play.Run ("key Escape");
		Assert.Equal ("Pause", endlessmodeGraphics.gameMode);
		// The second pause writes 150, not 120 + 150, so banking does not add to the stored pref.
		Assert.Equal ("150", Play.Pref ("cash"));
		Play.Run ("key Escape");
		Assert.Equal ("Idle", endlessmodeGraphics.gameMode);
		Play.Press ("pauseStyle");
		Play.Press ("newGameStyle");
		Engine.Frames (2);
		Assert.Equal ("endlessMode", Application.loadedLevelName);
		Assert.True (Play.Shows ("arrow"));
		Play.Press ("arrow");
		Engine.Frames (5);
		Play.Press ("pauseStyle");
		Play.Press ("menuStyle");
		Engine.Frames (2);
		Assert.Equal ("bikeSelectLevel 2", Application.loadedLevelName);
		Assert.True (Play.Shows ("timeMode"));
		Play.NoExceptions ();
	}

	[Fact]
	public void GameOverOffersRateUsMenuAndRetry ()
	{
		Ride ("endlessMode", 0);
		// Eleven hits already taken; tilting left for 100 frames ends in a crash and GameOver.
		Rider.attackCount = 11;
		Engine.Tilt (-1);
		Engine.Frames (100);
		Assert.Equal ("GameOver", endlessmodeGraphics.gameMode);
		Assert.True (Play.Shows ("crashTex"));
		Engine.TakeLog ();
		Play.Press ("rateUs");
		// The "url: " line is what Application.OpenURL logs here.
		Assert.Contains ("url: ", Engine.TakeLog ());
		Play.Press ("retryStyle");
		Engine.Frames (2);
		Assert.Equal ("Idle", endlessmodeGraphics.gameMode);
		Assert.True (Play.Shows ("arrow"));
		Play.NoExceptions ();
	}

	[Fact]
	public void AClearedMissionAdvancesUnlocksAndKeepsTheHighScore ()
	{
		Ride ("knockout", 0, 1);
		PlayerPrefs.SetInt ("high", 10);
		endlessmodeControl.score = 70;
		RideTo (975);
		Engine.Frames (100);
		Assert.Equal ("LevelComplete", endlessmodeGraphics.gameMode);
		// A score of 70 beats the stored high of 10, so both high and score become 70.
		Assert.Equal ("70", Play.Pref ("high"));
		Assert.Equal ("70", Play.Pref ("score"));
		Play.Press ("nextStyle");
		Assert.True (Play.Shows ("text2"));
		// nextStyle writes Mission 2 and LevelaClear, then reloads knockout.
		Assert.Equal ("2", Play.Pref ("Mission"));
		Assert.Equal ("True", Play.Pref ("LevelaClear"));
		Engine.Frames (10);
		Assert.Equal ("knockout", Application.loadedLevelName);
		Assert.True (Play.Shows ("arrow"));
		Play.NoExceptions ();
	}

	[Fact]
	public void TheSixthMissionUnlocksAndStartsTheEndlessRide ()
	{
		Ride ("knockout", 0, 6);
		RideTo (975);
		Engine.Frames (100);
		Play.Press ("nextStyle");
		Engine.Frames (2);
		// Clearing mission 6 sets endlessunlock and Mission 7 and loads endlessMode.
		Assert.Equal ("True", Play.Pref ("endlessunlock"));
		Assert.Equal ("7", Play.Pref ("Mission"));
		Assert.Equal ("endlessMode", Application.loadedLevelName);
		Play.NoExceptions ();
	}

	[Fact]
	public void ALevelCompleteOffersReplayAndMenu ()
	{
		Ride ("knockout", 0, 2);
		RideTo (975);
		Engine.Frames (100);
		Play.Press ("replayStyle");
		Engine.Frames (2);
		Assert.Equal ("knockout", Application.loadedLevelName);
		// Replay keeps Mission 2; menu from the complete screen goes to bike selection.
		Assert.Equal ("2", Play.Pref ("Mission"));
		Assert.True (Play.Shows ("arrow"));
		Play.Press ("arrow");
		RideTo (975);
		Engine.Frames (100);
		Play.Press ("menuStyle");
		Engine.Frames (2);
		Assert.Equal ("bikeSelectLevel 2", Application.loadedLevelName);
		Play.NoExceptions ();
	}
}
