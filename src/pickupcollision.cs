/*
 * Collectible that removes itself once it is 5 units behind the player, or once the lap finishes
 * in the knockout and heavybikeGameNew scenes. On contact with the player it plays the collect
 * sound and sets isPickup on the control component used by the current scene.
 */
using UnityEngine;

public class pickupcollision : MonoBehaviour
{
	public Transform player;
	public AudioClip collectsound;
	bool playonce;
		// Use this for initialization
	void Start ()
	{
		playonce = true;
				// Looks up the player by tag, which replaces any inspector value.
				player = GameObject.FindGameObjectWithTag ("Player").transform;
		
	}
	
	void Update ()
	{

		if((transform.position.z - player.position.z) <= -5)
		{	
			
			
					Destroy (gameObject);
		
		}


		if (Application.loadedLevelName.Equals ("heavybikeGameNew")) {

						
						if (player.GetComponent<endlessTallguyControl> ().lapcompleted) {

								Destroy (gameObject);		
						
						}
		
		}
		
		
		if (Application.loadedLevelName.Equals ("knockout")) {

						
						if (player.GetComponent<endlessmodeControl> ().lapcompleted) {

								Destroy (gameObject);		
						
						}
			
		}




	}


		
	void OnTriggerEnter (Collider col)
	{
		
		if(col.gameObject.tag.Equals("Player"))
		{
		
					// PlayClipAtPoint plays on a temporary source, so the sound is not tied to
					// this object.
					AudioSource.PlayClipAtPoint(collectsound, player.position);
			
			
				if (Application.loadedLevelName.Equals ("knockout") || Application.loadedLevelName.Equals ("endlessMode")) {

							player.GetComponent<endlessmodeControl> ().isPickup = true;
					}
			
			
				if (Application.loadedLevelName.Equals ("heavybikeGame") || Application.loadedLevelName.Equals ("heavybikeGameNew")) {

					player.GetComponent<endlessTallguyControl> ().isPickup = true;
				}

		}
	
	}
}
