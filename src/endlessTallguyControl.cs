/*
 * Drives the player's biker in endless mode. Touch rectangles (or GUI buttons in the editor) for
 * punch, kick, stunt and fire set one-shot flags that Update acts on, and Invoke callbacks clear
 * those flags once an animation or cooldown has run. FixedUpdate picks the race or boost animation
 * and tracks distance to the finish object. Update runs attacks, stunts, camera moves and raycast
 * shooting, while OnCollisionEnter turns opponent hits into an unstable wobble, a
 * crash-and-recover or death. Most game state is static and is reset in Start; results go to
 * PlayerPrefs and to endlessmodeGraphics.gameMode.
 */
using UnityEngine; 
using System.Collections; 
using System.Timers;
using System;
public class endlessTallguyControl : MonoBehaviour
{
	
	/// <summary>
	/// Both are set back to true in Start and after every punch or kick finishes (punchOn,
	/// attackOn).
	/// </summary>
	public static bool playAnimationOnce,hitOnce;	
	public bool skipClicked,lapcompleted;
	/// <summary>
	/// Picks the stunt animation: it cycles 1, 2, 3, 4 and then wraps back to 1.
	/// </summary>
	private int stuntCount;
	/// <summary>
	/// Statics keep their values across scene loads, so Start resets each one explicitly; cash and
	/// high are loaded from PlayerPrefs instead.
	/// </summary>
	public static int stuntcounter,Playerattackcount,crashCount,carHitCount,cash,high,score,newscore;
	public Transform player ;
	/// <summary>
	/// triggerDistance is the z gap from the player to the finish object, updated each physics step
	/// on level 0 only.
	/// </summary>
	public static float speed,triggerDistance;
	public static bool scoreOnce;
	/// <summary>
	/// What this holds depends on levels: on level 0 it is 1016 plus the player's z, on level 1 it
	/// is the remaining z gap to the finish object.
	/// </summary>
	public static float distance;
	public GameObject raceSound;
	/// <summary>
	/// Counts opponent hits that landed: 3, 6 and 9 cause a crash, 12 or more cause death, and a
	/// pickup rounds it down to a multiple of 3.
	/// </summary>
	public static int attackCount;
	/// <summary>
	/// Hits since the last pickup, skip or crash recovery; each of those resets it to 0.
	/// </summary>
	public int newCount;
	public AnimationClip race, idle,boostanim,kick,punch,death,survive,oneWheeling,unstable,stunt2,stunt3,stunt1;
	public TextMesh scorePop ;
	public GameObject foot,bikerShadow;
	public AudioClip lapClearSound;
	public	 static AudioSource audioSource = null;
	/// <summary>
	/// GUI-space rectangles (origin top-left), sized from Screen.width so the buttons stay square
	/// on any aspect ratio.
	/// </summary>
	private Rect BrakeRect,stuntRect,stuntBtnRect,rightPunchRect,rightKickRect,rightKickBtnRect,skipRect,fireRect;
	/// <summary>
	/// The *Once fields are guards that let an action or sound fire once until a delayed callback
	/// re-arms them.
	/// </summary>
	private bool audioplayOnce,attackOnce,leftPunchbool,leftAttackbool, stuntbool,flyoverStart,stuntOnce,punchOnce;	
	public AudioClip brakeSound,surviveSound,deathSound,punchSound,kickSound,kickAttack,punchAttack,expoSound,hurdleSound,hitgrunt,stuntSound;	
	private bool cameraScripton, isStunting,wrongway;
	public bool isPickup;
	public static bool rivalOnLeft,rivalOnRight,isdead,startGame;
	public Transform raycastpunch ;
	public Transform raycastkick ;
	public GUIStyle stuntstyle,punchstyle,kickstyle,skipstyle,firestyle;
	public Texture2D wrongwayTexture,skipTexture;
	public bool isAttacking,crash,oneWheel;
	endlessmodeGraphics script;
	/// <summary>
	/// Read from PlayerPrefs in Start; 0 and 1 select different distance tracking, and 1 also
	/// enables the checkpoint lap clear.
	/// </summary>
	int levels;
	public static int counter;
	public Transform  pistol,pistol2;
	/// <summary>
	/// Shooting sequence: a fire press sets isFire and camOn, boolFalse later clears them and sets
	/// moveBackwords so the camera returns.
	/// </summary>
	public static bool isFire,camOn,moveBackwords;
	public Camera cam;
	public Transform gunNozle;
	public GameObject target_obj;
	public GameObject bullet_point;
	public GameObject target_rotation,explosionEffect;
	GameObject bullet_pre;
	public Transform damageCar,bluedamageCar,greydamageCar,blackdamageCar,margaladamageCar;
	public Transform bikeBody,backTraget,camTarget,camTarget2;
	public GameObject ragdoll; 
	public GameObject rg_doll_rigid;  
	public MotorCamera maincam;
	public Transform Biker;
	public bool isBoost,boostbool;
	bool oneTime;
	public GameObject leftNitro,rightNitro;
	public Transform leftTarget,rightTarget;
	/// <summary>
	/// Upper limit in world units for both the target check and the raycast when firing.
	/// </summary>
	private float maxRange = 60.0f;
	string biker;
	 bool playOnce;
	/// <summary>
	/// True while the unstable clip plays; it keeps FixedUpdate from switching back to the race
	/// animation.
	/// </summary>
	private bool unstability;
	/// <summary>
	/// Attack state of the last opponent this body collided with; a collider with neither name
	/// keeps the previous value.
	/// </summary>
	private bool oppoattack;

		void soundOn()
	{
		// Invoked 0.3 s after Start. A stored value of 0 means sound is on; any other value pauses
		// this object's audio.
		if (PlayerPrefs.GetInt("SoundOff") == 0) 
		{
			audioSource=(AudioSource)GetComponent(typeof(AudioSource));
			audio.playOnAwake =true;
			// Sets the global listener volume, so it affects every audio source in the scene.
			AudioListener.volume = 1f;
			audio.Play ();
			
		} 
		else {
			audio.Pause ();
		}
	}


		void Start ()
		{
		isPickup = false;
		oneTime = true;
		attackCount = 0;
		newCount = 0;
		carHitCount = 0;
		isBoost = false;boostbool = false;
		counter = 0;
		levels = PlayerPrefs.GetInt("levels");
		// -1 is SleepTimeout.NeverSleep, keeping the device screen on during play.
		Screen.sleepTimeout = -1;
		skipClicked = false;
		startGame = false;
		stuntcounter = 0;
		stuntCount = 0;
		crashCount = 0;
		Playerattackcount = 0;
		isAttacking = false;
		crash = false;
		isdead = false;
		lapcompleted = false;
		distance = 0;
		attackOnce = true;
		punchOnce = true;
		stuntOnce = true;
		hitOnce = true;
		playAnimationOnce = true;
		scoreOnce = true;
		playOnce = true;
		isFire = false;
		camOn = false;
		moveBackwords = false;
		pistol.gameObject.SetActive(false);
		cash = 0;
		high = PlayerPrefs.GetInt("high");
		cash = PlayerPrefs.GetInt("cash");
		score = 0;
		newscore = 0;
		speed = 1000f;
		BrakeRect = new Rect(Screen.width *0.34f,10, Screen.width *0.35f, Screen.height);
		// Sizes come from width alone, e.g. on 1280x720 the stunt button is 153.6 px square at (0,
		// 360).
		stuntBtnRect = new Rect(Screen.width *0f,Screen.height *0.5f, Screen.width *0.12f, Screen.width *0.12f);
		stuntRect = new Rect(Screen.width *0f,Screen.height *0.5f, Screen.width *0.12f, Screen.width *0.12f);
		fireRect = new Rect(Screen.width *0.87f,Screen.height *0.5f, Screen.width *0.12f, Screen.width *0.12f);
		rightKickRect = new Rect(Screen.width *0.84f ,Screen.height * 0.76f, Screen.width *0.16f, Screen.width *0.16f);
		rightPunchRect = new Rect(Screen.width *0f,Screen.height * 0.76f, Screen.width *0.16f, Screen.width *0.16f);
		// Keeps a 365:59 aspect: at width 1280 the rect is 384 wide and 384*59/365 ≈ 62 high.
		skipRect = new Rect(Screen.width *0.65f ,Screen.height * 0.78f, Screen.width * 0.3f, Screen.width * 0.3f*59/365);
		audioplayOnce = true;
		bikerShadow.SetActive(false);
	     script= GameObject.Find("graphics").GetComponent<endlessmodeGraphics>();
		// Higher layers take priority when clips blend, so kick, punch, death and survive (3)
		// override race (1), and boost (21) overrides all of them.
		player.animation[idle.name].layer =0;
			player.animation[race.name].layer =1;
			// Speed 2 plays the kick and punch clips at double rate, so they finish well inside
			// the 1 s cooldown that follows them.
			player.animation[kick.name].speed =2;

			player.animation[kick.name].layer =3;
		player.animation[punch.name].speed =2;

			player.animation[punch.name].layer =3;
		
			player.animation[death.name].layer =3;
		player.animation[survive.name].layer =3;
		player.animation[boostanim.name].layer =21;
		foot.SetActive(false);
		// FixedUpdate will not start the race animation while startBike is playing.
		player.animation.Play("startBike",PlayMode.StopAll);
		Invoke ("soundOn", 0.3f);
		biker = PlayerPrefs.GetString ("bikerMesh");
         string bike = PlayerPrefs.GetString("bikeMesh");
		// Texture names come from PlayerPrefs and are loaded from Resources; the as-cast gives
		// null if the asset is missing or not a texture.
		transform.FindChild("biker-v3").transform.renderer.material.mainTexture= Resources.Load(biker)as Texture;
		transform.FindChild ("bike_crb").transform.renderer.material.mainTexture = Resources.Load(bike)as Texture; 

	}
	/// <summary>
	/// Blinks both renderers off and on three times, 0.05 s per step (about 0.25 s in all), and
	/// ends with them visible.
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

	void wrongwayOn()
	{
		if(wrongway)
		{
			player.localEulerAngles =new Vector3(359.4005f,0,90);
			StartCoroutine("flashPlayer");
		}
	}


	void FixedUpdate ()
	{
		// The race clip is chosen only when no other state owns the animation: attack, crash,
		// death, wobble, boost, stunt, intro clip or lap end.
		if (!isAttacking && startGame && !crash  &&  !isdead && !unstability && !boostbool && !isStunting  && !animation.IsPlaying("startBike") && !animation.IsPlaying("attack") && !animation.IsPlaying("punch") && !lapcompleted) {
			player.animation.Play(race.name,PlayMode.StopAll );
			foot.SetActive(true);
			raceSound.SetActive(true);
			
		} 
		else if(boostbool){
			player.animation.Play(boostanim.name,PlayMode.StopAll );
			raceSound.audio.pitch = 1.45f;
			leftNitro.SetActive(true);
			rightNitro.SetActive(true);
		}
				if (levels == 0) {
					if(startGame && !crash && !isdead)
					{
					// E.g. z = -500 gives distance 516. The finish object is looked up by its
					// clone name on every physics step.
					distance = 1016+transform.position.z ;
					Vector3 temp = GameObject.Find("TimeFinishTimeMode(Clone)").transform.position ;
					triggerDistance = temp.z - transform.position.z;
				}}
				else if(levels == 1)
				{
				if(startGame && !crash && !isdead)
					{
					Vector3 temp = GameObject.Find("TimeFinishTimeMode(Clone)").transform.position ;
					// E.g. finish at z 2000 and player at z 1500 gives 500 remaining.
					distance = temp.z - transform.position.z ;
					}}


		// Zeroing velocity on every step holds the bike in place for the whole crash animation.
		if (crash) {
			player.rigidbody.velocity =Vector3.zero;
			player.rigidbody.angularVelocity =Vector3.zero ;

			}
				// Touch input is read only outside the editor; in the editor the GUI buttons in
				// OnGUI act as input instead.
				if (Application.isEditor) {

				}else {
				if (handleArrow.start) {
						startGame =true;
				}
						if (startGame && !isdead && !crash) {
						int i = 0;
						while (i < Input.touchCount) {
						Touch t = Input.GetTouch (i);
						if(t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
						{
						// Touch y is measured from the bottom, GUI rects from the top, so y is
						// flipped before Contains.
						Vector2 touchPosition = new Vector2 (t.position.x, Screen.height - t.position.y);
					
								if (rightPunchRect.Contains (touchPosition)) {
								// A pressed button grows from 0.16 to 0.18 of screen width, and
								// the larger rect is also what the next hit test uses.
								rightPunchRect =new Rect(Screen.width *0f,Screen.height * 0.75f, Screen.width *0.18f, Screen.width *0.18f);
									// punchOnce allows one punch per second: setter re-arms it 1 s
									// later.
									if(punchOnce){
									leftPunchbool = true;
									punchOnce = false;
									Invoke("setter",1);
									}
								}else{
									rightPunchRect =new Rect(Screen.width *0f,Screen.height * 0.76f, Screen.width *0.16f, Screen.width *0.16f);
								}
									// Only the pressed look is handled here; the stunt itself is
									// triggered through GUI.Button in OnGUI.
									if (stuntBtnRect.Contains (touchPosition)) {
									stuntRect =new Rect(Screen.width *0f,Screen.height * 0.495f, Screen.width *0.13f, Screen.width *0.13f);
										
										
									}else{
									stuntRect =new Rect(Screen.width *0f,Screen.height *0.5f, Screen.width *0.12f, Screen.width *0.12f);

									}

									if (rightKickRect.Contains (touchPosition)) {
									rightKickRect =new Rect(Screen.width *0.83f,Screen.height * 0.75f, Screen.width *0.18f, Screen.width *0.18f);
									if(attackOnce){
									leftAttackbool = true;
										attackOnce = false;
										Invoke("setter",1);
									}
									}else{
										rightKickRect = new Rect(Screen.width *0.84f ,Screen.height * 0.76f, Screen.width *0.16f, Screen.width *0.16f);
									}

						}
										else{
							// An ended or cancelled touch restores every button size and drops any
							// pending punch, kick or stunt request.
							rightPunchRect = new Rect(Screen.width *0f,Screen.height * 0.76f, Screen.width *0.16f, Screen.width *0.16f);
							rightKickRect =new Rect(Screen.width *0.84f ,Screen.height * 0.76f, Screen.width *0.16f, Screen.width *0.16f);
							stuntRect =new Rect(Screen.width *0f,Screen.height *0.5f, Screen.width *0.12f, Screen.width *0.12f);
										stuntbool = false;
										leftPunchbool = false;
										leftAttackbool = false;
										}
									
						 	i++;}  	
								}
						
							}
			}
		/// <summary>
		/// Invoked 1 s after a touch punch or kick; it re-arms the punch, kick and stunt guards
		/// together.
		/// </summary>
		void setter()
						{
		 	attackOnce = true;
			punchOnce = true;
			stuntOnce = true;
		}
		void Update()
		{
		// On level 1, reaching 5 checkpoints clears the lap once (oneTime guards it) and stores
		// the knockout unlock flag.
		if (levels == 1 && trackEndless.checkPoints >= 5) {
						if (oneTime) {
										
										mylapClear ();
										oneTime = false;
						}		
						PlayerPrefs.SetString ("knockoutunlock", "True");
								PlayerPrefs.Save ();
				}
		if (startGame && !isdead && !crash  && !lapcompleted)
			{
						// Freezes rotation and all three position axes of the player's rigidbody
						// while the run is active.
						player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation |RigidbodyConstraints.FreezePositionZ |RigidbodyConstraints.FreezePositionX |RigidbodyConstraints.FreezePositionY ;


				// A pickup rounds attackCount down to the previous multiple of 3, e.g. 1→0, 4 or
				// 5→3, 7→6, 11→9. Exact multiples are left as they are.
				if (isPickup) {
								newCount = 0;
								if (attackCount > 0 && attackCount < 3) {
										attackCount = 0;
								}
								if (attackCount > 3 && attackCount < 6) {
										attackCount = 3;
								} else if (attackCount > 6 && attackCount < 9) {
										attackCount = 6;
				} else if (attackCount > 9 && attackCount < 12) {
										attackCount = 9;
								}		
                    isPickup = false;


						}
						// The punch hit box needs a rigidbody for collision messages, so one is
						// added and then removed again by punchOn 1 s later.
						if (leftPunchbool)           
						{
			isAttacking = true;
			if (!raycastpunch.rigidbody) {
				raycastpunch.gameObject.AddComponent<Rigidbody> ();
			}
			raycastpunch.collider.enabled = true;
				audio.PlayOneShot (punchSound);
			audio.PlayOneShot (punchAttack);
				player.animation.Play (punch.name, PlayMode.StopAll);
			
							                 Invoke ("punchOn",1);
							                 leftPunchbool = false;
							
						}
						if (leftAttackbool)
						
						{
								// Cleared first, so one touch request produces only one kick.
								leftAttackbool = false;
								isAttacking = true;

						 	if (!raycastkick.rigidbody) {
											raycastkick.gameObject.AddComponent<Rigidbody> ();
									}
							
							raycastkick.collider.enabled = true;
							audio.PlayOneShot (kickSound);
									audio. PlayOneShot(kickAttack);
						        	player.animation.Play (kick.name, PlayMode.StopAll);
									Invoke ("attackOn",1);
							
								}
				
			
				// Stunts are ignored while firing. Each request advances stuntCount, and 5 wraps
				// to 1, so presses go 1, 2, 3, 4, 1, …
				if (stuntbool && !isFire) {
					isStunting = true;
					stuntCount++;
					// audioplayOnce is shared with the hit grunt and is re-armed by stuntOn and
					// crashOn.
					if(audioplayOnce)
					{
				audio.PlayOneShot(stuntSound);
						audioplayOnce = false;
					}

					if (stuntCount >= 5) {
										stuntCount = 1;
					}

					if (stuntCount == 1) {
						player.animation.Play (oneWheeling.name,PlayMode.StopAll);
						// stuntOn runs when the clip ends, which awards points and re-arms the
						// stunt button.
						Invoke ("stuntOn", oneWheeling.length);	
													 

					} 

					else if (stuntCount == 2) {
					// Before stunt1, the sign of scale x is set from the height band: below 14.03
					// a negative scale is made positive, and from 14.03 up to 17.65 a positive
					// scale is made negative.
					if (transform.position.y > -5.495418f && transform.position.y < 14.03454f) {				

										if (transform.localScale.x <= -1.5f) {
												Vector3 temp = transform.localScale;
												temp.x *= -1;
												transform.localScale = temp;
										}
						} else if (transform.position.y >= 14.03454) {
								if (transform.position.y < 17.64518f) {
										if (transform.localScale.x >= 1.5f) {
												Vector3 temp = transform.localScale;
												temp.x *= -1;
												transform.localScale = temp;
										}
								}
						}
						player.animation.Play (stunt1.name, PlayMode.StopAll);
						Invoke ("stuntOn", stunt1.length);	

				

											 }
					
					 else if (stuntCount == 3) {
						player.animation.Play (stunt2.name,PlayMode.StopAll);
						Invoke ("stuntOn", stunt2.length);	

												
											 }
					else if (stuntCount == 4) {
						player.animation.Play (stunt3.name, PlayMode.StopAll);
						                                        Invoke ("stuntOn", stunt3.length);
						                               }  
					
				
			
					stuntbool = false;
				}
				// Vector3.Lerp clamps t to 1, so with boost the camera jumps straight to
				// camTarget2; otherwise it closes 47% of the remaining gap each frame.
				if (camOn) {
					if(boostbool)
					{
					cam.transform.position = Vector3.Lerp (cam.transform.position, camTarget2.position, 1.2f);
						pistol.gameObject.SetActive(false);
						Invoke("gun2On",0.2f);
					}
					else{
					cam.transform.position = Vector3.Lerp (cam.transform.position, camTarget.position, 0.47f);
						Invoke ("gunOn",0.2f);
					}
					// The bike body is hidden while the camera is in firing position; boolFalse
					// shows it again.
					bikeBody.gameObject.SetActive(false);
				
				}

			// Aims at the nearest hurdle ahead, at a point 1.2 units above its origin, then
			// raycasts from bullet_point toward it within maxRange.
			if (isFire) {
				target_obj = GetTarget();
				if (target_obj != null) {
					Vector3 temp = new Vector3 (target_obj.transform.position.x, target_obj.transform.position.y + 1.2f, target_obj.transform.position.z);
					target_rotation.transform.LookAt (temp);
				}
				
				RaycastHit hit;
				hit = new RaycastHit ();
				if (target_obj != null && Vector3.Distance (target_obj.transform.position, bullet_point.transform.position) < maxRange) {
						       	if (Physics.Raycast (bullet_point.transform.position, target_obj.transform.position - bullet_point.transform.position, out hit, maxRange)) {
										Debug.DrawRay (bullet_point.transform.position, target_obj.transform.position - bullet_point.transform.position, Color.blue);
										// Each of the five car names gets the same handling:
										// destroy the hit object, add 50 to score, spawn a +50
										// pop, a matching damaged-car prefab and an explosion, and
										// halve time scale. boolFalse restores time scale.
										if (hit.collider.name.Contains ("whictecar(Clone)")) {
												Destroy (hit.collider.gameObject);
										carHitCount++;
												score +=50;
												scorePop.GetComponent<TextMesh>().text = "+50";
												Instantiate(scorePop,hit.point+new Vector3(0,0,0),Quaternion.identity);
												Instantiate (damageCar, hit.point, Quaternion.identity);
												GameObject smokePuff = Instantiate (explosionEffect, hit.point+new Vector3(0,0.5f,0), transform.rotation) as GameObject;
										Time.timeScale = 0.5f;
												audio.PlayOneShot (expoSound);
									
										}
							if (hit.collider.name.Contains("CarParent(Clone)")) {
								Destroy (hit.collider.gameObject);
						carHitCount++;
								score +=50;
								scorePop.GetComponent<TextMesh>().text = "+50";
								Instantiate(scorePop,hit.point+new Vector3(0,0,0),Quaternion.identity);
								Instantiate (bluedamageCar, hit.point, Quaternion.identity);
								Instantiate (explosionEffect, hit.point+new Vector3(0,0,0), transform.rotation);
								Time.timeScale = 0.5f;
								audio.PlayOneShot (expoSound);
									
								}
										if (hit.collider.name.Contains("greyCar(Clone)")) {
					Destroy (hit.collider.gameObject);
											carHitCount++;
											score +=50;
											scorePop.GetComponent<TextMesh>().text = "+50";
											Instantiate(scorePop,hit.point+new Vector3(0,0,0),Quaternion.identity);
											Instantiate (greydamageCar, hit.point, Quaternion.identity);
											Instantiate (explosionEffect, hit.point+new Vector3(0,0,0), transform.rotation);
											Time.timeScale = 0.5f;
											audio.PlayOneShot (expoSound);
				
										}
										if (hit.collider.name.Contains("blackParent(Clone)")) {
				Destroy (hit.collider.gameObject);
											carHitCount++;
											score +=50;
											scorePop.GetComponent<TextMesh>().text = "+50";
											Instantiate(scorePop,hit.point+new Vector3(0,0,0),Quaternion.identity);
											Instantiate (blackdamageCar, hit.point, Quaternion.identity);
											Instantiate (explosionEffect, hit.point+new Vector3(0,0,0), transform.rotation);
											Time.timeScale = 0.5f;
											audio.PlayOneShot (expoSound);
				
										}
										if (hit.collider.name.Contains("car5parent(Clone)")) {
				Destroy (hit.collider.gameObject);
											carHitCount++;
											score +=50;
											scorePop.GetComponent<TextMesh>().text = "+50";
											Instantiate(scorePop,hit.point+new Vector3(0,0,0),Quaternion.identity);
											Instantiate (margaladamageCar, hit.point, Quaternion.identity);
											Instantiate (explosionEffect, hit.point+new Vector3(0,0,0), transform.rotation);
											Time.timeScale = 0.5f;
											audio.PlayOneShot (expoSound);
				
										}
										if(hit.collider.gameObject == null)
										{
										isFire = false;
										}
								}
								}
										// Vector3 == compares approximately in Unity, so firing
										// ends once the camera is effectively at camTarget;
										// otherwise boolFalse ends it.
										if(cam.transform.position == camTarget.position)
										{
										isFire =false;
										}
						}
				
			else if (!isFire) {
					pistol.gameObject.SetActive(false);
				pistol2.gameObject.SetActive(false);
				}
			}
			
				// Invoke is queued on every frame of the move, so the first queued call clears the
				// flag about 0.2 s after the move began.
				if (moveBackwords) {
					cam.transform.position = Vector3.Lerp (cam.transform.position, backTraget.position, 0.47f);
					Invoke("back",0.2f);
					
				}
		}
	void back()
	{
		moveBackwords = false;
	}
		void gunOn()
	{
		pistol.gameObject.SetActive(true);
	}
void gun2On()
	{
		pistol2.gameObject.SetActive(true);
	}
	

	
	/// <summary>
	/// Compares squared distances to avoid square roots. Only hurdle-tagged objects with z greater
	/// than the player's can win, and null comes back if none qualify. The local distance hides the
	/// static field of the same name.
	/// </summary>
	GameObject GetTarget()
	{
		
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag("hurdle")  ;
		
		GameObject closest = null;
		float distance = Mathf.Infinity;
		Vector3 position =this.transform.position;
		foreach( GameObject go in gos )
		{
			
						Vector3 diff = go.transform.position - position;
						float currentDistance = diff.sqrMagnitude;
						
						
						
						if( currentDistance < distance )
						{
				if( go.transform.position.z >this.gameObject.transform.position.z )
											{
											closest = go;
											distance = currentDistance;
											}
						}
		}
		return closest;
		
	}

	/// <summary>
	/// Invoked 0.7 s after a touch fire or 1.5 s after an editor click. It ends shooting, starts
	/// the camera return and restores the bike body, the limitation component and normal time
	/// scale.
	/// </summary>
	void boolFalse()
	{
		isFire = false;
		camOn = false;
		moveBackwords = true;
		bikeBody.gameObject.SetActive(true);
		player.GetComponent<limitation>().enabled = true;
		Time.timeScale = 1;
				
		
	}
	


	void stuntOn()
	{
		// scoreOnce is shared with the attack callbacks and levelclear; it is set straight back to
		// true below, so each finished stunt scores 50.
		if(scoreOnce)
		{
		score +=50;
			stuntcounter++;
			scorePop.GetComponent<TextMesh>().text = "+50";
			// The pop appears 3 units above and 9 ahead of the player.
			Instantiate(scorePop,player.transform.position+new Vector3(0,3f,9),Quaternion.identity);
			scoreOnce = false;

		}

		isStunting = false;
		stuntOnce = true;
		scoreOnce = true;
		audioplayOnce = true;

	}
	
	
	
	/// <summary>
	/// Invoked 1 s after a punch. Disabling the hit box and removing its temporary rigidbody ends
	/// the punch, and clearing isAttacking lets FixedUpdate resume the race clip.
	/// </summary>
	void punchOn()
	{
		scoreOnce = true;
					raycastpunch.collider.enabled =false;
		Destroy(raycastpunch.rigidbody);
		hitOnce = true;
        isAttacking =false;

		punchOnce = true;
		global::score.opponentCrashedonce = true;
		playAnimationOnce = true;
		
		
	}
	
	/// <summary>
	/// Kick counterpart of punchOn, also invoked 1 s after the kick starts.
	/// </summary>
	void attackOn()
	{
		scoreOnce = true;
		hitOnce = true;
					raycastkick.collider.enabled =false;
		Destroy(raycastkick.rigidbody);
        isAttacking =false;
		global::score.opponentCrashedonce = true;
		attackOnce = true;
		playAnimationOnce = true;
	}


	
	
	void OnGUI()
		{
				if (startGame && !crash && !isdead) {
						GUI.depth = 1;
					if(endlessmodeGraphics.gameMode == "Idle"){
				foreach (Touch t in Input.touches) {
					Vector2 bocTouchPos = t.position;
					bocTouchPos.y = Screen.height - bocTouchPos.y;
                                // Fire reacts only on TouchPhase.Began, so holding a finger on the
                                // button does not refire.
                                if (fireRect.Contains (bocTouchPos)) {
										
										fireRect =new Rect(Screen.width *0.865f,Screen.height *0.495f, Screen.width *0.13f, Screen.width *0.13f);
										if (t.phase == TouchPhase.Began)
										{
											isFire = true;
						camOn = true;
											Invoke("boolFalse",0.7f);
											player.animation.Play (race.name,PlayMode.StopAll);
						player.GetComponent<limitation>().enabled = false;
						
									}
							else{
									fireRect =new Rect(Screen.width *0.87f,Screen.height *0.5f, Screen.width *0.12f, Screen.width *0.12f);
				}
						}else{
							fireRect =new Rect(Screen.width *0.87f,Screen.height *0.5f, Screen.width *0.12f, Screen.width *0.12f);

														}

				}
						// GUI.Button is evaluated first, so the button is drawn on every platform,
						// but a click counts only in the editor.
						if (GUI.Button (fireRect, string.Empty,firestyle )&& Application.isEditor )
						{
					camOn = true;
							isFire = true;

							Invoke("boolFalse",1.5f);
							player.animation.Play (race.name,PlayMode.StopAll);
				player.GetComponent<limitation>().enabled = false;
				
						}

						if (wrongway) {
								// Drawn with a 740:90 aspect ratio, sized from screen width.
								GUI.DrawTexture(new Rect(Screen.width *0.4f,Screen.height *0.4f,Screen.width *0.3f,Screen.width *0.3f*90/740), wrongwayTexture);
						}

						if (GUI.Button (rightKickRect, string.Empty, kickstyle ) && Application.isEditor) {
			
							
							isAttacking = true;
							if (!raycastkick.rigidbody) {
																	raycastkick.gameObject.AddComponent<Rigidbody> ();
																}
							
							raycastkick.collider.enabled = true;
				player.animation.Play (kick.name,PlayMode.StopAll );
										Invoke ("attackOn",1);
							
								}
						if (GUI.Button (rightPunchRect, string.Empty, punchstyle ) && Application.isEditor) {
			
			
							// Goes through Update like a touch punch, so the punch sounds and the
							// punchOn cooldown apply.
							leftPunchbool = true;
							
							
						}

		
						


						// Works on every platform; stuntOnce blocks further presses until stuntOn
						// re-arms it.
						if (GUI.Button (stuntRect, string.Empty, stuntstyle ) && !isFire && stuntOnce) {
								stuntbool = true;
			
								stuntOnce = false;
						}





						
				}
				}
		if (startGame && crash && !isdead)
		{
				if((endlessmodeGraphics.gameMode == "Idle"))
				{
					// Score is checked first, so the skip button is not even drawn below 100.
					// Skipping costs 100, ends the crash at once through crashOn and cancels the
					// pending crashOn.
					if ( score >= 100 && GUI.Button (skipRect, string.Empty, skipstyle )) {
						skipClicked = true;
						newCount = 0;
				  		opponentMovement.skip = true;
				  		
						Invoke("shadowOff",0);
					crashOn();
					CancelInvoke("crashOn");
				score -=100;
				StartCoroutine("flashPlayer");
					}
				}

		}
		

		}

	void skipp()
	{
		skipClicked = false;
	}
	void unstablebike()
	{
	unstability = false;
	}

	void OnCollisionEnter(Collision col) {
		if(col.gameObject.name.Contains("Fatguy"))
		{
			// The attack flag is read from the first child of the colliding object's root.
			oppoattack = col.transform.root.GetChild(0).GetComponent<controls>().isAttacking;
		}
		if(col.gameObject.name.Contains("Tallguys"))
		{
			oppoattack = col.transform.root.GetChild(0).GetComponent<Opponentendless>().isAttacking;
		}

		if (col.gameObject.tag == "attack" || col.gameObject.tag == "Opponent") {

						// A hit counts only when the opponent was attacking and the player was
						// not.
						if (!isAttacking  && oppoattack && !crash && !isdead) 
								{
										attackCount ++;
										newCount ++;

								if (attackCount >= 12) {
										player.animation.Play (death.name,PlayMode.StopAll );
										// Death waits for the full death clip before switching the
										// game mode.
										Invoke ("gameover", death.length);
										isdead = true;
										crash  = true;
										raceSound.SetActive(false);
										audio.PlayOneShot (deathSound);
										
								} else if (attackCount == 3 || attackCount == 6 || attackCount == 9) {
										crash = true;
										TrafficManager.gameStatus = false;
										counter ++;
										opponentMovement.playerCrashed = true;
										if (transform.position.x <= -2.8f) {
												if (transform.localScale.x >= 1.5f) {
														Vector3 temp = transform.localScale;
														temp.x *= -1;
														transform.localScale = temp;
												}
												transform.position += new Vector3 (0.5f, 0, 0);
										}

										if (transform.position.x > 7.0f) {
												if (transform.localScale.x <= -1.5f) {
														Vector3 temp = transform.localScale;
														temp.x *= -1;
														transform.localScale = temp;
												}
												transform.position -= new Vector3 (0.5f, 0, 0);
										}
				// Both side targets are moved to the player's current z.
				leftTarget.position = new Vector3 (leftTarget.position.x, leftTarget.position.y, player.position.z);
								rightTarget.position = new Vector3 (rightTarget.position.x, rightTarget.position.y, player.position.z);
										player.rigidbody.velocity = Vector3.zero;
										player.rigidbody.angularVelocity = Vector3.zero;
				player.animation.Play (survive.name, PlayMode.StopAll);
										
										Invoke ("shadowOn", 1.1f);
										
										raceSound.SetActive(false);
										AudioSource.PlayClipAtPoint (surviveSound, cam.transform.position);
										
				BoxCollider box = transform.GetComponent<BoxCollider> ();
										// The box center shifts to 0.46 for the crash; crashOn
										// sets it back to 0.02.
										box.center = new Vector3 (0.46f, box.center.y, box.center.z);
										Invoke ("crashOn", survive.length);


				} else if (attackCount != 3 && attackCount != 6 && attackCount != 9 && attackCount != 12 && !crash) {
										unstability =true;
										if(audioplayOnce)
										{
											audio.PlayOneShot(hitgrunt);
											audioplayOnce = false;
										}
										player.animation.Play(unstable.name,PlayMode.StopAll);
				           				Invoke("unstablebike",unstable.length);


								}
						}
				}
				// A hurdle kills outright: the biker is swapped for a detached ragdoll that the
				// camera follows, and the ragdoll is launched forward at 85.
				if (col.gameObject.tag.Equals("hurdle") ) {
		
						Biker.gameObject.SetActive(false);
						raceSound.SetActive(false);
						boostbool = false;
						ragdoll.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load(biker) as Texture;
						ragdoll.SetActive(true);
						ragdoll.transform.parent = null;
						player.animation.Play (death.name, PlayMode.StopAll);
						maincam.target = rg_doll_rigid.transform;
						rg_doll_rigid.rigidbody.velocity = new Vector3 (0, 0, 85);
						gameObject.rigidbody.velocity = Vector3.zero;
		gameObject.rigidbody.angularVelocity = Vector3.zero;
		rg_doll_rigid.rigidbody.AddForce(new Vector3(0, 0, 85), ForceMode.Force);
                        Time.timeScale = 0.8f;
						isFire = false;
						TrafficManager.gameStatus = false;
						// Invoke runs on scaled time, so at time scale 0.8 this fires after about
						// 3.75 real seconds.
						Invoke ("gameover", 3);
						isdead = true;
						crash  = true;
		AudioSource.PlayClipAtPoint (hurdleSound, cam.transform.position);
		}
	}
	void gameover () {
		endlessmodeGraphics.gameMode = "GameOver";
		
	}
	void shadow()
	{
		bikerShadow .SetActive(true);
		
	}
	/// <summary>
	/// Shows the shadow for 3.4 s; shadowOff also cancels any shadowOn still pending.
	/// </summary>
	void shadowOn()
	{
		bikerShadow .SetActive(true);
		Invoke("shadowOff",3.4f);
	}
	
	void shadowOff()
	{
		bikerShadow.SetActive(false);
		CancelInvoke("shadowOn");
	}
	/// <summary>
	/// Runs after the survive clip, or at once on skip. It restarts traffic, the race animation and
	/// the engine sound, and clears the crash state.
	/// </summary>
	void crashOn()
	{
	    TrafficManager.gameStatus = true;
		newCount = 0;
	audioplayOnce =true;
		crash  = false;

		player.animation.Play (race.name, PlayMode.StopAll);
		raceSound.SetActive(true);
		BoxCollider box = transform.GetComponent<BoxCollider> ();
		box.center = new Vector3 (0.02f, box.center.y, box.center.z);
	}
	void OnTriggerEnter(Collider col) {

						// Reaching the boost target ends boost and sets engine pitch back to 1.
						if (col.gameObject.name.Contains ("playerTarget")) {
							raceSound.audio.pitch = 1;
							isBoost = true;
							boostbool = false;
				player.animation.Play(race.name,PlayMode.StopAll );
								
					}
				// The lap-clear sound plays only on the first lapComplete trigger; levelclear
				// follows 2 s later.
				if (col.gameObject.name.Contains ("lapComplete")) {
					lapcompleted = true;
										MotorCamera.reverse = true;
										boostbool = false;
					TrafficManager.gameStatus = false;
					if(playOnce)
					{
					audio.PlayOneShot(lapClearSound);
					playOnce = false;
					}
					player.animation.CrossFade(stunt2.name,0.2f,PlayMode.StopAll);
					Invoke("levelclear",2);
								
					}

	}
	/// <summary>
	/// Level 1 checkpoint version of the lap end: no sound, and the stunt2 clip is set to play
	/// once.
	/// </summary>
	void mylapClear () {
		lapcompleted = true;
		MotorCamera.reverse = true;
		player.animation[stunt2.name].wrapMode = WrapMode.Once;
		player.animation.CrossFade(stunt2.name,0.2f,PlayMode.StopAll);
		Invoke("levelclear",2);
		
	}
	void levelclear()
	{
		endlessmodeGraphics.gameMode = "LevelComplete";
		
		// The score is saved once per run. A higher score also replaces the stored high, e.g.
		// score 1200 over high 900 stores 1200.
		if (scoreOnce) {
			PlayerPrefs.SetInt("score", score);
		
			PlayerPrefs.Save ();
			scoreOnce = false;
		}
		
		if (score > high) {
			PlayerPrefs.SetInt("high", score);
			
			PlayerPrefs.Save ();
		}
	}
	
	
	
	
	
}
