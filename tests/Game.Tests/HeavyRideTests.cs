/*
 * Each test starts a fresh player, seeds the levels and Mission prefs, loads a heavy-bike scene,
 * switches off the traffic and pickups objects, presses the start arrow and then steers with
 * Engine.Tilt. Results are read from static counters on endlessTallguyControl, which survive scene
 * loads, so tests also set them directly to reach a case quickly. Rider looks the Player-tagged
 * object up on every use, because a reload replaces it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The heavy-bike rider's jobs in heavybikeGame and heavybikeGameNew, where they differ from the Harley's.
public class HeavyRideTests
{
	static endlessTallguyControl Rider { get { return GameObject.FindGameObjectWithTag ("Player").GetComponent<endlessTallguyControl> (); } }
	static GameObject traffic, pickups;

	static void Ride (string scene = "heavybikeGame", int levels = 0, int mission = 0)
	{
		Play.Start ("splash");
		PlayerPrefs.SetInt ("levels", levels);
		PlayerPrefs.SetInt ("Mission", mission);
		bikeSelection.bikeCount = 2;
		Engine.Load (scene);
		Engine.Frames (3);
		traffic = GameObject.Find ("traffic");
		traffic.SetActive (false);
		pickups = GameObject.Find ("pickups");
		pickups.SetActive (false);
		Play.Press ("arrow");
		Engine.Frames (20);
	}

	static void RideTo (float z)
	{
		// Rides in 25-frame steps until the rider passes z, giving up after 200 rounds (5000
		// frames, 100 s at 50 fps) so a stuck rider fails an assertion instead of hanging.
		for (int i = 0; i < 200 && Rider.transform.position.z < z; i++) Engine.Frames (25);
		Engine.Frames (10);
	}

	/// <summary>
	/// Each round tilts left 25 frames, right 10, then level 5; the loop ends after the round in
	/// which attackCount first changes, or after five rounds, and the crash test expects three
	/// calls to add exactly three hits.
	/// </summary>
	static void Weave ()
	{
		int hits = endlessTallguyControl.attackCount;
		for (int i = 0; i < 5 && endlessTallguyControl.attackCount == hits; i++) {
			Engine.Tilt (-1);
			Engine.Frames (25);
			Engine.Tilt (1);
			Engine.Frames (10);
			Engine.Tilt (0);
			Engine.Frames (5);
		}
	}

	[Fact]
	public void TheHeavyBikeRidesSteersInsideTheRoadAndShowsItsBoostButton ()
	{
		Ride ();
		float z = Rider.transform.position.z;
		Engine.Frames (50);
		// At 50 fps, 50 frames are one second, so gaining over 40 units means riding faster than
		// 40 units a second.
		Assert.True (Rider.transform.position.z > z + 40);
		Assert.True (endlessTallguyControl.distance > 40);
		Assert.True (Play.Shows ("booststyle"));
		Object.Instantiate (pickups.GetComponent<playerHealthPick> ().Pickup [1], Rider.transform.position + new Vector3 (0, 1.2f, 30), Quaternion.identity);
		Engine.Frames (40);
		Assert.True (Rider.boostbool);
		Engine.Frames (200);
		Assert.False (Rider.boostbool);
		Engine.Tilt (1);
		Engine.Frames (60);
		Assert.InRange (Rider.transform.position.x, 5f, 5.6f);
		Engine.Tilt (-1);
		Engine.Frames (100);
		Assert.InRange (Rider.transform.position.x, 0.2f, 0.8f);
		Play.NoExceptions ();
	}

	[Fact]
	public void LimitationKeepsTheBikeOnTheRoadExceptWhileFiring ()
	{
		Ride ();
		Transform rig = Rider.transform.parent;
		// Moving the parent rig 6 to the right puts the rider past the road edge; one frame later
		// limitation has pulled him back to x 5.5.
		rig.position += new Vector3 (6, 0, 0);
		Engine.Frames (1);
		Assert.Equal (5.5f, Rider.transform.position.x, 3);
		// A 3-frame hold near the right edge of the 1280 by 720 screen fires and turns limitation
		// off; Assert.False (car) passes once the car is destroyed, as a destroyed object converts
		// to false.
		GameObject car = (GameObject)Object.Instantiate (traffic.GetComponent<playerHealthPick> ().Pickup [0], new Vector3 (4.9f, 1.2f, Rider.transform.position.z + 30), Quaternion.identity);
		Engine.Hold (1200, 420, 3);
		Assert.False (Rider.GetComponent<limitation> ().enabled);
		Engine.Frames (120);
		Assert.True (Rider.GetComponent<limitation> ().enabled);
		Assert.False (car);
		Play.NoExceptions ();
	}

	[Fact]
	public void KicksScoreThroughScoreAndEachCrashedOpponentAddsAHundred ()
	{
		Ride ();
		endlessTallguyControl.score = 0;
		// Two kicks at 50 each give 100; the punch is the third landed attack, adding 50 plus 100
		// for the crashed opponent, so 250; three more kicks add 3 × 50 + 100, reaching 500.
		for (int i = 0; i < 2; i++) { Play.Press ("kickstyle"); Engine.Frames (60); }
		Assert.Equal (100, endlessTallguyControl.score);
		Play.Press ("punchstyle");
		Engine.Frames (60);
		Assert.Equal (250, endlessTallguyControl.score);
		Engine.Frames (200);
		for (int i = 0; i < 3; i++) { Play.Press ("kickstyle"); Engine.Frames (60); }
		Assert.Equal (500, endlessTallguyControl.score);
		Play.NoExceptions ();
	}

	[Fact]
	public void OpponentHitsCrashTheHeavyBikeAndTheTwelfthKills ()
	{
		Ride ();
		Weave ();
		Weave ();
		Weave ();
		Assert.Equal (3, endlessTallguyControl.attackCount);
		Assert.True (Rider.crash);
		endlessTallguyControl.score = 100;
		Engine.Frames (1);
		Play.Press ("skipstyle");
		Assert.Equal (0, endlessTallguyControl.score);
		Assert.False (Rider.crash);
		Ride ();
		// Set to 11 so the next hit is the twelfth, which kills.
		endlessTallguyControl.attackCount = 11;
		Weave ();
		Assert.True (endlessTallguyControl.isdead);
		Engine.Frames (150);
		Assert.Equal ("GameOver", endlessmodeGraphics.gameMode);
		Play.NoExceptions ();
	}

	[Fact]
	public void HeavyTimeModeClearsAtTheFifthCheckpointAndPauseBanksTheScore ()
	{
		Ride ("heavybikeGame", 1);
		// Pause banks cash plus score: 10 + 40 writes "50".
		PlayerPrefs.SetInt ("cash", 10);
		endlessTallguyControl.cash = 10;
		endlessTallguyControl.score = 40;
		Play.Run ("key Escape");
		Assert.Equal ("Pause", endlessmodeGraphics.gameMode);
		Assert.Equal ("50", Play.Pref ("cash"));
		Play.Run ("key Escape");
		trackEndless.checkPoints = 4;
		RideTo (-20);
		Engine.Frames (150);
		Assert.Equal ("LevelComplete", endlessmodeGraphics.gameMode);
		Assert.Equal ("True", Play.Pref ("knockoutunlock"));
		Play.NoExceptions ();
	}

	[Fact]
	public void AHeavyMissionScoresItsFirstStuntSoundsItsLapClearAndNextLoadsTheNextOne ()
	{
		// Mission 3: the first stunt scores 50, the lap clears at z 975, and nextStyle writes
		// Mission 4 and reloads the same scene.
		Ride ("heavybikeGameNew", 0, 3);
		Play.Press ("stuntstyle");
		Engine.Frames (80);
		Assert.Equal (50, endlessTallguyControl.score);
		RideTo (975);
		Engine.Frames (150);
		Assert.Equal ("LevelComplete", endlessmodeGraphics.gameMode);
		Assert.Contains ("sound: lapClearSound", Engine.TakeLog ());
		Play.Press ("nextStyle");
		Assert.Equal ("4", Play.Pref ("Mission"));
		Assert.Equal ("True", Play.Pref ("LevelcClear"));
		Engine.Frames (10);
		Assert.Equal ("heavybikeGameNew", Application.loadedLevelName);
		Play.NoExceptions ();
	}
}
