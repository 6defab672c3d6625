using UnityEngine;

// On an opponent: the player's kicks and punches that land on it; the third crashes it.
public class attackedByOthers : MonoBehaviour {

	public bool isCrashed;
	int count, touching;
	bool sentBack;
	Transform player;

	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	// The player's attack colliders (tag attack) are on only while the player attacks;
	// an attack lands once, however many of this rider's colliders it touches.
	void OnCollisionEnter (Collision col)
	{
		if(col.gameObject.tag.Equals("attack") && col.transform.IsChildOf(player) && touching++ == 0 && !isCrashed && Landed() >= 3)
		{
			isCrashed = true;
			Crash();
		}
	}

	void OnCollisionExit (Collision col)
	{
		if(col.gameObject.tag.Equals("attack") && col.transform.IsChildOf(player))
			touching--;
	}

	int Landed ()
	{
		return ++count;
	}

	void Crash ()
	{
		Opponentendless rider = transform.GetChild(0).GetComponent<Opponentendless>();
		rider.crashed = true;
		rider.animation.Play("death", PlayMode.StopAll);
	}

	// opponentMovement sends a crashed opponent back; it rides again once brought back to the player.
	void Update () 
	{
		if(!isCrashed)
			return;
		if(transform.position.z < player.position.z - 50)
			sentBack = true;
		else if(sentBack)
		{
			sentBack = false;
			isCrashed = false;
			count = 0;
			transform.GetChild(0).GetComponent<Opponentendless>().crashed = false;
		}
	}
}
