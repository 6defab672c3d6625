/*
 * Steers the rider's bike away from opponents that are directly ahead, on each physics step while
 * the race is running. The step runs only while the player is not dead, has not crashed, the game
 * has started and the lap is not complete. A forward ray from eventPoint checks for a tagged
 * Opponent at two ranges. A close hit at speed shifts the bike sideways by one lane. A farther hit
 * takes speed off the player's rigidbody.
 */
using UnityEngine;

public class MotorAnimation : MonoBehaviour {
	public Transform player;
	public Transform playerRoot;
	public Transform eventPoint;
	public Transform backHit;
	private controlsofPlayer bikeScript;
	private Vector3 myPosition;
	private Quaternion myRotation;
	private float timer;
	public bool fall;
	public bool stop;
	private int inc=0;

	
	
	public float RestTime = 5.0f;
	
	void  Start (){
		myPosition = player.localPosition;
		myRotation = player.localRotation;
		bikeScript = transform.GetComponent<controlsofPlayer>();
	}
	
	
	void FixedUpdate (){
		
		if(!PlayerControl.isdead)
		{	
			if(!transform.GetComponent<PlayerControl>().crash && PlayerControl.startGame && !transform.GetComponent<PlayerControl>().lapCompletebool)
			{
				timer = Mathf.MoveTowards(timer, 0, .02f);
				timer = Mathf.MoveTowards(timer, 0, .02f);	
				

				
				Vector3 fwd;
				
				// On the ground the ray points straight ahead. In the air it tilts down by (0,
				// -0.25, 1) so it can still reach opponents below the bike.
				if(bikeScript.groundHit)
					 fwd = eventPoint.TransformDirection(Vector3.forward);
				else 
					 fwd = eventPoint.TransformDirection(0, -0.25f, 1.0f);  		 
				
				Debug.DrawRay(eventPoint.position, fwd);
	
				RaycastHit hit;
				if (Physics.Raycast (eventPoint.position, fwd, out hit, 0.5f)){
	
					// The speed threshold is a magnitude of 20 / 1.5, about 13.33.
					if ((transform.rigidbody.velocity.magnitude*1.5f) >= 20f){
			
						


						if(hit.collider.tag == "Opponent")
						{
							if(transform.GetComponent<PlayerControl>().lapCompletebool)
							{
								transform.rigidbody.velocity = Vector3.zero;
								transform.rigidbody.angularVelocity = Vector3.zero;
							}
							else
							{
								// The x bands act as lanes. For example, x = 0 falls in the left
								// band and moves to 2, while x = 3 falls in the right band and
								// moves to 1.
								if (transform.position.x >= -2.681872f && transform.position.x <2.019657f){
									transform.position +=new Vector3(2f,0,0);
								}else if (transform.position.x < 7.2f && transform.position.x >= 2.019657f){
									transform.position -=new Vector3(2f,0,0);
								}
							}
						}

					}
								
				}
				
				
				if (Physics.Raycast (eventPoint.position, fwd, out hit, 5.0f)){
					if(hit.collider.tag == "Opponent"){
						if(transform.GetComponent<PlayerControl>().lapCompletebool)
						{
							transform.rigidbody.velocity = Vector3.zero;
							transform.rigidbody.angularVelocity = Vector3.zero;
						}
						else
						{
							// The check reads this rigidbody's z velocity, but the 10-unit cut is
							// applied to the player's rigidbody.
							if (transform.rigidbody.velocity.z >= 10.0f)
							{
								player.rigidbody.velocity -= new Vector3 (0, 0, 10f);
							}
						}

					}
				}
				
				//backhit
				Debug.DrawRay(backHit.position, -Vector3.forward, Color.red);
				if (Physics.Raycast (backHit.position, -Vector3.forward , out hit, 1f)){
					if(hit.collider.tag.Contains("Opponent")){
						
						
					}
				}
			}
			
		}
	}

}
