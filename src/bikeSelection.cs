/*
 * Runs the bike selection screen, drawing one of three layers in OnGUI depending on two flags: the
 * main selection (bike model, biker skin, bike skin, play), the mode chooser when GameMode is set,
 * and a six-mission grid when objectiveMode is set. Skin choices are stored in PlayerPrefs as
 * small integer indexes, and each index is turned into a texture name by a fixed if/else table and
 * applied to a child renderer of the active model. Picking a mode or mission starts an async scene
 * load and sets playBtnClicked, and the next Update writes the chosen texture names and mode
 * settings to PlayerPrefs for the game scene. GameMode and bikeCount are static, so Start does not
 * reset them and they keep their values when this screen is loaded again.
 */
using UnityEngine;
using System.Collections;

public class bikeSelection : MonoBehaviour {

	public GUISkin skin;
	/// <summary>
	/// Button styles set in the Inspector; every GUI.Button below passes an empty label, so the
	/// look of each button comes entirely from one of these styles.
	/// </summary>
	public GUIStyle labels,buyLock,back,buy,endless,knockout,timeMode,objectivelock,endlessLock,nextBtn,bikerNextBtn,bikerBackBtn,bikeNextbtn,bikeBackbtn,backBtn,play;
	public Texture2D accelerationtexture,transparent,Bg,bikeSelectTexture,insufficientCredit,scorebar,scorebarFlipped;
	public Texture2D text1,text2,text3,text4,text5,text6,missionText,checkpointText;
	public Transform bike1,bike2,bike3,bike4,bike5,bike6,bike7,bike8,bike9,bike10;
	/// <summary>
	/// Screen-space rectangles built in Start from fractions of Screen.width and Screen.height, in
	/// GUI coordinates with the origin at the top-left corner.
	/// </summary>
	Rect nextRect,backRect,backBtnRect,playBtn,buyRect,gameModeNext,gameModePrevious,bikerNextRect,bikerBackRect,bikenextrect,bikebackrect;
	/// <summary>
	/// cash is read from PlayerPrefs in Start, and price is set to 0 in Update for either bike
	/// model.
	/// </summary>
	int price,cash,levels;
	/// <summary>
	/// once lets animate.startAnimation be set a single time each time bike 1 becomes the active
	/// model; Update sets it back to true while bike 2 is shown.
	/// </summary>
	bool nextbtnBool,backbtnBool,playmode,nextAvailable,backAvailable,bikerNext,bikerBack,BikeNext,BikeBack,playBtnClicked,endlessBtnClicked,gameModeNextbool,gameModePreviousbool,timemodeBtnClicked,knockutBtnClicked,buttonclicked,once,heavyOnce;
	/// <summary>
	/// Static and assigned in Start only when sound is enabled, so it stays null while the SoundOff
	/// setting is on.
	/// </summary>
	public static AudioSource audioSource;
	/// <summary>
	/// True while the mode chooser is drawn. Being static, it keeps its value when this scene is
	/// loaded again, so the screen can reopen on the mode chooser.
	/// </summary>
	public static bool GameMode;
	/// <summary>
	/// objectiveMode is true while the mission grid is drawn; level1 to level6 record which mission
	/// was picked and choose which briefing texture OnGUI draws during the load.
	/// </summary>
	bool objectiveMode,level1,level2,level3,level4,level5,level6,loadingbar;
	/// <summary>
	/// Biker skin index, stepped from 1 to 9 and back by the biker arrows; it starts at the
	/// Inspector value, not at the saved PlayerPrefs index, so the first press steps from there.
	/// </summary>
	public int skinCount=1;
	/// <summary>
	/// Bike skin index, stepped from 1 to 5 and back by the bike arrows, with the same relation to
	/// the saved index as skinCount.
	/// </summary>
	public int bikeskinCount=1;
	/// <summary>
	/// 1 selects harleyBike and 2 selects heavyBike; the arrows only toggle between these two,
	/// while the mode and mission handlers sort 1, 3, 5, 6, 7, 8 and 2, 4, 9, 10 into two scene
	/// groups.
	/// </summary>
	public static int bikeCount=1;
	/// <summary>
	/// endlessRect, knockoutRect and timeModeRect are the three mode buttons of the chooser, laid
	/// side by side across the screen.
	/// </summary>
	Rect handlingRect,powerRect,accelerationRect,knockoutRect,endlessRect,timeModeRect;
	/// <summary>
	/// Horizontal positions of the three mode buttons, each paired with a copy of its starting
	/// value taken in Start.
	/// </summary>
	float endlessX,knockoutX,timemodeX,startendlessX,startknockoutX,starttimemodeX;
	
	/// <summary>
	/// Drawn as a loading overlay whenever async is not null.
	/// </summary>
	public Texture2D fullProgressBar,emptyProgressBar,loadingText;
	
	public Texture BgBar;
	
	/// <summary>
	/// Set by every mode or mission click. While it is not null OnGUI draws the progress bar, and
	/// ActivateScene uses it to let a held-back load switch scenes.
	/// </summary>
	private AsyncOperation async;
	/// <summary>
	/// Scene name chosen by the last mode or mission click.
	/// </summary>
	string levelname;
	
	public AudioClip btnclickSound,buySound;
	/// <summary>
	/// The two selectable models; Update keeps exactly one of them active for bikeCount 1 or 2.
	/// Their child objects are found by name, so renaming bike_body, biker_fat-01, bike_crb or
	/// biker-v3 in the scene breaks the texture code.
	/// </summary>
	public Transform heavyBike,harleyBike;
	
	
	
	/// <summary>
	/// Ad banner controller: shown on entry and on returning from the mode chooser, hidden once a
	/// mission is picked.
	/// </summary>
	AdsManager manager;
	
	
	bool startMoving=false;
	
	bool reverseMoving=false;
	
	bool buttonshow;
	
	void Awake(){
	}

	// Use this for initialization
	void Start () {
		
		
		
		// Resets every per-screen flag, since these instance fields would otherwise start at their
		// Inspector or default values.
		once = true;
		heavyOnce = true;
		nextAvailable = true;
		backAvailable = true;
		
		bikerNext = true;
		bikerBack = true;
		
		BikeNext = true;
		BikeBack = true;
		
		// Time scale is a global Unity setting that persists across scenes; the four-second Invoke
		// delays used in OnGUI run on scaled time and would not fire at scale 0.
		Time.timeScale = 1;
		objectiveMode = false;
		// The main selection layer is drawn only while buttonclicked is true; a mission pick sets
		// it false so only the loading overlay and briefing stay on screen.
		buttonclicked = true;
		level1 =  level2 = level3 = level4 = level5 = level6 = false;
		playBtnClicked = false;
		levels=0;
		gameModePreviousbool=false;
		gameModeNextbool=true;
		endlessBtnClicked = false;
		cash = PlayerPrefs.GetInt("cash");
		loadingbar=false;
		
		// A SoundOff value of 0, which is also what GetInt returns for an absent key, means sound
		// is on.
		if(PlayerPrefs.GetInt("SoundOff") == 0){
			audioSource = GetComponent(typeof(AudioSource)) as AudioSource;
		
			// audio is the component shortcut to this object's AudioSource, the same one just
			// stored in audioSource.
			audio.playOnAwake = true;
			audio.Play();
		
			AudioListener.volume = 1;
		}else{
			// Setting AudioListener.volume to 0 mutes all audio in the scene, including the
			// PlayOneShot click sounds played by the buttons.
			audio.Pause();
			AudioListener.volume = 0;
		}
		
		// audioSource is only assigned in the sound-on branch above, so this message also appears
		// whenever sound is off.
		if(audioSource==null) {
			Debug.Log("No audio source, add one to the motor with looping engine noise (but can be turned off");
		}
		
		price= 0;
		// The mode buttons start at 0, 32.5% and 67% of the width, giving time mode on the left,
		// knockout in the middle and endless on the right; on a 1280 px screen knockout starts at
		// 416 px and endless at 857.6 px.
		startknockoutX = knockoutX = Screen.width*0.325f;
		startendlessX = endlessX = Screen.width*0.67f;
		starttimemodeX = timemodeX = Screen.width*0;
		playmode = true;
		
		// Both sides of these arrow buttons are a fraction of the width, so they stay square on
		// any screen; on a 1280 px screen each is 128 by 128 px.
		bikerBackRect = new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.1f,Screen.width*0.1f);
		bikerNextRect = new Rect(Screen.width*0.65f,Screen.height*0.2f,Screen.width*0.1f,Screen.width*0.1f);
		
		bikebackrect = new Rect(Screen.width*0.13f,Screen.height*0.53f,Screen.width*0.1f,Screen.width*0.1f);
		bikenextrect = new Rect(Screen.width*0.76f,Screen.height*0.53f,Screen.width*0.1f,Screen.width*0.1f);
		
		// Height is width × 245/124 to keep the arrow art's aspect ratio; on a 1280 px screen the
		// rectangle is 128 px wide and about 252.9 px high.
		nextRect = new Rect(Screen.width*0.9f,Screen.height*0.3f,Screen.width*0.1f,Screen.width*0.1f*245/124);
		backRect = new Rect(Screen.width*0,Screen.height*0.3f,Screen.width*0.1f,Screen.width*0.1f*245/124);
		
		// Width × 45/286 keeps the bar art's aspect ratio; placed at 92.5% of the height, it sits
		// on the bottom bar drawn by the main layer.
		backBtnRect = new Rect(Screen.width*0.000f,Screen.height*0.925f,Screen.width*0.23f,Screen.width*0.23f*45/286);
		
		gameModeNext = new Rect(Screen.width*0.9f,Screen.height*0.4f,Screen.width*0.08f,Screen.width*0.08f);
		gameModePrevious = new Rect(Screen.width*0.02f,Screen.height*0.4f,Screen.width*0.08f,Screen.width*0.08f);
		
		// Mirrors backBtnRect at the right edge: 77% + 23% of the width ends exactly at the screen
		// edge.
		playBtn = new Rect(Screen.width*0.77f,Screen.height*0.925f,Screen.width*0.23f,Screen.width*0.23f*45/286);
		buyRect = new Rect(Screen.width*0.82f,Screen.height*0.88f,Screen.width*0.17f,Screen.width*0.17f*81/245);
	    // Widths differ slightly (33%, 34.5%, 32.5%), but all three heights come from 35% of the
	    // width scaled by 324/425, so the buttons share one height.
	    endlessRect = new Rect(endlessX,Screen.height*0.25f,Screen.width*0.33f,Screen.width*0.35f*324/425);
		knockoutRect = new Rect(knockoutX,Screen.height*0.25f,Screen.width*0.345f,Screen.width*0.35f*324/425);
		timeModeRect = new Rect(timemodeX,Screen.height*0.25f,Screen.width*0.325f,Screen.width*0.35f*324/425);

		
		// When FirstTime has no stored value, seeds index 1 for the first model's bike and biker
		// and applies the matching textures; the heavy bike keys are not seeded here.
		if(PlayerPrefs.GetString("FirstTime") == string.Empty){
			print("empty");
			PlayerPrefs.SetInt("harleybike", 1);
			harleyBike.transform.FindChild("bike_body").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("bike_t1");
			
			PlayerPrefs.SetInt("harleybikerfat", 1);
			harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t03");
			
			
			PlayerPrefs.Save();
			
			// FirstTime is written after the defaults, so later launches take the else branch and
			// restore the saved indexes instead.
			PlayerPrefs.SetString("FirstTime","False");
			PlayerPrefs.Save();
		}
		else{
			
			
			// Saved bike index to texture: 1 to 5 map to bike_t1 to bike_t5 in order; any other
			// value leaves the material's current texture unchanged.
			if(PlayerPrefs.GetInt("harleybike") == 1){
				harleyBike.transform.FindChild("bike_body").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("bike_t1");
			}else if(PlayerPrefs.GetInt("harleybike") == 2){
				harleyBike.transform.FindChild("bike_body").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("bike_t2");
			}else if(PlayerPrefs.GetInt("harleybike") == 3){
				harleyBike.transform.FindChild("bike_body").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("bike_t3");
			}else if(PlayerPrefs.GetInt("harleybike") == 4){
				harleyBike.transform.FindChild("bike_body").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("bike_t4");
			}else if(PlayerPrefs.GetInt("harleybike") == 5){
				harleyBike.transform.FindChild("bike_body").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("bike_t5");
			}
			
			
			// The biker table is not in numeric order: 1→t03, 2→t05, 3→t02, 4→t06, 5→t07, 6→t09,
			// 7→t08, 8→t04, 9→t01. The same table is repeated in OnGUI, so both must be changed
			// together.
			if(PlayerPrefs.GetInt("harleybikerfat") == 1){
				harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t03");
			}else if(PlayerPrefs.GetInt("harleybikerfat") == 2){
				harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t05");
			}else if(PlayerPrefs.GetInt("harleybikerfat") == 3){
				harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t02");
			}else if(PlayerPrefs.GetInt("harleybikerfat") == 4){
				harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t06");
			}else if(PlayerPrefs.GetInt("harleybikerfat") == 5){
				harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t07");
			}else if(PlayerPrefs.GetInt("harleybikerfat") == 6){
				harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t09");
			}else if(PlayerPrefs.GetInt("harleybikerfat") == 7){
				harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t08");
			}else if(PlayerPrefs.GetInt("harleybikerfat") == 8){
				harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t04");
			}else if(PlayerPrefs.GetInt("harleybikerfat") == 9){
				harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t01");
			}
			
		
			// The heavy model's textures are restored here only when the static bikeCount still
			// selects it from an earlier visit; otherwise OnGUI applies them once that bike is
			// chosen.
			if(bikeCount == 2){
				// Heavy bike index to texture: 1→crb97-t2, 2→crb97-t1, 3 to 5→hcbr-3 to hcbr-5.
				if(PlayerPrefs.GetInt("heavybike") == 1){
					heavyBike.transform.FindChild("bike_crb").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("crb97-t2");
				}else if(PlayerPrefs.GetInt("heavybike") == 2){
					heavyBike.transform.FindChild("bike_crb").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("crb97-t1");
				}else if(PlayerPrefs.GetInt("heavybike") == 3){
					heavyBike.transform.FindChild("bike_crb").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("hcbr-3");
				}else if(PlayerPrefs.GetInt("heavybike") == 4){
					heavyBike.transform.FindChild("bike_crb").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("hcbr-4");
				}else if(PlayerPrefs.GetInt("heavybike") == 5){
					heavyBike.transform.FindChild("bike_crb").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("hcbr-5");
				}
				
				
				// For this model's biker, 6 maps to biker_t08 and 7 to biker_t09; the other
				// indexes match the first model's table.
				if(PlayerPrefs.GetInt("heavybikerslim") == 1){
					heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t03");
				}else if(PlayerPrefs.GetInt("heavybikerslim") == 2){
					heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t05");
				}else if(PlayerPrefs.GetInt("heavybikerslim") == 3){
					heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t02");
				}else if(PlayerPrefs.GetInt("heavybikerslim") == 4){
					heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t06");
				}else if(PlayerPrefs.GetInt("heavybikerslim") == 5){
					heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t07");
				}else if(PlayerPrefs.GetInt("heavybikerslim") == 6){
					heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t08");
				}else if(PlayerPrefs.GetInt("heavybikerslim") == 7){
					heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t09");
				}else if(PlayerPrefs.GetInt("heavybikerslim") == 8){
					heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t04");
				}else if(PlayerPrefs.GetInt("heavybikerslim") == 9){
					heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t01");
				}
			}
			
			
		}
		
		
		
		
		// The banner is shown as soon as the screen opens and is hidden by the mission buttons in
		// OnGUI.
		manager = AdsManager.SharedObject();
		manager.ShowBanner();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(loadingbar == true){
			LoadALevel(levelname);
		}
		
		// Escape steps back one layer: mode chooser to selection with the banner, mission grid to
		// mode chooser, and selection to the mainMenu3 scene. GameMode is tested first, so only
		// one step happens per press.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if(GameMode){
				GameMode = false;
				manager.ShowBanner();
			}
			else if(objectiveMode){
				objectiveMode = false;
				GameMode = true;
			}
			else if(!GameMode)
			{
				Application.LoadLevel("mainMenu3");
			}
		}
		
		// levels stays 0 within this class, so the first branch is the one taken here.
		if(levels == 0)
		{
			gameModeNextbool = true ;
			gameModePreviousbool = false;
		}
		else if(levels == 1)
		{
			gameModeNextbool = false ;
			gameModePreviousbool = true;
		}
		
		
		
			// playBtnClicked is set by the mode and mission handlers in OnGUI, so this runs on the
			// Update after a click while the scene load is already under way. It stores the names
			// of the textures currently on the active model so the game scene can rebuild the same
			// look, then clears the flag so it runs once per click.
			if(playBtnClicked)
			{
				
				if(bikeCount==1)
				{
					string bikerTextureName = harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
					string bikeTextureName = harleyBike.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
					
					PlayerPrefs.SetString("bikerMesh",bikerTextureName);
					PlayerPrefs.SetString("bikeMesh",bikeTextureName);
					
					
					// The knockout button sets playBtnClicked while opening the mission grid, so
					// this also runs with objectiveMode true before any mission is picked; levels
					// becomes 0 for objective or endless and 1 for time mode.
					if(objectiveMode){
						PlayerPrefs.SetInt("levels",0);
					}else if(endlessBtnClicked){
						PlayerPrefs.SetInt("levels",0);
					}else if(timemodeBtnClicked){
						PlayerPrefs.SetInt("levels",1);
					}
					// Each start from this screen resets the stored score to 0.
					PlayerPrefs.SetInt("score",0);
					
				}else if(bikeCount == 2){
					// Same as the branch above but reads the heavy model's child renderers.
					string bikerTextureName = heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture.name;
					PlayerPrefs.SetString("bikerMesh",bikerTextureName);
					
					string bikeTextureName = heavyBike.transform.FindChild("bike_crb").transform.renderer.material.mainTexture.name;
					print(bikeTextureName+" : "+bikerTextureName);
					PlayerPrefs.SetString("bikeMesh",bikeTextureName);
					
					
					if(objectiveMode){
						PlayerPrefs.SetInt("levels",0);
					}else if(endlessBtnClicked){
						PlayerPrefs.SetInt("levels",0);
					}else if(timemodeBtnClicked){
						PlayerPrefs.SetInt("levels",1);
					}
					PlayerPrefs.SetInt("score",0);
				}
				playBtnClicked = false;
			}
	
		
		// Both checks run every frame, so the active model always follows bikeCount; a value other
		// than 1 or 2 leaves the models as they are.
		if(bikeCount == 1)
		{
			price = 0;
			playmode  = true;
			
			harleyBike.gameObject.SetActive(true);
			heavyBike.gameObject.SetActive(false);
			// Set once per switch to bike 1; the bike 2 branch sets once back to true so the next
			// switch starts the animation again.
			if(once)
			{
				animate.startAnimation=true;
				once = false;
			}
		}
		
		if(bikeCount == 2)
		{
			price = 0;
			heavyBike.gameObject.SetActive(true);
			harleyBike.gameObject.SetActive(false);
			
			once=true;
			playmode = true;
		}
		
		
		
		// Touch feedback for the two mode arrows: while a finger is down on one, its rectangle
		// grows from 8% to 10% of the width and shifts by 1% so it grows around the same spot; any
		// touch that ends or is cancelled resets both.
		foreach(Touch t in Input.touches)
		{
			if(t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
			{
				// Touch positions use a bottom-left origin while GUI rectangles use top-left, so y
				// is flipped before the Contains test.
				Vector2 position = new Vector2(t.position.x, Screen.height -t.position.y);
			
			if(GameMode && gameModeNext.Contains(position))
			{
				gameModeNext = new Rect(Screen.width*0.89f,Screen.height*0.39f,Screen.width*0.1f,Screen.width*0.1f);
				
			}
			if(GameMode && gameModePrevious.Contains(position))
			{
				gameModePrevious = new Rect(Screen.width*0.01f,Screen.height*0.39f,Screen.width*0.1f,Screen.width*0.1f);
				
			}
			
			}else
			{
				gameModePrevious = new Rect(Screen.width*0.02f,Screen.height*0.4f,Screen.width*0.08f,Screen.width*0.08f);
				gameModeNext = new Rect(Screen.width*0.9f,Screen.height*0.4f,Screen.width*0.08f,Screen.width*0.08f);
			}
		}
		}
		
	
	void OnGUI(){
		// Mode chooser layer, drawn over a full-screen background.
		if(GameMode)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),Bg,ScaleMode.StretchToFill);
			
				// Time mode is always available. The load is started without holding back
				// activation, so the scene switches as soon as it finishes loading, and the flags
				// set here are read by the next Update.
				if(GUI.Button(timeModeRect,string.Empty,timeMode))
				{
					audio.PlayOneShot(btnclickSound);
					
					// bikeCount 1, 3, 5, 6, 7 and 8 use the endlessMode scene; 2, 4, 9 and 10 use
					// heavybikeGame.
					if(bikeCount==1 || bikeCount==3 || bikeCount==5 || bikeCount==6 || bikeCount==7 || bikeCount==8)
					{
						levelname = "endlessMode";
						async = Application.LoadLevelAsync (levelname);
						loadingbar=true;
					}
					else if(bikeCount == 2 || bikeCount ==4 || bikeCount==9 || bikeCount==10)
					{
						levelname = "heavybikeGame";
						async = Application.LoadLevelAsync (levelname);
						loadingbar=true;
					}
					timemodeBtnClicked = true;
					playBtnClicked = true;
				}
				
				// Knockout counts as unlocked only when the stored string is exactly "True"; when
				// pressed it closes the mode chooser and opens the mission grid instead of loading
				// a scene.
				if(PlayerPrefs.GetString("knockoutunlock") == "True")
				{
					if(GUI.Button(knockoutRect,string.Empty,knockout))
					{  
						audio.PlayOneShot(btnclickSound);
						
						objectiveMode = true;
						GameMode = false;
						playBtnClicked = true;	
					}
				}
				else{
					// The locked style draws the same button area but does nothing when pressed.
					if(GUI.Button(knockoutRect, string.Empty,objectivelock))
					{
					}
				}
				// Endless works like time mode but sets endlessBtnClicked, which Update reads to
				// store levels 0.
				if(PlayerPrefs.GetString("endlessunlock") == "True")
				{
						if(GUI.Button(endlessRect, string.Empty,endless))
						{
							audio.PlayOneShot(btnclickSound);
							if(bikeCount==1 || bikeCount==3 || bikeCount==5 || bikeCount==6 || bikeCount==7 || bikeCount==8)
							{
								playBtnClicked = true;
								levelname = "endlessMode";
								async = Application.LoadLevelAsync (levelname);
								loadingbar=true;
							}
							else if(bikeCount == 2 || bikeCount ==4 || bikeCount==9 || bikeCount==10)
							{
								playBtnClicked = true;
								levelname = "heavybikeGame";
								async = Application.LoadLevelAsync (levelname);
								loadingbar=true;
							}
							
								endlessBtnClicked = true;
								playBtnClicked = true;
						}
				}
				else{
							if(GUI.Button(endlessRect, string.Empty,endlessLock))
							{
						 	}
				}
				
				
				// Returns to the main selection layer and shows the banner again.
				if(GUI.Button(backBtnRect, string.Empty, back))
				{
					audio.PlayOneShot(btnclickSound);
					GameMode = false;
					manager.ShowBanner();
				}
		}
		
		
		// Mission grid, drawn over a transparent overlay: three columns at 20%, 45% and 70% of the
		// width and two rows at 20% and 52.5% of the height, each button 15% of the width square.
		// Skin style 0 is mission 1; styles 1/2, 3/4, 5/6, 7/8 and 9/10 are the unlocked/locked
		// pairs for missions 2 to 6.
		if(objectiveMode)
		{
			GUI.skin = skin;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),transparent,ScaleMode.StretchToFill);
				// The back button is shown only until a mission has been picked.
				if(!level1 && !level2 && !level3 && !level4 && !level5 && !level6){
				if(GUI.Button(backBtnRect, string.Empty, back))
				{
					audio.PlayOneShot(btnclickSound);
					objectiveMode = false;
					GameMode = true;
					Time.timeScale = 1;
				}
				}
				// Mission 1 is always available. The load starts with activation held back, so the
				// scene loads in the background while the briefing is shown; the level flag then
				// schedules ActivateScene.
				if(GUI.Button(new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.15f,Screen.width*0.15f),string.Empty, skin.customStyles[0]))
				{
					audio.PlayOneShot(btnclickSound);
					manager.HideBanner();
					if(bikeCount==1 || bikeCount==3 || bikeCount==5 || bikeCount==6 || bikeCount==7 || bikeCount==8)
					{
						levelname = "knockout";
						async = Application.LoadLevelAsync (levelname);
						async.allowSceneActivation=false;
						loadingbar=true;
						level1 = true;
						// The chosen mission number is saved straight away so the loaded scene can
						// read it.
						PlayerPrefs.SetInt("Mission",1);
						PlayerPrefs.Save();
					}
					else if(bikeCount == 2 || bikeCount ==4 || bikeCount==9 || bikeCount==10)
					{
						levelname = "heavybikeGameNew";
						async = Application.LoadLevelAsync (levelname);
						async.allowSceneActivation=false;
						loadingbar=true;
						level1 = true;
						PlayerPrefs.SetInt("Mission",1);
						PlayerPrefs.Save();
					}
						// Clearing objectiveMode and buttonclicked hides both the grid and the
						// main selection layer, leaving only the loading overlay and briefing.
						objectiveMode = false;
						buttonclicked = false;
						
				}
				// Each later mission unlocks when the previous clear flag is exactly "True":
				// LevelaClear opens mission 2, LevelbClear mission 3, and so on up to LeveleClear
				// for mission 6.
				if(PlayerPrefs.GetString("LevelaClear") == "True")
				{
					if(GUI.Button(new Rect(Screen.width*0.45f,Screen.height*0.2f,Screen.width*0.15f,Screen.width*0.15f),string.Empty,skin.customStyles[1]))
					{
						audio.PlayOneShot(btnclickSound);
						if(bikeCount==1 || bikeCount==3 || bikeCount==5 || bikeCount==6 || bikeCount==7 || bikeCount==8)
						{
							levelname = "knockout";
							async = Application.LoadLevelAsync (levelname);
							async.allowSceneActivation=false;
							loadingbar=true;
							level2 = true;
							PlayerPrefs.SetInt("Mission",2);
							PlayerPrefs.Save();
						}
						else if(bikeCount == 2 || bikeCount ==4 || bikeCount==9 || bikeCount==10)
						{
							levelname = "heavybikeGameNew";
							async = Application.LoadLevelAsync (levelname);
							async.allowSceneActivation=false;
							loadingbar=true;
							level2 = true;
							PlayerPrefs.SetInt("Mission",2);
							PlayerPrefs.Save();
						}
						objectiveMode = false;
						buttonclicked = false;
						manager.HideBanner();
					}
				}
				else{
						// A locked mission only logs a message when pressed.
						if(GUI.Button(new Rect(Screen.width*0.45f,Screen.height*0.2f,Screen.width*0.15f,Screen.width*0.15f),string.Empty,skin.customStyles[2]))
						{
							MonoBehaviour.print("level2 locked");
						}
					}
				if(PlayerPrefs.GetString("LevelbClear") == "True")
				{
					if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.2f,Screen.width*0.15f,Screen.width*0.15f),string.Empty,skin.customStyles[3]))
					{
						audio.PlayOneShot(btnclickSound);
						if(bikeCount==1 || bikeCount==3 || bikeCount==5 || bikeCount==6 || bikeCount==7 || bikeCount==8 )
						{
							levelname = "knockout";
							async = Application.LoadLevelAsync (levelname);
							async.allowSceneActivation=false;
							loadingbar=true;
							level3 = true;
							PlayerPrefs.SetInt("Mission",3);
							PlayerPrefs.Save();
						}
						else if(bikeCount == 2 || bikeCount ==4 || bikeCount==9 || bikeCount==10)
						{
							levelname = "heavybikeGameNew";
							async = Application.LoadLevelAsync (levelname);
							async.allowSceneActivation=false;
							loadingbar=true;
							level3 = true;
							PlayerPrefs.SetInt("Mission",3);
							PlayerPrefs.Save();
						}
						objectiveMode = false;
						buttonclicked = false;
						manager.HideBanner();
					}
				}
				else{
					if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.2f,Screen.width*0.15f,Screen.width*0.15f),string.Empty,skin.customStyles[4]))
					{
						MonoBehaviour.print("level3 locked");
					}
				}
				
				if(PlayerPrefs.GetString("LevelcClear") == "True")
				{
					if(GUI.Button(new Rect(Screen.width*0.2f,Screen.height*0.525f,Screen.width*0.15f,Screen.width*0.15f),string.Empty,skin.customStyles[5]))
					{
						audio.PlayOneShot(btnclickSound);
						if(bikeCount==1 || bikeCount==3 || bikeCount==5 || bikeCount==6 || bikeCount==7 || bikeCount==8)
						{
							levelname = "knockout";
							async = Application.LoadLevelAsync (levelname);
							async.allowSceneActivation=false;
							loadingbar=true;
							level4 = true;
							PlayerPrefs.SetInt("Mission",4);
							PlayerPrefs.Save();
						}
						else if(bikeCount == 2 || bikeCount ==4 || bikeCount==9 || bikeCount==10)
						{
							levelname = "heavybikeGameNew";
							async = Application.LoadLevelAsync (levelname);
							async.allowSceneActivation=false;
							loadingbar=true;
							level4 = true;
							PlayerPrefs.SetInt("Mission",4);
							PlayerPrefs.Save();
						}
						objectiveMode = false;
						buttonclicked = false;
						manager.HideBanner();
					}
				}
				else{
					if(GUI.Button(new Rect(Screen.width*0.2f,Screen.height*0.525f,Screen.width*0.15f,Screen.width*0.15f),string.Empty,skin.customStyles[6]))
					{
						MonoBehaviour.print("level4 locked");
					}
				}
				
				if(PlayerPrefs.GetString("LeveldClear") == "True")
				{
					if(GUI.Button(new Rect(Screen.width*0.45f,Screen.height*0.525f,Screen.width*0.15f,Screen.width*0.15f),string.Empty,skin.customStyles[7]))
					{
						audio.PlayOneShot(btnclickSound);
						if(bikeCount==1 || bikeCount==3 || bikeCount==5 || bikeCount==6 || bikeCount==7 || bikeCount==8)
						{
							levelname = "knockout";
							async = Application.LoadLevelAsync (levelname);
							async.allowSceneActivation=false;
							loadingbar=true;
							level5 = true;
							PlayerPrefs.SetInt("Mission",5);
							PlayerPrefs.Save();
						}
						else if(bikeCount == 2 || bikeCount ==4 || bikeCount==9 || bikeCount==10)
					{
							levelname = "heavybikeGameNew";
							async = Application.LoadLevelAsync (levelname);
							async.allowSceneActivation=false;
							loadingbar=true;
							level5 = true;
							PlayerPrefs.SetInt("Mission",5);
							PlayerPrefs.Save();
						}
						objectiveMode = false;
						buttonclicked = false;
						manager.HideBanner();
					}
				}
				else{
					if(GUI.Button(new Rect(Screen.width*0.45f,Screen.height*0.525f,Screen.width*0.15f,Screen.width*0.15f),string.Empty,skin.customStyles[8]))
					{
						MonoBehaviour.print("level5 locked");
					}
				}
				
				if(PlayerPrefs.GetString("LeveleClear") == "True")
				{
					if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.525f,Screen.width*0.15f,Screen.width*0.15f),string.Empty,skin.customStyles[9]))
					{
						audio.PlayOneShot(btnclickSound);
						if(bikeCount==1 || bikeCount==3 || bikeCount==5 || bikeCount==6 || bikeCount==7 || bikeCount==8)
						{
							levelname = "knockout";
							async = Application.LoadLevelAsync (levelname);
							async.allowSceneActivation=false;
							loadingbar=true;
							level6 = true;
							PlayerPrefs.SetInt("Mission",6);
							PlayerPrefs.Save();
						}
						else if(bikeCount == 2 || bikeCount ==4 || bikeCount==9 || bikeCount==10)
					{
							levelname = "heavybikeGameNew";
							async = Application.LoadLevelAsync (levelname);
							async.allowSceneActivation=false;
							loadingbar=true;
							level6 = true;
							PlayerPrefs.SetInt("Mission",6);
							PlayerPrefs.Save();
						}
						objectiveMode = false;
						buttonclicked = false;
						manager.HideBanner();
					}
				}
				else{
					if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.525f,Screen.width*0.15f,Screen.width*0.15f),string.Empty,skin.customStyles[10]))
					{
							MonoBehaviour.print("level6 locked");
					}
				}
		}
		
		// Loading overlay: the filled bar's width is 25% of the screen times async.progress. With
		// activation held back, Unity stops progress at 0.9, so on a 1280 px screen the bar stops
		// at 288 of 320 px until ActivateScene runs.
		if(async!=null)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),transparent,ScaleMode.StretchToFill);	
			GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.6f,Screen.height*0.79f,Screen.width*0.25f,Screen.width*0.25f*122/507),loadingText);
			GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.6f,Screen.height*0.89f, Screen.width*0.25f,Screen.width*0.25f*72/853),emptyProgressBar);
			GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.595f,Screen.height*0.8904f,Screen.width*0.25f*async.progress,Screen.width*0.24f*51/828),fullProgressBar);
		}
		
		
		// After time mode is chosen while knockoutunlock has no stored value, an extra text
		// texture is drawn over the loading overlay.
		if(timemodeBtnClicked && PlayerPrefs.GetString("knockoutunlock") == string.Empty)
		{
			
			GUI.DrawTexture(new Rect(Screen.width*0.25f,Screen.height*0.3f,Screen.width*0.5f,Screen.width*0.5f*47/256),checkpointText);
		}
		
		
		// The else-if chain draws only the briefing of the lowest mission flag that is set. OnGUI
		// runs for every GUI event, so while async is set this schedules ActivateScene again on
		// each call, and the first one to fire after four seconds of scaled time lets the scene
		// switch.
		if(level1)
		{
			if(async!=null)
			{
				Invoke("ActivateScene",4f);
			}
			GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.1f,Screen.width*0.3f,Screen.width*0.3f*74/565),missionText);
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.2f,Screen.width*0.5f,Screen.width*0.5f*522/593),text1);
		}
		else if(level2)
		{
			if(async!=null)
			{
				Invoke("ActivateScene",4f);
			}
			GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.1f,Screen.width*0.3f,Screen.width*0.3f*74/565),missionText);
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.2f,Screen.width*0.5f,Screen.width*0.5f*522/593),text2);
		}
		else if(level3)
		{
			if(async!=null)
			{
				Invoke("ActivateScene",4f);
			}
			GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.1f,Screen.width*0.3f,Screen.width*0.3f*74/565),missionText);
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.19f,Screen.width*0.5f,Screen.width*0.5f*522/593),text3);
		}
		else if(level4)
		{
			if(async!=null)
			{
				Invoke("ActivateScene",4f);
			}
			GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.1f,Screen.width*0.3f,Screen.width*0.3f*74/565),missionText);
			// Briefing textures share the 593 by 522 aspect ratio but use slightly different
			// positions and widths per mission.
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.115f,Screen.width*0.5f,Screen.width*0.5f*522/593),text4);
		}
		else if(level5)
		{
			if(async!=null)
			{
				Invoke("ActivateScene",4f);
			}
			GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.1f,Screen.width*0.3f,Screen.width*0.3f*74/565),missionText);
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.18f,Screen.width*0.4f,Screen.width*0.4f*522/593),text5);
		}
		else if(level6)
		{
			if(async!=null)
			{
				Invoke("ActivateScene",4f);
			}
			GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.1f,Screen.width*0.3f,Screen.width*0.3f*74/565),missionText);
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.2f,Screen.width*0.37f,Screen.width*0.37f*522/593),text6);
		}
		
		
		// Main selection layer, drawn only when neither the chooser nor the grid is open and no
		// mission has been picked.
		if(!GameMode && !objectiveMode){   //here we ll draw main menu onGUI
				if(buttonclicked)
				{
				
				GUI.DrawTexture(new Rect(0,Screen.height*0.88f,Screen.width,Screen.width*106/1280),BgBar,ScaleMode.StretchToFill);
				
				// The saved textures are applied again on every OnGUI call, so an arrow press that
				// writes a new index to PlayerPrefs shows on the model straight away; the tables
				// match those in Start.
				if(bikeCount==1)
				{
					if(PlayerPrefs.GetInt("harleybike") == 1){
						harleyBike.transform.FindChild("bike_body").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("bike_t1");
					}else if(PlayerPrefs.GetInt("harleybike") == 2){
						harleyBike.transform.FindChild("bike_body").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("bike_t2");
					}else if(PlayerPrefs.GetInt("harleybike") == 3){
						harleyBike.transform.FindChild("bike_body").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("bike_t3");
					}else if(PlayerPrefs.GetInt("harleybike") == 4){
						harleyBike.transform.FindChild("bike_body").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("bike_t4");
					}else if(PlayerPrefs.GetInt("harleybike") == 5){
						harleyBike.transform.FindChild("bike_body").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("bike_t5");
					}
					
					
					if(PlayerPrefs.GetInt("harleybikerfat") == 1){
						harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t03");
					}else if(PlayerPrefs.GetInt("harleybikerfat") == 2){
						harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t05");
					}else if(PlayerPrefs.GetInt("harleybikerfat") == 3){
						harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t02");
					}else if(PlayerPrefs.GetInt("harleybikerfat") == 4){
						harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t06");
					}else if(PlayerPrefs.GetInt("harleybikerfat") == 5){
						harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t07");
					}else if(PlayerPrefs.GetInt("harleybikerfat") == 6){
						harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t09");
					}else if(PlayerPrefs.GetInt("harleybikerfat") == 7){
						harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t08");
					}else if(PlayerPrefs.GetInt("harleybikerfat") == 8){
						harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t04");
					}else if(PlayerPrefs.GetInt("harleybikerfat") == 9){
						harleyBike.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t01");
					}
				}
				
				if(bikeCount==2)
				{
					if(PlayerPrefs.GetInt("heavybike") == 1){
						heavyBike.transform.FindChild("bike_crb").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("crb97-t2");
					}else if(PlayerPrefs.GetInt("heavybike") == 2){
						heavyBike.transform.FindChild("bike_crb").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("crb97-t1");
					}else if(PlayerPrefs.GetInt("heavybike") == 3){
						heavyBike.transform.FindChild("bike_crb").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("hcbr-3");
					}else if(PlayerPrefs.GetInt("heavybike") == 4){
						heavyBike.transform.FindChild("bike_crb").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("hcbr-4");
					}else if(PlayerPrefs.GetInt("heavybike") == 5){
						heavyBike.transform.FindChild("bike_crb").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("hcbr-5");
					}
					
					
					if(PlayerPrefs.GetInt("heavybikerslim") == 1){
						heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t03");
					}else if(PlayerPrefs.GetInt("heavybikerslim") == 2){
						heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t05");
					}else if(PlayerPrefs.GetInt("heavybikerslim") == 3){
						heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t02");
					}else if(PlayerPrefs.GetInt("heavybikerslim") == 4){
						heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t06");
					}else if(PlayerPrefs.GetInt("heavybikerslim") == 5){
						heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t07");
					}else if(PlayerPrefs.GetInt("heavybikerslim") == 6){
						heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t08");
					}else if(PlayerPrefs.GetInt("heavybikerslim") == 7){
						heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t09");
					}else if(PlayerPrefs.GetInt("heavybikerslim") == 8){
						heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t04");
					}else if(PlayerPrefs.GetInt("heavybikerslim") == 9){
						heavyBike.transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load<Texture2D>("biker_t01");
					}
					
				}
				
				
				// Label font size tracks the width: on a 1280 px screen 2% is 25.6, which
				// Convert.ToInt32 rounds to 26.
				labels.fontSize = System.Convert.ToInt32(Screen.width*0.02f);
				
				// Leaves this screen for the mainMenu3 scene.
				if(GUI.Button(backBtnRect,string.Empty,back)){
					audio.PlayOneShot(btnclickSound);
					Application.LoadLevel("mainMenu3");
				}
				
				
				// With only two models, the next and back arrows both toggle bikeCount between 1
				// and 2; nextbtnBool and backbtnBool only record which arrow was pressed.
				if(nextAvailable && GUI.Button(nextRect,string.Empty,nextBtn))
				{
					audio.PlayOneShot(btnclickSound);
					nextbtnBool = true;
					backbtnBool = false;
					if(bikeCount == 1)
					{
						bikeCount = 2;
					}
					else if(bikeCount == 2)
					{
						bikeCount = 1;
					}
				}
				
				if(backAvailable && GUI.Button(backRect,string.Empty,backBtn))
				{
					audio.PlayOneShot(btnclickSound);
					nextbtnBool = false;
					backbtnBool = true;
					if(bikeCount == 1)
					{
						bikeCount = 2;
					}
					else if(bikeCount == 2)
					{
						bikeCount = 1;
					}
				}
				
				// Steps the biker skin forward: 1→2 and so on up to 9→1, with 10 also wrapping to
				// 1. The new index is saved at once under the key of the current bike, and the
				// reapply code above turns it into a texture; for example 9 on bike 2 becomes 1
				// and shows biker_t03.
				if(bikerNext && GUI.Button(bikerNextRect,string.Empty,bikerNextBtn))
				{
					audio.PlayOneShot(btnclickSound);
					nextbtnBool = true;
					backbtnBool = false;
					
					if(skinCount==1)
					{
						skinCount=2;
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",2);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",2);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==2)
					{
						skinCount=3;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",3);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",3);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==3)
					{
						skinCount=4;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",4);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",4);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==4)
					{
						skinCount=5;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",5);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",5);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==5)
					{
						skinCount=6;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",6);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",6);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==6)
					{
						skinCount=7;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",7);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",7);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==7)
					{
						skinCount=8;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",8);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",8);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==8)
					{
						skinCount=9;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",9);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",9);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==9)
					{
						skinCount=1;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",1);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",1);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==10)
					{
						skinCount=1;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",1);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",1);
								PlayerPrefs.Save();
							}
					}
				}
				
				// Steps the biker skin backward: 1 wraps to 9, any other value n becomes n−1, and
				// 10 becomes 9, saving the result under the current bike's key.
				if(bikerBack && GUI.Button(bikerBackRect,string.Empty,bikerBackBtn))
				{
					audio.PlayOneShot(btnclickSound);
					nextbtnBool = true;
					backbtnBool = false;
					if(skinCount==1)
					{
						skinCount=9;
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",9);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",9);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==2)
					{
						skinCount=1;
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",1);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",1);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==3)
					{
						skinCount=2;
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",2);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",2);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==4)
					{
						skinCount=3;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",3);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",3);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==5)
					{
						skinCount=4;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",4);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",4);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==6)
					{
						skinCount=5;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",5);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",5);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==7)
					{
						skinCount=6;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",6);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",6);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==8)
					{
						skinCount=7;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",7);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",7);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==9)
					{
						skinCount=8;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",8);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",8);
								PlayerPrefs.Save();
							}
					}
					else if(skinCount==10)
					{
						skinCount=9;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybikerfat",9);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybikerslim",9);
								PlayerPrefs.Save();
							}
					}
				}
				
				// The bike skin arrows reuse the bikerNext and bikerBack flags and the biker arrow
				// styles, but sit at bikenextrect and bikebackrect lower on the screen. Forward
				// steps 1 to 5 then wrap to 1, with 6 also going to 1.
				if(bikerNext && GUI.Button(bikenextrect,string.Empty,bikerNextBtn))
				{
					audio.PlayOneShot(btnclickSound);
					nextbtnBool = true;
					backbtnBool = false;
					
					if(bikeskinCount==1)
					{
						bikeskinCount=2;
						 if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybike",2);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybike",2);
								PlayerPrefs.Save();
							}
					}
					else if(bikeskinCount==2)
					{
						bikeskinCount=3;
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybike",3);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybike",3);
								PlayerPrefs.Save();
							}
					}
					else if(bikeskinCount==3)
					{
						bikeskinCount=4;
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybike",4);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybike",4);
								PlayerPrefs.Save();
							}
					}
					else if(bikeskinCount==4)
					{
						bikeskinCount=5;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybike",5);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybike",5);
								PlayerPrefs.Save();
							}
						
					}
					else if(bikeskinCount==5)
					{
						bikeskinCount=1;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybike",1);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybike",1);
								PlayerPrefs.Save();
							}
					}
					else if(bikeskinCount==6)
					{
						bikeskinCount=1;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybike",1);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybike",1);
								PlayerPrefs.Save();
							}
					}
				}
				
				// Steps the bike skin backward: 1 wraps to 5, any other value n becomes n−1, and 6
				// becomes 5.
				if(bikerBack && GUI.Button(bikebackrect,string.Empty,bikerBackBtn))
				{
					audio.PlayOneShot(btnclickSound);
					nextbtnBool = true;
					backbtnBool = false;
					if(bikeskinCount==1)
					{
						bikeskinCount=5;
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybike",5);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybike",5);
								PlayerPrefs.Save();
							}
					}
					else if(bikeskinCount==2)
					{
						bikeskinCount=1;
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybike",1);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybike",1);
								PlayerPrefs.Save();
							}
					}
					else if(bikeskinCount==3)
					{
						bikeskinCount=2;
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybike",2);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybike",2);
								PlayerPrefs.Save();
							}
					}
					else if(bikeskinCount==4)
					{
						bikeskinCount=3;
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybike",3);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybike",3);
								PlayerPrefs.Save();
							}
					}
					else if(bikeskinCount==5)
					{
						bikeskinCount=4;
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybike",4);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybike",4);
								PlayerPrefs.Save();
							}
					}
					else if(bikeskinCount==6)
					{
						bikeskinCount=5;
						
						if(bikeCount == 1){
								PlayerPrefs.SetInt("harleybike",5);
								PlayerPrefs.Save();
							}else if(bikeCount == 2){
								PlayerPrefs.SetInt("heavybike",5);
								PlayerPrefs.Save();
							}
					}
				}
				
				
				// Play only opens the mode chooser; the scene load starts when a mode or mission
				// is picked there.
				if(playmode && GUI.Button(playBtn,string.Empty,play))
				{
					audio.PlayOneShot(btnclickSound);
						GameMode = true;
				}
		}
		}
	}
	
	
	
	
	
	IEnumerator LoadALevel (string levelname)
	{
		
		async = Application.LoadLevelAsync (levelname);
		
		yield return async;
		
	}
	/// <summary>
	/// Called by name through Invoke from OnGUI, so its name must match that string. It is only
	/// scheduled while async is set, and it lets a load started with activation held back switch to
	/// the new scene.
	/// </summary>
	public void ActivateScene()
	{
		async.allowSceneActivation=true;
	}
}
