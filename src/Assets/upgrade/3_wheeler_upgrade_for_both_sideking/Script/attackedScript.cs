using UnityEngine;

// On a sceneNewEnv opponent: attacked as in the heavy-bike race, counted for each opponent.
public class attackedScript : attacked {

	public new int count;

	protected override int Landed ()
	{
		return ++count;
	}

	protected override void Crash ()
	{
		opponentControls rider = GetComponent<opponentControls>();
		rider.crashed = true;
		rider.opponent.animation.Play("death", PlayMode.StopAll);
	}
}
