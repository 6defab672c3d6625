using System.Linq;
using UnityEngine;
using Xunit;

public class RideTests
{
	static endlessmodeControl Rider { get { return GameObject.Find ("Fatguy-on-harley_animated-FBX 1").GetComponent<endlessmodeControl> (); } }

	[Fact]
	public void TheTapArrowStartsTheRideAndTheHudShowsDistance ()
	{
		PlayerPrefs.SetInt ("levels", 0);
		Play.Start ("endlessMode");
		Engine.Frames (20);
		Assert.Equal (0f, Rider.transform.position.z);
		Play.Press ("arrow");
		Engine.Frames (50);
		Assert.True (Rider.transform.position.z > 40);
		Assert.False (Play.Shows ("arrow"));
		Assert.True (Engine.ScreenRecord ().Any (r => r.kind == "label" && r.text.EndsWith (" m")));
		Play.NoExceptions ();
	}

	[Fact]
	public void ThreeLandedKicksCrashAnOpponentAndScore ()
	{
		PlayerPrefs.SetInt ("levels", 0);
		Play.Start ("endlessMode");
		Play.Press ("arrow");
		Engine.Frames (50);
		for (int i = 0; i < 2; i++) { Play.Press ("kickstyle"); Engine.Frames (60); }
		Transform tall = GameObject.Find ("opponentTallguys").transform;
		Assert.False (tall.GetComponent<endlessAttack> ().isHbCrashed);
		Play.Press ("kickstyle");
		Engine.Frames (60);
		Assert.True (tall.GetComponent<endlessAttack> ().isHbCrashed);
		Assert.True (tall.GetChild (0).GetComponent<Opponentendless> ().crashed);
		Assert.True (endlessmodeControl.score >= 150);
		Play.NoExceptions ();
	}
}
