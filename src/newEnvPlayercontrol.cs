/*
 * Drives the player's bike in a Unity race: touch or editor input sets flags and reverse input,
 * and Update turns those flags into punch, kick, stunt and boost animations. FixedUpdate tracks
 * distance to the lap line, sets engine pitch, handles wrong-way facing and steers the MotorCamera
 * distance. Collisions with attacking opponents count hits until a crash. Reaching the lap line
 * picks level clear or game over from Common.position against styleGui.totalOpp. Many static
 * fields are shared with other scripts, and Invoke calls name methods by string, so renaming those
 * methods silently stops the timed resets.
 */
using UnityEngine;
using System.Collections;

public class newEnvPlayercontrol: MonoBehaviour  
{
	private WheelSkidmarks skidmarks;
	public GameObject smoke;
	public Transform smokePosition;
	/// <summary>
	/// Static, so the value outlives this instance and is shared by every player control in the
	/// scene.
	/// </summary>
	public static AudioSource audioSource;
	public static bool playAnimationOnce, hitOnce;
	public AudioClip lapClearSound;
	
	private bool flyover, reverseforce,lapcompleted;
	private int stuntCount;
	public static int cash, high, score;
	public Transform player;
	public static float speed, distance;
	public static bool scoreOnce;
	public GameObject raceSound;
	public static int attackCount;
	public AnimationClip race, idle, reverse, kick, punch, death,survive;
	public AnimationClip oneWheeling, unstable, boostAnimation, stunt1;
	public WheelCollider rearWheel1 , frontWheel1;
	public Transform wheelFL, wheelRL;
	private float steer_max = 20f;
	private float motor_max = 10f;
	private float brake_max = 100f;
	/// <summary>
	/// Screen-space GUI rectangles with y measured from the top; FixedUpdate compares touches
	/// against them after flipping the touch y.
	/// </summary>
	Rect BrakeRect, stuntRect, stuntBtnRect, boostRect, boostBtnRect, rightPunchRect, rightKickRect, rightKickBtnRect;
	float vertMovement;
	private bool audioplayOnce, attackOnce, leftPunchbool, leftAttackbool ,stuntbool, flyoverStart,stuntOnce;
	public AudioClip brakeSound, surviveSound, deathSound;
	bool cameraScripton, isStunting, wrongway;
	public bool isAttacking, crash, oneWheel ;
	private bool flyoverStarted, playOnce, unstability;
	public static bool isReversing, lapCompletebool ;
	public GameObject shiftParticle, shiftParticle2;
	public static bool rivalOnLeft, rivalOnRight, isdead, startGame, boostbool;
	
	public Transform raycastpunch, raycastkick;
	
	public GUIStyle stuntstyle, booststyle, punchstyle, kickstyle;
	public Texture2D wrongwayTexture;
	/// <summary>
	/// Runs 1.5 s after Start through Invoke. A stored SoundOff value of 0, which PlayerPrefs also
	/// returns for a missing key, starts the attached AudioSource; any other value pauses it.
	/// </summary>
	void soundOn()
	{
		
		if(PlayerPrefs.GetInt("SoundOff") == 0){
			audioSource = (AudioSource)GetComponent(typeof(AudioSource));
			audio.playOnAwake = true;
			AudioListener.volume = 1;
			audio.Play();
		}else{
			audio.Pause();	
		}
	}
	
	/// <summary>
	/// Static flags are reset here because static fields are not cleared when a scene reloads.
	/// </summary>
	void Start ()
	{
		
		Screen.sleepTimeout = (int) SleepTimeout.NeverSleep;
		lapcompleted = false;
		startGame =false;
		boostbool = false;
		stuntCount = 0;
		isAttacking = false;
		crash = false;
		isdead = false;
		lapCompletebool = false;
		attackOnce = true;
		stuntOnce = true;
		reverseforce = true;
		hitOnce = true;
		scoreOnce = true;
		playOnce = true;
		attackCount = 0;
		isReversing = false;
		score = 0;
		cash = 0;
		// Score and cash are zeroed just above and then replaced by their stored values, so a
		// missing key still leaves 0.
		high =PlayerPrefs.GetInt("high");
		cash =PlayerPrefs.GetInt("cash");
		score =PlayerPrefs.GetInt("score");
		speed = 1000;
		// Sizes scale with the screen. On a 1000x600 screen the brake zone is 350 px wide starting
		// at x=340 and spans the full height, and the square buttons are 120 px.
		BrakeRect = new Rect(Screen.width*0.34f, 10 , Screen.width*0.35f, Screen.height);
		stuntRect = new Rect(Screen.width*0.12f, Screen.height*0.76f, Screen.width*0.12f, Screen.width*0.12f);
		stuntBtnRect = new Rect(Screen.width*0.12f, Screen.height*0.78f, Screen.width*0.12f, Screen.width*0.11f);
		boostRect = new Rect(Screen.width*0.022f, Screen.height*0.56f, Screen.width*0.12f, Screen.width*0.1f);
		boostBtnRect = new Rect(Screen.width*0.022f, Screen.height*0.56f, Screen.width*0.12f, Screen.width*0.12f);
		rightKickRect = new Rect(Screen.width*0.87f, Screen.height*0.56f, Screen.width*0.12f, Screen.width*0.12f);
		rightPunchRect = new Rect(Screen.width*0.78f, Screen.height*0.76f, Screen.width*0.12f, Screen.width*0.12f);
	
		// Kick, punch, death and survive share layer 3. Every later Play call uses StopAll, so
		// only one clip runs at a time regardless of layer.
		player.animation[idle.name].layer = 0;
		player.animation[race.name].layer = 1;
		player.animation[reverse.name].layer = 2;
		player.animation[kick.name].layer = 3;
		player.animation[punch.name].layer = 3;
		player.animation[death.name].layer = 3;
		player.animation[survive.name].layer = 3;
		
		player.animation.Play(race.name, PlayMode.StopAll);
		// The 1.5 s delay gives other start-up code time to run before soundOn reads the sound
		// setting.
		Invoke("soundOn",1.5f);
		string bikerMesh  = PlayerPrefs.GetString("bikerMesh");
			print (bikerMesh);
	}
	/// <summary>
	/// Hides and shows the rider and bike renderers three times at 0.05 s steps, about 0.25 s in
	/// all, and ends with both visible.
	/// </summary>
	IEnumerator flashPlayer()
	{
		player.FindChild("biker-v3").renderer.enabled = false;
		player.FindChild("bike_crb").renderer.enabled = false;
		yield return new WaitForSeconds(0.05f);
		player.FindChild("biker-v3").renderer.enabled = true;
		player.FindChild("bike_crb").renderer.enabled = true;
		
		yield return new WaitForSeconds(0.05f);
		player.FindChild("biker-v3").renderer.enabled = false;
		player.FindChild("bike_crb").renderer.enabled = false;
		
		yield return new WaitForSeconds(0.05f);
		player.FindChild("biker-v3").renderer.enabled = true;
		player.FindChild("bike_crb").renderer.enabled = true;
		
		yield return new WaitForSeconds(0.05f);
		player.FindChild("biker-v3").renderer.enabled = false;
		player.FindChild("bike_crb").renderer.enabled = false;
		
		yield return new WaitForSeconds(0.05f);
		player.FindChild("biker-v3").renderer.enabled = true;
		player.FindChild("bike_crb").renderer.enabled = true;
	}
	/// <summary>
	/// Called 1.5 s after FixedUpdate sets wrongway. It acts only if the flag is still set, forcing
	/// a fixed rotation and flashing the model.
	/// </summary>
	void wrongwayOn()
	{
		if (wrongway) 
		{
			player.localEulerAngles = new Vector3 (359.4005f, 179.2074f, Mathf.LerpAngle (transform.localEulerAngles.z, 0.006270825f, Time.deltaTime * 5));
			StartCoroutine ("flashPlayer");
		}
	}
	/// <summary>
	/// Runs the race logic in a fixed order: lap distance and engine sound, lap end, flyover
	/// handling, wrong-way detection, crash freeze, reverse effects, then touch input on devices.
	/// </summary>
	void FixedUpdate ()
	{
		if (startGame && !lapCompletebool) {
			// Positive while the lap marker is still ahead on z. This refresh has to run before
			// the lap-end check below so the check never uses a stale distance.
			distance =GameObject.Find ("lapComplete").transform.position.z - transform.position.z;
			if (PlayerControl.audioSource != null) {
				// The pitch bands are checked in order, and a later band overrides an earlier one.
				// At speed 70 the pitch is 1.25. At speed 130 it is first set to 1.25 and then to
				// 1.5. Volume rises 0.02 per step toward 1.
				if (rigidbody.velocity.magnitude < 60) {
					raceSound.audio.pitch = 1f;
					raceSound.audio.volume = Mathf.MoveTowards(raceSound.audio.volume, 1f, 0.02f);
				}
				if (rigidbody.velocity.magnitude >= 60) {
					raceSound.audio.pitch = 1.25f;
					raceSound.audio.volume = Mathf.MoveTowards(raceSound.audio.volume, 1f, 0.02f);
				}
				if (rigidbody.velocity.magnitude >= 120) {
					raceSound.audio.pitch = 1.5f;
					raceSound.audio.volume = Mathf.MoveTowards(raceSound.audio.volume, 1f, 0.02f);
				}
			}
		}
		// Once the lap is won, the rear wheel's skidmarks component is enabled on every fixed
		// step.
		if (lapCompletebool && startGame) {
			skidmarks = rearWheel1.GetComponent<WheelSkidmarks>();
			skidmarks.enabled = true;
		}
		// The lapcompleted flag makes this block run only once. OnTriggerEnter runs the same
		// lap-end logic when the lapComplete trigger is hit and does not check this flag.
		if (distance <= 0 && !lapcompleted && startGame) {
			distance = 0;
			lapcompleted = true;
			int ranOppScore = GameObject.Find ("graphics").GetComponent<styleGui> ().totalOpp;
			
			shiftParticle.SetActive (false);
			shiftParticle2.SetActive (false);
			boostbool = false;
			oneWheel = false;
			// A position below the opponent total counts as a win. For example, with totalOpp 4,
			// positions 1 to 3 win and 4 or more sets GameOver.
			if (transform.GetComponent<Common>().position < ranOppScore) {
				print (transform.GetComponent<Common>().position + " : " + ranOppScore);
				lapCompletebool = true;
				
				if (playOnce) {
					audio.PlayOneShot (brakeSound);
					playOnce = false;
				}
				
				MotorCamera.reverse = true;
				
				// Inside these height bands the transform is mirrored on x by negating its scale.
				// The band picks which sign the scale must end with. Heights outside both bands
				// leave the scale unchanged.
				if (transform.position.y > -5.495418f && transform.position.y < 14.03454f
				) {
					if (transform.localScale.x <= -1.5f) {
						Vector3 temp1 = transform.localScale;
						temp1.x *= -1;
						transform.localScale = temp1;
					}
				} else if (transform.position.y >= 14.03454 && transform.position.y < 17.64518f
				) {
					if (transform.localScale.x >= 1.5f) {
						Vector3 temp1 = transform.localScale;
						temp1.x *= -1;
						transform.localScale = temp1;
					}
				}
						
				player.animation.Play (stunt1.name, PlayMode.StopAll);

				// levelclear runs when the stunt clip ends, so the LevelComplete mode waits for
				// the celebration animation.
				Invoke ("levelclear", stunt1.length);
							
							
			} else if (transform.GetComponent<Common>().position >= ranOppScore) {
				print (transform.GetComponent<Common>().position + " : " + ranOppScore);
				styleGui.gameMode = "GameOver";
			}
		}
		if (startGame && !crash && !isdead ) {
			// After flyoverOn sets the flyover flag, drag drops to 0 once the local z reaches 24.8
			// or less.
			if (flyover) {
				if (player.localPosition.z <= 24.8f) {
					player.rigidbody.drag = 0f;
					flyover = false;
				}
			}
			if (flyoverStarted) {
				if (player.localEulerAngles.y >= 35f) {
					if (player.position.z > 27f) {
						player.localEulerAngles = new Vector3 (player.localEulerAngles.x, 0,90f);
					}
				}
			}
		}
		// Any heading of 310° or more, or 45° or less, counts as wrong way. Only the first
		// detection schedules wrongwayOn. A heading such as 200° falls to the else branch and
		// clears the flag.
		if (player.localRotation.eulerAngles.y >= 310f ||player.localRotation.eulerAngles.y <= 45f) {
			if (!wrongway) 
			{
				wrongway = true;
				Invoke ("wrongwayOn",1.5f);
			}
		}else if(player.localRotation.eulerAngles.y < 315f|| player.localRotation.eulerAngles.y > 50)
			wrongway = false;
		// While crashed, motion is zeroed on every fixed step, so the bike stays put until crashOn
		// clears crash.
		if (crash) {
			shiftParticle.SetActive (false);
			shiftParticle2.SetActive (false);
			player.rigidbody.velocity = Vector3.zero;
			player.rigidbody.angularVelocity = Vector3.zero;
		}
		
		if (isReversing && !crash && !isdead && startGame ) {
			// A new smoke object is spawned on every fixed step while reversing.
			Instantiate (smoke, smokePosition.position, Quaternion.identity);
			// While not yet in camera reverse, the camera pulls in by 0.015 per step and stops
			// once it drops below 6.5.
			if (!MotorCamera.reverse && GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().distance >= 6.5f) {
				GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().distance -= 1.5e-2f;
			}
			if (player.rigidbody.velocity.z <= -1) {
				player.animation.Play (reverse.name, PlayMode.StopAll);
				MotorCamera.reverse = true;
			}
		}

		if (oneWheel && !crash && !isdead && !isAttacking && !isStunting) {
			player.animation.Play (boostAnimation.name, PlayMode.StopAll);
		}
		
		// The editor reads the Vertical axis and skips touch handling. Builds on a device get
		// startGame only from handleArrow.start.
		if (Application.isEditor) {
			vertMovement = Input.GetAxisRaw ("Vertical");
		} else {
			if (handleArrow.start) {
				startGame = true;
			}
			if (startGame && !lapCompletebool && !isdead && !crash) {
				// Touches are processed in index order, and each one can overwrite flags set by an
				// earlier one. For example, a touch outside boostRect clears boostbool even while
				// another finger holds boost.
				for (var count = 0; count < Input.touchCount; count++) {
					var touch = Input.GetTouch (count);
					if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
						// Touch y counts from the bottom of the screen and GUI y from the top. On
						// a 600 px screen, touch y 100 becomes 500.
						Vector2 touchPos = new Vector2 (touch.position.x, Screen.height - touch.position.y);
						if (BrakeRect.Contains (touchPos) && !crash && !isdead && !flyoverStart) {
							isReversing = true;
							// Holding the brake zone gives reverse input. The brake sound plays
							// once per press, because audioplayOnce is re-armed only when
							// vertMovement goes back to 0 or above.
							vertMovement = -0.75f;
							reverseforce = true;
							if (!isdead || !crash) {
								if (audioplayOnce) {
									audio.PlayOneShot (brakeSound);
									audioplayOnce = false;
								}
							}
						} else {
										
						}
						if (rightPunchRect.Contains (touchPos)) {
							// A pressed button grows from 0.12 to 0.14 of the screen width to show
							// feedback. The else branch restores the normal size.
							rightPunchRect = new Rect (Screen.width * 0.77f, Screen.height * 0.75f, Screen.width * 0.14f, Screen.width * 0.14f);
							// Punch and kick share attackOnce, so only one attack can start until
							// punchOn or attackOn re-arms it.
							if (attackOnce) {
								leftPunchbool = true;
								attackOnce = false;
							}
						} else {
							rightPunchRect = new Rect (Screen.width * 0.78f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
						}
						if (stuntBtnRect.Contains (touchPos) && !flyoverStarted) {
							stuntRect = new Rect (Screen.width * 0.11f, Screen.height * 0.75f, Screen.width * 0.14f, Screen.width * 0.14f);
							if (stuntOnce) {
								stuntbool = true;
								stuntOnce = false;
							}
						} else {
							stuntRect = new Rect (Screen.width * 0.12f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
						}
						if (rightKickRect.Contains (touchPos)) {
							rightKickRect = new Rect (Screen.width * 0.86f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.width * 0.14f);
							if (attackOnce) {
								leftAttackbool = true;
								attackOnce = false;
							}
						} else {
							rightKickRect = new Rect (Screen.width * 0.87f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
						}
						// The hit test uses boostRect, which stays at its Start value.
						// boostBtnRect only changes the size of the drawn button.
						if (boostRect.Contains (touchPos) && !crash && !isdead) {
							boostBtnRect = new Rect (Screen.width * 0.012f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.width * 0.14f);
							boostbool = true;
							// Each step of held boost widens the camera by 0.015 up to 9.5. Past
							// 9.5, afterboost is raised and cameraScripton turns off, stopping
							// further growth until the boost is released.
							if (cameraScripton) {
								if (GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().distance <= 9.5f)
									GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().distance += 1.5e-2f;
								if (GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().distance > 9.5f) {
									MotorCamera.afterboost = true;
									cameraScripton = false;
								}
							}
						} else {
							boostBtnRect = new Rect (Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
							oneWheel = false;
							boostbool = false;
							shiftParticle.SetActive (false);
							shiftParticle2.SetActive (false);
							cameraScripton = true;
							MotorCamera.afterboost = true;
						}
					} else {
						// A finger lifting is treated as release of every control: reverse stops,
						// forward input returns to 0.5, boost and attack requests clear, and every
						// button returns to normal size. On the first lift after camera reverse,
						// velocity is also zeroed once.
						if (MotorCamera.reverse && reverseforce) {
							player.rigidbody.velocity = Vector3.zero;
							reverseforce = false;
						}
						isReversing = false;
						vertMovement = 0.5f;
						reverseforce = true;
						boostbool = false;
						oneWheel = false;
						cameraScripton = true;
						MotorCamera.afterboost = true;
						shiftParticle.SetActive (false);
						shiftParticle2.SetActive (false);
						rightPunchRect = new Rect (Screen.width * 0.78f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
						rightKickRect = new Rect (Screen.width * 0.87f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
						stuntRect = new Rect (Screen.width * 0.12f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
						boostBtnRect = new Rect (Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
						stuntbool = false;
						leftPunchbool = false;
						leftAttackbool = false;
					}
					// These extra checks run only for ended or canceled touches. Releasing the
					// brake zone widens the camera by 0.015 per touch while its distance is at or
					// below 8.
					if (boostRect.Contains (new Vector2 (touch.position.x, Screen.height - touch.position.y)) && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)) {
						cameraScripton = true;
						MotorCamera.afterboost = true;
					}
					if (BrakeRect.Contains (new Vector2 (touch.position.x, Screen.height - touch.position.y)) && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)) {
						if (GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().distance <= 8f)
							GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().distance += 1.5e-2f;
					}
				}
			}
			// Turns the input into the shared isReversing flag. This flag also gates the race
			// animation in Update and the smoke effect above.
			if (vertMovement < 0 && startGame && !isdead && !crash ) {
				isReversing = true;
				reverseforce = true;
			}
			if (vertMovement >= 0  && startGame && !isdead && !crash ) {
				isReversing = false;
				audioplayOnce = true;
			}
		}
	}
	/// <summary>
	/// Turns the MotorCamera on and sets its distance to the z gap between the player and the
	/// camera, so it starts from the current spacing.
	/// </summary>
	void camScript()
	{
		GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().enabled =true;
		MotorCamera.afterboost = true;
		GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().distance =player.position.z - GameObject.Find ("Main Camera").transform.position.z;
	}
	/// <summary>
	/// Turns the flags set by touch or GUI input into animations and timed Invoke resets, one frame
	/// after they were set.
	/// </summary>
	void Update ()
	{
		// The race clip and engine sound resume only when no other state (attack, crash, death,
		// lap end, unstable, one-wheel, reverse or stunt) holds the animation.
		if (!isAttacking && startGame && !crash && !isdead&& !lapCompletebool && !unstability && !oneWheel && !isReversing && !isStunting) {
			player.animation.Play (race.name, PlayMode.StopAll);
			raceSound.SetActive(true);
			MotorCamera.reverse = false;
		}
		// The wheel models turn rpm*10*deltaTime degrees about z. For example, 60 rpm at 0.02 s
		// per frame gives 12 degrees.
		wheelFL.Rotate (0, 0, frontWheel1.rpm * 10 * Time.deltaTime);
		wheelRL.Rotate (0, 0, rearWheel1.rpm * 10 * Time.deltaTime);

		if (startGame && !isdead && !crash && !lapCompletebool) {
			for (var count = 0; count < Input.touchCount; count++) {
				var touch = Input.GetTouch (count);
				if (boostRect.Contains (new Vector2 (touch.position.x, Screen.height - touch.position.y))) {
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						cameraScripton = true;
						MotorCamera.afterboost = true;
					}
				}
			}
			
			if (leftPunchbool) {	
				isAttacking = true;
				// The punch object gets a Rigidbody and its collider is enabled for the punch
				// clip's length. punchOn later removes both.
				raycastpunch.gameObject.AddComponent<Rigidbody>();
				raycastpunch.collider.enabled = true;
				// The mirror direction depends on which side the rival is on. Kick below uses the
				// opposite sign test for the same side.
				if(rivalOnRight){
					if(transform.localScale.x >= 1.5f){
						Vector3 temp2 = transform.localScale;
						temp2.x *= -1;
						transform.localScale = temp2;
					}	
				}else if(rivalOnLeft){
					if(transform.localScale.x <= -1.5f){
						Vector3 temp2 = transform.localScale;
						temp2.x *= -1;
						transform.localScale = temp2;
					}	
				}
				
				player.animation.Play (punch.name, PlayMode.StopAll);
				Invoke ("punchOn", punch.length);
				leftPunchbool = false;
			}
			if (leftAttackbool) {	
				leftAttackbool = false;
				isAttacking = true ;
				raycastkick.gameObject.AddComponent<Rigidbody>();
				raycastkick.collider.enabled = true;
				if(rivalOnRight){
					if(transform.localScale.x <= -1.5f){
								Vector3 temp2 = transform.localScale;
								temp2.x *= -1;
								transform.localScale = temp2;
							
							}	
				}else if(rivalOnLeft){
					if(transform.localScale.x >= 1.5f){
						Vector3 temp2 = transform.localScale;
						temp2.x *= -1;
						transform.localScale = temp2;
					}	
				}
				
				player.animation.Play (kick.name, PlayMode.StopAll);
				Invoke ("attackOn", kick.length);
			}
			if (stuntbool ){
				isStunting = true;
				// Each stunt adds to stuntCount. stuntOn re-arms stunts once the oneWheeling clip
				// has played.
				stuntCount++;
				print(stuntCount);
				player.animation.Play (oneWheeling.name, PlayMode.StopAll);
				Invoke ("stuntOn", oneWheeling.length);
				stuntbool = false;
			}
			// Boost raises the static speed from 1000 to 1500 and sets oneWheel. The shift
			// particles show only while not attacking or stunting.
			if (boostbool ) {	
				if (!isAttacking && !isStunting) {	
					shiftParticle.SetActive (true);
					shiftParticle2.SetActive (true);
				} else if(isAttacking || isStunting){
					shiftParticle.SetActive (false);
					shiftParticle2.SetActive (false);
				}
				speed =1500;
				oneWheel = true;
			} else {
				speed = 1000;
			}
		}
	}
	/// <summary>
	/// Invoked after the oneWheeling clip. It ends the stunt state and allows the next stunt
	/// request.
	/// </summary>
	void stuntOn(){
		isStunting =false;
		stuntOnce =true;
	}
	/// <summary>
	/// Invoked after the punch clip. It disables the punch collider, removes the Rigidbody added in
	/// Update, and re-arms the attack, hit and score flags, including
	/// scoreOnAttack.opponentCrashedonce.
	/// </summary>
	void punchOn ()
	{
		scoreOnce =true;
		raycastpunch.collider.enabled = false;
		Destroy (raycastpunch.rigidbody);			
		hitOnce = true;
		isAttacking = false;
		attackOnce = true;
		scoreOnAttack.opponentCrashedonce = true;
		playAnimationOnce = true;
	}
	/// <summary>
	/// The kick counterpart of punchOn, invoked after the kick clip with the same resets applied to
	/// the kick object.
	/// </summary>
	void attackOn ()
	{
		scoreOnce =true;
		hitOnce = true;
		raycastkick.collider.enabled = false;
		Destroy (raycastkick.rigidbody);
		isAttacking = false;
		scoreOnAttack.opponentCrashedonce = true;
		attackOnce = true;
		playAnimationOnce = true;
	}
	/// <summary>
	/// Draws only while racing in the Idle game mode. The touch handlers in FixedUpdate still use
	/// these same rectangles.
	/// </summary>
	void OnGUI() {
		if (startGame && !crash && !isdead && !lapCompletebool && styleGui.gameMode == "Idle") {
			if (wrongway) {
				// The height keeps a 740:90 aspect ratio. On a 1000 px wide screen the texture is
				// 300 by about 36.5 px.
				GUI.DrawTexture (new Rect (Screen.width* 0.4f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.width * 0.3f*90f/740f), wrongwayTexture);
			}
			// The button is drawn first, so it always appears. Its kick logic runs only in the
			// editor, because on devices the touch code handles kicks.
			if (GUI.Button (rightKickRect, string.Empty, kickstyle) && Application.isEditor) {
				isAttacking = true;
				raycastkick.gameObject.AddComponent<Rigidbody>();
				raycastkick.collider.enabled = true;
				if(rivalOnRight){
					if(transform.localScale.x <= -1.5f){
								Vector3 temp2 = transform.localScale;
								temp2.x *= -1;
								transform.localScale = temp2;
							
							}	
				}else if(rivalOnLeft){
					if(transform.localScale.x >= 1.5f){
						Vector3 temp2 = transform.localScale;
						temp2.x *= -1;
						transform.localScale = temp2;
					}	
				}
				player.animation.Play (kick.name, PlayMode.StopAll);
				Invoke ("attackOn", kick.length);
				leftAttackbool = false;
			}
			if (GUI.Button (rightPunchRect, string.Empty, punchstyle) && Application.isEditor) {
				leftPunchbool = true;	
			}
			// The stunt and boost buttons are drawn only. Their presses are read from touches in
			// FixedUpdate.
			if (GUI.Button (stuntRect, string.Empty, stuntstyle)) {
			
			}
			
			if (GUI.Button (boostBtnRect, string.Empty, booststyle)) {
			}
		}
	}
	/// <summary>
	/// Invoked 2 s after entering flyoverStart. It stops blocking the brake and lets FixedUpdate
	/// drop drag.
	/// </summary>
	void flyoverOn ()
	{
		flyover = true;
		flyoverStart = false;
	}
	void OnTriggerEnter (Collider col)
	{
		// Drag on entry depends on forward speed. At z velocity 130, drag is 1. Below 30, the drag
		// stays unchanged.
		if (col.gameObject.name.Equals ("flyoverStart")) {
			flyoverStart = true;
			flyoverStarted = true;
			player.rigidbody.constraints = RigidbodyConstraints.FreezeRotationY|RigidbodyConstraints.FreezeRotationZ;	
			if (player.rigidbody.velocity.z >= 160f) {
				player.rigidbody.drag = 1.25f;
			}else if (player.rigidbody.velocity.z >=120 && player.rigidbody.velocity.z < 160f) {
				player.rigidbody.drag = 1f;
			}else if (player.rigidbody.velocity.z >= 60 && player.rigidbody.velocity.z < 120) {
				player.rigidbody.drag = 0.5f;
			}else if (player.rigidbody.velocity.z <= 60 && player.rigidbody.velocity.z >= 30) {
				player.rigidbody.drag = 0.25f;
			}
			Invoke ("flyoverOn", 2);
		}
		// Leaving the flyover resets the pose and z position, locks y position and rotation, and
		// removes drag.
		if (col.gameObject.name.Equals ("flyoverend")) {
			flyoverStarted = false;
			flyoverStart = false;
			player.localEulerAngles = new Vector3 (358.2268f, 0.000135121f, 90.00001f);
			player.localPosition = new Vector3(player.localPosition.x, player.localPosition.y, -3.115486f);
			player.rigidbody.constraints = RigidbodyConstraints.FreezePositionY|RigidbodyConstraints.FreezeRotation;
			player.rigidbody.drag = 0f;
			
		}

		// Mirrors the lap-end block in FixedUpdate. Here the lap-clear sound is added, and the
		// second playOnce check never fires because the first one already cleared the flag.
		if (col.gameObject.name.Contains ("lapComplete")){
			distance = 0;
			lapcompleted = true;
			int ranOppScore = GameObject.Find ("graphics").GetComponent<styleGui> ().totalOpp;
			shiftParticle.SetActive (false);
			shiftParticle2.SetActive (false);
			boostbool = false;
			oneWheel = false;
			if (transform.GetComponent<Common>().position < ranOppScore) {
				if (playOnce) {
					audio.PlayOneShot (brakeSound);
					audio.PlayOneShot (lapClearSound);
					playOnce = false;
				}
				print (transform.GetComponent<Common>().position + " : " + ranOppScore);
				lapCompletebool = true;
				if (playOnce) {
					audio.PlayOneShot (brakeSound);
					playOnce = false;
				}
				MotorCamera.reverse = true;
				if (transform.position.y > -5.495418f && transform.position.y < 14.03454f){
					if (transform.localScale.x <= -1.5f) {
						Vector3 temp1 = transform.localScale;
						temp1.x *= -1;
						transform.localScale = temp1;
					}
				} else if ((transform.position.y >= 14.03454 && transform.position.y < 17.64518f)
				) {
					if (transform.localScale.x >= 1.5f) {
						Vector3 temp1 = transform.localScale;
						temp1.x *= -1;
						transform.localScale = temp1;
					}
				}
				player.animation.Play (stunt1.name, PlayMode.StopAll);
				Invoke ("levelclear", stunt1.length);
			} else if (transform.GetComponent<Common>().position >= ranOppScore) {
				print (transform.GetComponent<Common>().position + " : " + ranOppScore);
				styleGui.gameMode = "GameOver";
			}

		}
	}

	/// <summary>
	/// Runs after the stunt clip. scoreOnce stops the score from being saved twice, and the high
	/// score is written only when the current score beats the value loaded in Start.
	/// </summary>
	void levelclear()
	{
		styleGui.gameMode = "LevelComplete";
		if (scoreOnce) {
			PlayerPrefs.SetInt ("score", score);	
			PlayerPrefs.Save ();
			scoreOnce = false;
		}
		if (score > high) {
			PlayerPrefs.SetInt ("high", score);	
			PlayerPrefs.Save ();
		}
	}
	/// <summary>
	/// Invoked after the unstable clip. Clearing unstability lets Update resume the race animation.
	/// </summary>
	void unstablebike ()
	{
		unstability = false;
	}
	/// <summary>
	/// Only opponent or attack objects that are themselves attacking count as hits, and not while
	/// the player is attacking.
	/// </summary>
	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.tag == "attack" || col.gameObject.tag == "Opponent") {
			if (!col.contacts [0].thisCollider.name.Equals ("backPoint") && !isAttacking && col.gameObject.GetComponent<opponentControl>().isAttacking) {
				if(!lapCompletebool){
					if (!crash) {
						// Hits stop counting during a crash. The third counted hit crashes the
						// bike, and the first and second play the unstable clip.
						attackCount++;
					}
					if (attackCount >= 3) {
						print ("inside crash");
						crash = true;
						
						// Near either edge of the track x range, the bike is mirrored to face
						// inward and shifted 0.5 toward the centre.
						if (transform.position.x <= -2.8f) {
							if (transform.localScale.x >= 1.5f) {
								Vector3 temp1 = transform.localScale;
								temp1.x *= -1;
								transform.localScale = temp1;
							}
							print ("insidee" + transform.position);
							transform.position += new Vector3(0.5f, 0, 0);
						}
						if (transform.position.x > 7f) {
							if (transform.localScale.x <= -1.5f) {
								Vector3 temp1 = transform.localScale;
								temp1.x *= -1;
								transform.localScale = temp1;
							}
							print ("insidee" + transform.position);
							transform.position  -=  new Vector3(0.5f, 0, 0);
						}
						
						// The backPoint collider and the main collider are resized for the crash
						// pose. crashOn restores the same fields afterward.
						Transform t1 = transform.Find ("backPoint");
						BoxCollider bc1 = t1.GetComponent<BoxCollider> ();
						bc1.center = new Vector3 (-0.94f, -0.32f, bc1.center.z);
						bc1.size = new Vector3 (1.69f, bc1.size.y, bc1.size.z);
						boostbool = false;
						isReversing = false;
						oneWheel = false;
						player.rigidbody.velocity = Vector3.zero;
						player.rigidbody.angularVelocity = Vector3.zero;
						// Everything is frozen for the length of the survive clip, and crashOn
						// then restores the constraints.
						player.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						player.animation.Play (survive.name,PlayMode.StopAll);
						raceSound.SetActive(false);
						
						if (audioplayOnce) {
							audio.PlayOneShot (surviveSound);
							audioplayOnce = false;
						}	
						BoxCollider bc = transform.GetComponent<BoxCollider> ();
						bc.center = new Vector3 (0.46f, bc.center.y, bc.center.z);
						Invoke ("crashOn", survive.length);
					} else if (attackCount < 3 && attackCount > 0 && !crash) {
						unstability =true;
						player.animation.Play (unstable.name,PlayMode.StopAll);
						Invoke ("unstablebike", unstable.length);
					}
				}
				if (col.contacts.Length > 0 && col.contacts [0].thisCollider.name.Equals ("backPoint") && !crash) {
					rigidbody.velocity += new Vector3 (0f, 0f, 1.5f);
				}
			}
		}
	}
	/// <summary>
	/// Restores the constraints that match the current track section (flyover or ground), resets
	/// the hit count, and undoes the crash changes to the colliders, animation and sound.
	/// </summary>
	void crashOn ()
	{
		if (!flyoverStarted) {
			player.rigidbody.constraints = RigidbodyConstraints.FreezePositionY|RigidbodyConstraints.FreezeRotation;
		}
		if (flyoverStarted) {
			player.rigidbody.constraints = RigidbodyConstraints.FreezeRotationY|RigidbodyConstraints.FreezeRotationZ;
		}
		attackCount = 0;
		audioplayOnce = true;
		crash = false;
		isReversing = false;
		player.animation.Play (race.name, PlayMode.StopAll);
		raceSound.SetActive(true);
		Transform t = transform.Find ("backPoint");
		BoxCollider bc = t.GetComponent<BoxCollider> ();
		bc.center = new Vector3 (0.16f, bc.center.y, bc.center.z);
		bc.size = new Vector3 (0.29f, bc.size.y, bc.size.z);
		BoxCollider bc1 = transform.GetComponent<BoxCollider> ();
		bc1.center = new Vector3 (0.02f, bc1.center.y, bc1.center.z);
	}
}
