/*
 * Steers the player sideways each fixed step and leans the player model into the turn, with one
 * block for sceneNewEnv and one for the endless and knockout scenes. Each block runs only while
 * handleArrow.start is set and the scene's control script reports the player alive, not crashed
 * and lap not completed. Input is negated into dir.x and moves this object along its local x,
 * gated by limits on its world x, while steer keeps the raw sign for the lean.
 */
using UnityEngine;

public class turn : MonoBehaviour {


	private Vector3 dir;
	
	public Transform player;
	/// <summary>
	/// Raw input of the current step, used only by the lean code; each branch sets it before it is
	/// read.
	/// </summary>
	float steer;
	
	// Use this for initialization
	void Start () {
	    
	}
	
	void FixedUpdate(){

		if(Application.loadedLevelName.Equals("sceneNewEnv"))
		{

			if (handleArrow.start == true && PlayerControl.isdead == false && transform.GetComponent<PlayerControl>().crash == false && transform.GetComponent<PlayerControl>().lapCompletebool == false) {
				if (Application.isEditor) {
					steer= Input.GetAxis("Horizontal");
					dir=Vector3.zero;
					dir.x= -Input.GetAxis("Horizontal");
					
					// Only x is set, so normalizing clamps it to -1..1; then it is scaled by the
					// fixed step.
					if(dir.sqrMagnitude>1){
						dir.Normalize();
					}
					dir *= Time.deltaTime;
	
					// Inside (-2.79, 7.27) input moves at factor 10. At the low edge only negative
					// dir.x passes, at factor 13, and at the high edge only positive dir.x passes,
					// at factor 15.
					if(transform.position.x < 7.27f  ){
						if(transform.position.x > -2.79f ){
							transform.Translate (dir *10);
						

						}else if(transform.position.x <= -2.79f && dir.x<0)
							{

								transform.Translate (dir *13);
								
							}
					}else if (transform.position.x >= 7.27f && dir.x > 0)
						{
							transform.Translate (dir*15);
							
						}
					
				}else{
					
					dir=Vector3.zero;
					steer = Input.acceleration.x;
					dir.x= -Input.acceleration.x;

					if(dir.sqrMagnitude>1){
						dir.Normalize();
					}
					dir *= Time.deltaTime;
					
					
					if(transform.position.x < 7.27f  ){
						if(transform.position.x > -2.79f ){
							// On devices the factor rises with speed, scaled as velocity magnitude
							// times 1.5: up to 100 gives 10, up to 150 gives 13, up to 200 gives
							// 15, above that 20. A magnitude of 80 scales to 120 and uses 13.
							if(transform.rigidbody.velocity.magnitude*1.5f <= 100f)
							{
								transform.Translate(dir *10);
							
							}else if(transform.rigidbody.velocity.magnitude*1.5f >100f && transform.rigidbody.velocity.magnitude*1.5f <=150f)
								{
									transform.Translate(dir *13);

								}else if(transform.rigidbody.velocity.magnitude*1.5f >150f && transform.rigidbody.velocity.magnitude*1.5f <=200f)
									{
										transform.Translate(dir *15);

									}else if(transform.rigidbody.velocity.magnitude*1.5f>200f)
										{
											transform.Translate (dir *20);

										}
								
						}else if(transform.position.x <= -2.79f && dir.x<0)
							{
								if(transform.rigidbody.velocity.magnitude*1.5f <= 100f)
								{
									transform.Translate (dir *10);
									
								}else if(transform.rigidbody.velocity.magnitude*1.5f >100f && transform.rigidbody.velocity.magnitude*1.5f <=150f)
									{
										transform.Translate (dir *13);

									}else if(transform.rigidbody.velocity.magnitude*1.5f >150f && transform.rigidbody.velocity.magnitude*1.5f <=200f)
										{
											transform.Translate (dir *15);

										}else if(transform.rigidbody.velocity.magnitude*1.5f>200f)
											{
												transform.Translate (dir *20);

											}

								
							}
					}else if (transform.position.x >= 7.27f && dir.x > 0)
						{
						
							if(transform.rigidbody.velocity.magnitude*1.5f <= 100f)
							{
								transform.Translate (dir *10);
								
							}else if(transform.rigidbody.velocity.magnitude*1.5f >100f && transform.rigidbody.velocity.magnitude*1.5f <=150f)
								{
									transform.Translate (dir *13);
									
								}else if(transform.rigidbody.velocity.magnitude*1.5f >150f && transform.rigidbody.velocity.magnitude*1.5f <=200f)
									{
										transform.Translate (dir *15);

									}else if(transform.rigidbody.velocity.magnitude*1.5f>200f)
										{
											transform.Translate (dir *20);

										}
							
							
						}
				
				}

				
				// Beyond a dead zone of 0.07 either way, the model's z angle eases toward 6 or 354
				// at rate 4; LerpAngle takes the short way round, so 354 acts as -6. With no clear
				// input it eases back toward almost zero at rate 6.
				if (steer > 0.07f) {
					player.localEulerAngles=new Vector3(player.localEulerAngles.x, player.localEulerAngles.y, Mathf.LerpAngle(player.localEulerAngles.z, 6,4* Time.deltaTime));
					
				}else if(steer< - 0.07f){
					
					
					
					player.localEulerAngles=new Vector3(player.localEulerAngles.x, player.localEulerAngles.y, Mathf.LerpAngle(player.localEulerAngles.z, 354,4* Time.deltaTime));
					
					
					
					
				}else{
					player.localEulerAngles=new Vector3(player.localEulerAngles.x, player.localEulerAngles.y, Mathf.LerpAngle(player.localEulerAngles.z,0.006252823f,Time.deltaTime*6));
					
				}
			}
		}

			//For endless and knockout modes

		if(Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout"))
			{
			
			if (handleArrow.start == true && endlessmodeControl.isdead == false && transform.GetComponent<endlessmodeControl>().crash == false && transform.GetComponent<endlessmodeControl>().lapcompleted == false) {
				if (Application.isEditor) {
					steer= Input.GetAxis("Horizontal");
					dir=Vector3.zero;
					dir.x= -Input.GetAxis("Horizontal");
					
					if(dir.sqrMagnitude>1){
						dir.Normalize();
					}
					dir *= Time.deltaTime;
					
					
					
					// Editor limits here are 0.4 and 5.5, with factor 10 everywhere; an x of
					// exactly 5.5 still counts as inside.
					if(transform.position.x <= 5.5f ){
						if(transform.position.x > 0.4f ){
							transform.Translate (dir *10);
							
						}else if(transform.position.x <= 0.4f && dir.x <0)
						{
							transform.Translate (dir*10);

						}
					}else if (transform.position.x > 5.5f && dir.x >0)
							{
								transform.Translate (dir*10);

									
							}
					
					
				}else{
					
					dir=Vector3.zero;
					steer=Input.acceleration.x;
					dir.x= -Input.acceleration.x;
					
					if(dir.sqrMagnitude>1){
						dir.Normalize();
					}
					dir *= Time.deltaTime;
					
					
					// Device limits differ slightly: 0.3 and 5.5, with 5.5 treated as the edge,
					// and factor 20 throughout.
					if(transform.position.x < 5.5f  ){
						if(transform.position.x > 0.3f ){
							transform.Translate (dir * 20);
							
						}else if(transform.position.x <= 0.3f && dir.x<0)
						{

							
							transform.Translate (dir*20);

						}
					}else if (transform.position.x >= 5.5f && dir.x > 0)
							{

								transform.Translate (dir*20);
							}
					
				}

				
				// Same dead zone and lean targets as the sceneNewEnv block.
				if (steer > 0.07f) {
					player.localEulerAngles=new Vector3(player.localEulerAngles.x, player.localEulerAngles.y, Mathf.LerpAngle(player.localEulerAngles.z, 6,4* Time.deltaTime));
					
				}else if(steer< - 0.07f){
					
					
					
					player.localEulerAngles=new Vector3(player.localEulerAngles.x, player.localEulerAngles.y, Mathf.LerpAngle(player.localEulerAngles.z, 354,4* Time.deltaTime));
					
					
					
					
				}else{
					
					player.localEulerAngles=new Vector3(player.localEulerAngles.x, player.localEulerAngles.y, Mathf.LerpAngle(player.localEulerAngles.z,0.006252823f,Time.deltaTime*6));
					
				}
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
