using UnityEngine;

// On a race opponent: the player's kicks and punches that land while alongside; the third crashes it.
public class attacked : MonoBehaviour {

	public int count;
	int touching;

	// The player's attack colliders (tag attack) are on only while the player attacks;
	// an attack lands once, however many of this rider's colliders it touches.
	void OnCollisionEnter (Collision col)
	{
		if(PlayerAttack(col) && touching++ == 0 && ++count == 3)
			Crash();
	}

	void OnCollisionExit (Collision col)
	{
		if(PlayerAttack(col))
			touching--;
	}

	bool PlayerAttack (Collision col)
	{
		return col.gameObject.tag.Equals("attack") && col.transform.IsChildOf(GameObject.FindGameObjectWithTag("Player").transform);
	}

	protected virtual void Crash ()
	{
		opponentControl rider = GetComponent<opponentControl>();
		rider.crashed = true;
		rider.opponent.animation.Play("death", PlayMode.StopAll);
	}
}
