/*
 * Tests of three race scenes: heavyBikeEnvoirment with tallguyControls, sceneNewEnv with
 * PlayerControl and styleGui, and sceneNewPlayer with newEnvPlayercontrol. Each Race helper starts
 * a fresh player and sets KnockOutLevel and cash before loading, as the race reads them when it
 * starts (cash becomes the opening score), then presses the start arrow. Tests often move the
 * player beside a rival to land or take attacks without steering, and touches go to Engine.Hold as
 * points on the 1280 by 720 screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The heavy-bike race in heavyBikeEnvoirment.
public class RaceTests
{
	static GameObject Player { get { return GameObject.Find ("Player"); } }

	static void Race (int level)
	{
		Play.Start ("splash");
		PlayerPrefs.SetInt ("KnockOutLevel", level);
		PlayerPrefs.SetInt ("cash", 300);
		Engine.Load ("heavyBikeEnvoirment");
		Engine.Frames (3);
		Play.Press ("arrow");
	}

	static void Finish ()
	{
		// Rides in 25-frame steps until z 4452, giving up after 200 rounds, then runs 150 frames
		// more before the result is checked.
		for (int i = 0; i < 200 && Player.transform.position.z < 4452; i++) Engine.Frames (25);
		Engine.Frames (150);
	}

	[Fact]
	public void TheRaceStartsFromTheArrowAndTheHudShowsSpeedDistanceAndPlaces ()
	{
		Race (1);
		Assert.True (tallguyControls.startGame);
		Assert.Equal (300, tallguyControls.score);
		Engine.Frames (100);
		Assert.True (Player.rigidbody.velocity.z > 50);
		Assert.Contains (Engine.ScreenRecord (), r => r.kind == "label" && r.text == (int)tallguyControls.distance + " m");
		// Place is one plus the rivals ahead in z: with two ahead, Common.position is 3.
		Assert.Equal (1 + GameObject.FindGameObjectsWithTag ("Opponent").Count (o => o.transform.position.z > Player.transform.position.z), Player.GetComponent<Common> ().position);
		// Five active position markers, one per rival of level 1, where the worst place is 6.
		Assert.Equal (5, Engine.Objects ().Count (g => g.name == "position" && g.activeInHierarchy));
		Play.Press ("pauseStyle");
		Play.Press ("menuStyle");
		// Leaving through pause keeps cash at 300, as nothing was scored.
		Assert.Equal ("300", Play.Pref ("cash"));
		Play.NoExceptions ();
	}

	[Fact]
	public void TheBoostMeterFillsEveryHundredAndFiftyUnitsAndHoldingTheButtonSpendsIt ()
	{
		Race (1);
		tallguyboost boost = Player.GetComponent<tallguyboost> ();
		while (Player.transform.position.z < 320) Engine.Frames (1);
		// By z 320 two 150-unit steps have passed (320 / 150 is 2 with 20 over), so the meter
		// shows boost2.
		Assert.Equal ("boost2", boost.booststyle.normal.background.name);
		// Holding the boost button at (100, 450) for 60 frames spends one step, back to boost1.
		Engine.Hold (100, 450, 60);
		Assert.Equal ("boost1", boost.booststyle.normal.background.name);
		Play.NoExceptions ();
	}

	[Fact]
	public void TheBoostMeterFillsWhileAnotherFingerIsHeldAndStopsWhenTheButtonIsLiftedAtAnyFrameRate ()
	{
		Race (1);
		tallguyboost boost = Player.GetComponent<tallguyboost> ();
		Engine.Hold (300, 200, 300);
		Assert.Equal ("boost3", boost.booststyle.normal.background.name);
		// At 100 fps a 61-frame hold lasts only 0.61 s; 300 frames after lifting, boostbool is off
		// and the meter reads boost4.
		Engine.FrameRate (100);
		Engine.Hold (100, 450, 61);
		Engine.Frames (300);
		Assert.False (tallguyControls.boostbool);
		Assert.Equal ("boost4", boost.booststyle.normal.background.name);
		Play.NoExceptions ();
	}

	[Fact]
	public void ThreeLandedAttacksCrashAnOpponentAndScoreEachTime ()
	{
		Race (1);
		Engine.Frames (5);
		int start = tallguyControls.score;
		foreach (string name in new[] { "opponent3", "opponent2" }) {
			GameObject rival = GameObject.Find (name);
			for (int i = 0; i < 3; i++) {
				// Placed 2.5 to the left of the rival at its z so kick, punch, kick all land; the
				// third crashes him and each rival is worth 500 in all.
				Player.transform.position = new Vector3 (rival.transform.position.x - 2.5f, 0, rival.transform.position.z);
				Play.Press (i == 1 ? "punchstyle" : "kickstyle");
				Engine.Frames (60);
			}
			Assert.True (rival.GetComponent<opponentControl> ().crashed);
			start += 500;
			Assert.Equal (start, tallguyControls.score);
		}
		Play.NoExceptions ();
	}

	[Fact]
	public void OpponentsAttackTheRacerAndTheThirdHitCrashesHisBike ()
	{
		Race (1);
		Engine.Frames (5);
		GameObject rival = GameObject.Find ("opponent3");
		tallguyControls control = Player.GetComponent<tallguyControls> ();
		bool punched = false;
		for (int i = 0; i < 20 && !control.crash; i++) {
			// Alternates between 8 units away and 2.4 beside the rival for up to 20 rounds of 12
			// frames, so he keeps coming back into reach until the third hit crashes the player.
			Player.transform.position = new Vector3 (rival.transform.position.x - 8, 0, rival.transform.position.z);
			Engine.Frames (2);
			Player.transform.position = new Vector3 (rival.transform.position.x - 2.4f, 0, rival.transform.position.z);
			Engine.Frames (10);
			punched |= rival.GetComponent<opponentControl> ().opponent.animation.IsPlaying ("punch");
		}
		Assert.True (control.crash);
		Assert.True (punched);
		Assert.Equal (3, tallguyControls.attackCount);
		Assert.True (Player.GetComponent<collision> ().crashedBike);
		Engine.Frames (100);
		Assert.False (control.crash);
		Play.NoExceptions ();
	}

	[Fact]
	public void FinishingAheadOfLastClearsTheLevelAndNextRacesOneOpponentFewer ()
	{
		Race (1);
		Finish ();
		Assert.Equal ("LevelComplete", graphicsStyle.gameMode);
		Assert.Contains ("sound: lapClearSound", Engine.TakeLog ());
		Play.Press ("nextStyle");
		Engine.Frames (3);
		// Level 2 keeps totalOpp at 5 but spawns only 4 rivals, one fewer than level 1.
		Assert.Equal ("2", Play.Pref ("KnockOutLevel"));
		Assert.Equal (5, GameObject.Find ("graphics").GetComponent<graphicsStyle> ().totalOpp);
		Assert.Equal (4, GameObject.FindGameObjectsWithTag ("Opponent").Length);
		Play.NoExceptions ();
	}

	[Fact]
	public void FinishingLastEndsTheRace ()
	{
		Race (1);
		while (Player.transform.position.z < 3900) Engine.Frames (25);
		// From z 3900, holding mid-screen for 700 frames (14 s at 50 fps) lets every rival pass,
		// leaving place 6, last.
		Engine.Hold (640, 300, 700);
		Assert.Equal (6, Player.GetComponent<Common> ().position);
		Finish ();
		Assert.Equal ("GameOver", graphicsStyle.gameMode);
		Play.NoExceptions ();
	}

	[Fact]
	public void PauseResumesOrGoesBackToTheMainMenuAtTheFirstLevel ()
	{
		Race (3);
		Play.Press ("pauseStyle");
		Assert.Equal ("Pause", graphicsStyle.gameMode);
		Assert.Equal (0f, Time.timeScale);
		Play.Press ("resumeStyle");
		Assert.Equal ("Idle", graphicsStyle.gameMode);
		Play.Press ("pauseStyle");
		Play.Press ("menuStyle");
		Engine.Frames (2);
		Assert.Equal ("mainMenu3", Application.loadedLevelName);
		// Going to the menu resets KnockOutLevel from 3 to 1.
		Assert.Equal ("1", Play.Pref ("KnockOutLevel"));
		Play.NoExceptions ();
	}
}

// The Harley race in sceneNewEnv, played by PlayerControl with styleGui's screens.
public class HarleyRaceTests
{
	static GameObject Player { get { return GameObject.Find ("Fatguy-on-harley_animated-FBX 1"); } }

	static void Race (int level)
	{
		Play.Start ("splash");
		PlayerPrefs.SetInt ("KnockOutLevel", level);
		PlayerPrefs.SetInt ("cash", 400);
		Engine.Load ("sceneNewEnv");
		Engine.Frames (3);
		Play.Press ("arrow");
	}

	[Fact]
	public void TheHarleyRacesTheOpponentsTheLevelLeavesAndClearsAheadOfLast ()
	{
		Race (3);
		Assert.Equal (400, PlayerControl.score);
		// At level 3 the lapComplete line sits at z 5310.54, with 3 rivals tagged and totalOpp 4;
		// level 4 leaves 2 rivals.
		Assert.Equal (5310.54f, GameObject.Find ("lapComplete").transform.position.z, 2);
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("Opponent").Length);
		Assert.Equal (4, GameObject.Find ("graphics").GetComponent<styleGui> ().totalOpp);
		Engine.Frames (100);
		Assert.True (Player.rigidbody.velocity.z > 50);
		Assert.True (Player.GetComponent<controlsofPlayer> ().groundHit);
		Engine.Tilt (1);
		Engine.Frames (30);
		Assert.True (Player.transform.position.x > 4);
		Engine.Tilt (0);
		for (int i = 0; i < 200 && styleGui.gameMode == "Idle"; i++) Engine.Frames (25);
		Engine.Frames (100);
		Assert.Equal ("LevelComplete", styleGui.gameMode);
		Play.Press ("nextStyle");
		Engine.Frames (3);
		Assert.Equal ("4", Play.Pref ("KnockOutLevel"));
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Opponent").Length);
		string cash = Play.Pref ("cash");
		Assert.Equal (cash, PlayerControl.score.ToString ());
		Play.Press ("arrow");
		Play.Press ("pauseStyle");
		Play.Press ("menuStyle");
		Assert.Equal (cash, Play.Pref ("cash"));
		Play.NoExceptions ();
	}

	[Fact]
	public void TheLevelCompleteScreenShowsThePlaceTheLineWasCrossedIn ()
	{
		Race (1);
		Engine.Tilt (1);
		for (int i = 0; i < 200 && styleGui.gameMode == "Idle"; i++) Engine.Frames (25);
		Engine.Frames (10);
		Assert.Equal ("LevelComplete", styleGui.gameMode);
		// The label gives place over field size: "1/6" is first of six.
		Assert.Contains (Engine.ScreenRecord (), r => r.kind == "label" && r.text == "1/6");
		Play.NoExceptions ();
	}

	[Fact]
	public void ThreeLandedAttacksCrashAnOpponentThroughAttackedScript ()
	{
		Race (1);
		Engine.Frames (5);
		GameObject rival = GameObject.Find ("opponent3");
		PlayerControl.score = 0;
		for (int i = 0; i < 3; i++) {
			Player.transform.position = new Vector3 (rival.transform.position.x - 2.5f, 0, rival.transform.position.z);
			Play.Press ("kickstyle");
			Engine.Frames (60);
		}
		Assert.True (rival.GetComponent<opponentControls> ().crashed);
		// Hits on opponent3 leave opponent2's attackedScript count at 0, so only the rival struck
		// counts them.
		Assert.Equal (0, GameObject.Find ("opponent2").GetComponent<attackedScript> ().count);
		Assert.Equal (500, PlayerControl.score);
		Play.NoExceptions ();
	}
}

// newEnvPlayercontrol's race, as far as its code goes.
public class NewPlayerRaceTests
{
	[Fact]
	public void TheRiderStartsFromTheArrowAndAnswersItsButtonsButNothingDrivesItsBike ()
	{
		Play.Start ("splash");
		Engine.Load ("sceneNewPlayer");
		Engine.Frames (3);
		Play.Press ("arrow");
		Engine.Frames (5);
		Assert.True (newEnvPlayercontrol.startGame);
		GameObject player = GameObject.Find ("Fatguy-on-harley_animated-FBX 1");
		newEnvPlayercontrol control = player.GetComponent<newEnvPlayercontrol> ();
		// A 3-frame hold at (1180, 470) starts an attack with the kick collider on; 60 frames
		// later it has ended.
		Engine.Hold (1180, 470, 3);
		Assert.True (control.isAttacking);
		Assert.True (control.raycastkick.collider.enabled);
		Engine.Frames (60);
		Assert.False (control.isAttacking);
		Engine.Hold (640, 300, 10);
		Assert.Contains ("sound: brakeSound", Engine.TakeLog ());
		// A mid-screen hold logs brakeSound, yet the rider stays at z 0, as nothing moves the
		// bike.
		Assert.Equal (0f, player.transform.position.z);
		Play.NoExceptions ();
	}
}
