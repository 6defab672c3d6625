/*
 * Runs a touch-driven boost meter for the rider in the heavyBikeEnvoirment scene. Update,
 * LateUpdate and the delayed empty call share startboost, boostDistance and the style's background
 * texture. That texture is the only record of the meter level, from boostempty through boost1 up
 * to boost10. While no boost is held, the meter gains one level for each 150 units of forward z
 * travel. While a finger holds the on-screen button, it loses one level per second and keeps
 * tallguyControls.boostbool on.
 */
using UnityEngine; 

public class tallguyboost : MonoBehaviour
{
	float totalDistance;
	/// <summary>
	/// boostDistance is the z position where the next level is granted. It is set 150 units past
	/// the point of the last charge, boost end or release.
	/// </summary>
	float boostDistance;
	float currentDistance;
	/// <summary>
	/// Button rectangle in GUI coordinates, with the origin at the top left. It is square because
	/// both sides are taken from Screen.width, and it is enlarged while a boost is held.
	/// </summary>
	Rect boostRect;
	/// <summary>
	/// True while a finger holds the button with charge left. It switches Update from charging to
	/// draining.
	/// </summary>
	private bool startboost; 
	/// <summary>
	/// Meter level textures. The current level is found by comparing booststyle.normal.background
	/// against these references, so the chains below act on the first field that matches.
	/// </summary>
	public Texture2D boost10;
	public Texture2D boost9; 
	public Texture2D boost8;  
	public Texture2D boost7; 
	public Texture2D boost6; 
	public Texture2D boost5; 
	public Texture2D boost4; 
	public Texture2D boost3;
	public Texture2D boost2; 
	public Texture2D boost1; 
	public Texture2D boostempty; 
	public GUIStyle booststyle;
	public static bool runBoost;
	/// <summary>
	/// Public static bonus flag. When Update finds it true, it advances the meter two levels once
	/// and then clears the flag.
	/// </summary>
	public static bool booster;
	/// <summary>
	/// Cached controller on this object. It is used to clear the wheelie flag and hide both shift
	/// particle objects whenever a boost stops.
	/// </summary>
	tallguyControls script; 
	/// <summary>
	/// Seconds accumulated while boosting. Each full second drains one level and restarts the count
	/// at zero.
	/// </summary>
	float timer;  
	/// <summary>
	/// fingerId of the touch that started the boost. Only that finger sliding off the button,
	/// lifting or being cancelled ends the boost.
	/// </summary>
	int boostFinger;
	
	// Use this for initialization
	void Start ()
	{
		// Default button: 2.2% of the width from the left, 56% of the height down, 12% of the
		// screen width on each side.
		boostRect = new Rect (Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
		script = transform.GetComponent<tallguyControls> ();
		currentDistance = transform.position.z;
		// The first level is granted once the rider has moved 150 units along z from the spawn
		// point.
		boostDistance = currentDistance + (150);
		booster = false;
		startboost = false;

	}
	
	// Update is called once per frame
	void Update ()
	{ 	
		// All boost logic runs only in this scene, while the game is started and the rider is
		// alive.
		if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
						if (tallguyControls.startGame == true && tallguyControls.isdead != true) {
								if (booster == true) {
										// The bonus jumps two levels: boostempty→boost2,
										// boost1→boost3, and so on. boost9 stops at boost10, and
										// at boost10 no branch matches.
										if (booststyle.normal.background == boostempty) {
												booststyle.normal.background = boost2;				
										} else if (booststyle.normal.background == boost1) {
												booststyle.normal.background = boost3;
										} else if (booststyle.normal.background == boost2) {
												booststyle.normal.background = boost4;				
										} else if (booststyle.normal.background == boost3) {
												booststyle.normal.background = boost5;				
										} else if (booststyle.normal.background == boost4) {
												booststyle.normal.background = boost6;				
										} else if (booststyle.normal.background == boost5) {
												booststyle.normal.background = boost7;				
										} else if (booststyle.normal.background == boost6) {
												booststyle.normal.background = boost8;				
										} else if (booststyle.normal.background == boost7) {
												booststyle.normal.background = boost9;				
										} else if (booststyle.normal.background == boost8) {
												booststyle.normal.background = boost10;				
										} else if (booststyle.normal.background == boost9) {
												booststyle.normal.background = boost10;				
										} 	
					
					
										booster = false;
								}
								currentDistance = transform.position.z;
								// While not boosting, the boost state and both particles are
								// forced off every frame.
								if (startboost == false) {
										tallguyControls.boostbool = false;
										script.oneWheel = false;
										script.shiftParticle.SetActive (false);
										script.shiftParticle2.SetActive (false);
										// Charging happens when z lands in the 10-unit window
										// starting at boostDistance. Example: boostDistance 150
										// and z 153 raise the level one step and move the target
										// to 303. At boost10 no branch matches, so the level stays
										// put.
										if (currentDistance >= boostDistance && currentDistance <= (boostDistance + 10)) {
						

												currentDistance = transform.position.z;					
												boostDistance = currentDistance + (150);
												if (booststyle.normal.background == boostempty) {

														booststyle.normal.background = boost1;
														print ("inside if " + booststyle.normal.background.name);
												} else if (booststyle.normal.background == boost1) {
						
														booststyle.normal.background = boost2;
												} else if (booststyle.normal.background == boost2) {
						
														booststyle.normal.background = boost3;
												} else if (booststyle.normal.background == boost3) {
						
														booststyle.normal.background = boost4;
												} else if (booststyle.normal.background == boost4) {
						
														booststyle.normal.background = boost5;
												} else if (booststyle.normal.background == boost5) {
						
														booststyle.normal.background = boost6;
												} else if (booststyle.normal.background == boost6) {
						
														booststyle.normal.background = boost7;
												} else if (booststyle.normal.background == boost7) {
						
														booststyle.normal.background = boost8;
												} else if (booststyle.normal.background == boost8) {
						
														booststyle.normal.background = boost9;
												} else if (booststyle.normal.background == boost9) {
						
														booststyle.normal.background = boost10;
												}
										}
								}
								// Draining: each full second held drops one level and keeps
								// boostbool true. Holding from boost3 for 3 seconds reaches
								// boostempty.
								if (startboost == true) {
										timer += Time.deltaTime;
										if (timer >= 1) {
												timer = 0;
												// Empty meter with the finger still down: the
												// effects are simply kept off.
												if (booststyle.normal.background == boostempty) {
														tallguyControls.boostbool = false;
														script.oneWheel = false;
														script.shiftParticle.SetActive (false);
														script.shiftParticle2.SetActive (false);

						
												} else if (booststyle.normal.background == boost1) {
						
						
														booststyle.normal.background = boostempty;
														tallguyControls.boostbool = true;
														// The step from boost1 to empty keeps boost on a
														// quarter second longer. After that, empty() turns
														// it off and restarts charging.
														Invoke ("empty", 0.25f);
						
												} else if (booststyle.normal.background == boost2) {
						
						
														booststyle.normal.background = boost1;
														tallguyControls.boostbool = true;
						
												} else if (booststyle.normal.background == boost3) {
						
						
														booststyle.normal.background = boost2;
														tallguyControls.boostbool = true;
						
												} else if (booststyle.normal.background == boost4) {
						
						
														booststyle.normal.background = boost3;
														tallguyControls.boostbool = true;
						
												} else if (booststyle.normal.background == boost5) {
						
						
														booststyle.normal.background = boost4;
														tallguyControls.boostbool = true;
						
												} else if (booststyle.normal.background == boost6) {
						
						
														booststyle.normal.background = boost5;
														tallguyControls.boostbool = true;
						
												} else if (booststyle.normal.background == boost7) {
						
						
														booststyle.normal.background = boost6;
														tallguyControls.boostbool = true;
						
												} else if (booststyle.normal.background == boost8) {
						
						
														booststyle.normal.background = boost7;
														tallguyControls.boostbool = true;
						
												} else if (booststyle.normal.background == boost9) {
						
						
														booststyle.normal.background = boost8;
														tallguyControls.boostbool = true;
						
												} else if (booststyle.normal.background == boost10) {
						
						
														booststyle.normal.background = boost9;
														tallguyControls.boostbool = true;
						
												}
										}
								}
						}
				}
	}
	
	/// <summary>
	/// Runs after Update in the same frame. Touches here decide whether a boost starts or stops,
	/// and Update applies the drain on the following frames.
	/// </summary>
	void LateUpdate ()
	{		
if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
		if (tallguyControls.startGame == true && tallguyControls.isdead != true && transform.GetComponent<tallguyControls>().crash != true) { 
			for (int count = 0; count<Input.touchCount; count++) {
					
	
					
				Touch touch = Input.GetTouch (count);
					
				if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
					
					
					
						
					Vector2 pos; 
	
					// Touch positions count y from the bottom of the screen while GUI rects count
					// from the top, so y is flipped before the hit test.
					pos = new Vector2 (touch.position.x, Screen.height - touch.position.y);
					if (boostRect.Contains (pos)) {
	
									
	
						// The empty check compares texture names, not references. A touch on an
						// empty meter cancels any boost and restores the normal rect.
						if (booststyle.normal.background.name.Equals (boostempty.name) == false) {
							startboost = true;
							boostFinger = touch.fingerId;
							// While held, the rect grows to 14% of the width and shifts up-left,
							// so a finger drifting slightly past the old edge still counts as
							// inside.
							boostRect = new Rect (Screen.width * 0.012f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.width * 0.14f);
						} else{
							
							tallguyControls.boostbool = false;
							script.oneWheel = false;
							script.shiftParticle.SetActive (false);
							script.shiftParticle2.SetActive (false);
							startboost = false;
							boostRect = new Rect (Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);

						}
					} else if (startboost && touch.fingerId == boostFinger) {
	
						tallguyControls.boostbool = false;
						script.oneWheel = false;
						script.shiftParticle.SetActive (false);
						script.shiftParticle2.SetActive (false);
						startboost = false;
						currentDistance = transform.position.z;
						boostDistance = currentDistance + (150);					
						boostRect = new Rect (Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);

					}
				} else if (startboost && touch.fingerId == boostFinger) {
						
						tallguyControls.boostbool = false;
						script.oneWheel = false;
						script.shiftParticle.SetActive (false);
						script.shiftParticle2.SetActive (false);
						startboost = false;
						currentDistance = transform.position.z;
						boostDistance = currentDistance + (150);
						boostRect = new Rect (Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
				
						
				}
					// Any touch ending inside the button also resets the boost, even one that is
					// not the boosting finger.
					if (boostRect.Contains (new Vector2 (touch.position.x, Screen.height - touch.position.y))) {
						
						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						
						
								currentDistance = transform.position.z;
								boostDistance = currentDistance + (150);
								tallguyControls.boostbool = false;
								script.oneWheel = false;
								script.shiftParticle.SetActive (false);
								script.shiftParticle2.SetActive (false);
								startboost = false;
								boostRect = new Rect (Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);


					}
				}
			}
		}
	}
	}

	/// <summary>
	/// Invoked 0.25 s after the meter reaches empty. Effects are cleared only in
	/// heavyBikeEnvoirment, but startboost and the next charge point reset in any scene.
	/// </summary>
	void empty ()
	{
		if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
						tallguyControls.boostbool = false;
						script.oneWheel = false;
						script.shiftParticle.SetActive (false);
						script.shiftParticle2.SetActive (false);
				}

		startboost = false;
		currentDistance = transform.position.z;
		boostDistance = currentDistance + (150);		
		 
	}
	void OnGUI ()
	{
		GUI.depth = 0;
	if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
			
			
			if (tallguyControls.startGame == true && tallguyControls.isdead != true && transform.GetComponent<tallguyControls>().crash != true && graphicsStyle.gameMode == "Idle") {
				

				// The button just paints the current level texture; no click handling happens
				// here, because input is read from touches in LateUpdate.
				if (GUI.Button (boostRect, "", booststyle)) {

			}
		}
		
		} else if (Application.loadedLevelName.Equals ("heavybikeGame")) {
				
				
				// In heavybikeGame the button is drawn from endlessTallguyControl state. Update
				// and LateUpdate skip this scene, so the meter there is display only.
				if (endlessTallguyControl.startGame == true && endlessTallguyControl.isdead != true && transform.GetComponent<endlessTallguyControl> ().crash != true && endlessmodeGraphics.gameMode == "Idle") {
						
						
						if (GUI.Button (boostRect, "", booststyle)) {
								
						}
				}
				
		}
	}

}
