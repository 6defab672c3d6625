/*
 * Moves the player bike in two scene families, chosen by scene name. In heavyBikeEnvoirment it
 * pushes the child rigidbody to hold a speed band and steers by translating this object within
 * limits on the child's x. In the heavybikeGame scenes it slides this object at a fixed rate and
 * steers within narrower limits. State comes from flags on the tallguy and endless control
 * scripts, and Update copies the lap flag into lapclear, which FixedUpdate then reads.
 */
using UnityEngine;

public class translate : MonoBehaviour {

	private Vector3 dir;
	public Transform player;
	public Transform childplayer;
	public Transform  wheelFL;	
	public Transform wheelRL;
	bool lapclear;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {


		if(Application.loadedLevelName.Equals("heavyBikeEnvoirment"))
		{
			if(tallguyControls.startGame&&tallguyControls.isdead==false&&childplayer.GetComponent<tallguyControls>().crash==false&&tallguyControls.lapCompletebool==false&&!tallguyControls.isReversing){
		   
			if(tallguyControls.boostbool==true)
				{
					childplayer.rigidbody.AddForce(Vector3.forward*Time.deltaTime*tallguyControls.speed,ForceMode.VelocityChange);
					
				}else{
						// Speed here is velocity magnitude times 1.5. At or below 120 the bike is
						// pushed forward and above 125 it is pushed back; between the two no force
						// is applied, so a magnitude of 82 (scaled 123) coasts.
						if(childplayer.rigidbody.velocity.magnitude*1.5f <= 120f){
							childplayer.rigidbody.AddForce(Vector3.forward*Time.deltaTime*tallguyControls.speed,ForceMode.VelocityChange);
							
						}else if(childplayer.rigidbody.velocity.magnitude*1.5f>125f){
							childplayer.rigidbody.AddForce(Vector3.back*Time.deltaTime*tallguyControls.speed,ForceMode.VelocityChange);
							
						}
				}	
			
				

			}
			if(tallguyControls.startGame==true&&tallguyControls.isdead==false&&childplayer.GetComponent<tallguyControls>().crash==false&&
			tallguyControls.lapCompletebool==false&& tallguyControls.isReversing==true){

				// When MotorCamera.reverse is set, reverse thrust stops once scaled speed reaches
				// 20; otherwise it is applied every frame with no limit.
				if(MotorCamera.reverse==true)
				{
					if(childplayer.rigidbody.velocity.magnitude*1.5f <20f)
					{
						childplayer.rigidbody.AddForce(Vector3.back *1800f *Time.deltaTime, ForceMode.VelocityChange);
					}
				}else{
					childplayer.rigidbody.AddForce(Vector3.back *1800f* Time.deltaTime, ForceMode.VelocityChange);
				}
			
			}

			if(childplayer.rigidbody.velocity.magnitude*1.5f <60f){
			wheelFL.Rotate(0,0,700*Time.deltaTime);
			wheelRL.Rotate(0,0,700*Time.deltaTime);
			}
			// Below scaled speed 60 the wheels spin about z; from 60 upward both remaining
			// branches turn them about y at the same rate.
			if(childplayer.rigidbody.velocity.magnitude*1.5f>= 60f && childplayer.rigidbody.velocity.magnitude*1.5f<120f){
			wheelFL.Rotate(0,1000*Time.deltaTime,0);
			wheelRL.Rotate(0,1000*Time.deltaTime,0);
			}

			if(childplayer.rigidbody.velocity.magnitude*1.5f>=120f){
			wheelFL.Rotate(0,1000*Time.deltaTime,0);
			wheelRL.Rotate(0,1000*Time.deltaTime,0);
		}
			
	}


				
		if(Application.loadedLevelName.Equals("heavybikeGame")||Application.loadedLevelName.Equals("heavybikeGameNew"))
		{
			lapclear=childplayer.GetComponent<endlessTallguyControl>().lapcompleted;
			if(endlessTallguyControl.startGame && endlessTallguyControl.isdead==false && lapclear==false && childplayer.GetComponent<endlessTallguyControl>().boostbool==false
			   	&& childplayer.GetComponent<endlessTallguyControl>().crash==false && endlessmodeGraphics.gameMode=="Idle"){
			
					transform.Translate (Vector3.left *45f*Time.deltaTime);
					
			}else if(childplayer.GetComponent<endlessTallguyControl>().boostbool==true)
			{
					// Boost takes this branch regardless of startGame, death, crash or game mode,
					// sliding at twice the normal rate.
					transform.Translate (Vector3.left *90f*Time.deltaTime);
			}

		if(endlessTallguyControl.startGame && lapclear==false)
		{
			wheelFL.Rotate(0,0,700*Time.deltaTime);
			wheelRL.Rotate(0,0,700*Time.deltaTime);
		}
		}

	}


	void FixedUpdate(){

		if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
			
			if(tallguyControls.startGame==true && tallguyControls.isdead==false && childplayer.GetComponent<tallguyControls>().crash==false && tallguyControls.lapCompletebool==false)
			{
				
				// Inside FixedUpdate, Time.deltaTime gives the fixed step. The editor reads the
				// Horizontal axis and devices the accelerometer x; the value is negated into dir.y
				// and clamped to length 1 before scaling.
				if (Application.isEditor) {
					dir=Vector3.zero;
					dir.y=-Input.GetAxis("Horizontal");
					if(dir.sqrMagnitude>1){
						dir.Normalize();
					}
					dir *= Time.deltaTime;
				

					// Between child x -3.2 and 7.4 any input moves it at factor 5. At or past an
					// edge, only input with the sign tested for that edge is let through, at
					// factor 10.
					if(childplayer.position.x < 7.4f  ){
						if(childplayer.position.x > -3.2f ){
							transform.Translate (dir *5);
							

						}
					}
					if (childplayer.position.x >= 7.4f && dir.y>0)
					{
						transform.Translate (dir*10);

					}
					if(childplayer.position.x <= -3.2f && dir.y<0){
						transform.Translate (dir *10);

					}


				} else{
					dir=Vector3.zero;
					dir.y=-Input.acceleration.x;
					
					if(dir.sqrMagnitude>1){
						dir.Normalize();
					}
					dir *= Time.deltaTime;
					
					transform.Translate (dir*10);
				}
		}
			
		}
		
		//For Heavy Bike only

		if(Application.loadedLevelName.Equals("heavybikeGame")|| Application.loadedLevelName.Equals("heavybikeGameNew"))

		{
			
			if(endlessTallguyControl.startGame==true && endlessTallguyControl.isdead==false && childplayer.transform.GetComponent<endlessTallguyControl>().crash==false && endlessTallguyControl.isFire ==false && endlessTallguyControl.camOn==false && lapclear==false && endlessmodeGraphics.gameMode=="Idle")
			{
				if (Application.isEditor) {
					dir=Vector3.zero;
					dir.y=-Input.GetAxis("Horizontal");
					if(dir.sqrMagnitude>1){
						dir.Normalize();
					}
					dir *= Time.deltaTime;
					
					
					
					// Same edge gating with limits 0.3 and 5.5; the editor uses factor 20 and the
					// device path below uses 12.
					if(childplayer.position.x < 5.5f  ){
						if(childplayer.position.x > 0.3f ){
							transform.Translate (dir * 20);
							
						}
					}
					if (childplayer.position.x >= 5.5f && dir.y>0)
					{
						transform.Translate (dir*20);
						
					}
					if(childplayer.position.x <= 0.3f && dir.y<0){
						transform.Translate (dir *20);
						
					}
					
					
				} else{
					dir=Vector3.zero;
					dir.y=-Input.acceleration.x;
					
					if(dir.sqrMagnitude>1){
						dir.Normalize();
					}
					dir *= Time.deltaTime;
					
					
					if(childplayer.position.x < 5.5f  ){
						if(childplayer.position.x > 0.3f ){
							transform.Translate (dir * 12);
							
						}
					}
					if (childplayer.position.x >= 5.5f && dir.y>0)
					{
						transform.Translate (dir*12);
						
					}
					if(childplayer.position.x <= 0.3f && dir.y<0){
						transform.Translate (dir *12);
						
					}
				}
			}
		}

	}
}
