/*
 * OnTriggerEnter relies on the Player that Start finds. Each pass bumps the static boostCount,
 * plays boostSound there, sets boostbool on the heavy-bike or Harley endless control chosen by the
 * level name, then destroys the pickup.
 */
using UnityEngine;

// On each booster pickup: the player who rides through it gets a boost.
public class boostercollision : MonoBehaviour {

	public static int boostCount;
	public AudioClip boostSound;
	Transform player;

	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag.Equals("Player"))
		{
			boostCount++;
			AudioSource.PlayClipAtPoint(boostSound, player.position);
			if(Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
				player.GetComponent<endlessTallguyControl>().boostbool = true;
			else
				player.GetComponent<endlessmodeControl>().boostbool = true;
			Destroy(gameObject);
		}
	}
}
