using UnityEngine;
using System.Collections;

/// <summary>
/// The player's bike controller
/// </summary>
public class tallguyControls : MonoBehaviour 
{
	// Public objects used for the player's bikes controller
	private WheelSkidmarks skidmarks;
	public GameObject smoke;
	public Transform smokePosition;
	public static AudioSource audioSource;
	public static bool playAnimationOnce;
	public static bool hitOnce;
	public AudioClip lapClearSound;
	public GameObject raceSound;
	public AnimationClip race; //Animation clip the the race
	public AnimationClip idle; //Animation clip for the idle state
	public AnimationClip reverse; //Animation clip for the going in reverse
	public AnimationClip kick; //Animation clip for kick attack
	public AnimationClip punch; //Animation clip for punch attack
	public AnimationClip death; //Animation clip for death 2wheeler
	public AnimationClip survive; //Animation clip for stumbling around
	public AnimationClip oneWheeling; //Animation clip for the onewheeling state
	public AnimationClip unstable; //Animation clip for bike jump when hit from opponents
	public AnimationClip boostAnimation; //Animation clip played when boost is used
	public AnimationClip stunt2; //Animation clip for the second stunt trick
	public AnimationClip stunt3; //Animation clip for the third stunt trick
	public AnimationClip stunt1; //Animation clip for the first stunt trick
	public WheelCollider rearWheel1; //Rear wheel for the bike controller
	public GUIStyle stuntstyle; //GUI style of the stunt button
	public GUIStyle booststyle; //GUI style of the boost button
	public GUIStyle punchstyle; //GUI style of the punch button
	public GUIStyle kickstyle; //GUI style of the kick button
	public GUIStyle skipstyle; //GUI style of the skip button
	public Texture2D wrongwayTexture; //Texture of the wrongway text
	public Texture2D skipTexture; //Texture of skip button
	public bool isAttacking; //To determine the opponents is attacking or not
	public bool crash; //To determine the bike is crashed or not
	public bool oneWheel; //To determine if one wheeling is next or not

	private Rect BrakeRect; //Height and width of the Brake button
	private Rect stuntRect; //Height and width of the stunt button for display 
	private Rect stuntBtnRect; //Height and width of the stunt button for hiding
	private Rect boostRect; //Height and width of the boost button for display
	private Rect boostBtnRect; //Height and width of the boost button for hiding
	private Rect rightPunchRect; //Height and width of the attack button for display
	private Rect rightKickRect; //Height and width of the attack button for hiding
	private Rect rightKickBtnRect; //Height and width of the kick button
	private Rect skipRect; //Height and width of the skip button
	
	private float vertMovement; //Vertical movement of the bike
	private bool reverseforce; //To determine if reverse is enabled or not
	private int stuntCount; //To count the stunt tricks performed in turn
	private bool flyoverStarted; //To determine if the bike has started flyover
	private bool audioplayOnce; //To play audio only once
	private bool attackOnce; //Used to set the attack only once
	private bool playOnce; //To play a audio only once
	private bool leftPunchbool; //To determine the left side punch attack
	private bool leftAttackbool; //To determine the left side kick attack
	private bool stuntbool; //To set stunt attack
	private bool flyoverStart; //To determine if the flyover has started
	private bool stuntOnce; //To perform stunt only once
	private bool punchOnce; //To perform punch only once
	private bool unstability; //To determine if the bike has unstablity
	private bool flyover; //To determine rigidbody drag is to be set to 0
	public AudioClip brakeSound; //Audioclip of the brake
	public AudioClip surviveSound; //Audioclip of the survive animation
	public AudioClip deathSound; //Audioclip of the death
	private bool cameraScripton; //To determine if the camerascript is enabled or not
	private bool isStunting; //To determine the bike is in the process of stunt or not
	private bool wrongway; //To determine if the bike is in wrong way or not
	public static bool isReversing; //To determine if the bike is in reverse mode or not
	public static bool lapCompletebool; //To determine if the bike is completed the lap
	private bool lapcompleted; //To determine if the bike has completed lap or not
	public static int cash; //To determine the cash the user has accumulated
	public static int high; //To determine the current high score of the user
	public static int score; //To determine the current score of the user
	public Transform player; //Controls the player
	public static float speed; //Speed of the bike
	public static bool scoreOnce; //To set the score only once
	public GameObject shiftParticle; //Object for shift jet boost
	public GameObject shiftParticle2; //Object for shift jet boost
	public static bool rivalOnLeft; //To determine the opponents is in left or not
	public static bool rivalOnRight; //To determine the opponents is in right
	public static bool isdead; // To determine if the bike is dead or not
	public static bool startGame; //To determine the game has started or not
	public static bool boostbool; //To determine boost is to be used or not
	public static float distance; //The distance from the finish point
	public static int attackCount; //To count the number of attacks attempted by the opponent
	public Transform raycastpunch; //To determine if the punch collider
	public Transform raycastkick; //To determine if the kick collider

	/// <summary>
	/// Initializer
	/// </summary>
	void Start () 
	{
		// Turn off the auto lock screen turn off
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Setting all the boolean variables and default values
		lapcompleted = false;
		// The statics outlive this object, so every race start must reset them here.
		startGame = false;
		boostbool = false;
		stuntCount = 0;
		isAttacking = false;
		crash = false;
		isdead = false;
		lapCompletebool = false;
		attackOnce = true;
		punchOnce = true;
		stuntOnce = true;
		reverseforce = true;
		hitOnce = true;
		playAnimationOnce = true;
		scoreOnce = true;
		playOnce = true;
		attackCount = 0;
		isReversing = false;
		score = 0;
		cash = 0;
		high = PlayerPrefs.GetInt("high");
		cash = PlayerPrefs.GetInt("cash");
		score = PlayerPrefs.GetInt("cash");
		speed = 1000f;

		// The coded pixel height and width of the bike controller button and is mapped accordingly
		BrakeRect = new Rect(Screen.width*0.34f,10,Screen.width*0.35f,Screen.height);
		//The code pixel height and width of the stunt performance and is mapped accordingly
		stuntRect = new Rect(Screen.width*0.12f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);
		stuntBtnRect = new Rect(Screen.width*0.12f,Screen.height*0.78f,Screen.width*0.12f,Screen.width*0.11f);
		//The code pixel height and width of the boost performance and is mapped accordingly
		boostRect = new Rect(Screen.width*0.022f,Screen.height*0.56f,Screen.width*0.12f,Screen.width*0.1f);
		boostBtnRect = new Rect(Screen.width*0.022f,Screen.height*0.56f,Screen.width*0.12f,Screen.width*0.12f);
		//Coordinates of the punch and kick is mapped accordingly
		rightKickRect = new Rect (Screen.width*0.87f,Screen.height*0.56f,Screen.width*0.12f,Screen.width*0.12f);
		rightPunchRect = new Rect (Screen.width*0.78f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);
		// The height keeps the skip texture's 365:59 aspect ratio; at a width of 1000 the button
		// is 300 by about 48.5.
		skipRect = new Rect(Screen.width*0.65f,Screen.height*0.78f,Screen.width*0.3f,Screen.width*0.3f*59/365);


		//Layers the animation layers
		player.animation[idle.name].layer = 0;
		player.animation[race.name].layer = 1;
		player.animation[reverse.name].layer = 2;
		player.animation[kick.name].layer = 3;
		player.animation[punch.name].layer = 3;
		player.animation[death.name].layer = 3;
		player.animation[survive.name].layer = 3;

		player.animation.Play(race.name,PlayMode.StopAll);
		Invoke("soundOn",1.5f);

		string text = PlayerPrefs.GetString("bikerMesh");
		print(text);
		//change player's skin
		transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load(text) as Texture;


	}

	/// <summary>
	/// Songs the on will be called for sound
	/// </summary>
	private void soundOn()
	{
		// GetInt returns 0 for a missing key, so sound is on unless SoundOff has been set to
		// something other than 0.
		if(PlayerPrefs.GetInt("SoundOff") == 0)
		{
			audioSource =  (AudioSource) GetComponent(typeof(AudioSource));
			audio.playOnAwake = true;
			AudioListener.volume = 1.0f;
			audio.Play();
		}
		else
			audio.Pause();
	}

	/// <summary>
	/// The code performs a flash a player when the bike is on wrong way. 
	/// </summary>
	/// <returns>The player.</returns>
	IEnumerator flashPlayer()
	{

		// Three off/on blinks 0.05 s apart, about 0.25 s in all, always ending with both renderers
		// visible.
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
	/// Straightens the bike and flashes it when the bike is in wrong position
	/// </summary>
	private void wrongwayOn()
	{
		// The flag is checked again because the bike may have recovered during the 1.5 s delay.
		if(wrongway)
		{
				player.localEulerAngles = new Vector3(359.4005f,0,90);
				StartCoroutine("flashPlayer");		
		}
	}

	/// <summary>
	/// This code is used to determine the distance between the bike and the finish line based on the start and the finish point
	/// </summary>
	void FixedUpdate () 
	{
		if(startGame && !lapCompletebool)
		{
		// Distance is recomputed only while racing and before the lap is won; after that it keeps
		// its last value.
		distance = GameObject.Find("lapComplete").transform.position.z - transform.position.z;
		}

		//The bike has completed lap when distance is 0
		if(distance <= 0 && !lapcompleted && startGame)
		{
			distance = 0;
			lapcompleted = true;

			// The rule is strict: a position below totalOpp wins the lap, while a position equal
			// to or above it ends the game.
			int opponentPosition = GameObject.Find("graphics").GetComponent<graphicsStyle>().totalOpp;
			shiftParticle.SetActive(false);
			shiftParticle2.SetActive(false);
			boostbool = false;
			oneWheel = false;
			
			//The bike position is checked with opponent bikes and if in front of all the bikes, lap is completed
			if(transform.GetComponent<Common>().position < opponentPosition)
			{
				print (transform.GetComponent<Common>().position + " : "+ opponentPosition );
				//Lap is completed
				lapCompletebool = true;

				if(playOnce)
				{
					//Play the brake audio
					audio.PlayOneShot(brakeSound);
					playOnce = false;
				}

				MotorCamera.reverse = true;

				//Make the revrese change once lap is completed
				if(this.transform.position.y > -5.495418f && transform.position.y < 14.03454f)
				{
					if(this.transform.localScale.x <= -1.5f)
					{
						Vector3 scale = transform.localScale;
						scale.x *= (-1);
						transform.localScale = scale;
					}
				}
				else if(this.transform.position.y >= 14.03454)
				{
					if(this.transform.position.y < 17.64518f)
					{
						if(this.transform.localScale.x>=1.5f)
						{
							Vector3 scale = transform.localScale;
							scale.x *= (-1);
							transform.localScale = scale;
						}
					}
				}

				//Play the animation clip of stunt on lap completion
				player.animation.Play(stunt1.name,PlayMode.StopAll);
				// LevelComplete is set only after the celebration stunt has finished playing.
				Invoke("levelclear",stunt1.length);
			}
			//Game is over if the bike is not after the opponents
			else if(transform.GetComponent<Common>().position >= opponentPosition)
			{
				//Displays game over
				print (transform.GetComponent<Common>().position + " : "+ opponentPosition );
				graphicsStyle.gameMode = "GameOver";
			}
		}

		//Script to perform the lapcompletion
		if(lapCompletebool && startGame)
		{
			skidmarks = rearWheel1.GetComponent<WheelSkidmarks>();
			skidmarks.enabled = true;
		}

		//Perform the flyover
		if(startGame && !crash && !isdead)
		{
			
			// The drag reset waits until flyoverOn has run and the local z has come back to 24.8
			// or less.
			if(flyover)
			{
				if(player.localPosition.z <= 24.8f)
				{
					player.rigidbody.drag = 0f;
					flyover = false;
				}
			}

			//To do the flyover
			if(flyoverStarted)
			{
				// On the flyover a yaw of 35 degrees or more past z 27 is snapped back to 0,
				// keeping the x tilt and the 90-degree roll.
				if(player.localEulerAngles.y >= 35f)
				{
					if(player.position.z > 27f)
					{
						player.localEulerAngles = new Vector3(player.localEulerAngles.x,0,90);
					}
				}
			}
		}

		//Code to check the if the bike is in the wrong path
		if(player.localRotation.eulerAngles.z >= 270f)
		{
			if(!wrongway)
			{
				wrongway = true;
				Invoke("wrongwayOn",1.5f);
			}
		}
		else if(player.localRotation.eulerAngles.z < 270)
			wrongway = false;

		//Reset the velocity and angular velocity on crash
		if(crash)
		{
			shiftParticle.SetActive(false);
			shiftParticle2.SetActive(false);
			player.rigidbody.velocity = Vector3.zero;
			player.rigidbody.angularVelocity = Vector3.zero;
		}

		//Code to perform reverse force and its animation
		if(isReversing && !crash && !isdead && startGame)
		{
			// One smoke object is spawned every physics step while reversing.
			Instantiate(smoke,smokePosition.position,Quaternion.identity);

			// While reversing the camera closes in 0.015 per physics step until it is below 6.5;
			// from 8 that takes 100 steps.
			if(!MotorCamera.reverse && GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance >= 6.5f)
			{
				GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance -= 0.015f;
			}

			// The reverse clip starts only once the bike is moving backward at 1 unit/s or more.
			if(player.rigidbody.velocity.z <= -1 )
			{
				player.animation.Play(reverse.name,PlayMode.StopAll);
				MotorCamera.reverse = true;
			}
		}

		//Play the boost animation after some time
		if(oneWheel && !crash && !isdead && !isAttacking && !isStunting)
		{
			player.animation.Play(boostAnimation.name,PlayMode.StopAll);
		}

		//In the editor the vertical axis drives the bike
		if(Application.isEditor)
		{
			
			vertMovement = Input.GetAxisRaw("Vertical");
		}
		//If not in the editor a arrow wiht tap text will be displayed and the game will start from that
		else
		{
			if(handleArrow.start)
			{
				startGame = true;
			}

			if(startGame && !lapCompletebool && !isdead && !crash)
			{
				//For any touch held on the screen
				for(int i=0;i<Input.touchCount;i++)
				{
					//the touch information is taken and stored in the touch
					Touch touch = Input.GetTouch(i);
					// Only held touches drive the controls; an ended or cancelled touch falls to
					// the release branch below.
					if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
					{
						// Touch positions start at the bottom-left while GUI Rects start at the
						// top-left, so y is flipped before any hit test.
						Vector2 Touchpos = new Vector2(touch.position.x,Screen.height - touch.position.y);
						//If the touch is held on brake button bike's Verticle movement is set and reverse animation is played 
						if(BrakeRect.Contains(Touchpos) && !crash && !isdead && !flyoverStart)
						{
							isReversing = true;
							vertMovement = -0.75f;
							reverseforce = true;
							if(!isdead || !crash)
							{
								if(audioplayOnce)
								{
									audio.PlayOneShot(brakeSound);
										audioplayOnce= false;
								}
								
							}

						}

						


						if(rightPunchRect.Contains(Touchpos))
						{
							// The pressed button is drawn 0.14 wide instead of 0.12 and moved 0.01
							// left, keeping its horizontal centre at 0.84 of the screen width.
							rightPunchRect = new Rect (Screen.width*0.77f,Screen.height*0.75f,Screen.width*0.14f,Screen.width*0.14f);
							if(punchOnce)
							{
								leftPunchbool = true;
								punchOnce = false;
								// punchOnce blocks repeats until setter or punchOn re-arms it
								// after the punch clip.
								Invoke("setter",punch.length);
							}
						}
						else
						{
							rightPunchRect = new Rect (Screen.width*0.78f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);
						}

						// The stunt is hit-tested against the fixed stuntBtnRect, while stuntRect
						// only sets how it is drawn.
						if(stuntBtnRect.Contains(Touchpos) && !flyoverStarted)
						{
							stuntRect = new Rect(Screen.width*0.11f,Screen.height*0.75f,Screen.width*0.14f,Screen.width*0.14f);
							if(stuntOnce)
							{
								stuntbool = true;
								stuntOnce = false;
							}
						}
						else
						{
							stuntRect = new Rect(Screen.width*0.12f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);
						}

						
						if(rightKickRect.Contains(Touchpos))
						{
							rightKickRect = new Rect (Screen.width*0.86f,Screen.height*0.55f,Screen.width*0.14f,Screen.width*0.14f);
							if(attackOnce)
							{
								leftAttackbool = true;
								attackOnce = false;
								Invoke("setter",kick.length);
							}
							
						}
						else
						{
							rightKickRect = new Rect (Screen.width*0.87f,Screen.height*0.56f,Screen.width*0.12f,Screen.width*0.12f);
						}

						// Any held touch outside the boost button cancels the boost and its jet
						// particles.
						if(boostRect.Contains(Touchpos) && !crash && !isdead)
						{
							if(boostbool && cameraScripton)
							{
								// While boosting the camera backs off 0.015 per step; once it
								// passes 9.5, afterboost is set and the zoom stops.
								if(GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance <= 9.5f)
								{
									GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance += 0.015f;
								}

								if(GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance > 9.5f)
								{
									MotorCamera.afterboost = true;
									cameraScripton = false;
								}
							}
						}
						else 
						{
							oneWheel = false;
							boostbool = false;
							shiftParticle.SetActive(false);
							shiftParticle2.SetActive(false);
							cameraScripton = true;
							MotorCamera.afterboost = true;
						}
					}
					//If the touch is ended or cancelled the bikes variables are set
					else
					{
						// On release the velocity is zeroed once, ending the backward roll;
						// reverseforce is re-armed straight after.
						if(MotorCamera.reverse && reverseforce)
						{
							player.rigidbody.velocity = Vector3.zero;
							reverseforce = false;
						}

						// With no touch held the bike rolls forward at half input.
						vertMovement = 0.5f;
						reverseforce = true;
						boostbool = false;
						oneWheel = false;
						isReversing = false;
						cameraScripton = true;
						MotorCamera.afterboost = true;
						shiftParticle.SetActive(false);
						shiftParticle2.SetActive(false);
						rightPunchRect = new Rect (Screen.width*0.78f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);
						rightKickRect = new Rect (Screen.width*0.87f,Screen.height*0.56f,Screen.width*0.12f,Screen.width*0.12f);
						stuntRect = new Rect(Screen.width*0.12f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);
						stuntbool = false;
						leftPunchbool = false;
						leftAttackbool = false;
					}

					//Boost performance is clicked and set
					if(boostRect.Contains(new Vector2(touch.position.x,Screen.height - touch.position.y)))
					{
						if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
						{
							cameraScripton = true;
							MotorCamera.afterboost = true;
						}
					
					}

					// Releasing over the brake lets the camera back off 0.015 per step, up to a
					// distance of 8.
					if(BrakeRect.Contains(new Vector2(touch.position.x,Screen.height - touch.position.y)))
					{
						if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
						{
							if(GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance <= 8f)
							{
								GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance += 0.015f;
							}
						}
					}
				}

			}
			//Reverse animations is made appropriate to the movement
			if(vertMovement < 0 && startGame && !isdead && !crash)
			{
				isReversing = true;
				reverseforce = true;

			}
			// Clearing audioplayOnce here means the brake sound plays once per press, not every
			// step.
			if(vertMovement >= 0 && startGame && !isdead && !crash)
			{
				isReversing = false;
				audioplayOnce = true;
			}


		}


	}

	/// <summary>
	/// Player's bike will have a follow camera script when the game has started
	/// </summary>
	void camScript()
	{
		GameObject.Find("Main Camera").GetComponent<MotorCamera>().enabled = true;
		MotorCamera.afterboost = true;
		GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance = player.position.z - GameObject.Find("Main Camera").transform.position.z;

	}

	/// <summary>
	/// Sets the punch, kick and stunt to original
	/// </summary>
	void setter()
	{
		attackOnce = true;
		punchOnce = true;
		stuntOnce = true;
	}

	/// <summary>
	/// Controller of bike's manuever
	/// </summary>
	void Update()
	{
		//If nothing is done the race animation will be played
		if(!isAttacking && startGame && !crash && !isdead  && !lapCompletebool && !unstability && !oneWheel && !isReversing  && !isStunting)
		{
			player.animation.Play(race.name,PlayMode.StopAll);
			raceSound.SetActive(true);
			MotorCamera.reverse = false;
		}

		if(startGame && !isdead && !crash && !lapCompletebool)
		{
			//For any touch held on the screen
			for(int i=0;i<Input.touchCount;i++)
			{
				Touch touch = Input.GetTouch(i);
				//If the boost button is held and released the boost will be set to false
				if(boostRect.Contains(new Vector2(touch.position.x,Screen.height - touch.position.y)))
				{
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						cameraScripton = true;
						MotorCamera.afterboost = true;
					}
					
				}

			}

			//If left punch is true attack is performed in such a way that it does not collide with the opponents bike
			if(leftPunchbool)
			{
				
				isAttacking = true;
				// A Rigidbody is added so the punch collider reports contacts; punchOn destroys it
				// again.
				if(!raycastpunch.rigidbody)
					raycastpunch.gameObject.AddComponent<Rigidbody>();
				raycastpunch.collider.enabled = true;	

				//If opponent on right, player's bike will be facing right while attacking
				if(rivalOnRight)
				{
					// For a punch the bike is mirrored toward the rival; the kick below flips the
					// opposite way.
					if(this.transform.localScale.x >= 1.5f)
					{
						Vector3 scale = transform.localScale;
						scale.x *= (-1);
						transform.localScale = scale;
					}
				}

				else if(rivalOnLeft)
				{
					//If opponent on left, player's bike will be facing left while attacking
					if(this.transform.localScale.x<= -1.5f)
					{
						Vector3 scale = transform.localScale;
						scale.x *= (-1);
						transform.localScale = scale;
					}
				}
					
				//Player plays the punch attack
				player.animation.Play(punch.name,PlayMode.StopAll);
				// punchOn ends the attack and re-arms the hit and score flags when the clip
				// finishes.
				Invoke("punchOn",punch.length);
				leftPunchbool = false;

			}

			//Player plays the kick attack
			if(leftAttackbool)
			{
				leftAttackbool = false;
				isAttacking = true;
				raycastkick.gameObject.AddComponent<Rigidbody>();
				raycastkick.collider.enabled = true;

				//If opponent on right, player's bike will be facing left while attacking
				if(rivalOnRight)
				{
					if(this.transform.localScale.x <= -1.5f)
					{
						Vector3 scale = transform.localScale;
						scale.x *= (-1);
						transform.localScale = scale;
					}
				}

				else if(rivalOnLeft)
				{
					//If opponent on left, player's bike will be facing right while attacking
					if(this.transform.localScale.x>=1.5f)
					{
						Vector3 scale = transform.localScale;
						scale.x *= (-1);
						transform.localScale = scale;
					}
				}

				player.animation.Play(kick.name,PlayMode.StopAll);
				Invoke("attackOn",kick.length);

			}

			//Stunt is played, 4 types of stunts are present and played in turn
			if(stuntbool)
			{
				isStunting = true;
				// stuntCount cycles 1, 2, 3, 4, 1 and so on; the value 5 wraps back to 1.
				stuntCount ++;
				print(stuntCount);
				if(stuntCount >= 5)
					stuntCount = 1;

				if(stuntCount==1)
				{
					player.animation.Play(oneWheeling.name,PlayMode.StopAll);
					Invoke("stuntOn",oneWheeling.length);
				}
				else if(stuntCount==2)
				{
					if(this.transform.position.y > -5.495418f && this.transform.position.y < 14.03454f)
					{
						if(this.transform.localScale.x <= -1.5f)
						{
							Vector3 scale = transform.localScale;
							scale.x *= (-1);
							transform.localScale = scale;
						}
					}
					else if(this.transform.position.y >= 14.03454)
					{
						if(this.transform.position.y < 17.64518f)
						{
							
							if(this.transform.localScale.x>=1.5f)
							{
								Vector3 scale = transform.localScale;
								scale.x *= (-1);
								transform.localScale = scale;
							}
						}
					}
					player.animation.Play(stunt1.name,PlayMode.StopAll);
					Invoke("stuntOn",stunt1.length);
				}
				else if(stuntCount==3)
				{
					player.animation.Play(stunt2.name,PlayMode.StopAll);
					Invoke("stuntOn",stunt2.length);
				}
				else if(stuntCount == 4)
				{
					player.animation.Play(stunt3.name,PlayMode.StopAll);
					Invoke("stuntOn",stunt3.length);

				}
				
				stuntbool = false;
			}

			//Boost is performed
			if(boostbool)
			{
				if(!isAttacking && !isStunting)
				{
					shiftParticle.SetActive(true);
					shiftParticle2.SetActive(true);
				}
				else if(isAttacking || isStunting)
				{
					shiftParticle.SetActive(false);
					shiftParticle2.SetActive(false);
				}

				// Boost raises speed from 1000 to 1500; every frame without boost drops it back.
				oneWheel = true;				
				speed = 1500f;
				
			}
			else speed = 1000f;
		}

		





	}

	/// <summary>
	/// To change the Stunt is performed to false
	/// </summary>
	private void stuntOn()
	{
		isStunting = false;
		stuntOnce = true;
	}

	/// <summary>
	/// Punch action has to set false
	/// </summary>
	private void punchOn()
	{
		scoreOnce = true;
		raycastpunch.collider.enabled = false;
		Destroy(raycastpunch.rigidbody);
		hitOnce = true;
		isAttacking = false;
		punchOnce = true;

		global::score.opponentCrashedonce = true;
		playAnimationOnce = true;
	}

	/// <summary>
	/// To perform kick only once
	/// </summary>
	private void attackOn()
	{
		
		scoreOnce = true;
		hitOnce = true;
		raycastkick.collider.enabled = false;
		Destroy(raycastkick.rigidbody);
		isAttacking = false;
		global::score.opponentCrashedonce = true;
		attackOnce = true;

		playAnimationOnce = true;

	}
	
	/// <summary>
	/// Pops up the text wrongway when drawn
	/// Performs attack, punch and stunt only once
	/// </summary>
	void OnGUI()
	{
		

		if(startGame && !crash && !isdead && !lapCompletebool)
		{
			GUI.depth = 1;

			if(graphicsStyle.gameMode == "Idle")
			{

				if(wrongway)
				{
					// The height keeps a 740:90 aspect ratio; at a width of 1000 the texture is
					// 300 by about 36.5.
					GUI.DrawTexture(new Rect(Screen.width*0.4f,Screen.height*0.4f,Screen.width*0.3f,Screen.width*0.3f*90/740),wrongwayTexture);
				}

				//The kick and punch buttons react to clicks only in the editor
				if(GUI.Button(rightKickRect,string.Empty,kickstyle) && Application.isEditor && Application.isEditor)
				{
					isAttacking = true;
					if(!raycastkick.rigidbody)
						raycastkick.gameObject.AddComponent<Rigidbody>();
					raycastkick.collider.enabled = true;

					//If opponent on right, player's bike will face left on attacking
					if(rivalOnRight)
					{
						if(this.transform.localScale.x <= -1.5f)
						{
							Vector3 scale = transform.localScale;
							scale.x *= (-1);
							transform.localScale = scale;
						}
					}
					else if(rivalOnLeft)
					{
						//If opponent on left, player's bike will face right on attacking
						if(this.transform.localScale.x>=1.5f)
						{
							Vector3 scale = transform.localScale;
							scale.x *= (-1);
							transform.localScale = scale;
						}
					}

					player.animation.Play(kick.name,PlayMode.StopAll);
					Invoke("attackOn",kick.length);

					leftAttackbool = false;
				}

				if(GUI.Button(rightPunchRect,string.Empty,punchstyle) && Application.isEditor)
				{

					leftPunchbool = true;
				}

				if(GUI.Button(stuntRect,string.Empty,stuntstyle))
				{
					
				}
			
				
			}
		}
		//Skip the crash by spending 100 points
		if(startGame && crash && !lapCompletebool)
		{
			// Skipping a crash costs 100 points and is offered only with at least 100, so 250
			// becomes 150.
			if(score >= 100)
			{
				if(GUI.Button(skipRect,string.Empty,skipstyle))
				{
					Invoke("crashOn",0f);
					score -= 100;
					StartCoroutine("flashPlayer");	
				}
			}
		}
	}

	/// <summary>
	/// To set the flyover to true
	/// </summary>
	private void flyoverOn()
	{
		flyover = true;
		flyoverStart = false;
	}
	/// <summary>
	/// Performs numerious actions on collision whith various objects
	/// </summary>
	/// <param name="col">Col.</param>
	void OnTriggerEnter(Collider col)
	{
		//Start collider sets the bike's rigidbody drag according to its speed
		if(col.gameObject.name.Equals("flyoverStart"))
		{
			flyoverStart = true;
			flyoverStarted = true;

			player.rigidbody.constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			// Drag is chosen from the entry speed: 160 or more gives 1.25, 120 to 160 gives 1, 60
			// to 120 gives 0.5, and 30 to 60 gives 0.25. Exactly 60 takes the 0.5 branch because
			// it is tested first, and below 30 the drag is left unchanged.
			if(player.rigidbody.velocity.z >= 160)
			{
				player.rigidbody.drag = 1.25f;
			}
			else if(player.rigidbody.velocity.z >=120 && player.rigidbody.velocity.z < 160)
			{	
				player.rigidbody.drag = 1f;
			}
			else if(player.rigidbody.velocity.z >= 60 && player.rigidbody.velocity.z < 120)
			{
				player.rigidbody.drag = 0.5f;
			}
			else if(player.rigidbody.velocity.z <= 60 && player.rigidbody.velocity.z >= 30)
			{
				
				player.rigidbody.drag = 0.25f;
			}


			// After 2 seconds flyoverOn arms the drag reset that FixedUpdate applies.
			Invoke("flyoverOn",2f);

		}

		//End flyover of the bike on flyover collider
		if(col.gameObject.name.Equals("flyoverend"))
		{
				flyoverStarted = false;
				flyoverStart = false;
				// Leaving the flyover snaps the rotation and local z to fixed values and restores
				// the usual constraints and zero drag.
				player.localEulerAngles = new Vector3(358.2268f,0.000135121f,90.00001f);
				player.localPosition = new Vector3(player.localPosition.x,player.localPosition.y,-3.115486f);
				player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
				player.rigidbody.drag = 0;
		}

		//Logical code to check the bike has completed the lap at the end of the track
		if(col.gameObject.name.Contains("lapComplete"))
		{
			distance = 0;
			lapcompleted = true;
			
			int opponentPosition = GameObject.Find("graphics").GetComponent<graphicsStyle>().totalOpp;
			shiftParticle.SetActive(false);
			shiftParticle2.SetActive(false);
			boostbool = false;
			oneWheel = false;
			
			if(transform.GetComponent<Common>().position < opponentPosition)
			{
				if(playOnce)
				{
					audio.PlayOneShot(brakeSound);
					audio.PlayOneShot(lapClearSound);
					playOnce = false;
				}
				print (transform.GetComponent<Common>().position + " : "+ opponentPosition );
				
				lapCompletebool = true;
				
				if(playOnce)
				{
					audio.PlayOneShot(brakeSound);
					playOnce = false;
				}
				
				MotorCamera.reverse = true;
				
				if(this.transform.position.y > -5.495418f && transform.position.y < 14.03454f)
				{
					if(this.transform.localScale.x <= -1.5f)
					{
						Vector3 scale = transform.localScale;
						scale.x *= (-1);
						transform.localScale = scale;
					}
				}
				else if(this.transform.position.y >= 14.03454)
				{
					if(this.transform.position.y < 17.64518f)
					{
						
						if(this.transform.localScale.x>=1.5f)
						{
							
							Vector3 scale = transform.localScale;
							scale.x *= (-1);
							transform.localScale = scale;
						}
					}
				}
				
				player.animation.Play(stunt1.name,PlayMode.StopAll);
				Invoke("levelclear",stunt1.length);
			}
			else if(transform.GetComponent<Common>().position >= opponentPosition)
			{
				print (transform.GetComponent<Common>().position + " : "+ opponentPosition );
				graphicsStyle.gameMode = "GameOver";
				
				
			}
		}
	}

	/// <summary>
	/// Performs the level clear, changes the game mode
	/// </summary>
	void levelclear()
	{
		graphicsStyle.gameMode = "LevelComplete";

		//The score is then saved
		if(scoreOnce)
		{
			// The score is written once per scoreOnce; the high score is overwritten only when
			// beaten.
			PlayerPrefs.SetInt("score",score);
			PlayerPrefs.Save();
			scoreOnce = false;
		}
		//The high score of the current user is replaced by the new one if available
		if(score > high)
		{
			PlayerPrefs.SetInt("high",score);
			PlayerPrefs.Save();
		}

	}
	
	/// <summary>
	/// The attacking of the opponents and logic is made possible by this
	/// </summary>
	/// <param name="col">Col.</param>
	void OnCollisionEnter(Collision col)
	{

		if(col.gameObject.tag == "attack" || col.gameObject.tag == "Opponent")
		{
			// A hit counts only when the first contact is not the backPoint collider, the player
			// is not attacking and the opponent's opponentControl reports it is attacking; a
			// collision with no contacts would fail on this index.
			if(!col.contacts[0].thisCollider.name.Equals("backPoint") && !isAttacking && col.gameObject.GetComponent<opponentControl>().isAttacking)
			{

				if(!lapCompletebool)
				{
					if(!crash)
					{
						// attackCount rises only while not crashed, so hits taken during the
						// survive animation are not counted; crashOn resets it to 0.
						attackCount ++;
					}

					//If attacks reach 3, the bike will crash and lose the control
					if(attackCount >= 3)
					{
						print("inside crash");
						crash = true;

						// Near either edge (x at most -2.8 or above 7) the bike is nudged 0.5 back
						// toward the track and flipped to face inward.
						if(transform.position.x <= -2.8f)
						{
							if(this.transform.localScale.x >= 1.5f)
							{
								Vector3 scale = transform.localScale;
								scale.x *= (-1);
								transform.localScale = scale;
							}

							print("insidee" + transform.position);


							transform.position += new Vector3(0.5f,0,0);
						}
						
						if(transform.position.x > 7)
						{
							if(this.transform.localScale.x <= -1.5f)
							{
								Vector3 scale = transform.localScale;
								scale.x *= (-1);
								transform.localScale = scale;
							}


							print("insidee" + transform.position);
							transform.position -= new Vector3(0.5f,0,0);
						}

						Transform backPoint = transform.Find("backPoint");
						BoxCollider backPointcol = backPoint.GetComponent<BoxCollider>();
						// The backPoint box is widened for the crash pose; crashOn puts it back to
						// centre x 0.16 and width 0.29, so both sets of numbers must be changed
						// together.
						backPointcol.center = new Vector3(-0.94f,-0.32f,backPointcol.center.z);
						backPointcol.size = new Vector3(1.69f,backPointcol.size.y,backPointcol.size.z);

						boostbool = false;
						isReversing = false;
						oneWheel = false;
						player.rigidbody.velocity = Vector3.zero;
						player.rigidbody.angularVelocity = Vector3.zero;
						// FreezeAll holds the bike in place until crashOn swaps the constraints
						// back.
						player.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						player.animation.Play(survive.name,PlayMode.StopAll);
						raceSound.SetActive(false);

						if(audioplayOnce )
						{
							audio.PlayOneShot(surviveSound);
							audioplayOnce = false;
						}

						// The body collider is shifted to x 0.46 for the crash; crashOn restores
						// it to 0.02.
						BoxCollider bc = transform.GetComponent<BoxCollider>();
						bc.center = new Vector3(0.46f,bc.center.y ,bc.center.z);
						// Recovery is timed to the end of the survive clip.
						Invoke("crashOn",survive.length);

					}
					//If attacks are between 1-2 the bike will become unstable temporarily
					else if(attackCount < 3 && attackCount > 0 && !crash)
					{
						unstability = true;

						player.animation.Play(unstable.name,PlayMode.StopAll);

						Invoke("unstablebike",unstable.length);
					}
				}

				// A contact on backPoint pushes the bike forward by 1.5 on z instead of counting a
				// hit.
				if(col.contacts.Length > 0 && col.contacts[0].thisCollider.name.Equals("backPoint") && !crash)
				{
					transform.rigidbody.velocity += new Vector3(0,0,1.5f);
				}
			}	
		}
	}

	/// <summary>
	/// OnCrash the attack count is set to 0 make the bike stabilises and the bike makes the original track. 
	/// The reverse is set to false and the bike's colliders are restored
	/// </summary>
	void crashOn()
	{
		// The constraints restored depend on the flyover state: on the flyover only Y and Z
		// rotation stay frozen so the bike can pitch, otherwise all rotation and Y position are
		// frozen.
		if(!flyoverStarted)
		{
			player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
		}

		if(flyoverStarted)
		{
			player.rigidbody.constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		}
		// Resets the crash state, so the next hit starts counting from zero again.
		attackCount = 0;
		audioplayOnce = true;
		crash = false;
		isReversing = false;
		vertMovement = 0;

		player.animation.Play(race.name,PlayMode.StopAll);
		raceSound.SetActive(true);
		Transform backPoint = transform.Find("backPoint");
		BoxCollider backPointcol = backPoint.GetComponent<BoxCollider>();
		backPointcol.center = new Vector3(0.16f,backPointcol.center.y,backPointcol.center.z);
		backPointcol.size = new Vector3(0.29f,backPointcol.size.y,backPointcol.size.z);

		BoxCollider bc = transform.GetComponent<BoxCollider>();
		bc.center = new Vector3(0.02f,bc.center.y,bc.center.z);

	}

	/// <summary>
	/// Makes the bike stability as false and doesnt perform the animation
	/// </summary>
	void unstablebike()
	{
		unstability = false;
	}
}
