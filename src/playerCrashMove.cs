/*
 * Moves this object to target after a nearby opponent crashes. Each frame, every bike in both
 * lanes that lies from 20 units behind to 5 units ahead of the player in z is checked for a crash
 * flag. The component read depends on the bike's name. A crash sets moveforward, and while it is
 * set the velocity is zeroed and the position advances up to 1 unit per frame until it exactly
 * reaches target.
 */
using System.Linq;
using UnityEngine;

public class playerCrashMove : MonoBehaviour {

		bool start;
		public static bool skip;
		public static bool playerCrashed;

		public Transform player;
	
		public Transform leftTarget;
		public Transform rightTarget;
		
		public Transform target;
		
		public	Transform[] leftBike = new Transform[3];
		Transform shuffle;
		public Transform[] rightBike = new Transform[3];
		Transform rightshuffle;

		bool leftdestination;
		bool rightdestination;

		bool moveforward;

		void Start () 
		{
				
				
				
		}
	
		void Update ()
		{
				if (Application.loadedLevelName.Equals ("endlessMode"))
				{
					start = endlessmodeControl.startGame;
				}
		
	
				if (Application.loadedLevelName.Equals ("heavybikeGame"))
				{
					start = endlessTallguyControl.startGame;	
				}
			
				if(moveforward)
				{
				
						rigidbody.velocity = new Vector3(0f,0f,0f);
						transform.position = Vector3.MoveTowards(transform.position,target.position,1f);
						if(transform.position == target.position)
						{
							moveforward = false;
					
						}
				
				}
				
				
				// Concat walks the left array and then the right one, so all six bikes are checked
				// each frame.
				foreach (Transform t in leftBike.Concat(rightBike)) {

						if (t.transform.position.z - player.position.z <= 5) {

								if (t.transform.position.z - player.position.z >= -20) {

				if (t.name == "opponentFatguy") {
					if(t.transform.GetComponent<controls>().crashed)
					{
						
						moveforward = true;
						
					}
				}


				if(t.name == "opponentTallguys") {
					if(t.transform.GetComponent<Opponentendless>().crashed)
					{
						
						moveforward = true;
						
					}
				}



			}
					}
			}
			
			
			
	}
	
	
	
}
