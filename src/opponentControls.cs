/*
 * Drives one physics-based rival bike. Once the shared start flag is set, FixedUpdate spins the
 * wheels, pushes the body along the static dir, turns it toward one of two yaw headings and, while
 * the player rides alongside, copies the player's velocity. Update casts short rays ahead and to
 * either side. These sidestep the bike around blocking riders and start punch or attack clips,
 * whose Invoke callbacks re-arm the attack after the clip length. Roadside collisions flip the
 * steering heading. A lapComplete trigger calls complete a second later, and complete stops the
 * bike and switches to idle.
 */
using UnityEngine;

public class opponentControls : MonoBehaviour
{
		bool startBike;
		bool oppoCrashed;

		bool playerInRange;
	
		bool flyover;
		/// <summary>
		/// Static, so every instance of this class shares and overwrites the same push direction.
		/// </summary>
		public static Vector3 dir;
		float speed;
		public float translatespeed;
	
		public Transform player;
	public Transform opponent;
		public bool crashed;
	public AnimationClip punch;

	public Transform wheelFL;
	public Transform wheelRL;
	public AnimationClip idle;
	public AnimationClip attack;
	public AnimationClip stunt;
	public AnimationClip race;
	
	/// <summary>
	/// qTo is never read in this class.
	/// </summary>
	Quaternion qTo = Quaternion.identity;
	Vector3 localRotation;

	/// <summary>
	/// The two yaw targets that FixedUpdate turns toward; movingLeft selects qLeft and movingRight
	/// selects qBack.
	/// </summary>
	Quaternion qLeft = Quaternion.Euler (0, 174.6428f, 0);
	Quaternion qBack = Quaternion.Euler (0, 182.1075f, 0);

	/// <summary>
	/// attackOnce and punchOnce gate their clips so a clip is not restarted every frame while the
	/// player stays in the ray; attackOn and punchOn set them back to true.
	/// </summary>
	bool attackOnce;
	public bool ischecked;
	bool punchOnce;
	public bool lapComplete;
	public bool isAttacking;
	bool turning;
	bool movingLeft;

	bool movingRight;
	public int count;

	int level;

	bool playerpos;
	// Use this for initialization
	void Start ()
	{
		// Adds a level bonus to the inspector speed. For example, a base of 1000 becomes 1400 at
		// level 4 and 1500 at level 5 or above. Level 2 adds 200, and the chain below leaves it
		// alone. Levels below 2 keep the base.
		level = PlayerPrefs.GetInt ("KnockOutLevel");

		if (level == 2) {
						translatespeed += 200;
				} 
				
		if (level == 3) {
						translatespeed += 300;
				} else if (level == 4) {
						translatespeed += 400;
				} else if (level >= 5) {
						translatespeed += 500;
				}

		playerInRange = false; 
		level = PlayerPrefs.GetInt ("KnockOutLevel"); 
		
		lapComplete = false;
		count = 0;

		movingRight = true;
		movingLeft = false;
		crashed = false;

		isAttacking = false;
		rigidbody.centerOfMass = new Vector3 (-0.03f, -0.05f, -1.0f);
		dir = Vector3.forward;

		speed = 10f;

		attackOnce = true;
		punchOnce = true;

		// Each clip gets its own layer, so playing one with StopSameLayer does not stop the
		// others, for example punch does not cut off race.
		opponent.animation [punch.name].layer = 1;
		opponent.animation [attack.name].layer = 2;
		opponent.animation [stunt.name].layer = 3;
		opponent.animation [race.name].layer = 4;

		localRotation = transform.localEulerAngles;
		opponent.animation.Play (race.name, PlayMode.StopSameLayer);

		startBike = false;
		flyover =false;
		}

	void starting(){
		
		startBike = true;

	}
	
	/// <summary>
	/// All movement and driving needs handleArrow.start, a bike that is not crashed and a lap that
	/// is not complete. The crash freeze at the end runs whatever the start flag is.
	/// </summary>
	void FixedUpdate ()
    {
        if (handleArrow.start && !crashed && !lapComplete)
        {
            wheelFL.Rotate(0f, 0f, 1500 * Time.deltaTime);
            wheelRL.Rotate(0f, 0f, 1500 * Time.deltaTime);
            // Without ischecked, the bike only starts driving after the 3-second starting callback
            // fires.
            if (ischecked)
            {
                startBike = true;
            }
            else
            {
                Invoke("starting", 3f);
            }

            if (flyover)
            {
                if (opponent.position.y <= (14))
                {
                    opponent.rigidbody.drag = 0;
                    flyover = false;
                }
            }
            

            // The player counts as in range when this bike is from 4 units behind to 2 ahead in z.
            // For example, a z gap of -1 qualifies and a gap of 3 does not. Out of range,
            // attackedScript's counter is reset.
            if (transform.position.z - player.position.z >= -4)
            {
                if (transform.position.z - player.position.z <=2 && !PlayerControl.isReversing && !player.GetComponent<PlayerControl>().crash)
                {
                    // Copying the player's velocity keeps the two bikes side by side, which the
                    // side rays in Update need for the player-contact checks.
                    if (!player.GetComponent<PlayerControl>().oneWheel)
                    {
                        playerInRange = true;
						 Vector3 newVelocity = player.rigidbody.velocity;
						 opponent.rigidbody.velocity = newVelocity;
                        playerpos = false;

                    }
                }

                else{
                    playerpos = true;
                    playerInRange = false;
                    transform.GetComponent<attackedScript>().count = 0;
                }
            
           
            }
            else{
                playerpos = true;
                playerInRange = false;
                transform.GetComponent<attackedScript>().count = 0;
            
            }
            // Adds 2 to forward speed whenever it drops to zero or below, so the bike does not
            // stall or roll backward.
            if (opponent.rigidbody.velocity.z <= 0)
            {
                opponent.rigidbody.velocity += new Vector3(0, 0, 2);
            }
            if (movingLeft)
            {
                // RotateTowards turns at most speed (10) degrees per second toward the chosen
                // heading.
                transform.rotation = Quaternion.RotateTowards(transform.rotation, qLeft, Time.deltaTime * speed);

            }
            if (movingRight)
            {
                transform.rotation = Quaternion.RotateTowards(transform.rotation, qBack, Time.deltaTime * speed);
            }
            if (handleArrow.start && !crashed && !lapComplete && startBike)
            {
                // ForceMode.Acceleration ignores mass, so translatespeed sets the acceleration
                // directly.
                transform.rigidbody.AddForce(dir * translatespeed * Time.deltaTime, ForceMode.Acceleration);
            }
            if (!crashed && !lapComplete && !isAttacking)
            {
                opponent.animation.Play(race.name, PlayMode.StopSameLayer);
            }
        }
        if (crashed)
        {
            transform.rigidbody.velocity = Vector3.zero;
            transform.rigidbody.angularVelocity = Vector3.zero;
        }
	    }

	/// <summary>
	/// The ray probes are offset 1 unit up, so they start above the ground. The forward probe
	/// starts 2.5 units ahead of the pivot, and the side probes start 0.6 units out.
	/// </summary>
	void Update ()
	{
		RaycastHit hit = new RaycastHit();
	
		if (startBike) 
			{
	
				Debug.DrawRay (transform.position + new Vector3 (0f, 1f, 2.5f),  Vector3.forward, Color.blue);
	
						// When a rider or backPoint is within 5 units ahead, the bike steps 1 unit
						// sideways. It moves toward +x unless the +x side is blocked within 1
						// unit, and then it moves toward -x.
						if (Physics.Raycast (transform.position + new Vector3 (0f, 1f, 2.5f),  Vector3.forward, out hit, 5f)) {
								if  (hit.collider.gameObject.name.Equals ("backPoint") || hit.collider.gameObject.tag.Equals("Player")|| hit.collider.gameObject.tag.Equals("Opponent")) {
										if (Physics.Raycast (transform.position + new Vector3 (0.6f, 1, 0f),  Vector3.right, out hit, 1f)) {
												transform.position = transform.position - new Vector3 (1f, 0f, 0f);
								} else {
												transform.position = transform.position + new Vector3 (1f, 0f, 0f);
										}
								}
						}
			
				Debug.DrawRay (transform.position + new Vector3 (0.6f, 1, 0f), Vector3.right *0.2f, Color.cyan);

				// With the player touching on the +x side, the bike drops back 1 unit in z if the
				// -x side is also occupied. Otherwise it moves 1 unit to -x and steers toward
				// qLeft.
				if (Physics.Raycast (transform.position + new Vector3 (0.6f, 1, 0f),  Vector3.right, out hit, 0.2f) && playerInRange)
						if (hit.collider.gameObject.tag.Equals ("Player")) {
								if (Physics.Raycast (transform.position + new Vector3 (0.6f, 1, 0f),  Vector3.left, out hit, 0.2f) && playerInRange) {
										transform.position = transform.position - new Vector3 (0f, 0f, 1f);
								} else {
										transform.position = transform.position - new Vector3 (1f, 0f, 0f);
										movingRight = false;
										movingLeft = true;
								}
						}


				// Mirror of the check above for a player on the -x side. The second probe here
				// looks toward +x.
				if (Physics.Raycast (transform.position + new Vector3 (-0.6f, 1f, 0f),  Vector3.left, out hit, 0.25f) && playerInRange)
						if (hit.collider.gameObject.tag.Equals ("Player")) {
								if (Physics.Raycast (transform.position + new Vector3 (0.6f, 1, 0f), Vector3.right, out hit, 0.25f) && playerInRange) {
										transform.position = transform.position - new Vector3 (0f, 0f, 1f);
								} else {
										transform.position = transform.position + new Vector3 (1f, 0f, 0f);
										movingRight = true;
										movingLeft = false;
								}
						}

				// Any opponent or backPoint touching either side pushes this bike 1 unit away,
				// whether or not the player is in range.
				if (Physics.Raycast (transform.position + new Vector3 (0.6f, 1, 0f),  Vector3.right, out hit, 0.25f)) {
						if (hit.collider.gameObject.name.Equals ("backPoint") || hit.collider.gameObject.tag.Equals("Opponent")) {
								transform.position = transform.position - new Vector3 (1f, 0f, 0f);
						}

				}				

				Debug.DrawRay (transform.position  + new Vector3 (0f, 1f, 2.5f), Vector3.forward * 0.5f, Color.blue);

				if (Physics.Raycast (transform.position + new Vector3 (-0.6f, 1, 0f),  Vector3.left, out hit, 0.25f)) {
						if (hit.collider.gameObject.name.Equals ("backPoint") || hit.collider.gameObject.tag.Equals("Opponent")) {
								transform.position = transform.position + new Vector3 (1f, 0f, 0f);
						}
						
				}

				
		}



		// The long forward ray runs even before the bike starts.
		if (Physics.Raycast (transform.position + new Vector3 (0f, 1f, 2.5f), Vector3.forward, out hit, 10f)) {

			print (hit.collider.gameObject.name);

			if(hit.collider.tag.Equals("Opponent") || hit.collider.tag.Equals("Player"))
			{
				if(player.GetComponent<PlayerControl>().lapCompletebool)
				{
					transform.rigidbody.velocity = Vector3.zero;
				}
			
			}
			// Lane change around a crashed bike ahead. When x is from -2.68 up to 2.02 the bike
			// moves +2, and when x is from 2.02 up to 7.2 it moves -2. For example, x=0 goes to 2
			// and x=3 goes to 1. Outside -2.68 to 7.2 it does not move.
			if (hit.collider.tag.Equals ("Opponent") && hit.collider.gameObject.GetComponent<opponentControls> ().crashed) {
				if(transform.position.x >= -2.68f)
				if (transform.position.x <2.019657f )
				{

					transform.position = transform.position + new Vector3(2f,0f,0f);
				}
				else if(transform.position.x <7.2f )
				{
					if (transform.position.x >= 2.019657f)
					{
						transform.position = transform.position - new Vector3(2f,0f,0f);
					}
				}
				

			}
	
						// Uses the same lane rule to steer around the player when the player is
						// dead or crashed. It applies only while this bike is not crashed.
						if (hit.collider.gameObject.name.Equals ("Player") || hit.collider.name == "backPoint") {
							if(!crashed)
								if (PlayerControl.isdead || player.GetComponent<controlsofPlayer>().crashedBike || player.GetComponent<PlayerControl> ().crash)
									{
								print ("inside");
										if (transform.position.x >= -2.681872f)
										if (transform.position.x < 2.019657f) {
												transform.position = transform.position + new Vector3 (2f, 0f, 0f);
										} else if (transform.position.x < 7.2f) {
												if (transform.position.x >= 2.019657f) {
														transform.position = transform.position - new Vector3 (2f, 0f, 0f);
												}
										}
									}
						}
				}

		// A player within 3 units on the +x side gets a punch, and one from 3 to 5 units gets the
		// attack clip. Before playing, the x scale is mirrored: a punch to +x needs a negative
		// scale, and an attack to +x needs a positive one.
		if (Physics.Raycast (opponent.transform.position + new Vector3(0.4f,(0.5f),0f), Vector3.right, out hit, 3f)) {
			Debug.DrawRay (opponent.position + new Vector3(0.4f,0.5f,0f), Vector3.right, Color.red);
			if (hit.collider.tag.Contains ("Player")) {
				
				// isAttacking stops FixedUpdate from replaying the race clip over the attack until
				// the callback clears it.
				isAttacking = true;
				if (punchOnce) {
					punchOnce = false;
					if(transform.localScale.x>=1.5f)
					{
						var theScale = transform.localScale;
						theScale.x *= -1;
						transform.localScale = theScale;
					}
					opponent.animation.Play (punch.name, PlayMode.StopSameLayer);
					Invoke ("punchOn", punch.length);
				}
			}
		} else if (Physics.Raycast (opponent.transform.position + new Vector3(0.4f,0.5f,0f), Vector3.right, out hit, 5f)) {
			Debug.DrawRay (opponent.position, Vector3.right, Color.red);
			if (hit.collider.tag.Contains ("Player")) {
				
				isAttacking = true;
				if (attackOnce) {
					attackOnce = false;
					if(transform.localScale.x<=-1.5f)
					{
						var theScale = transform.localScale;
						theScale.x *= -1;
						transform.localScale = theScale;
					}
					Invoke ("attackOn", attack.length);
					opponent.animation.Play (attack.name, PlayMode.StopSameLayer);
				}
			}
		} 


				 // Mirror for the -x side with the scale signs swapped. This is checked in the
				 // same frame as the +x side, and it shares the same punchOnce and attackOnce
				 // flags.
				 if (Physics.Raycast (opponent.transform.position + new Vector3(-0.4f,(0.5f),0f), Vector3.left, out hit, 3f)) {
			Debug.DrawRay (opponent.position + new Vector3(-0.4f,0.5f,0f), Vector3.left, Color.red);
			if (hit.collider.tag.Contains ("Player")) {
				
				isAttacking = true;
				if (punchOnce) {
					punchOnce = false;
						if(transform.localScale.x<=-1.5f)
						{
							var theScale = transform.localScale;
							theScale.x *= -1;
							transform.localScale = theScale;
						}
						opponent.animation.Play (punch.name, PlayMode.StopSameLayer);
						Invoke ("punchOn", punch.length);
					
				}
			}
		} else if (Physics.Raycast (opponent.transform.position + new Vector3(-0.4f,0.5f,0f), Vector3.left, out hit, 5f)) {
			Debug.DrawRay (opponent.position + new Vector3(-0.4f,0.5f,0f), Vector3.left, Color.red);
			if (hit.collider.tag.Contains ("Player")) {
				
				isAttacking = true;
				if (attackOnce) {
					attackOnce = false;
					if(transform.localScale.x>=1.5f)
					{
						var theScale = transform.localScale;
						theScale.x *= -1;
						transform.localScale = theScale;
					}
					Invoke ("attackOn", attack.length);
					opponent.animation.Play (attack.name, PlayMode.StopSameLayer);
				}
			}
		} 
	

			}


	/// <summary>
	/// Invoked once the attack clip has run its length. It allows the next attack and lets the race
	/// clip resume.
	/// </summary>
	void attackOn ()
	{
		attackOnce = true;
		isAttacking = false;
	}

	void punchOn ()
	{
		punchOnce = true;
		isAttacking = false;
	}

	void OnCollisionEnter (Collision col)
	{
		
		// Hitting a road edge nudges the bike 0.5 back inward and sets the steering heading away
		// from that edge.
		if (col.gameObject.name.Contains("road right side collider"))
		{
			movingLeft = true;
			movingRight = false;
			transform.position = transform.position - new Vector3 (0.5f, 0f, 0f);
		}

		if (col.gameObject.name.Contains("left roadside collider"))
		{
			movingLeft = false;
			movingRight = true;
			transform.position = transform.position + new Vector3 (0.5f, 0f, 0f);
		}

		// Uses the same lane rule as in Update when bumping into a dead or crashed player.
		if(col.gameObject.tag.Equals("Player") || col.gameObject.name.Equals("backPoint") ) {
				if (PlayerControl.isdead ||player.GetComponent<PlayerControl> ().crash)
		    
					if (transform.position.x >= -2.681872f)
					if (transform.position.x < 2.019657f) {
							transform.position = transform.position + new Vector3 (2f, 0f, 0f);
					} else if (transform.position.x < 7.2f) {
							if (transform.position.x >= 2.019657f) {
									transform.position = transform.position - new Vector3 (2f, 0f, 0f);
							}
	
					}
	}
	}

    void complete ()
    {
        opponent.rigidbody.velocity = Vector3.zero;
        opponent.rigidbody.angularVelocity = Vector3.zero;
        // Setting lapComplete ends all driving in FixedUpdate. Zeroing the velocities stops the
        // bike where it is.
        lapComplete = true;
        opponent.animation.Play (idle.name, PlayMode.StopSameLayer);

    }
	void OnTriggerEnter(Collider col)
	{
		if (col.name.Contains ("lapComplete")) 
			{
				// The 1-second delay lets the bike roll past the line before complete stops it.
				Invoke ("complete", 1f);
			}
		
	}
}
