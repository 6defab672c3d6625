using System.Linq;
using UnityEngine;
using Xunit;

// The Harley rider's jobs in endlessMode and knockout.
public class RideTests
{
	static GameObject traffic;
	static endlessmodeControl Rider { get { return GameObject.FindGameObjectWithTag ("Player").GetComponent<endlessmodeControl> (); } }

	// A ride started from the tap arrow, without traffic unless asked.
	static void Ride (string scene = "endlessMode", int levels = 0, bool traffic = false)
	{
		Play.Start ("splash");
		PlayerPrefs.SetInt ("levels", levels);
		Engine.Load (scene);
		Engine.Frames (3);
		// The reference is kept before deactivating, because GameObject.Find only returns active
		// objects and Ahead needs the spawner later.
		RideTests.traffic = GameObject.Find ("traffic");
		// The parameter shadows the static field, hence the qualified name.
		if (!traffic) RideTests.traffic.SetActive (false);
		Play.Press ("arrow");
		Engine.Frames (20);
	}

	// Ahead of the rider in its lane: a traffic car, a pickup or a booster, as the spawners place them.
	static GameObject Ahead (string spawner, int kind, float x)
	{
		playerHealthPick pick = (spawner == "traffic" ? traffic : GameObject.Find (spawner)).GetComponent<playerHealthPick> ();
		// Placed 30 units ahead of the rider at height 1.2.
		return (GameObject)Object.Instantiate (pick.Pickup [kind], new Vector3 (x, 1.2f, Rider.transform.position.z + 30), Quaternion.identity);
	}

	// Steers into the left opponent and back to the middle of the road until one of its attacks lands.
	static void Weave ()
	{
		int hits = Rider.attackCount;
		// At most 5 passes; it stops as soon as the attack count changes, so each call adds at
		// most one hit.
		for (int i = 0; i < 5 && Rider.attackCount == hits; i++) {
			Engine.Tilt (-1);
			Engine.Frames (15);
			Engine.Tilt (1);
			Engine.Frames (6);
			Engine.Tilt (0);
			Engine.Frames (5);
		}
	}

	static string Distance () { return Engine.ScreenRecord ().First (r => r.kind == "label" && r.text.EndsWith (" m")).text; }

	[Fact]
	public void TheTapArrowStartsTheRideTiltSteersInsideTheRoadAndTheHudCounts ()
	{
		Play.Start ("splash");
		PlayerPrefs.SetInt ("levels", 0);
		Engine.Load ("endlessMode");
		Engine.Frames (20);
		// The rider does not move before the arrow is pressed.
		Assert.Equal (-1018f, Rider.transform.position.z);
		Play.Press ("arrow");
		Engine.Frames (50);
		Assert.False (Play.Shows ("arrow"));
		Assert.True (Rider.transform.position.z > -1018 + 40);
		Assert.Equal ((int)endlessmodeControl.distance + " m", Distance ());
		Assert.True (endlessmodeControl.distance > 40);
		Engine.Tilt (1);
		Engine.Frames (60);
		// Full right tilt stops at x 5 to 6, so the rider stays inside the road.
		Assert.InRange (Rider.transform.position.x, 5f, 6f);
		Engine.Frames (200);
		Assert.Contains ("sound: raceSnd", Engine.TakeLog ());
		Assert.Contains (Engine.Objects (), g => g.name == "whictecar(Clone)" && g.transform.position.z > Rider.transform.position.z);
		Engine.Tilt (-1);
		Engine.Frames (100);
		Assert.InRange (Rider.transform.position.x, -0.2f, 0.6f);
		Play.NoExceptions ();
	}

	[Fact]
	public void TheRiderAndHisOpponentsRideAsFastAtAnyFrameRate ()
	{
		Ride ();
		Engine.FrameRate (25);
		Transform opponent = GameObject.Find ("opponentTallguys").transform;
		float z = Rider.transform.position.z, o = opponent.position.z;
		Engine.Frames (50);
		// At 25 fps, 50 frames are 2 seconds, so 90 units means 45 units per second for the rider
		// and opponents alike.
		Assert.Equal (90, Rider.transform.position.z - z, 0);
		Assert.Equal (90, opponent.position.z - o, 0);
		Play.NoExceptions ();
	}

	[Fact]
	public void TheTrackExtendsPastEachFinishLine ()
	{
		Ride ();
		float finish = GameObject.Find ("TimeFinishTimeMode(Clone)").transform.position.z;
		for (int i = 0; i < 100 && Rider.transform.position.z < finish + 5; i++) Engine.Frames (50);
		Engine.Frames (5);
		// Both the finish line and the tunnel are moved more than 1000 units further on once
		// passed.
		Assert.True (GameObject.Find ("TimeFinishTimeMode(Clone)").transform.position.z > finish + 1000);
		Assert.True (GameObject.Find ("tunnel(Clone)").transform.position.z > finish + 1000);
		Play.NoExceptions ();
	}

	[Fact]
	public void PassedCarsAreCountedAndRidingIntoOneEndsTheRide ()
	{
		Ride ();
		// The car counter is static and is reset so that only this car counts.
		hideit.carCount = 0;
		Ahead ("traffic", 0, 0.9f);
		Engine.Frames (60);
		Assert.Equal (1, hideit.carCount);
		Ahead ("traffic", 0, Rider.transform.position.x);
		Engine.Frames (300);
		Assert.True (endlessmodeControl.isdead);
		Assert.Equal ("GameOver", endlessmodeGraphics.gameMode);
		Assert.True (Play.Shows ("crashTex"));
		Play.NoExceptions ();
	}

	[Fact]
	public void APickupHealsAndABoosterBoosts ()
	{
		Ride ();
		Rider.attackCount = 5;
		Rider.newCount = 2;
		Ahead ("pickups", 0, Rider.transform.position.x);
		Engine.Frames (60);
		// The pickup takes 5 hits down to 3 and clears newCount.
		Assert.Equal (3, Rider.attackCount);
		Assert.Equal (0, Rider.newCount);
		Assert.Equal ("health0", GameObject.Find ("graphics").guiTexture.texture.name);
		Assert.Contains ("sound: collectsound", Engine.TakeLog ());
		boostercollision.boostCount = 0;
		Ahead ("pickups", 1, Rider.transform.position.x);
		Engine.Frames (40);
		Assert.Equal (1, boostercollision.boostCount);
		Assert.True (Rider.boostbool);
		Assert.NotNull (GameObject.Find ("leftNitro"));
		Play.NoExceptions ();
	}

	[Fact]
	public void OpponentHitsUnsettleTheRiderAndTheThirdCrashesHim ()
	{
		Ride ();
		endlessmodeControl.score = 0;
		Weave ();
		Assert.Equal (1, Rider.attackCount);
		Assert.False (Rider.crash);
		Weave ();
		Weave ();
		Assert.Equal (3, Rider.attackCount);
		Assert.True (Rider.crash);
		// At a score of 0 no skip is offered.
		Assert.False (Play.Shows ("skipstyle"));
		// The crash wears off by itself within 900 frames.
		Engine.Frames (900);
		Assert.False (Rider.crash);
		Play.NoExceptions ();
	}

	[Fact]
	public void SkippingACrashCostsAHundredIsOfferedFromAHundredOnAndTheBrawlGoesOn ()
	{
		Ride ();
		Weave ();
		Weave ();
		endlessmodeControl.score = 99;
		Weave ();
		Assert.True (Rider.crash);
		Assert.False (Play.Shows ("skipstyle"));
		endlessmodeControl.score = 150;
		// The skip button only appears on the frame after the score reaches 100.
		Engine.Frames (1);
		Play.Press ("skipstyle");
		// Skipping costs 100, so 150 leaves 50.
		Assert.Equal (50, endlessmodeControl.score);
		Assert.False (Rider.crash);
		Weave ();
		Weave ();
		Weave ();
		// The brawl goes on after a skip, and every third hit crashes the rider again, here at 6.
		Assert.Equal (6, Rider.attackCount);
		Assert.True (Rider.crash);
		Play.NoExceptions ();
	}

	[Fact]
	public void TheTwelfthHitKillsTheRiderAndTheGameIsOver ()
	{
		Ride ();
		Rider.attackCount = 11;
		Weave ();
		Assert.True (endlessmodeControl.isdead);
		Engine.Frames (100);
		Assert.Equal ("GameOver", endlessmodeGraphics.gameMode);
		Play.NoExceptions ();
	}

	[Fact]
	public void KicksScoreFiftyAndACrashedOpponentTwoHundredMoreThenItRidesAgain ()
	{
		Ride ();
		endlessmodeControl.score = 0;
		// Picks the fat opponent riding level with the rider, within 5 units.
		Transform fat = GameObject.FindGameObjectsWithTag ("Opponent").First (o => o.name == "opponentFatguy" && Mathf.Abs (o.transform.position.z - Rider.transform.position.z) < 5).transform;
		for (int i = 0; i < 2; i++) { Play.Press ("kickstyle"); Engine.Frames (60); }
		Assert.Equal (100, endlessmodeControl.score);
		Assert.False (fat.GetComponent<attackedByOthers> ().isCrashed);
		Play.Press ("punchstyle");
		Engine.Frames (60);
		Assert.True (fat.GetComponent<attackedByOthers> ().isCrashed);
		// 350 is two kicks and a punch at 50 each, plus 200 for crashing the opponent.
		Assert.Equal (350, endlessmodeControl.score);
		Assert.True (fat.position.z < Rider.transform.position.z - 100);
		Play.NoExceptions ();
	}

	[Fact]
	public void TheStuntScoresFiftyAndFireShootsTheNearestCarAhead ()
	{
		Ride ();
		endlessmodeControl.score = 0;
		Play.Press ("stuntstyle");
		Engine.Frames (80);
		Assert.Equal (50, endlessmodeControl.score);
		GameObject car = Ahead ("traffic", 0, 4.9f);
		// One frame so the new car exists before firing.
		Engine.Frames (1);
		Play.Press ("firestyle");
		Engine.Frames (30);
		// A destroyed Unity object compares false.
		Assert.False (car);
		Assert.Equal (1, endlessmodeControl.carHitCount);
		// 50 from the stunt plus 50 for the shot car.
		Assert.Equal (100, endlessmodeControl.score);
		Play.NoExceptions ();
	}
}
