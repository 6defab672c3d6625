using UnityEngine;

// On a race opponent: the player's kicks and punches that land while alongside; the third crashes it.
public class attacked : MonoBehaviour {

	public static int count;

	// The player's attack colliders (tag attack) are on only while the player attacks.
	void OnCollisionEnter (Collision col)
	{
		if(col.gameObject.tag.Equals("attack") && col.transform.root.tag.Equals("Player") && Landed() == 3)
			Crash();
	}

	protected virtual int Landed ()
	{
		return ++count;
	}

	protected virtual void Crash ()
	{
		opponentControl rider = GetComponent<opponentControl>();
		rider.crashed = true;
		rider.opponent.animation.Play("death", PlayMode.StopAll);
	}
}
