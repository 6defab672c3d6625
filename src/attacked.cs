using System.Collections.Generic;
using UnityEngine;

// On a race opponent: the player's kicks and punches that land while alongside; the third crashes it.
public class attacked : MonoBehaviour {

	public int count;
	readonly List<Rigidbody> touching = new List<Rigidbody>();

	// The player's attack colliders (tag attack) are on only while the player attacks, each attack
	// with a rigidbody of its own that is destroyed at its end; an attack lands once, however many
	// of this rider's colliders it touches. A collider switched off at the attack's end sends no exit.
	void OnCollisionEnter (Collision col)
	{
		if(!PlayerAttack(col))
			return;
		// Drops attack bodies destroyed without an exit, so a finished attack never blocks the
		// next one.
		touching.RemoveAll(body => !body);
		// An attack counts only when none is touching; the crash fires at exactly 3, so later hits
		// count on without crashing again.
		if(touching.Count == 0 && ++count == 3)
			Crash();
		touching.Add(col.rigidbody);
	}

	void OnCollisionExit (Collision col)
	{
		touching.Remove(col.rigidbody);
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
