/*
 * Tests of the splash, main menu, bike selection and mode choice screens, driven as a player
 * pressing named buttons through Play. Each test begins with Play.Start on an empty prefs file, so
 * progress comes only from prefs the test sets; handing Play.PrefsFile back to Play.Start reloads
 * the same file to check what a later run keeps. GameModeTests follows each choice into the scene
 * it loads and checks the prefs carried over, such as levels, bikeMesh and Mission.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartShowsTheMainMenuWithItsRidingBikesAndMusic ()
	{
		Play.Start ("splash");
		// 100 frames are two seconds at 50 fps; the splash has given way to mainMenu3 within them.
		Engine.Frames (100);
		Assert.Equal ("mainMenu3", Application.loadedLevelName);
		Assert.True (Play.Shows ("playButton"));
		Assert.Equal (1, menuBike2.count);
		Assert.Equal ("biker_t01", Play.Texture ("bike2/biker-v3"));
		Assert.True (GameObject.Find ("road").transform.position.z < -20);
		Assert.NotEqual (0f, GameObject.Find ("bike3/wheelFL").transform.localEulerAngles.z);
		Play.Start ("mainMenu3");
		Assert.True (GameObject.Find ("music").audio.isPlaying);
		Play.NoExceptions ();
	}

	[Fact]
	public void MusicStaysOffWhileHelpIsShown ()
	{
		Play.Start ("mainMenu3");
		Play.Press ("helpButton");
		Assert.True (Play.Shows ("helpTexture"));
		Assert.False (Play.Shows ("playButton"));
		// helpbool is static and only Play.Start resets it, so it survives this reload and the
		// music must stay off.
		Engine.Load ("mainMenu3");
		Engine.Frames (2);
		Assert.False (GameObject.Find ("music").audio.isPlaying);
		Play.Press ("backButton");
		Assert.True (Play.Shows ("playButton"));
	}

	[Fact]
	public void SoundOffIsKeptAndMutesTheNextScenesAndOnUnmutes ()
	{
		Play.Start ("mainMenu3");
		Play.Press ("soundOnButton");
		Assert.Equal ("1", Play.Pref ("SoundOff"));
		Assert.Equal (0f, AudioListener.volume);
		Play.Press ("playButton");
		Engine.Frames (2);
		Assert.Equal ("bikeSelectLevel 2", Application.loadedLevelName);
		Assert.Equal (0f, AudioListener.volume);
		Play.Press ("nextBtn");
		Assert.Contains ("sound: btnclickSound (muted)", Engine.TakeLog ());
		// Play.Start sets the volume back to 1 before loading, so the 0 here can only come from
		// the kept SoundOff pref.
		Play.Start ("mainMenu3", Play.PrefsFile);
		Assert.Equal (0f, AudioListener.volume);
		Play.Press ("soundOffButton");
		Assert.Equal ("0", Play.Pref ("SoundOff"));
		Assert.Equal (1f, AudioListener.volume);
	}

	[Fact]
	public void FirstBikeSelectionSetsTheDefaultSkins ()
	{
		Play.Start ("bikeSelectLevel 2");
		Assert.Equal ("1", Play.Pref ("harleybike"));
		Assert.Equal ("1", Play.Pref ("harleybikerfat"));
		Assert.Equal ("bike_t1", Play.Texture ("harley/bike_body"));
		Assert.Equal ("biker_t03", Play.Texture ("harley/biker_fat-01"));
		Assert.Contains ("showcase", Engine.Playing (GameObject.Find ("harley").animation));
		Play.NoExceptions ();
	}

	[Fact]
	public void NextAndBackSwitchBetweenTheHarleyAndTheHeavyBike ()
	{
		Play.Start ("bikeSelectLevel 2");
		Play.Press ("nextBtn");
		Assert.Null (GameObject.Find ("harley"));
		Assert.NotNull (GameObject.Find ("heavy"));
		Play.Press ("backBtn");
		Assert.NotNull (GameObject.Find ("harley"));
		Assert.Null (GameObject.Find ("heavy"));
	}

	[Fact]
	public void SkinButtonsCycleWrapAroundAndAreKeptFromOneRunToTheNext ()
	{
		Play.Start ("bikeSelectLevel 2");
		// From skin 1, eight presses reach 9 (biker_t01); a ninth wraps to 1 (biker_t03), back
		// from 1 wraps to 9, and back again gives 8 (biker_t04).
		for (int i = 0; i < 8; i++) Play.Press ("bikerNextBtn");
		Assert.Equal ("biker_t01", Play.Texture ("harley/biker_fat-01"));
		Assert.Equal ("9", Play.Pref ("harleybikerfat"));
		Play.Press ("bikerNextBtn");
		Assert.Equal ("biker_t03", Play.Texture ("harley/biker_fat-01"));
		Play.Press ("bikerBackBtn");
		Assert.Equal ("biker_t01", Play.Texture ("harley/biker_fat-01"));
		Play.Press ("bikerBackBtn");
		Assert.Equal ("biker_t04", Play.Texture ("harley/biker_fat-01"));
		// The second bikerNextBtn on screen steps the bike body instead: harleybike goes to 2 and
		// the texture to bike_t2.
		Play.Press ("bikerNextBtn", 2);
		Assert.Equal ("2", Play.Pref ("harleybike"));
		Assert.Equal ("bike_t2", Play.Texture ("harley/bike_body"));
		Play.Press ("nextBtn");
		Play.Press ("bikerNextBtn", 2);
		Assert.Equal ("hcbr-3", Play.Texture ("heavy/bike_crb"));

		Play.Start ("bikeSelectLevel 2", Play.PrefsFile);
		Assert.Equal ("biker_t04", Play.Texture ("harley/biker_fat-01"));
		Assert.Equal ("bike_t2", Play.Texture ("harley/bike_body"));
	}

	[Fact]
	public void BackAndEscapeReturnToTheMainMenu ()
	{
		Play.Start ("bikeSelectLevel 2");
		Play.Press ("back");
		Engine.Frames (1);
		Assert.Equal ("mainMenu3", Application.loadedLevelName);
		Play.Start ("bikeSelectLevel 2");
		Play.Run ("key Escape");
		Engine.Frames (1);
		Assert.Equal ("mainMenu3", Application.loadedLevelName);
	}

	[Fact]
	public void LockedModesDoNothingUntilUnlocked ()
	{
		Play.Start ("bikeSelectLevel 2");
		// With nothing unlocked, endlessLock and objectivelock leave the scene as it was, with
		// timeMode still on show.
		Play.Press ("play");
		Play.Press ("endlessLock");
		Play.Press ("objectivelock");
		Engine.Frames (10);
		Assert.Equal ("bikeSelectLevel 2", Application.loadedLevelName);
		Assert.True (Play.Shows ("timeMode"));

		PlayerPrefs.SetString ("knockoutunlock", "True");
		Engine.Frames (1);
		Play.Press ("knockout");
		Assert.True (Play.Shows ("skin[0]"));
		// With no mission cleared, pressing skin[2] neither loads a scene nor shows missionText.
		Play.Press ("skin[2]");
		Engine.Frames (10);
		Assert.Equal ("bikeSelectLevel 2", Application.loadedLevelName);
		Assert.False (Play.Shows ("missionText"));
	}
}

public class GameModeTests
{
	[Fact]
	public void TimeModeLoadsTheHarleyRideWithTheChosenSkins ()
	{
		Play.Start ("bikeSelectLevel 2");
		// One press moves the rider skin from 1 to 2, whose texture biker_t05 is handed on as
		// bikerMesh.
		Play.Press ("bikerNextBtn");
		Play.Press ("play");
		Play.Press ("timeMode");
		Engine.Frames (10);
		Assert.Equal ("endlessMode", Application.loadedLevelName);
		// levels 1 marks time mode; the endless choice below writes 0.
		Assert.Equal ("1", Play.Pref ("levels"));
		Assert.Equal ("biker_t05", Play.Pref ("bikerMesh"));
		Assert.Equal ("bike_t1", Play.Pref ("bikeMesh"));
		Assert.Equal ("biker_t05", Play.Texture ("Player root/Fatguy-on-harley_animated-FBX 1/biker_fat-01"));
		Play.NoExceptions ();
	}

	[Fact]
	public void TheHeavyBikeLoadsItsOwnRide ()
	{
		Play.Start ("bikeSelectLevel 2");
		Play.Press ("nextBtn");
		Play.Press ("play");
		Play.Press ("timeMode");
		Engine.Frames (10);
		Assert.Equal ("heavybikeGame", Application.loadedLevelName);
		Assert.Equal ("1", Play.Pref ("levels"));
		Assert.Equal ("bike_crb", Play.Pref ("bikeMesh"));
		Play.NoExceptions ();
	}

	[Fact]
	public void UnlockedEndlessLoadsWithLevelsZeroAndKnockoutListsTheClearedMissions ()
	{
		Play.Start ("bikeSelectLevel 2");
		PlayerPrefs.SetString ("endlessunlock", "True");
		PlayerPrefs.SetString ("knockoutunlock", "True");
		PlayerPrefs.SetString ("LevelaClear", "True");
		Play.Press ("play");
		Play.Press ("knockout");
		// With only LevelaClear set, skin[1] shows and skin[3] does not; skin[4] shows as well.
		Assert.True (Play.Shows ("skin[1]"));
		Assert.True (Play.Shows ("skin[4]"));
		Assert.False (Play.Shows ("skin[3]"));
		Play.Press ("back");
		Play.Press ("endless");
		Engine.Frames (10);
		Assert.Equal ("endlessMode", Application.loadedLevelName);
		Assert.Equal ("0", Play.Pref ("levels"));
	}

	[Fact]
	public void AMissionShowsItsTextAndLoadingBarThenLoadsKnockout ()
	{
		Play.Start ("bikeSelectLevel 2");
		PlayerPrefs.SetString ("knockoutunlock", "True");
		Play.Press ("play");
		Play.Press ("knockout");
		Play.Press ("skin[0]");
		Engine.Frames (5);
		Assert.True (Play.Shows ("missionText"));
		Assert.True (Play.Shows ("fullProgressBar"));
		// skin[0] writes Mission 1; knockout loads within 250 frames, five seconds at 50 fps.
		Assert.Equal ("1", Play.Pref ("Mission"));
		Engine.Frames (250);
		Assert.Equal ("knockout", Application.loadedLevelName);
		Play.NoExceptions ();
	}
}
