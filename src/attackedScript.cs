using UnityEngine;

// On a sceneNewEnv opponent: attacked as in the heavy-bike race.
public class attackedScript : attacked {

	protected override void Crash ()
	{
		// Same crash as the race opponent, on opponentControls instead.
		opponentControls rider = GetComponent<opponentControls>();
		rider.crashed = true;
		rider.opponent.animation.Play("death", PlayMode.StopAll);
	}
}
