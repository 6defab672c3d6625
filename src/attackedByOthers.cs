using UnityEngine;

// On an opponent of the endless rides: attacked as a race opponent is; the third hit crashes its rider
// (child 0), and it rides again once opponentMovement has sent it back and brought it to the player.
public class attackedByOthers : attacked {

	public bool isCrashed;
	bool sentBack;
	Transform player;

	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	protected override void Crash ()
	{
		isCrashed = true;
		Opponentendless rider = transform.GetChild(0).GetComponent<Opponentendless>();
		rider.crashed = true;
		rider.animation.Play("death", PlayMode.StopAll);
	}

	void Update () 
	{
		if(!isCrashed)
			return;
		// A crashed rider is marked sent back once 50 units behind the player; back within that
		// range, it rides again with count reset to 0.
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
