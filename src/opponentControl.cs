/*
 * Drives an opponent rider: FixedUpdate spins the wheel meshes from the wheel colliders' rpm,
 * eases the body toward one of two Z tilts picked by the roadside collider last hit, matches the
 * player's velocity when alongside, and pins the body once crashed. Update casts rays forward to
 * shift lanes when blocked, and sideways to start an attack (hit farther than 4 units) or a punch
 * (within 4 units). Each move is gated by a flag that an Invoke re-arms once the clip's length has
 * passed. Triggers along the track adjust drag and rotation around the flyover and stop the bike
 * after a lap. Most of this is gated by static state on handleArrow and tallguyControls.
 */
using UnityEngine;

using UnityEngine.UI;
using TexturePackerLoader;
public class opponentControl : MonoBehaviour {

	private float speed;
	public Transform raycastkick;
	public Transform raycastpunch;
	public Transform thisParent;
	public Transform playerParent;
	private bool oppoCrashed;
	private bool playerInRange;
	private bool flyover;
	private bool flyoverstarted;
	/// <summary>
	/// Static, so one value is shared by every opponent; Start resets it to world forward.
	/// </summary>
	public static Vector3 dir;
	public Transform player;
	public Transform eventPoint;
	public Transform opponent;
	public bool crashed;

	public AnimationClip punch;
	public AnimationClip  idle;
	public AnimationClip attack;
	public AnimationClip stunt;
	public AnimationClip race;

	private Vector3 localRotation;


	private bool attackOnce;
	private bool punchOnce;

	public bool lapComplete;
	// Use this for initialization

	public bool isAttacking;

	private bool movingLeft;
	private bool movingRight;

	public Transform wheelFL;
	public Transform wheelRL;

	public WheelCollider rearWheel1;
	public WheelCollider frontWheel1;

	/// <summary>
	/// Steering targets that keep the starting X and Y angles and differ only in Z (89 versus 92
	/// degrees); FixedUpdate rotates toward one of them.
	/// </summary>
	private Quaternion qLeft;
	private Quaternion qBack;




	private int level;



	void Start () {

		qLeft = Quaternion.Euler(transform.localEulerAngles.x,transform.localEulerAngles.y,89);
		qBack = Quaternion.Euler(transform.localEulerAngles.x,transform.localEulerAngles.y,92);
		playerInRange = false;


		level = PlayerPrefs.GetInt ("KnockOutLevel");

		lapComplete = false;

		speed = 5.0f;
		movingRight = true;
		movingLeft = false;

		crashed = false;

		isAttacking = false;

		dir = Vector3.forward;


		attackOnce = true;
		punchOnce = true;

		// Each special clip gets its own animation layer, from 1 for punch to 4 for race.
		opponent.animation [punch.name].layer = 1;
		opponent.animation [attack.name].layer = 2;
		opponent.animation [stunt.name].layer = 3;
		opponent.animation [race.name].layer = 4;
		localRotation = this.transform.localEulerAngles;

		opponent.animation.Play (race.name,PlayMode.StopAll);

		flyover = false;
	}

	void FixedUpdate () {

		// oppo movement

		if(handleArrow.start && !crashed && !lapComplete){

			// Each physics step turns the visible wheels about local Z by rpm × 10 × deltaTime
			// degrees.
			wheelFL.Rotate(0, 0,  frontWheel1.rpm * 10 * Time.deltaTime);
			wheelRL.Rotate(0, 0, rearWheel1.rpm * 10 * Time.deltaTime);


				// flyover becomes true two seconds after the flyoverStart trigger; once local Z is
				// at or below 24.8, drag is cleared and the flag drops, so this runs once per
				// pass.
				if(flyover){
					if(this.transform.localPosition.z<=24.8f)
					{
						transform.rigidbody.drag = 0f;
						flyover = false;
						print ("inside dragg");
					}
				}


				if(flyoverstarted){

					// localEulerAngles.y is reported in 0–360, so on the flyover any yaw from 35
					// up to 359 counts as drifted; past world Z 27 the yaw snaps back to 0 with Z
					// at 90.
					if(transform.localEulerAngles.y>=35 && transform.localEulerAngles.y <=359){
						if(transform.position.z>27){
							transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,  0, 90);
						}
					}
				}

			// Alongside means within 2 units on Z; for example, opponent z 10 and player z 11.5
			// give −1.5, which is in range.
			if(transform.position.z - player.position.z >=-2 && transform.position.z - player.position.z <= 2 && !tallguyControls.isReversing && !player.GetComponent<tallguyControls>().crash ){

				// Above speed 20, and not on one wheel, the opponent copies the player's velocity
				// so the two ride level.
				if(player.rigidbody.velocity.magnitude > 20 && !player.GetComponent<tallguyControls>().oneWheel){

					playerInRange = true;

					Vector3 forwardvavelotiy = player.rigidbody.velocity;
					opponent.rigidbody.velocity = forwardvavelotiy;

				}
				
			}else{


				playerInRange = false;
				// Leaving range resets the count on the attacked component.
				transform.GetComponent<attacked>().count = 0;
				
			}

			// movingLeft is set by hitting the right-side road collider and movingRight by the
			// left one; RotateTowards moves at most speed × deltaTime degrees per step.
			if(movingLeft){
				transform.localRotation = Quaternion.RotateTowards(transform.localRotation,qLeft, Time.deltaTime * speed);
			}else if(movingRight){
				transform.localRotation = Quaternion.RotateTowards(transform.localRotation, qBack, Time.deltaTime * speed);
			}

			

			if(handleArrow.start && !crashed && !lapComplete){

			}

			// The race clip is requested every step unless an attack or punch is running, which
			// keeps it from being cut off.
			if(!crashed && !lapComplete &&  !isAttacking){
				opponent.animation.Play(race.name,PlayMode.StopAll);
			}
		
		}


		// Outside the driving gate, so a crashed bike is held still every step, even after the
		// start gate closes.
		if(crashed){
			transform.rigidbody.velocity = Vector3.zero;
			transform.rigidbody.angularVelocity = Vector3.zero;
		}
	}
	
	void Update () {


		RaycastHit hit;
		hit = new RaycastHit ();

		Debug.DrawRay (eventPoint.position, (Vector3.forward) * 0.5f, Color.green);
		// A 0.5-unit ray along world forward detects what is directly ahead.
		if (Physics.Raycast (eventPoint.position, Vector3.forward , out hit , 0.5f)) {

			if (hit.collider.gameObject.name.Equals("backPoint") && tallguyControls.startGame) {
				print ("hiii");

				// Lane shift by local Y band: from −3.67 up to 11.57 move up 2, from 11.57 up to
				// 15.47 move down 2, from −7 up to −3.67 move up 2. For example, y 12 becomes 10;
				// outside all three bands nothing moves.
				if(transform.localPosition.y>=-3.670359 && transform.localPosition.y<11.57298){
					transform.localPosition += new Vector3(0,2,0);
				
				}else if(transform.localPosition.y<15.4688 && transform.localPosition.y>=11.57298){
					transform.localPosition -= new Vector3(0,2,0);
				
				}else if(transform.localPosition.y<-3.670359 &&  transform.localPosition.y>=-7){
					transform.localPosition += new Vector3(0,2,0);
				}



			}


			// The same lane shift is applied when the body ahead is a crashed opponent.
			if(hit.collider.tag.Equals("Opponent")&& hit.collider.gameObject.GetComponent<opponentControl>().crashed){
				if(transform.localPosition.y>=-3.670359 && transform.localPosition.y<11.57298){
					transform.localPosition += new Vector3(0,2,0);
					
				}else if(transform.localPosition.y<15.4688 && transform.localPosition.y>=11.57298){
					transform.localPosition -= new Vector3(0,2,0);
					
				}else if(transform.localPosition.y<-3.670359 &&  transform.localPosition.y>=-7){
					transform.localPosition += new Vector3(0,2,0);
				}
			}


			// Also shift away from the player or backPoint when the player is dead or crashed.
			if (hit.collider.gameObject.name.Equals("Player") || hit.collider.name  == "backPoint") {
				if(!crashed){
					if(tallguyControls.isdead || player.GetComponent<collision>().crashedBike || player.GetComponent<tallguyControls>().crash){
						print("inside");
						if(transform.localPosition.y>=-3.670359 && transform.localPosition.y<11.57298){
							transform.localPosition += new Vector3(0,2,0);
							
						}else if(transform.localPosition.y<15.4688 && transform.localPosition.y>=11.57298){
							transform.localPosition -= new Vector3(0,2,0);
							
						}else if(transform.localPosition.y<-3.670359 &&  transform.localPosition.y>=-7){
							transform.localPosition += new Vector3(0,2,0);
						}
					}
				}
			}

		}





		// A 10-unit ray from 1 up and 0.5 ahead stops the bike behind another rider, but only once
		// tallguyControls reports the lap complete.
		if(Physics.Raycast (eventPoint.position + new Vector3(0,1,0.5f) , Vector3.forward , out hit , 10)){

			if(hit.collider.tag.Equals("Opponent") || hit.collider.tag.Equals("Player")){

				if(tallguyControls.lapCompletebool){
					transform.rigidbody.velocity = Vector3.zero;
				}
				
			}
		}

		Debug.DrawRay (opponent.position + new Vector3(0.4f,1 ,0),Vector3.right * 5 , Color.red);
		// A player-tagged hit between 4 and 5 units to the right starts the attack. Otherwise the
		// else branch casts again at 4 units for a punch.
		if(Physics.Raycast (opponent.transform.position + new Vector3(0.4f,1 ,0) , Vector3.right, out hit, 5) && hit.distance > 4) {

			Debug.DrawRay (opponent.position,Vector3.right  , Color.red);


			if (hit.collider.tag.Contains("Player")) {

				isAttacking = true;

				if (attackOnce) {
					attackOnce = false;
					
					// Before attacking right, scale X is made positive; the right punch below
					// makes it negative, and the left side mirrors both.
					if (transform.localScale.x <= -1.5f) {
						Vector3 attacklocalScale = transform.localScale;
						attacklocalScale.x *= -1;
						transform.localScale = attacklocalScale;
					}

					// attackOn re-arms attackOnce after the clip's length, so a held hit does not
					// restart the clip every frame.
					Invoke ("attackOn", attack.length);

					opponent.animation.Play (attack.name,PlayMode.StopAll);
				}

			} 

		}else if(Physics.Raycast (opponent.transform.position + new Vector3(0.4f,1 ,0) ,Vector3.right , out hit , 4)){

			Debug.DrawRay (opponent.position + new Vector3(0.4f,1 ,0),Vector3.right * 4 , Color.red);

			if (hit.collider.tag.Contains("Player")) {

				isAttacking = true;

				if (punchOnce) {
					punchOnce = false;

					if (transform.localScale.x >= 1.5f) {
						Vector3 attacklocalScale = transform.localScale;
						attacklocalScale.x *= -1;
						transform.localScale = attacklocalScale;
					}

					opponent.animation.Play (punch.name,PlayMode.StopAll);

					Invoke ("punchOn", punch.length);
				}

			} 
		}

		// Mirror of the right-side checks, cast to the left from 0.4 units left of centre.
		if(Physics.Raycast (opponent.transform.position + new Vector3(-0.4f,1,0) , Vector3.left , out hit , 5) && hit.distance > 4) {

			Debug.DrawRay (opponent.position + new Vector3(-0.4f,1,0) , Vector3.left * 5 , Color.red);

			if (hit.collider.tag.Contains("Player")) {

				isAttacking = true;

				if (attackOnce) {
					attackOnce = false;

					if (transform.localScale.x >= 1.5f) {
						Vector3 attacklocalScale = transform.localScale;
						attacklocalScale.x *= -1;
						transform.localScale = attacklocalScale;
					}

					Invoke ("attackOn", attack.length);

					opponent.animation.Play (attack.name,PlayMode.StopAll);
				}

			} 
		
		}else if( Physics.Raycast (opponent.transform.position + new Vector3(-0.4f,1,0) , Vector3.left , out hit , 4)){
			

			Debug.DrawRay (opponent.position + new Vector3(-0.4f,1,0) , Vector3.left * 4 , Color.red);
			if (hit.collider.tag.Contains ("Player")) {

				isAttacking = true;

				if (punchOnce) {
					punchOnce = false;

					if (transform.localScale.x <= -1.5f) {
						Vector3 attacklocalScale = transform.localScale;
						attacklocalScale.x *= -1;
						transform.localScale = attacklocalScale;
					}

					opponent.animation.Play (punch.name,PlayMode.StopAll);

					Invoke ("punchOn", punch.length);
				}
			}

		}



	}

	/// <summary>
	/// Clearing isAttacking lets FixedUpdate resume the race clip.
	/// </summary>
	void attackOn(){
		attackOnce = true;
		isAttacking = false;
	}

	void punchOn(){
		punchOnce = true;
		isAttacking = false;
	}

	void OnCollisionEnter(Collision col){

		if(col.gameObject.name.Contains("road right side collider")){
			movingLeft = true;
			movingRight = false;
		}

		if(col.gameObject.name.Contains("left roadside collider")){
			movingLeft = false;
			movingRight = true;
		}



	}



	void flyoverOn(){
		flyover = true;
	}

	/// <summary>
	/// Called one second after a lapComplete trigger: it stops the body, and setting lapComplete
	/// ends FixedUpdate's driving block before idle plays.
	/// </summary>
	void complete(){
		opponent.rigidbody.velocity = Vector3.zero;
		opponent.rigidbody.angularVelocity = Vector3.zero;
		lapComplete = true;

		opponent.animation.Play (idle.name,PlayMode.StopAll);


	}

	void OnTriggerEnter(Collider col){

		if(col.gameObject.name.Equals("flyoverStart")){
			
			flyoverstarted = true;
			// Y and Z rotation stay frozen until the flyoverend trigger replaces the constraints.
			transform.rigidbody.constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

				// Drag depends on forward speed: z velocity 150 gives 1.25, exactly 120 gives 0.5
				// because that band excludes 120, and 60 gives 0.5.
				if( opponent.rigidbody.velocity.z >= 180){
					opponent.rigidbody.drag = 1.5f;
					
				}else if(opponent.rigidbody.velocity.z > 120 && opponent.rigidbody.velocity.z < 180){
					opponent.rigidbody.drag = 1.25f;
					
				}else if(opponent.rigidbody.velocity.z >= 60 && opponent.rigidbody.velocity.z < 120){
					opponent.rigidbody.drag = 0.5f;
					
				}else if(opponent.rigidbody.velocity.z < 60){
					opponent.rigidbody.drag = 0.25f;
					
				}

			Invoke("flyoverOn",2.0f);



			
		}

		if(col.gameObject.name.Equals("flyoverend")){
			
			flyoverstarted = false;
			
			// At the flyover's end the rotation and local Z are set to fixed values, rotation and
			// Y position are frozen, and drag is cleared.
			opponent.localEulerAngles = new Vector3(358.2268f, 0.000135121f, 90.00001f);
			opponent.localPosition = new Vector3(opponent.localPosition.x, opponent.localPosition.y , -3.115486f);
			
			transform.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
			
			opponent.rigidbody.drag = 0f;

			
			
		}

		// Contains matches any collider whose name includes lapComplete.
		if (col.name.Contains ("lapComplete")) {
			Invoke("complete",1f);
		}
	}





}
