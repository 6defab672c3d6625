/*
 * Drives the player's bike in endless mode: input sets action flags, Update acts on them, and
 * Invoke timers clear them again. On devices, FixedUpdate reads held touches for punch, kick and
 * stunt presses. OnGUI handles the fire button, the editor-only buttons and a paid skip after a
 * crash. Update consumes those flags, runs the gun-aiming raycast and moves the camera. Collisions
 * with opponents build up attackCount toward crash and death states, and hurdles throw a ragdoll.
 * Many fields are static so other classes can read them, such as the mode scripts, TrafficManager
 * and opponentMovement.
 */
using UnityEngine;
using System.Collections;
public class endlessmodeControl : MonoBehaviour
{
	
	public Transform leftTarget;
	public Transform rightTarget;
	public bool skipClicked=false;
	
	public static float distance;
	
	/// <summary>
	/// Counts opponent hits taken while the player is not attacking. The values 3, 6 and 9 each
	/// cause a crash pause, and 12 or more kills the rider. A pickup rounds the count down to the
	/// last multiple of three.
	/// </summary>
	public int attackCount;
	public int newCount;
	
	/// <summary>
	/// Set only in mode 0: how far the finish object lies ahead of the bike along z.
	/// </summary>
	public static float triggerDistance;
	
	public static bool scoreOnce = true;
	
	public static bool soundOnce = true;
	
	public static string attackedOpponent;
	
	public Transform raycastpunch;
	public Transform raycastkick;
	
	
	public bool leftstuntOnce;
	
	public Texture2D skipTexture;
	public bool boostbool;
	public bool isPickup=false;
	
	/// <summary>
	/// Each attack has a pending flag, set by touch in FixedUpdate and consumed in Update. It also
	/// has a once flag that blocks repeats until setter, punchOn or attackOn restores it.
	/// </summary>
	bool leftAttackbool = false;
	bool leftAttackOnce = true;
	bool leftPunchOnce = true;
	bool leftPunchbool = false;
	
	
	public bool stuntbool=false;
	public int count=0;
	public static int Playerattackcount;
	public  static int stuntCount = 0;
	public  static int carHitCount = 0;
	
	
	public AudioClip surviveSound;
	public GameObject raceSound;
	
	public GameObject bikerShadow;
	
	public AudioClip hitgrunt;
	public AudioClip raceSnd;
	public AudioClip deathSound;
	public AudioClip hurdleSound;
	
	
	public static AudioSource audioSource;
	public AudioClip punchSound;
	public AudioClip kickSound;
	public AudioClip kickAttack;
	public AudioClip punchAttack;
	public AudioClip lapClearSound;
	public AudioClip expoSound;
	public AudioClip stuntSound;
	endlessmodeGraphics script;
	
	public static int crashCount;
	
	
	public static bool rivalOnLeft = false;
	public static bool rivalOnRight = false;
	
	public AnimationClip idle;
	public AnimationClip race;
	public AnimationClip oneWheeling;
	public AnimationClip death;
	public AnimationClip survive;
	public AnimationClip punch;
	public AnimationClip boostanim;
	
	public Transform player;
	public AnimationClip attack;
	public AnimationClip unstable;
	public AnimationClip stunt1;
	public AnimationClip reverse;
	
	/// <summary>
	/// Farthest distance, in world units, at which a hurdle can be targeted and hit by the gun
	/// raycast.
	/// </summary>
	float maxRange=50;
	
	public bool crash=false;
	
	public bool reverseForce=false;
	
	public static Vector3 dir;
	
	public GUIStyle punchstyle;
	public GUIStyle skipstyle;

	
    public GUIStyle booststyle;

	public GUIStyle stuntstyle;
	
	public GUIStyle kickstyle;
	public GUIStyle firestyle;

	public static float playerPosition;
	/// <summary>
	/// These are static, so they keep their values across scene loads. Start reloads high and cash
	/// from PlayerPrefs and zeroes score.
	/// </summary>
	public static int high, score, cash=0, newScore = 0;
	
	public bool isDestroy;
	
	public static bool startGame = false;
	public bool isBoost, isAttacking=false, isStunting=false;

	
	public TextMesh scorePop;
	
	public static bool isdead = false;
	
	public Transform camTarget;
	public Transform camTarget2;
	
	bool playOnce = true;
	bool oneTime;
	bool isragdollOn;
	
    public bool lapcompleted;
	
	/// <summary>
	/// GUI rectangles use a top-left origin, so touch positions are flipped before hit tests. A
	/// pressed button is rebuilt slightly larger as feedback.
	/// </summary>
	Rect raceRect;
	Rect leftPunchRect;
	Rect skipRect;
	Rect leftAttackRect;
	Rect rightAttackRect;
	Rect fireRect;
	Rect onewheelingRect;
	Rect stuntRect;
	Rect BrakeRect;
	Rect brakeBtnRect;
	
	
	Vector2 fp;
	Vector2 lp;
	public Transform pistol;
	public Transform pistol2;
	public static bool isFire = false;
	
	public static bool camOn = false;
	
	public static int counter = 0;
	
	
	public Camera cam;
	public Transform gunNozle;
	bool flyover = false;
	
	Rect stuntBtnRect;
	
	bool audioplayOnce = true;
	bool flyoverStart = false;
	
	public GameObject target_obj;
	public GameObject bullet;
	public GameObject bullet_point;
	
	
	public GameObject target_rotation;
	Vector3 pos_1;
	bool ismove=false;
	GameObject bullet_pre;
	
	
	public Transform damageCar;
	public Transform bluedamageCar;
	public Transform greydamageCar;
	public Transform blackdamageCar;
	public Transform margaladamageCar;
	public GameObject explosionEffect;
	
 	float myTimer;
 	bool isGunAttack = true;
 	int myCounter = 0;
 	double timer;
	
	public Transform bikeBody;
	
	
	
	public static bool moveBackwords;
	
	
	public Transform backTraget;
	
	public GameObject ragdoll;
	public GameObject rg_doll_rigid;
	public MotorCamera maincam;
	
	
	public Transform Biker;
	
	
	public GameObject leftNitro;
	public GameObject rightNitro;
	
	string biker;
	
	public Transform lapComplete;
	
	float vertMovement;
	
	float steer;
	int levels;
	
	Vector3 vel;
	
	bool unstability;
	bool oppoattack;
	
	// Use this for initialization
	void Start ()
	{
		// Statics keep their values between scene loads, so every flag that other classes read is
		// reset here before the run begins.
		isPickup=false;
		isragdollOn = false;
		oneTime = true;
		moveBackwords = false;
		
		
		isDestroy = false;
		isGunAttack = true;
 		Playerattackcount = 0;
 		crashCount = 0;
		
		counter = 0;
		newCount = 0;
		
		// levels picks the mode. With 0, distance counts up from the bike's z. With 1, distance
		// holds the gap left to the finish, and the run also ends after five checkpoints.
		levels = PlayerPrefs.GetInt("levels");
		stuntCount = 0;
		carHitCount = 0;
		script = (endlessmodeGraphics)GameObject.Find("graphics").
					GetComponent (typeof(endlessmodeGraphics));

		skipClicked = false;
		flyoverStart = false;
		
		attackCount = 0;
		scoreOnce = true;
		soundOnce = true;
		isFire = false;
		camOn = false;
		flyover = false;
		lapcompleted=false;
		distance = 0;
		// -1 is SleepTimeout.NeverSleep, which keeps the screen awake during play.
		Screen.sleepTimeout = -1;
		
		myCounter = 0;
		
		leftAttackbool = false;
		leftPunchbool = false;
		leftAttackOnce = true;
		leftPunchOnce = true;
		
		stuntbool = false;
		leftstuntOnce = true;
		
		isBoost = false;
		unstability = false;
		
		count = 0;
		audioplayOnce = true;
		
		rivalOnLeft = false;
		rivalOnRight = false;
		crash = false;
		bikerShadow.SetActive(false);
		
		raceRect = new Rect (Screen.width * 0.5f, 0, Screen.width * 0.35f, 
					Screen.height);
		
		stuntBtnRect = new Rect (Screen.width * 0f, Screen.height * 0.5f,
			 Screen.width * 0.12f, Screen.width * 0.12f);
		
		stuntRect = new Rect (Screen.width * 0f, Screen.height * 0.5f, 
				Screen.width * 0.12f, Screen.width * 0.12f);

		fireRect = new Rect (Screen.width * 0.87f, Screen.height * 0.5f,
			 Screen.width * 0.12f, Screen.width * 0.12f);

		BrakeRect = new Rect (Screen.width * 0.022f, Screen.height * 0.54f,
		                      Screen.width * 0.12f, Screen.width * 0.10f);
		
		brakeBtnRect = new Rect (Screen.width * 0.022f, Screen.height * 0.54f,
		                         Screen.width * 0.12f, Screen.width * 0.10f);
		
		// Height is the width times 59/365, so on a 1000-pixel-wide screen the skip button is 300
		// by about 48.5 pixels.
		skipRect = new Rect (Screen.width * 0.65f, Screen.height * 0.78f,
				 Screen.width * 0.30f, Screen.width * 0.3f * 59 / 365);
		
		leftPunchRect = new Rect (Screen.width * 0f, Screen.height * 0.76f, 
					Screen.width * 0.16f, Screen.width * 0.16f);
		
		leftAttackRect = new Rect (Screen.width * 0.84f, Screen.height * 0.76f, 
					Screen.width * 0.16f, Screen.width * 0.16f);
				
		playOnce = true;
		dir = Vector3.forward;
		startGame = false;
		isAttacking = false;
		isStunting = false;
		
		isdead = false;
		cash = 0;
		high = PlayerPrefs.GetInt("high");
		
		
		cash = PlayerPrefs.GetInt("cash");
		score = 0;
		newScore = 0;
		
		
		player.animation[idle.name].layer = 0;
		player.animation[race.name].layer = 1;
		
		player.animation[oneWheeling.name].layer = 4;
		player.animation[death.name].layer = 5;
		// Punch and kick play at double speed. Their Invoke timers in Update and OnGUI end the
		// attack after about one second.
		player.animation[punch.name].speed = 2f;
		player.animation[punch.name].layer = 7;
		
		player.animation[attack.name].speed = 2f;
		player.animation[attack.name].layer = 8;

		player.animation[boostanim.name].layer = 21;
		player.animation[stunt1.name].layer = 17;


		player.animation[survive.name].layer = 9;
		player.animation[unstable.name].layer = 20;
		
		// startBike plays first. FixedUpdate will not start the race clip while it is still
		// playing.
		player.animation.Play("startBike",PlayMode.StopAll);
		// Sound is turned on 0.8 seconds after the start.
		Invoke("soundOn",0.8f);
		
		pistol.gameObject.SetActive(false);
		pistol2.gameObject.SetActive(false);
		
		biker=PlayerPrefs.GetString("bikerMesh");
		string str = PlayerPrefs.GetString("bikeMesh");
		
		// The chosen rider and bike skins are loaded from Resources by the names saved in
		// PlayerPrefs.
		transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load(biker) as Texture;
		transform.FindChild("bike_body").transform.renderer.material.mainTexture = Resources.Load(str) as Texture;
		
		boostbool = false;
		
	}
	void soundOn()
	{
		// A SoundOff value of 0 means sound is on; any other value pauses the source.
		if (PlayerPrefs.GetInt("SoundOff")== 0) 
		{
			audioSource = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
			audio.playOnAwake = true;
			AudioListener.volume = 1;
			audio.Play();
		}
		else 
		{
			audio.Pause();
		}
	}
	/// <summary>
	/// Hides and shows the rider and bike three times in 0.05-second steps, about 0.25 seconds in
	/// all, and always ends with both visible. It is started after a paid skip.
	/// </summary>
	IEnumerator flashPlayer(){
		
		player.FindChild ("biker_fat-01").renderer.enabled = false;
		player.FindChild ("bike_body").renderer.enabled = false;
		yield return new WaitForSeconds (0.05f);
		player.FindChild ("biker_fat-01").renderer.enabled = true;
		player.FindChild ("bike_body").renderer.enabled = true;
		yield return new WaitForSeconds (0.05f);
		player.FindChild ("biker_fat-01").renderer.enabled = false;
		player.FindChild ("bike_body").renderer.enabled = false;
		yield return new WaitForSeconds (0.05f);
		player.FindChild ("biker_fat-01").renderer.enabled = true;
		player.FindChild ("bike_body").renderer.enabled = true;
		
		yield return new WaitForSeconds(0.05f);
		player.FindChild ("biker_fat-01").renderer.enabled = false;
		player.FindChild ("bike_body").renderer.enabled = false;
		
		
		yield return new WaitForSeconds (0.05f);
		player.FindChild ("biker_fat-01").renderer.enabled = true;
		player.FindChild ("bike_body").renderer.enabled = true;
		
	}
	
	void FixedUpdate ()
	{
		
		if (levels == 0){
		
		if (startGame && crash != true && isdead != true) {
			
			// This needs the finish clone in the scene on every physics step while racing, because
			// GameObject.Find is called each time.
			distance = 1018 + transform.position.z;
			Vector3 vec = GameObject.Find("TimeFinishTimeMode(Clone)").transform.position;
			
			triggerDistance = vec.z - transform.position.z;
		}
	}
	else if(levels == 1 && startGame == true && crash != true && isdead != true){
		
		Vector3 vec = GameObject.Find("TimeFinishTimeMode(Clone)").transform.position;
		distance = vec.z - transform.position.z;
		
	}
		
		playerPosition = player.position.z;


		if (crash) {
			
			player.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			player.rigidbody.velocity = Vector3.zero;
			player.rigidbody.angularVelocity = Vector3.zero;
		}
		
		// Falls back to the race clip only when no action, crash, boost, lap end or intro clip
		// holds the rider. Each such step also resets yaw to 177.5 and schedules driveSound three
		// seconds later.
		if (startGame && !isAttacking && !isStunting && !crash && !isdead && !unstability 
			&& !boostbool 
			&& !animation.IsPlaying ("attack") && !animation.IsPlaying ("punch")
			&& !animation.IsPlaying ("startBike") && !lapcompleted
			&& 
			!animation.IsPlaying("boost1")
			) { 
			
			player.animation.Play (race.name, PlayMode.StopAll);
			
			MotorCamera.reverse = false;
			player.localEulerAngles = new Vector3(player.localEulerAngles.x,177.5f, player.localEulerAngles.z);
			Invoke("driveSound",3);
			
		}
		else if( boostbool && !lapcompleted && startGame && !isAttacking && !isStunting)
		{
			
			// Boost keeps its own clip, raises the race sound pitch to 2 and shows both nitro
			// effects until the playerTarget trigger ends it.
			player.animation.Play(boostanim.name, PlayMode.StopAll);
			raceSound.audio.pitch = 2;
			leftNitro.SetActive(true);
			rightNitro.SetActive(true);
		}
		// The editor reads the keyboard axis instead. Devices read touches, and the run starts
		// once handleArrow.start is set.
		if (Application.isEditor)
		{
			vertMovement = Input.GetAxis("Vertical");
		}
		else
		{
			if(handleArrow.start == true){
				startGame = true;
			}
			
			if (startGame && !isdead && !crash && !lapcompleted) 
			{

			    // Every held touch is tested against the punch, stunt and kick areas. A press sets
			    // a pending flag that Update consumes on its next frame.
			    for (int i = 0; i < Input.touchCount; ++i) {
					
					Touch touch = Input.GetTouch(i);
                    if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                    {
						
						Vector2 fingerPos= new Vector2(touch.position.x, Screen.height-touch.position.y);
						
						if(leftPunchRect.Contains(fingerPos))
						{
							leftPunchRect=new Rect (Screen.width * 0f, Screen.height * 0.75f, 
					Screen.width * 0.18f, Screen.width * 0.18f);
							
							// The once flag stops a held finger from retriggering. setter restores
							// it after one second even if nothing else does.
							if(leftPunchOnce)
							{
								leftPunchbool = true;
								leftPunchOnce = false;
								Invoke("setter", 1);
							}
						}
						else {
							leftPunchRect = new Rect (Screen.width * 0f, Screen.height * 0.76f, 
					Screen.width * 0.16f, Screen.width * 0.16f);
						}
						
						// This only enlarges the stunt button; the stunt itself is started by the
						// GUI.Button in OnGUI.
						if(stuntBtnRect.Contains(fingerPos) && !flyoverStart)
						{
							stuntRect=new Rect (Screen.width * 0f, Screen.height * 0.495f, 
					Screen.width * 0.13f, Screen.width * 0.13f);
						}
						else 
						{
						  stuntRect = new Rect (Screen.width * 0f, Screen.height * 0.5f, 
				Screen.width * 0.12f, Screen.width * 0.12f);
						}

						if(leftAttackRect.Contains(fingerPos)){
							leftAttackRect=new Rect (Screen.width * 0.83f, Screen.height * 0.75f, 
					Screen.width * 0.18f, Screen.width * 0.18f);
							
							if(leftAttackOnce)
							{
								leftAttackbool = true;
								leftAttackOnce = false;
								Invoke("setter", 0.9165f);
							}
						}
						else {
							leftAttackRect = new Rect (Screen.width * 0.84f, Screen.height * 0.76f, 
					Screen.width * 0.16f, Screen.width * 0.16f);
						}
				}
					else {
						// A lifted or cancelled touch restores every button size and clears every
						// pending action flag.
						vertMovement = 0.5f;
						leftPunchRect = new Rect (Screen.width * 0f, Screen.height * 0.76f, 
					Screen.width * 0.16f, Screen.width * 0.16f);
						leftAttackRect = new Rect (Screen.width * 0.84f, Screen.height * 0.76f, 
					Screen.width * 0.16f, Screen.width * 0.16f);
						
						stuntRect = new Rect (Screen.width * 0f, Screen.height * 0.5f, 
				Screen.width * 0.12f, Screen.width * 0.12f);
						
						stuntbool = false;
						leftPunchbool = false;
						leftAttackbool = false;
					}
				}
				
			}
		}
	}
	/// <summary>
	/// Swaps the intro audio for the race sound object.
	/// </summary>
	void driveSound(){
		
		audio.Pause();
		raceSound.SetActive(true);
		
	}
	
	void setter()
	{
		leftAttackOnce = true;
		leftPunchOnce = true;
		leftstuntOnce = true;
	}
	
	
	// Update is called once per frame
	void Update()
	{
		
		// oneTime makes this run once. Reaching five checkpoints in mode 1 ends the lap and saves
		// the knockout unlock.
		if(levels == 1 && trackEndless.checkPoints >= 5 && oneTime == true){
			mylapClear();
			oneTime = false;
			PlayerPrefs.SetString("knockoutunlock","True");
			PlayerPrefs.Save();
		}
	
	if (startGame && !isdead && !crash && !lapcompleted) 
		{
			// The rigidbody is frozen every frame while racing. A local y below -0.05 is snapped
			// back to the ride height.
			player.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			
			if(player.localPosition.y < -0.05)
			{
				player.position = new Vector3(player.position.x, 0.0294692f, player.position.z);
			}
			
			// A pickup rounds attackCount down to the last multiple of three: for example, 5
			// becomes 3 and 11 becomes 9. Exact multiples such as 6 are left unchanged.
			if(isPickup==true)
			{
				
				newCount = 0;

				if(attackCount > 0 && attackCount < 3)
				{
					attackCount = 0;
				}

				if(attackCount > 3 && attackCount < 6)
				{
					attackCount = 3;
				}
				else if (attackCount > 6 && attackCount < 9)
				{
					attackCount = 6;
					
				}
				else if(attackCount > 9 && attackCount < 12)
				{
					attackCount = 9;
				}
				isPickup = false;
			}
			// A punch enables its hit collider, adding a Rigidbody if none exists. punchOn removes
			// both again one second later.
			if(leftPunchbool)
			{
				leftPunchbool = false;
				if(!raycastpunch.rigidbody)
				{
				    raycastpunch.gameObject.AddComponent<Rigidbody>();
				}
		
				raycastpunch.collider.enabled=true;
				isAttacking = true;
				
				audio.PlayOneShot(punchSound);
				audio.PlayOneShot(punchAttack);
				
				player.animation.Play(punch.name, PlayMode.StopAll);
			
				Invoke("punchOn", 1.0f);//the punch animation count//-> PLAY<-
				
			}
			if(leftAttackbool)
			{
				
				leftAttackbool = false;
				if(!raycastkick.rigidbody)
				{
				    raycastkick.gameObject.AddComponent<Rigidbody>();
				}
		
				raycastkick.collider.enabled=true;
				isAttacking = true;
				
				audio.PlayOneShot(kickSound);
				audio.PlayOneShot(kickAttack);
				
				player.animation.Play(attack.name, PlayMode.StopAll);
				
				Invoke ("attackOn", 0.9165f);//the attack animation count//-> KICK <-
				
			}
			// A stunt runs for the length of the oneWheeling clip, and then stuntOn scores it.
			// audioplayOnce stops the sound from repeating until stuntOn resets the flag.
			if(stuntbool)
			{
				isStunting = true;
				
				if(audioplayOnce)
				{
					audio.PlayOneShot(stuntSound);
					audioplayOnce = false;
				}
				
				player.animation.Play(oneWheeling.name, PlayMode.StopAll);
				Invoke("stuntOn", oneWheeling.length);
				stuntbool = false;
			}
			
// While camOn holds, the camera moves toward camTarget, and a pistol appears 0.2 seconds later.
// With boost, Lerp clamps 1.2 to 1, so the camera jumps straight onto camTarget2. The bike body
// stays hidden until boolFalse.
if(camOn){
				
				if(boostbool){
					
					cam.transform.position = Vector3.Lerp(cam.transform.position, camTarget2.position, 1.2f);
					pistol.gameObject.SetActive(false);
					Invoke("gun2On",0.2f);
					
				}
				else {
				cam.transform.position = Vector3.Lerp(cam.transform.position, camTarget.position,0.47f);
				Invoke("gunOn",0.2f);
				}
				
				bikeBody.gameObject.SetActive(false);
			}
			
			// Aims at the nearest hurdle ahead, raised 1.2 units, and casts a ray from the bullet
			// point. Only a hit within maxRange counts.
			if(isFire){
				if((target_obj = GetTarget()) != null){
					
					Vector3 pos = new Vector3(target_obj.transform.position.x,
					target_obj.transform.position.y+1.2f,
					target_obj.transform.position.z);			
				target_rotation.transform.LookAt(pos);	
				}
		RaycastHit hit=new RaycastHit();
		
			if(target_obj != null
			&&Vector3.Distance(target_obj.transform.position,bullet_point.transform.position) < maxRange
			&&Physics.Raycast(bullet_point.transform.position,
			(target_obj.transform.position-bullet_point.transform.position),out hit,maxRange)){
				
				
				// Each car type is matched by its clone name. A match is destroyed and replaced by
				// its damaged model with an explosion, adds 50 to score and carHitCount, and
				// halves time scale until boolFalse restores it.
				Debug.DrawRay(bullet_point.transform.position,(target_obj.transform.position-bullet_point.transform.position),Color.blue);
				//Player explosion code
									if(hit.collider.name.Contains("whictecar(Clone)")==true)
									{
										Destroy(hit.collider.gameObject);
										carHitCount ++;
										
										score+=50;
									
										scorePop.GetComponent<TextMesh>().text="+50";
										Instantiate(scorePop,hit.point+new Vector3(0,0,0),Quaternion.identity);
										
										GameObject dmgCar = Instantiate(damageCar,hit.point,Quaternion.identity) as GameObject;
										
										GameObject expo=(GameObject)Instantiate(explosionEffect,hit.point+new Vector3(0,0.5f,0),transform.rotation);
										audio.PlayOneShot(expoSound);
										Time.timeScale=0.5f;
									}
									if(hit.collider.name.Contains("CarParent(Clone)")==true)
									{
										Destroy(hit.collider.gameObject);
										carHitCount++;
										score+=50;
										scorePop.GetComponent<TextMesh>().text="+50";
										Instantiate(scorePop,hit.point,Quaternion.identity);
										
										Instantiate(bluedamageCar,hit.point,Quaternion.identity);
										Instantiate(explosionEffect,hit.point,transform.rotation);
										audio.PlayOneShot(expoSound);
										Time.timeScale=0.5f;
										
									}
									if(hit.collider.name.Contains("greyCar(Clone)")==true)
									{
										Destroy(hit.collider.gameObject);
										carHitCount++;
										score+=50;
										scorePop.GetComponent<TextMesh>().text="+50";
										Instantiate(scorePop,hit.point,Quaternion.identity);
										
										Instantiate(greydamageCar,hit.point,Quaternion.identity);
										
										Instantiate(explosionEffect,hit.point,transform.rotation);
										audio.PlayOneShot(expoSound);
										Time.timeScale=0.5f;
									}
									if(hit.collider.name.Contains("blackParent(Clone)")==true)
									{
										Destroy(hit.collider.gameObject);
										carHitCount++;
										score+=50;
										scorePop.GetComponent<TextMesh>().text="+50";
										Instantiate(scorePop,hit.point,Quaternion.identity);
										Instantiate(blackdamageCar,hit.point,Quaternion.identity);
										Instantiate(explosionEffect,hit.point,transform.rotation);
										audio.PlayOneShot(expoSound);
										Time.timeScale=0.5f;
									}
									if(hit.collider.name.Contains("car5parent(Clone)")==true)
									{
										Destroy(hit.collider.gameObject);
										carHitCount ++;
										score+=50;
										scorePop.GetComponent<TextMesh>().text="+50";
										Instantiate(scorePop,hit.point,Quaternion.identity);
										GameObject dmgCar = Instantiate(margaladamageCar,hit.point,Quaternion.identity) as GameObject;
										Instantiate(explosionEffect,hit.point,transform.rotation);
										audio.PlayOneShot(expoSound);
										Time.timeScale=0.5f;
									}
				
				if(hit.collider.gameObject==null){isFire = false;}
			}
			 // Firing also stops once the camera sits exactly on camTarget.
			 if(cam.transform.position == camTarget.position){isFire = false;}
			
			
			
			}else if(!isFire){pistol.gameObject.SetActive(false);pistol2.gameObject.SetActive(false);}
			
		
	}
		// After firing, the camera eases toward backTraget, and back clears the flag 0.2 seconds
		// later.
		if(moveBackwords == true){
			
			cam.transform.position = Vector3.Lerp(cam.transform.position, backTraget.position, 0.47f);
			Invoke("back",0.2f);
			
		}    
			
	}
	void back(){
		
		moveBackwords = false;
		
	}
	
	void gunOn(){
		
		pistol.gameObject.SetActive(true);
	}
	void gun2On(){
		pistol2.gameObject.SetActive(true);
	}
	
	
	/// <summary>
	/// Returns the nearest hurdle-tagged object whose z is ahead of this bike, comparing squared
	/// distances so no square root is needed. Returns null when no hurdle qualifies.
	/// </summary>
	GameObject GetTarget(){
		
		
		GameObject[] tagetHurdle=GameObject.FindGameObjectsWithTag("hurdle");
		
		
		GameObject bestTarget=null;
		float closestDistanceSqr=Mathf.Infinity;
		Vector3 currentPosition=transform.position;
		foreach(GameObject potentialTarget in tagetHurdle)
		{
			Vector3 directionToTarget = potentialTarget.transform.position-currentPosition;
			float dSqrToTarget = directionToTarget.sqrMagnitude;
			
			
			
			if(dSqrToTarget < closestDistanceSqr)
			{
				
				if(potentialTarget.transform.position.z > gameObject.transform.position.z){
				bestTarget = potentialTarget;
				closestDistanceSqr=dSqrToTarget;
				}
				
			}
			
			
		}
		
		return bestTarget;
	}
	
	
	
	/// <summary>
	/// Ends a fire burst: clears the fire flags, starts the camera return, shows the bike body,
	/// re-enables the turn component and restores normal time.
	/// </summary>
	void boolFalse(){
		
		
		isFire = false;
		camOn = false;
		moveBackwords = true;
		bikeBody.gameObject.SetActive(true);
		player.GetComponent<turn>().enabled = true;
		Time.timeScale = 1;
	}
	
	void OnGUI()
	{
		
		// These buttons appear only during a live run while the graphics mode is Idle.
		if (startGame && !crash && !isdead && !lapcompleted && endlessmodeGraphics.gameMode == "Idle") {
			
			foreach(Touch touch1 in Input.touches)
			{
				
			 Vector2 FingerDownPos = touch1.position;
             FingerDownPos.y = Screen.height - FingerDownPos.y;
				
				
				if(fireRect.Contains(FingerDownPos))
				{
					
					fireRect=new Rect (Screen.width * 0.865f, Screen.height * 0.495f,
					Screen.width * 0.13f, Screen.width * 0.13f);
					
					// Only a touch that begins inside the fire area fires. The 0.7-second
					// boolFalse timer limits the burst, and a pending stunt score is cancelled.
					if(touch1.phase == TouchPhase.Began)
					{
						
						isFire = true;
						camOn = true;
						
						
						
						Invoke("boolFalse",0.7f);
						CancelInvoke("stuntOn");
						
						player.animation.Play(race.name, PlayMode.StopAll);
						player.GetComponent<turn>().enabled = false;
						
					}
					else 
					{
						fireRect = new Rect (Screen.width * 0.87f, Screen.height * 0.5f, 
					Screen.width * 0.12f, Screen.width * 0.12f);
					}
					
					
						
				}
				else {
					fireRect = new Rect (Screen.width * 0.87f, Screen.height * 0.5f, 
					Screen.width * 0.12f, Screen.width * 0.12f);
				}
			}
			
			if(GUI.Button (fireRect,"",firestyle))
			{
				// In the editor a click fires instead, with a longer 1.5-second burst.
				if(Application.isEditor)
				{
					camOn = true;
					
					isFire = true;
					Invoke("boolFalse",1.5f);
					CancelInvoke("stuntOn");
						
						player.animation.Play(race.name, PlayMode.StopAll);
						player.GetComponent<turn>().enabled = false;
				}
			}
				
				// In the editor the kick and punch buttons act directly. This mirrors the touch
				// path in Update but plays no sounds and uses no once flags.
				if(GUI.Button (leftAttackRect, "",kickstyle) && Application.isEditor)//KICK Button//-----------
			{
				isAttacking = true;
				if(!raycastkick.rigidbody)
				{
				    raycastkick.gameObject.AddComponent<Rigidbody>();
				}
		
				raycastkick.collider.enabled=true;
				
				player.animation.Play(attack.name, PlayMode.StopAll);
				Invoke ("attackOn", 0.9165f);//the attack animation count//-> KICK <-
			}
			if(GUI.Button (leftPunchRect, "",punchstyle) && Application.isEditor)
			{
				
				if(!raycastpunch.rigidbody)
				{
				    raycastpunch.gameObject.AddComponent<Rigidbody>();
	 			}
				raycastpunch.collider.enabled=true;
				isAttacking = true;
				
				player.animation.Play(punch.name, PlayMode.StopAll);
				Invoke("punchOn", 1.0f);//the punch animation count//-> PLAY<-
				
			}
			// The stunt button works on touch and in the editor alike, but is blocked while
			// firing.
			if(GUI.Button (stuntRect, "",stuntstyle) && !isFire)//Stunt Button//-----------
			{
				
				stuntbool = true;
				
			}
		}
		
		// While crashed but still alive with at least 100 points, the skip button trades 100
		// points for an immediate recovery. crashOn runs now, its 17.5-second timer is cancelled
		// and the player flashes.
		if (startGame && crash && !isdead && endlessmodeGraphics.gameMode == "Idle"&&score>=100) {
			
			if(GUI.Button (skipRect, "", skipstyle))
			{
				skipClicked = true;
				newCount = 0;
				opponentMovement.skip = true;
				Invoke("shadowOff",0);
				crashOn();
				CancelInvoke("crashOn");
				score -= 100;	
				StartCoroutine("flashPlayer");
			}
		}
	}
	
	void skipp(){
		skipClicked = false;
		
		
	}
	
	/// <summary>
	/// Ends a punch: hides the hit collider, removes its Rigidbody, allows another punch and resets
	/// the shared score, sound and opponent-crash flags.
	/// </summary>
	void punchOn()
	{
		scoreOnce = true;
		soundOnce = true;
		raycastpunch.collider.enabled=false;	
		Destroy(raycastpunch.rigidbody);
		isAttacking = false;
		leftPunchOnce = true;
		scoreOnAttack.opponentCrashedonce =true;
	}
	
	void attackOn()
	{
		scoreOnce = true;
		soundOnce = true;
		raycastkick.collider.enabled=false;	
		Destroy(raycastkick.rigidbody);
		isAttacking = false;
		leftAttackOnce = true;
		scoreOnAttack.opponentCrashedonce =true;
		
	}
	// STUNT ON //----------
	void stuntOn()
	{
		// Scores 50 and shows a +50 popup 1 unit up and 7 ahead, but only if scoreOnce is true on
		// entry. scoreOnce is left true afterwards.
		if(scoreOnce)
		{score+=50;
		stuntCount ++;
		
		scorePop.GetComponent<TextMesh>().text="+50";
		
		Instantiate(scorePop,player.transform.position+new Vector3(0,1,7),Quaternion.identity);
		scoreOnce = false;}
		isStunting = false;
		scoreOnce = true;
		leftstuntOnce=true;
		audioplayOnce=true;
	}
	
	
	void unstablebike()
	{
		// Called after the unstable clip's length, which lets the race clip resume in FixedUpdate.
		unstability=false;	
	}
	
	void OnCollisionEnter (Collision col)
	{
		// oppoattack is read from the opponent root's first child. A collision matching neither
		// name keeps the value from the previous contact.
		if(col.gameObject.name.Contains("Fatguy"))
		{
			oppoattack = col.transform.root.GetChild(0).GetComponent<controls>().isAttacking;
		}
		if(col.gameObject.name.Contains("Tallguys"))
		{
			oppoattack = col.transform.root.GetChild(0).GetComponent<Opponentendless>().isAttacking;
		}
		
		if((col.gameObject.tag == "attack" || col.gameObject.tag == "Opponent") )
		
		{
			
			// A hit counts only while the player is not attacking and the opponent is.
			if(isAttacking==false)// KICK PUNCH ANIMATION
			{
				if(oppoattack == true && !crash && !isdead)
					{
							newCount ++;
					 		attackCount ++;
							
						// Every third hit causes a crash: for example, a count of 5 becomes 6
						// here. Traffic stops, the bike is frozen and nudged back inside x 0.6 to
						// 5.3, the side targets move level with the player, survive plays and
						// crashOn is scheduled for 17.5 seconds later.
						if(attackCount==3 || attackCount==6 || attackCount==9)
						{
						
							TrafficManager.gameStatus = false;
							crash=true;
							isFire = false;
							pistol.gameObject.SetActive(false);
							opponentMovement.playerCrashed = true;
							if(transform.position.x >= 5.3f){
								transform.position -= new Vector3(0.5f,0,0);
							}
							if(transform.position.x <= 0.6f){
								transform.position += new Vector3(0.5f,0,0);
							}
							
							leftTarget.position = new Vector3(leftTarget.position.x, leftTarget.position.y, player.position.z);
							rightTarget.position = new Vector3(rightTarget.position.x, rightTarget.position.y, player.position.z);
							player.rigidbody.velocity = Vector3.zero;
							player.rigidbody.angularVelocity = Vector3.zero;
							
							
							counter ++;
							
							player.animation.Play(survive.name, PlayMode.StopAll);
							Invoke("shadowOn",1);
							CancelInvoke ("driveSound");
							raceSound.SetActive (false);
							audio.Pause();
							audio.PlayOneShot(surviveSound);
							Invoke("crashOn",17.5f);
					
						}
						else if(attackCount!=3 && attackCount!=6 && attackCount!=9 
							&&	attackCount!=12&&!crash)
						{
						
							// Other hits below 12 only make the rider wobble for the length of the
							// unstable clip.
							unstability =true; 
							player.animation.Play(unstable.name, PlayMode.StopAll);
							audio.PlayOneShot(hitgrunt);
							Invoke("unstablebike" , unstable.length);
						
						}
						
						if(attackCount >= 12)
						{
							// At 12 or more hits the rider dies. The death clip plays unless a
							// ragdoll is already on, and gameover runs after the clip's length.
							boostbool = false;
							
							if(!isragdollOn)
							{
								
								player.animation.Play(death.name, PlayMode.StopAll);
								
								
							}
							
							ragdoll.SetActive (false);
							Invoke("gameover", death.length);
							isdead = true;
							
							CancelInvoke ("driveSound");
							raceSound.SetActive (false);
							crash=true;
							isFire = false;
							audio.Pause();
							audio.PlayOneShot(deathSound);
							
								
						
						}
						
					}
				}
				
		}
		
		// A hurdle throws the rider. The ragdoll is detached, skinned like the rider, pushed
		// forward at 85 units per second and followed by the camera. It is shown only if
		// attackCount is not exactly 12.
		if(col.gameObject.tag.Equals("hurdle"))
		{
				
			boostbool = false;
			Biker.gameObject.SetActive (false);
				
				audio.Pause();
				
				CancelInvoke ("driveSound");
				raceSound.SetActive (false);
				
				isragdollOn = true;
			AudioSource.PlayClipAtPoint(hurdleSound, cam.transform.position);
			
			ragdoll.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load(biker) as Texture;
			
			if(attackCount != 12)
			{
				ragdoll.SetActive(true);
			}
			
			
			ragdoll.transform.parent = null;
			maincam.target = rg_doll_rigid.transform;
			
			rg_doll_rigid.rigidbody.velocity = new Vector3(0, 0, 85);
			gameObject.rigidbody.velocity = Vector3.zero;
			gameObject.rigidbody.angularVelocity = Vector3.zero;
			rg_doll_rigid.rigidbody.AddForce(new Vector3(0, 0, 85), ForceMode.Force);
			// Invoke runs on scaled time, so at a time scale of 0.8 the 3-second gameover timer
			// takes about 3.75 real seconds.
			Time.timeScale = 0.8f;
			player.animation.Play(death.name, PlayMode.StopAll);
			isFire = false;
			TrafficManager.gameStatus = false;
			
			Invoke("gameover", 3);
			isdead = true;
			crash=true;
		}
	}
	void shadow()
	{
		bikerShadow.SetActive(true);
	}
	/// <summary>
	/// Shows the shadow for 3.1 seconds. shadowOff also cancels any pending shadowOn.
	/// </summary>
	void shadowOn()
	{
		
		bikerShadow.SetActive(true);
		Invoke("shadowOff",3.1f);
	}
	void shadowOff()
	{
		
		bikerShadow.SetActive(false);
		CancelInvoke("shadowOn");
	}
	void gameover()
	{
		endlessmodeGraphics.gameMode = "GameOver";
	}
	
	/// <summary>
	/// Recovers from a crash: restarts traffic, clears crash and newCount, and resumes the race
	/// clip and sound. attackCount is kept, so the next crash comes three hits later.
	/// </summary>
	void crashOn(){
		TrafficManager.gameStatus = true;
		crash=false;
		vertMovement = 0.5f;
		audioplayOnce=true;
		newCount = 0;
			
		player.animation.Play(race.name, PlayMode.StopAll);
		raceSound.SetActive (true);
	}
	
	
	void OnTriggerEnter(Collider col)
	{
		
		
		// The playerTarget trigger ends a boost, restoring normal pitch and the race clip.
		if(col.gameObject.name.Contains("playerTarget")){
			
			raceSound.audio.pitch = 1;
			
			
			isBoost = true;
			boostbool = false;
			
			
			
			
			
			player.animation.Play(race.name, PlayMode.StopAll);
		}
		if(col.gameObject.name.Contains("lapComplete"))
		{
			
			// Reaching the lapComplete trigger zeroes distance, plays the stunt and schedules
			// levelclear two seconds before the clip ends.
			distance = 0;
			lapcompleted = true;
			MotorCamera.reverse = true;
			player.animation.Play(stunt1.name, PlayMode.StopAll);
			Invoke("levelclear", stunt1.length - 2 );
			
		}
		
	}
	void mylapClear()
	{
		lapcompleted = true;
		MotorCamera.reverse = true;
		// Does the same as the lapComplete trigger for the checkpoint route, but forces the stunt
		// clip to play once only.
		player.animation[stunt1.name].wrapMode = WrapMode.Once;
		player.animation.Play(stunt1.name, PlayMode.StopAll);
			Invoke("levelclear", stunt1.length - 2 );
		
	}
	void levelclear()
	{
		// Saves the score only while scoreOnce allows, and replaces the saved high score only when
		// it is beaten.
		endlessmodeGraphics.gameMode = "LevelComplete";
		
		if(scoreOnce)
		{
			PlayerPrefs.SetInt("score", score);
			PlayerPrefs.Save();
			
			scoreOnce = false;
		}
		if(score > high) 
		{
			PlayerPrefs.SetInt("high",score);
			PlayerPrefs.Save();
		}
	}
}
