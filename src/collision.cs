using UnityEngine;

// On the player: whether the bike is down after hitting a hurdle or an opponent.
public class collision : MonoBehaviour {

	/// <summary>
	/// Clears only once the body is no longer held by FreezeAll and moves faster than 1 unit per
	/// second.
	/// </summary>
	public bool crashedBike;

	void OnCollisionEnter (Collision col)
	{
		// Any of these three tags downs the bike.
		if(col.gameObject.tag.Equals("hurdle") || col.gameObject.tag.Equals("Opponent") || col.gameObject.tag.Equals("attack"))
			crashedBike = true;
	}

	// The bike rides again once it is no longer held still.
	void LateUpdate () 
	{
		if(crashedBike && rigidbody.constraints != RigidbodyConstraints.FreezeAll && rigidbody.velocity.magnitude > 1f)
			crashedBike = false;
	}
}
