using UnityEngine;

// On each traffic car: counted once the player has passed it, then removed.
public class hideit : MonoBehaviour {

	public static int carCount;
	Transform player;

	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void Update () 
	{
		if((transform.position.z - player.position.z) <= -5)
		{
			carCount++;
			Destroy(gameObject);
		}
	}
}
