/*
 * Drives the player's bike in a touch-controlled race. Each physics step keeps the bike near a
 * speed cap with impulse forces and reads touches against screen rectangles for brake/reverse,
 * punch, kick, stunt and boost. It also ends the lap by comparing the race position with the
 * opponent count. Input handling only raises request flags such as leftPunchbool, leftAttackbool
 * and stuntbool. Update consumes these flags, plays the clip and uses Invoke, timed to the clip
 * length, to schedule a callback that clears the busy flag and re-arms the matching "Once" latch.
 * Collisions with tagged opponents count hits, the third sets crash, and crashOn restores the
 * bike. Public static fields hold state shared across scripts, and this class also writes
 * MotorCamera.reverse, MotorCamera.afterboost and styleGui.gameMode.
 */
using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour
{

    public	GameObject smoke;
    public	Transform smokePosition;

    public static int cash;
    /// <summary>
    /// Unguarded hits taken since the last recovery; OnCollisionEnter sets crash when it reaches 3,
    /// and crashOn resets it to 0.
    /// </summary>
    private int attackCount;
    /// <summary>
    /// Z gap from the player to the "lapComplete" object, refreshed each physics step until
    /// lapCompletebool is set; a value of zero or less ends the lap.
    /// </summary>
    public static float distance;
    /// <summary>
    /// Set by either lap-end path, win or loss, so the FixedUpdate lap-end block runs at most once
    /// after it.
    /// </summary>
    public bool lapcompleted;
    /// <summary>
    /// Set only when the lap ends with a winning position; it stops driving force, touch input, GUI
    /// buttons and the default race animation.
    /// </summary>
    public bool lapCompletebool;
    public bool leftstuntOnce;
    public static bool scoreOnce;
    public static bool soundOnce;
    public bool tunnel;
	public Transform raycastpunch;
	public Transform raycastkick;
	public Texture2D wrongwayTexture;
	public bool boostbool;
    private bool cameraScripton;
    public bool flyoverStarted;
    /// <summary>
    /// While true, stuntBtnRect presses are ignored; flyoverOn clears it.
    /// </summary>
    private bool flyoverStart;
    /// <summary>
    /// Set by flyoverOn; FixedUpdate clears it and zeroes drag once the player's y falls to 14.2 or
    /// below.
    /// </summary>
    private bool flyover;

	public static string attackedOpponent;

	/// <summary>
	/// True while the bike's yaw lies in [310, 360) or [0, 45]; drives the warning texture in OnGUI
	/// and the delayed wrongwayOn check.
	/// </summary>
	private bool wrongway;

    public static bool isdead;

	/// <summary>
	/// Request flags (…bool) are raised by touches and consumed in Update, while the …Once latches
	/// allow one request per press until an Invoke callback re-arms them.
	/// </summary>
	private bool leftAttackbool;
	private bool leftAttackOnce;
	private bool leftPunchOnce;
	private bool leftPunchbool;
	private bool stuntbool;
	public int count;
	public AudioClip brakeSound;
	public AudioClip surviveSound;
	public GameObject raceSound;
	public AudioClip lapClearSound;
	public AudioClip deathSound;
	public static AudioSource audioSource;
	public AudioClip punchSound;
	public AudioClip kickSound;
	public GameObject shiftParticle;
	public GameObject shiftParticle2;
	public static bool rivalOnLeft;
	public static bool rivalOnRight;

	public AnimationClip idle;
    public AnimationClip race;
    public AnimationClip reverse;
	public AnimationClip brake;
    public AnimationClip oneWheeling;
	public AnimationClip death;
	public AnimationClip survive;
	
	public AnimationClip punch;

	public Transform player;

	public AnimationClip attack;

    public AnimationClip unstable;
    public AnimationClip stunt1; 
    public AnimationClip boostAnimation; // boost

    private bool audioplayOnce;

    public bool crash;
    private bool reverseforce;
    /// <summary>
    /// Forward reference direction; lap-end braking and reversing push along -dir.
    /// </summary>
    public static Vector3 dir;

    public GUIStyle punchstyle;
    public GUIStyle skipstyle;
    public GUIStyle booststyle;
    public GUIStyle stuntstyle;
    public GUIStyle kickstyle;
    public static float playerPosition;
    public static int high;
    public static int score;
    public static bool startGame;
    public bool oneWheel;
    public bool isAttacking;
    private bool isStunting;
    public static bool isReversing;

    
    private bool playOnce;


    /// <summary>
    /// All button rectangles use GUI coordinates with the origin at the top left, so touch y is
    /// flipped before Contains; pressed variants are rebuilt about 2% of screen width larger.
    /// </summary>
    private Rect BrakeRect;
	private Rect raceRect;

	private Rect leftPunchRect;
	private Rect skipRect;
	private Rect leftAttackRect;
	private Rect rightAttackRect;
	private Rect onewheelingRect;
    private Rect stuntRect;
	private Rect boostRect;
	private Vector2 fp, lp;
	private Rect boostBtnRect;
	private Rect stuntBtnRect;
	/// <summary>
	/// Sign decides reversing at the end of FixedUpdate: negative sets isReversing, zero or
	/// positive clears it.
	/// </summary>
	private float vertMovement;
	private float steer;
	private Vector3 vel;
	/// <summary>
	/// True during the wobble after a non-fatal hit; it blocks the default race animation and the
	/// speed-keeping force until unstablebike clears it.
	/// </summary>
	private bool unstability;

    void Start()
    {

		lapcompleted = false;
		flyoverStart = false;

		attackCount = 0;
		
        scoreOnce = true;
        soundOnce = true;
		lapCompletebool = false;

        flyover = false;

        boostbool = false;
        cameraScripton = true;
        // -1 is SleepTimeout.NeverSleep, so the device screen stays on during play.
        Screen.sleepTimeout = -1;

        wrongway = false;

        leftAttackbool = false;
        leftPunchbool = false;
        leftAttackOnce = true;
        leftPunchOnce = true;
        stuntbool = false;
        leftstuntOnce = true;

        unstability = false;
        count = 0;

        audioplayOnce= true;
        reverseforce= true;

		// Rects scale with the screen size at Start; for example, on 1280x720 BrakeRect spans x
		// 435.2 to 883.2 over the full height.
		BrakeRect = new Rect(Screen.width * 0.34f, 10, Screen.width * 0.35f, Screen.height);
		raceRect = new Rect(Screen.width * 0.50f, 0, Screen.width * 0.35f, Screen.height);

        stuntRect = new Rect(Screen.width * 0.12f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
        stuntBtnRect = new Rect(Screen.width * 0.12f, Screen.height * 0.78f, Screen.width * 0.12f, Screen.width * 0.11f);

		boostRect = new Rect(Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.10f);
		boostBtnRect = new Rect(Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);

		leftPunchRect = new Rect(Screen.width * 0.78f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
		// Height keeps a 365:59 aspect on the skip button; on a 1280-wide screen it is 384 wide
		// and about 62.1 tall.
		skipRect = new Rect(Screen.width * 0.650f, Screen.height * 0.78f, Screen.width * 0.3f,Screen.width * 0.3f * 59f/365f);
		leftAttackRect = new Rect(Screen.width * 0.87f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
		onewheelingRect = new Rect(Screen.width * 0.150f, Screen.height * 0.74f, Screen.width * 0.1f, Screen.width * 0.1f);
		rightAttackRect = new Rect(Screen.width * 0.87f, Screen.height * 0.03f, Screen.width * 0.1f, Screen.width * 0.1f);
        playOnce = true;

        rivalOnLeft = false;
        rivalOnRight = false;
        crash = false;

        dir = Vector3.forward;

        startGame = false;

        oneWheel = false;

        isAttacking = false;
        isStunting = false;
        isReversing = false;
        isdead = false;
        score = 0;
        cash = 0;

        // PlayerPrefs.GetInt returns 0 when a key has never been saved, so a first run starts with
        // zeros.
        high = PlayerPrefs.GetInt("high");
        cash = PlayerPrefs.GetInt("cash");
        score =PlayerPrefs. GetInt("cash");

        // Legacy Animation layers; a higher layer wins when clips overlap, though most Play calls
        // here use StopAll anyway.
        player.animation[idle.name].layer = 0;
        player.animation[race.name].layer = 1;
        player.animation[reverse.name].layer = 2;
        player.animation[brake.name].layer = 3;
        player.animation[oneWheeling.name].layer = 4;
        player.animation[death.name].layer = 5;
        player.animation[punch.name].layer = 7;
        player.animation[attack.name].layer = 8;
        player.animation[stunt1.name].layer = 17;
        player.animation[reverse.name].layer = 10;
        player.animation[unstable.name].layer = 20;

        player.animation.Play(idle.name, PlayMode.StopAll);

        // Sound setup is delayed 1.5 s via Invoke rather than run in Start.
        Invoke("soundOn", 1.5f);

        // Texture names saved in PlayerPrefs are loaded from Resources; Resources.Load yields null
        // for a missing name, and "as Texture" yields null for a wrong type, either of which
        // leaves the material without a texture.
        string bikerMesh = PlayerPrefs.GetString("bikerMesh");
        string bikeMesh = PlayerPrefs.GetString("bikeMesh");

        transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load(bikerMesh) as Texture;
        transform.FindChild("bike_body").transform.renderer.material.mainTexture = Resources.Load(bikeMesh) as Texture ;

    }
    /// <summary>
    /// A "SoundOff" of 0, which includes an unset key, caches the AudioSource in the static
    /// audioSource and plays it; any other value pauses it.
    /// </summary>
    void soundOn()
    {
        
        
        if(PlayerPrefs.GetInt("SoundOff") == 0)
        {
            audioSource = (AudioSource)GetComponent(typeof(AudioSource));
            audio.playOnAwake = true;
            AudioListener.volume = 1;
            audio.Play();

        }
        else {
            
            audio.Pause();
        }
        
	}

    /// <summary>
    /// Hides and shows both child renderers three times, 0.05 s apart, about 0.25 s in all, and
    /// ends with them visible.
    /// </summary>
    IEnumerator flashPlayer()
    {
        player.FindChild("biker_fat-01").renderer.enabled = false;
        player.FindChild("bike_body").renderer.enabled = false;
        yield return new WaitForSeconds(0.05f);

        player.FindChild("biker_fat-01").renderer.enabled = true;
        player.FindChild("bike_body").renderer.enabled = true;
        yield return new WaitForSeconds(0.05f);

        player.FindChild("biker_fat-01").renderer.enabled = false;
        player.FindChild("bike_body").renderer.enabled = false;
        yield return new WaitForSeconds(0.05f);

        player.FindChild("biker_fat-01").renderer.enabled = true;
        player.FindChild("bike_body").renderer.enabled = true;
        yield return new WaitForSeconds(0.05f);

        player.FindChild("biker_fat-01").renderer.enabled = false;
        player.FindChild("bike_body").renderer.enabled = false;
        yield return new WaitForSeconds(0.05f);

        player.FindChild("biker_fat-01").renderer.enabled = true;
        player.FindChild("bike_body").renderer.enabled = true;

    }

    /// <summary>
    /// Runs 1.5 s after wrong-way detection; if the bike is still facing wrong, it snaps its yaw
    /// back to about 179.2 degrees and flashes it.
    /// </summary>
    void wrongwayOn()
    {
        if (wrongway)
        {
            player.localEulerAngles = new Vector3(359.4005f, 179.2074f, Mathf.LerpAngle(transform.localEulerAngles.z, 0.006270825f, Time.deltaTime * 5));
            StartCoroutine(flashPlayer());
        }
    }

    void FixedUpdate()
    {
      
    if(startGame && !lapCompletebool){
		// Stops updating once the lap is won, so distance keeps its last value after that.
		distance = GameObject.Find("lapComplete").transform.position.z - transform.position.z;

		}

		// Skipped if OnTriggerEnter already set lapcompleted; otherwise it disables boost effects
		// and decides win or loss.
		if (startGame && distance <= 0f && lapcompleted == false) {
			lapcompleted = true;
			int opponentPosition = GameObject.Find("graphics").GetComponent<styleGui>().totalOpp;
			shiftParticle.SetActive(false);
			shiftParticle2.SetActive(false);
			boostbool = false;
			oneWheel = false;
			// A position below totalOpp wins; with totalOpp = 3, position 2 wins and position 3
			// sets GameOver.
			if(transform.GetComponent<Common>().position < opponentPosition) {
				// Impulse of 3000 * deltaTime against dir; at a 0.02 s physics step that is 60
				// units, braking the bike past the line.
				player.rigidbody.AddForce(-dir * 3000f * Time.deltaTime, ForceMode.Impulse);

				lapCompletebool = true;

				if(playOnce) {
					audio.PlayOneShot(brakeSound);
					playOnce = false;
				} 

				MotorCamera.reverse = true;

				// Flips the sign of localScale.x by x band: for x below 4.642 a scale of -1.5 or
				// less turns positive, and for x in [4.642, 7.107903] a scale of 1.5 or more turns
				// negative; for example, x = 5 with scale 1.5 becomes -1.5.
				if(player.transform.position.x < 4.642f && player.transform.position.x >= -0.81528f){
					if(transform.localScale.x <=-1.5f) {
						
						Vector3 temp;
						temp = transform.localScale;
						temp.x *=-1f;
						transform.localScale = temp;
					}
				}
				
				if(player.transform.position.x <= 7.107903f && player.transform.position.x >= 4.642f){
					if(transform.localScale.x >=1.5f) {
						
						Vector3 temp;
						temp = transform.localScale;
						temp.x *=-1f;
						transform.localScale = temp;
					}								
				}
				
				if(player.transform.position.x < -0.81528f){
					if(transform.localScale.x <=-1.5f) {
						
						Vector3 temp;
						temp = transform.localScale;
						temp.x *=-1f;
						transform.localScale = temp;
					}
				}

				
				player.animation.Play(stunt1.name,PlayMode.StopAll);
				// levelclear runs when the stunt clip ends and switches styleGui to
				// "LevelComplete".
				Invoke("levelclear",stunt1.length);

			} else {
				if(transform.GetComponent<Common>().position >= opponentPosition) {
				styleGui.gameMode = "GameOver";
				}

			}
		
		}


			
	
		if(startGame && !crash && !isdead)	
			
			{
				if(flyover) {
					if(player.position.y <= 14.2f) {
						player.rigidbody.drag = 0f;
						flyover = false;	
					}
				}

			
			if(flyoverStarted) {
					// When pitched between 35 and 150 degrees above y 17, pitch is reset to
					// 359.9307, almost level, leaving yaw and roll alone.
					if(player.localEulerAngles.x >= 35 && player.localEulerAngles.x <= 150){
						if(player.position.y > 17){
							player.localEulerAngles = new Vector3(359.9307f, player.localEulerAngles.y, player.localEulerAngles.z);
						}
					}
				}

		}

		// Sets the flag once per entry into the wrong yaw range, so only one delayed check is
		// scheduled.
		if(player.localRotation.eulerAngles.y >= 310 || player.localRotation.eulerAngles.y <= 45) {
			if(wrongway==false) {
				wrongway = true;
				Invoke("wrongwayOn",1.5f);

			}
			
		} else {
			if(player.localRotation.eulerAngles.y < 315 || player.localRotation.eulerAngles.y > 50) {
				wrongway = false;
			}
		}
		
		// Published each physics step as a static so other scripts can read the player's z.
		playerPosition = player.position.z;

		// Idle-driving state: replays the race clip, faces yaw 177.3, pauses this source's audio
		// and enables the separate race sound.
		if (startGame && !unstability && !lapCompletebool && !crash && !isdead && !oneWheel &&!isAttacking && !isStunting && !isReversing &&!isdead) {
			player.animation.Play (race.name, PlayMode.StopAll);		

			MotorCamera.reverse = false;

			player.localEulerAngles = new Vector3(player.localEulerAngles.x, 177.3f, player.localEulerAngles.z);
			
			audio.Pause ();

			raceSound.SetActive(true);
		}


		// Zeroes both velocities every physics step while crashed, holding the bike still until
		// crashOn.
		if (crash) {
			shiftParticle.SetActive(false);
			shiftParticle2.SetActive(false);
			player.rigidbody.velocity = Vector3.zero;
			player.rigidbody.angularVelocity = Vector3.zero;

		}
		
		
		if (oneWheel && !crash && !isdead && !isAttacking && !isStunting) {
			player.animation.Play (boostAnimation.name, PlayMode.StopAll);
		}

		// Speed keeping uses magnitude * 1.5 as the displayed speed: at 120 or below it pushes
		// forward, above 125 without boost it pushes back, and between them no force applies; for
		// example, magnitude 82 gives 123, so no force.
		if (startGame && !isdead && !isReversing && !crash && !lapCompletebool && !unstability) {
			isReversing = false;
	
			if ((transform.rigidbody.velocity.magnitude * 1.5f) <= 120){
				if(!leftPunchbool && !leftAttackbool){
				// 0700 is decimal 700 in C#, since a leading zero does not make an octal literal;
				// no push is applied while a punch or kick request is pending.
				player.rigidbody.AddForce (Vector3.forward * 0700 * Time.deltaTime, ForceMode.Impulse);
				}
			} else {
				if ((transform.rigidbody.velocity.magnitude * 1.5f) > 125 && !boostbool) {
					player.rigidbody.AddForce (Vector3.back * 1200 * Time.deltaTime, ForceMode.Impulse);
				}
			}
		}
		
		if (isReversing) {
        // Spawns one smoke instance per physics step while reversing.
        Instantiate(smoke, smokePosition.position, Quaternion.identity);

			if(MotorCamera.reverse == false){

				// Before the camera switches to reverse mode, its follow distance shrinks by 0.015
				// per step, stopping below 6.5.
				if(GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance < 6.5f){

				} else {
					GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance -= 0.015f;
				}

			}

			// Once the bike actually moves backward at z velocity -1 or less, the reverse clip
			// plays and the camera flips.
			if(player.rigidbody.velocity.z <= -1) {
				player.animation.Play (reverse.name, PlayMode.StopAll);
				MotorCamera.reverse = true;
			} 

			// In reverse mode, backward force stops at a displayed speed of 20; before that, full
			// backward force brakes the forward motion.
			if(MotorCamera.reverse) {
				if((player.rigidbody.velocity.magnitude * 1.5f) < 20) {
				player.rigidbody.AddForce (-dir * 1800 * Time.deltaTime, ForceMode.Impulse);
				}
			} else {			player.rigidbody.AddForce (-dir * 1800 * Time.deltaTime, ForceMode.Impulse);
			}
		
		}

		// The editor reads the Vertical axis; on device, touches drive vertMovement and the action
		// flags.
		if (Application.isEditor) {
			vertMovement = Input.GetAxisRaw ("Vertical");
		} else {
			// handleArrow.start is what starts the game on device.
			if(handleArrow.start){
				startGame = true;
			}


			if (startGame && !lapCompletebool && !isdead && !crash) {
				
				// Every active touch is tested against every rect, so several buttons can register
				// in one step.
				for (int i = 0; i < Input.touchCount; i++) {
					Touch touch = Input.GetTouch (i);
					
					if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
						
						Vector2 position;
						// Converts a touch position to GUI coordinates: screen y grows upward and
						// GUI y downward.
						position = new Vector2(touch.position.x,Screen.height - touch.position.y);
	
						
						// Holding the brake area sets vertMovement to -0.75, which makes
						// isReversing true at the end of this method.
						if (BrakeRect.Contains (position) && !crash && !isdead) {
							vertMovement = -0.75f;
							
							reverseforce = true;
							
							if(isdead == false || crash == false) { 
								// The brake sound plays once per hold; audioplayOnce is re-armed
								// when vertMovement returns to zero or above.
								if( audioplayOnce) {
									audio.PlayOneShot(brakeSound);
									audioplayOnce = false;
								}
							}
							
						}
						
						if (leftPunchRect.Contains (position)){
							// Drawn larger while pressed; the latch allows one punch per press
							// until setter or punchOn re-arms it.
							leftPunchRect = new Rect(Screen.width * 0.77f, Screen.height * 0.75f, Screen.width * 0.14f , Screen.width * 0.14f);
							
							if(leftPunchOnce) {
								leftPunchbool = true;
								leftPunchOnce = false;
								// setter re-arms all three latches, so a punch also re-enables the
								// stunt latch after the punch clip.
								Invoke("setter",punch.length);
								
							}
							
						} else {
							leftPunchRect = new Rect(Screen.width * 0.78f, Screen.height * 0.76f, Screen.width * 0.12f , Screen.width * 0.12f);
						}
						
						// Hit-testing uses stuntBtnRect while stuntRect is only redrawn larger,
						// and the press is ignored during flyoverStart.
						if(stuntBtnRect.Contains(position) && flyoverStart == false) {
							stuntRect = new Rect(Screen.width * 0.11f, Screen.height * 0.75f, Screen.width * 0.14f , Screen.width * 0.14f);
							
							if(leftstuntOnce) {
								stuntbool = true;
								leftstuntOnce = false;
							}

						} else {
							stuntRect = new Rect(Screen.width * 0.12f, Screen.height * 0.76f, Screen.width * 0.12f , Screen.width * 0.12f);
						}
						
						if (leftAttackRect.Contains (position)){
							leftAttackRect = new Rect(Screen.width * 0.86f, Screen.height * 0.55f, Screen.width * 0.14f , Screen.width * 0.14f);
							
							if(leftAttackOnce) {
								leftAttackbool = true;
								leftAttackOnce = false;
								Invoke("setter",attack.length);
								
							}					
						} else {
							leftAttackRect = new Rect(Screen.width * 0.87f, Screen.height * 0.56f, Screen.width * 0.12f , Screen.width * 0.12f);
						}
						
						
						
						// Acts only when boostbool is already true; it pulls the camera back 0.015
						// per step and, once distance exceeds 9.5, sets afterboost and stops
						// adjusting.
						if(boostRect.Contains(position) && !crash && !isdead) {
							
							if (boostbool){
								boostBtnRect = new Rect(Screen.width * 0.012f, Screen.height * 0.55f, Screen.width * 0.14f , Screen.width * 0.14f);
								if(cameraScripton) {
									if(GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance <= 9.5f) {
										GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance+=0.015f;
									}
									if(GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance > 9.5f) {
										
										MotorCamera.afterboost = true;
										cameraScripton = false;
									}
								}
							}								

						} else {
							// Any active touch outside boostRect cancels one-wheeling and the
							// boost particles and re-enables camera adjustment.
							boostBtnRect = new Rect(Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f , Screen.width * 0.12f);
							oneWheel = false;
							shiftParticle.SetActive(false);
							shiftParticle2.SetActive(false);	

							cameraScripton = true;
							MotorCamera.afterboost = true;
						}
						
					
						
					} else {
						// A lifted touch releases every control; if the camera is in reverse,
						// velocity is zeroed once, guarded by reverseforce, so the bike stops
						// before driving forward again.
						if (MotorCamera.reverse == true && reverseforce) {
							player.rigidbody.velocity = Vector3.zero;
							reverseforce = false;
						}
						isReversing = false;
						// A positive value clears isReversing at the end of this method.
						vertMovement = 0.5f;
						reverseforce = true;
						oneWheel = false;
						cameraScripton = true;
						MotorCamera.afterboost = true;
						shiftParticle.SetActive(false);
						shiftParticle2.SetActive(false);
						leftPunchRect = new Rect(Screen.width * 0.78f, Screen.height * 0.76f, Screen.width * 0.12f , Screen.width * 0.12f);
						leftAttackRect = new Rect(Screen.width * 0.87f, Screen.height * 0.56f, Screen.width * 0.12f , Screen.width * 0.12f);
						stuntRect = new Rect(Screen.width * 0.12f, Screen.height * 0.76f, Screen.width * 0.12f , Screen.width * 0.12f);
						boostBtnRect = new Rect(Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f , Screen.width * 0.12f);
						stuntbool = false;
						leftPunchbool = false;
						leftAttackbool = false;
						
					}

					// Lifting over the boost area re-arms camera adjustment; lifting over the
					// brake area eases the camera back by 0.015, up to 8.
					if(boostRect.Contains(new Vector2(touch.position.x,Screen.height - touch.position.y))) {
						if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
							
							cameraScripton = true;
							MotorCamera.afterboost = true;

						}
									
					} if (BrakeRect.Contains(new Vector2(touch.position.x,Screen.height - touch.position.y))) {
						
						if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						
						if(GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance <= 8f){
							GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance+=0.015f;
						}
					}
					} 
				}
				}
		}
		if (vertMovement < 0 && startGame && !isdead && !crash) {
			isReversing = true;
			reverseforce=true;
		} 
		if (vertMovement >= 0 && startGame && !isdead && !crash) {
			isReversing = false;
			audioplayOnce = true;
		}
		
	}
	/// <summary>
	/// Re-arms all three action latches together; it runs after a punch or kick clip.
	/// </summary>
	void setter()
	{
			leftAttackOnce = true;
			leftPunchOnce = true;
			leftstuntOnce = true;
	}

	
	/// <summary>
	/// Turns MotorCamera back on and seeds its distance with the current z gap between player and
	/// camera.
	/// </summary>
	void camScript()
	{
		GameObject.Find("Main Camera").GetComponent<MotorCamera>().enabled = true;
		MotorCamera.afterboost = true;
		GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance = player.position.z - GameObject.Find("Main Camera").transform.position.z ;
	}
	
	void Update() 
	{

       

		if (startGame && !isdead  && !crash && !lapCompletebool) {

            // Lifts the player back to y 0.0294692 whenever it sinks below 0, except during a
            // stunt.
            if (player.localPosition.y < 0 && !isStunting) {
                player.position = new Vector3(player.position.x, 0.0294692f, player.position.z);
            }
            for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch (i);

                if (boostRect.Contains (new Vector2(touch.position.x, Screen.height - touch.position.y))) { 

					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						cameraScripton = true;
						MotorCamera.afterboost = true;
					}
				}
			}
			
			
			// Consumes the punch request: the punch hitbox gets a Rigidbody and an enabled
			// collider for the clip's length, and punchOn removes both.
			if (leftPunchbool) {
				leftPunchbool =false;
				raycastpunch.gameObject.AddComponent<Rigidbody>();
				raycastpunch.collider.enabled = true;
				isAttacking = true;
				
				audio.PlayOneShot(punchSound);
				player.animation.Play(punch.name, PlayMode.StopAll);
                Invoke("punchOn", punch.length);
				
			}
			
			
			
			// Same sequence as the punch, using the kick hitbox, kickSound and attackOn.
			if (leftAttackbool) {
				leftAttackbool = false;
				
				raycastkick.gameObject.AddComponent<Rigidbody>();
				raycastkick.collider.enabled = true;
				isAttacking = true;
				
				audio.PlayOneShot(kickSound);
				player.animation.Play(attack.name, PlayMode.StopAll);
                Invoke("attackOn", attack.length);
			}
			

			// The stunt plays the oneWheeling clip; stuntOn clears isStunting when it ends.
			if (stuntbool) {
			
				isStunting = true;
				player.animation.Play(oneWheeling.name, PlayMode.StopAll);

                Invoke("stuntOn", oneWheeling.length);	
				stuntbool = false;

			}
			
			
			// Boost runs once per rendered frame, scaled by Time.deltaTime, and sets oneWheel,
			// which makes FixedUpdate play the boost clip.
			if (boostbool ) {

				MotorCamera.reverse = false;

				shiftParticle.SetActive(true);
				shiftParticle2.SetActive(true);
				player.localEulerAngles = new Vector3(player.localEulerAngles.x,179.5f,player.localEulerAngles.z);

						player.rigidbody.AddForce(Vector3.forward * 1200 * Time.deltaTime, ForceMode.Impulse);
						oneWheel = true;

			}

		}
	print ("boost: " + boostbool);

	}

	/// <summary>
	/// The buttons only draw styled rects with empty handlers; actual input comes from the touch
	/// tests in FixedUpdate.
	/// </summary>
	void OnGUI () {
		
		if (startGame && !crash && !isdead && !lapCompletebool && styleGui.gameMode == "Idle") {
            if (wrongway) {
                // Warning height keeps a 740:90 aspect; on a 1280-wide screen it is 384 by about
                // 46.7.
                GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.width * 0.3f * 90/740),wrongwayTexture);
            }
            
            if (GUI.Button(leftAttackRect,string.Empty,kickstyle)) {
			
		}

			if (GUI.Button(leftPunchRect,string.Empty,punchstyle)) {
			}

			
							
			if (GUI.Button(stuntRect,string.Empty,stuntstyle)) {
			}
			
		} if (startGame && crash && !lapCompletebool) {
			
			// While crashed, a skip button costs 100 score and recovers at once through crashOn,
			// with a flash.
			if(score >= 100) {
				if(GUI.Button(skipRect,string.Empty,skipstyle)){
					Invoke ("crashOn", 0f);
							score -= 100;
							StartCoroutine(flashPlayer());

					
				}

			}
		}

	}


	/// <summary>
	/// Ends a punch: restores rotation-only constraints in levels whose name contains "scene",
	/// disables and strips the hitbox, and re-arms the scoring and sound flags here and in
	/// scoreOnAttack.
	/// </summary>
	void punchOn(){

        if (Application.loadedLevelName.Contains("scene")) {
            player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        }

		scoreOnce = true;
		soundOnce = true;

		raycastpunch.collider.enabled = false;
		Destroy(raycastpunch.rigidbody);
		isAttacking = false;

		leftPunchOnce = true;

		scoreOnAttack.opponentCrashedonce=true;
	}

	/// <summary>
	/// Kick counterpart of punchOn, run when the kick clip ends.
	/// </summary>
	void attackOn(){

        if (Application.loadedLevelName.Contains("scene")) {
            player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        }
		
		scoreOnce = true;
		soundOnce = true;
		
		raycastkick.collider.enabled = false;
		Destroy(raycastkick.rigidbody);
		isAttacking = false;
		
		leftAttackOnce = true;

		scoreOnAttack.opponentCrashedonce=true;
	}

	
	void stuntOn() {

		isStunting = false;
		leftstuntOnce = true;

	}

	/// <summary>
	/// Marks flyover as active and re-enables the stunt button.
	/// </summary>
	void flyoverOn() {
		flyover = true;
		flyoverStart = false;
	}

    /// <summary>
    /// Trigger-based lap end, mirroring the FixedUpdate block; it also plays lapClearSound and
    /// pushes along Vector3.back instead of -dir.
    /// </summary>
    void OnTriggerEnter(Collider col)
	{

        if (col.gameObject.name.Contains("lapComplete")) {

				
			distance = 0;
			lapcompleted = true;
			int opponentPosition = GameObject.Find("graphics").GetComponent<styleGui>().totalOpp;
			shiftParticle.SetActive(false);
			shiftParticle2.SetActive(false);
			boostbool = false;
			oneWheel = false;
            if (transform.GetComponent<Common>().position < opponentPosition) {
				player.rigidbody.AddForce(Vector3.back * 3000f * Time.deltaTime, ForceMode.Impulse);

				lapCompletebool = true;


				if(playOnce) {
					audio.PlayOneShot(brakeSound);
					audio.PlayOneShot(lapClearSound);
					playOnce = false;
				} 

				MotorCamera.reverse = true;
				if(player.transform.position.x < 4.642f && player.transform.position.x >= -0.81528f){
					if(transform.localScale.x <=-1.5f) {
						
						Vector3 temp;
						temp = transform.localScale;
						temp.x *=-1f;
						transform.localScale = temp;
					}
				}
				
				if(player.transform.position.x <= 7.107903f && player.transform.position.x >= 4.642f){
					if(transform.localScale.x >=1.5f) {
						
						Vector3 temp;
						temp = transform.localScale;
						temp.x *=-1f;
						transform.localScale = temp;
					}								
				}
				
				if(player.transform.position.x < -0.81528f){
					if(transform.localScale.x <=-1.5f) {
						
						Vector3 temp;
						temp = transform.localScale;
						temp.x *=-1f;
						transform.localScale = temp;
					}
				}
				
				
				player.animation.Play(stunt1.name,PlayMode.StopAll);
				Invoke("levelclear",stunt1.length);

            } else if (transform.GetComponent<Common>().position >= opponentPosition) {
                styleGui.gameMode = "GameOver";
            }
		
		}

	}
	/// <summary>
	/// Switches styleGui to "LevelComplete"; scoreOnce is cleared here and re-armed by punchOn or
	/// attackOn.
	/// </summary>
	void levelclear()
	{
		styleGui.gameMode = "LevelComplete";


		if (scoreOnce) {
			

			scoreOnce = false;



		}


	}

    void unstablebike()
    {
        unstability = false;
    }

    /// <summary>
    /// Restricts the bike to rotation-only freezing and sets its mass to 150.
    /// </summary>
    void settingConstraints()
    {

        player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        player.rigidbody.mass = 150f;
    }

    /// <summary>
    /// Hits from "attack" or "Opponent" objects count only when the first contact is not on
    /// backPoint and no attack is in progress. Hits one and two cause a wobble, and the third
    /// crashes; for example, three hits in a row give counts 1 and 2 (unstable clip), then 3
    /// (crash).
    /// </summary>
    void OnCollisionEnter(Collision col)
	{
        if (col.gameObject.tag == "attack" || col.gameObject.tag == "Opponent") {
            
           
            
            if (!col.contacts[0].thisCollider.name.Equals("backPoint")) {
                if (!isAttacking) {

                    // Freezing Y keeps the bike from being lifted while touching an opponent;
                    // OnCollisionExit releases it.
                    player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
                    if (lapCompletebool == false) {

                        if (Application.loadedLevelName.Contains("scene")) {

                        }
                        if (crash == false) {
                            // Counting pauses while crashed, so extra hits during a crash do not
                            // push the count further past 3.
                            attackCount++;
                        }

                        if (attackCount >= 3) {
                            crash = true;


                            Transform backPoint = transform.Find("backPoint");
                            BoxCollider box = backPoint.GetComponent<BoxCollider>();
                            // Widens backPoint's collider during a crash (center x -0.2, width
                            // 0.76); crashOn restores center 0.16 and width 0.29.
                            box.center = new Vector3(-0.2f, box.center.y, box.center.z);
                            box.size = new Vector3(0.76f, box.size.y, box.size.z);
                            boostbool = false;
                            isReversing = false;
                            player.rigidbody.velocity = Vector3.zero;
                            player.rigidbody.angularVelocity = Vector3.zero;
                            player.animation.Play(survive.name, PlayMode.StopAll);
                            raceSound.SetActive(false);
                            if (audioplayOnce) {

                                audio.PlayOneShot(surviveSound);
                                audioplayOnce = false;

                            }
                            // Recovery comes after the survive clip, unless the skip button calls
                            // crashOn sooner.
                            Invoke("crashOn", survive.length);
                        } else if (attackCount < 3 && attackCount > 0 && !crash) {

                            unstability = true;
                            player.animation.Play(unstable.name, PlayMode.StopAll);
                            Invoke("unstablebike", unstable.length);
                        }
                    }
                        
                    if (col.contacts.Length > 0 && col.contacts[0].thisCollider.name.Equals("backPoint") && !crash) {
                        transform.rigidbody.velocity += new Vector3(0, 0, 0.5f);
                        }
                        
				}
            
            }

        }

        if (col.gameObject.tag.Equals("Opponent") || col.gameObject.tag.Equals("attack")) {
            player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
        }
	}
    /// <summary>
    /// Leaving contact with an opponent drops the Y freeze and keeps rotation frozen.
    /// </summary>
    void OnCollisionExit(Collision col)
    {

        if (col.gameObject.tag.Equals("Opponent") || col.gameObject.tag.Equals("attack")) {
            player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        }
    }

	/// <summary>
	/// Recovers from a crash: clears the hit count and crash, re-arms the brake sound, resumes the
	/// race clip and sound, and shrinks backPoint's collider back.
	/// </summary>
	void crashOn() {

        if (Application.loadedLevelName.Contains("scene")) {
           player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        }
        
        attackCount = 0;

		vertMovement = 0.5f;

		audioplayOnce = true;

		crash = false;
		
		player.animation.Play(race.name, PlayMode.StopAll);
		raceSound.SetActive(true);
		isReversing = false;

		Transform backPoint = transform.Find("backPoint");
		BoxCollider box = backPoint.GetComponent<BoxCollider>();
        box.center = new Vector3(0.16f, box.center.y, box.center.z);
        box.size = new Vector3(0.29f, box.size.y, box.size.z);
		
	}
}
