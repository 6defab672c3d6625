/*
 * Draws the race HUD and the pause, game-over and level-complete dialogs with Unity's
 * immediate-mode GUI, switching on the shared gameMode string. Start reads the saved level and
 * sound setting and lays out each rectangle as a fraction of the screen size. OnGUI draws the
 * screen for the current mode and handles its buttons, while Update enlarges pressed buttons,
 * pulses the ad button and lets Escape toggle pause. Gameplay state is read from tallguyControls
 * static fields, and every dialog exit writes cash, score and level to PlayerPrefs before loading
 * a scene. Pausing sets Time.timeScale to 0, mutes the listener when sound is on and shows
 * interstitials once per pause.
 */
using UnityEngine;

public class graphicsStyle : MonoBehaviour {
	
	
	public GUIStyle menuStyle = new GUIStyle();
	public GUIStyle labels;
	public GUIStyle pauseStyle;
	public GUIStyle nextStyle;
	public GUIStyle resumeStyle;
	public GUIStyle newGameStyle;
	public GUIStyle retryStyle;
	public GUIStyle replayStyle;
	public Texture2D lapclearDialog;
	/// <summary>
	/// showPauseAd, showGameoverAd and showLevelcompleteAd mark which dialog's promo strip is on
	/// screen; Update tests them in that order to choose the link a tap on addtextureRect opens.
	/// </summary>
	bool showPauseAd = false;
	bool showGameoverAd = false;
	bool showLevelcompleteAd = false;
	
	public Texture2D levelclearDialog;
	public Texture2D scoreDisplay;
	public Texture2D positionDisplay;
	public AudioClip deathSound;
	public Texture2D pauseDialogue;
	public Texture2D gamebar;
	public Texture2D overDialogue;
	/// <summary>
	/// playonce lets the death sound play a single time per scene, even though OnGUI sees isdead on
	/// every call after death.
	/// </summary>
	bool playonce;
	/// <summary>
	/// pauseadd stays true until the interstitials have been shown for the current pause; each exit
	/// from Pause sets it back so the next pause shows them again.
	/// </summary>
	bool pauseadd;
	bool charboostonce;
	Rect dpGrp;
	Rect timePos;
	Rect coinGPos,pausePosBtn;
	public static Rect pausePos;
	Rect grpRect;
	Rect pauseDialoguePos;
	Rect resumePos,menuPos,pausenewGamePos,pausemenuPos,
		newGamePos;
	/// <summary>
	/// scoreOnce limits the final-level bonus to one award, because OnGUI runs many times per frame
	/// while that dialog stays open.
	/// </summary>
	bool scoreOnce;
	bool gameoveronce;
	Rect addtextureRect;
	
	
	/// <summary>
	/// Level read from the "KnockOutLevel" key in Start; it picks totalOpp and decides whether
	/// LevelComplete offers a Next button.
	/// </summary>
	int klevel=1;
	float w,h;
	int cashDifference;
	AdsManager manager = AdsManager.SharedObject();
	bool isDeathAds = true;
	/// <summary>
	/// Holds "Idle", "Pause", "GameOver" or "LevelComplete"; OnGUI's default case turns any other
	/// value into Idle. No code here assigns LevelComplete; being public static, it can be set from
	/// other classes.
	/// </summary>
	public static string gameMode;
	
	
	private AudioSource audioSource;
	Rect levelclearMenu,levelclearRestart;
	
	public Texture2D pauseaddtexture;
	public Texture2D gameoveraddtexture;
	public Texture2D leveladdtexture;
	public GUIStyle pauseaddbutton;
	public GUIStyle gameoveraddbutton;
	public GUIStyle leveladdbutton;
	
	
	bool gameOverAd,levelCompleteAdd;
	AudioClip click;
	/// <summary>
	/// True while any dialog is up; Update times the ad-button pulse only while it is set.
	/// </summary>
	bool ispaused;
	
	/// <summary>
	/// Resets the per-scene flags, reads the level and sound settings, and computes every layout
	/// rectangle once from the screen size at scene start.
	/// </summary>
	void Start() {
		showPauseAd = false;
		showGameoverAd = false;
		showLevelcompleteAd = false;
		pauseadd = true;
		scoreOnce=true;
		ispaused=false;
		manager.HideBanner() ;
		
		// When the key is absent GetInt gives 0, which matches none of the branches below, so
		// totalOpp keeps the value set in the Inspector.
		klevel=PlayerPrefs.GetInt("KnockOutLevel");   
		
		// Higher levels mean fewer opponents: level 1 races against 6, and each level drops one,
		// down to 2 at level 5.
		if (klevel == 1) {
			totalOpp = 6;
		}
		if (klevel == 2) {
			totalOpp = 5;
		}
		if (klevel == 3) {
			totalOpp = 4;
		}
		if (klevel == 4) {
			totalOpp = 3;		
		}
		if (klevel == 5) {
			totalOpp = 2;
		}
		
		
		gameoveronce=true;
		playonce=true;
		gameOverAd = true;
		levelCompleteAdd = true;
		charboostonce=true;
		
		// Seeds the unscaled clock that Update uses to time the ad-button pulse while timeScale is
		// 0.
		_lastframetime=Time.realtimeSinceStartup;
		
		// A SoundOff value of 0 means sound is on; any other value pauses this object's
		// AudioSource.
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audioSource = (AudioSource)GetComponent(typeof(AudioSource));
			audio.playOnAwake = true;
		}
		else {
			audio.Pause ();
		}
		// timeScale is global and survives scene loads, so it is set back to 1 in case the
		// previous scene was left frozen.
		Time.timeScale=1;	
		
		gameMode="Idle";
		w=Screen.width;
		h=Screen.height;
		
		labels.normal.textColor =new Color( 0.78431374f,0.9019608f,1,1);
		
		// At 1280x720 this gives 720/24 = 30, but OnGUI's Idle case overrides it with 0.025 of the
		// width, 32 at that size.
		labels.fontSize = GetFontSize (24);
		labels.fontStyle = FontStyle.Bold;
		
		
		
		
		// The ad button and both of its pulse sizes keep a 200:67 width-to-height ratio;
		// biggerRect is 0.02 of the width wider and starts 0.01 further left, so it grows around
		// the same centre, 0.72+0.06 = 0.71+0.07 = 0.78.
		pauseaddbuttonRect=new Rect(Screen.width*0.72f, Screen.height*0.016f,Screen.width*0.12f, Screen.width*0.12f*67/200);
		biggerRect=new Rect(Screen.width*0.71f, Screen.height*0.008f,Screen.width*0.14f,Screen.width*0.14f*67/200);
		smallerRect=new Rect(Screen.width*0.72f, Screen.height*0.016f,Screen.width*0.12f, Screen.width*0.12f*67/200);
		
		dpGrp=new Rect(w*0.02f,h*0.02f,w*0.5f,w*0.5f);		
		
		
		pausePos=new Rect(Screen.width*0.78f,10,Screen.width*0.1f,Screen.width*0.1f);
		pausePosBtn=new Rect(Screen.width*0.93f,Screen.height*0.04f,Screen.width*0.05f,Screen.width*0.05f);
		grpRect=new Rect(0,0,w,h);
		// Centres a dialog 0.8 of the width wide with a 1020:452 ratio; at 1280x720 that is 1024
		// by about 453.8, placed at x 128 and y about 133.1.
		pauseDialoguePos=new Rect((Screen.width-Screen.width*0.8f)/2,(Screen.height-Screen.width*0.8f*452/1020)/2, Screen.width*0.8f,Screen.width*0.8f*452/1020);
		// Every dialog button is 0.2 of the width with a 275:75 ratio and is drawn inside the
		// full-screen group, so these coordinates are also screen coordinates, which Update relies
		// on when testing touches.
		resumePos=new Rect(grpRect.width*0.63f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
		pausenewGamePos=new Rect(grpRect.width*0.17f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
		pausemenuPos=new Rect(grpRect.width*0.4f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
		
		menuPos=new Rect(grpRect.width*0.55f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
		
		newGamePos=new Rect(grpRect.width*0.25f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
		
		// The promo strip across the top, centred from 0.125 to 0.875 of the width with a 1024:80
		// ratio; the dialogs draw into it and Update tests taps against it.
		addtextureRect=new Rect(Screen.width*0.125f, 0,Screen.width*0.75f,Screen.width*0.75f*80/1024);
		levelclearRestart=new Rect(grpRect.width*0.45f,grpRect.height*0.65f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
		levelclearMenu=new Rect(grpRect.width*0.68f,grpRect.height*0.65f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
		}
		
	}
	
	
	/// <summary>
	/// Unity calls this several times per frame; each call redraws the whole screen for the current
	/// gameMode and reacts to button clicks within that same call.
	/// </summary>
	void OnGUI() {			
		
		if (tallguyControls.isdead) 
		{ 
			
			// Once the rider is dead, the death sound plays once and gameoverstatus is scheduled
			// two seconds later on scaled time, after which it freezes the game in GameOver.
			if (playonce) {
				audio.PlayOneShot(deathSound);
				playonce = false;
			}
			Invoke("gameoverstatus", 2.0f); 
		}
		
		switch (gameMode) {
			
			case "Idle":{
				if(!tallguyControls.isdead){
					
					// The HUD is shown only while alive; once dead, Idle draws nothing until
					// gameoverstatus switches the mode.
					GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
					GUI.DrawTexture(new Rect(Screen.width*0.15f ,0,Screen.width*0.7f,Screen.width*0.07f), gamebar);
					labels.fontSize = System.Convert.ToInt32(Screen.width*0.025f);
					// The pause button appears only after the race has started, the same condition
					// Update puts on Escape.
					if(tallguyControls.startGame){
						if (GUI.Button(pausePosBtn ,string.Empty,pauseStyle)) {
							// Interstitials are requested on the first pause only, until a resume
							// or exit clears pauseadd.
							if(pauseadd){
								manager.ShowChartboostInterstitial();
								manager.ShowAdmobInterstitial();
								pauseadd=false;
							}
							manager.ShowBanner();
							Time.timeScale=0;
							gameMode = "Pause";
							if (PlayerPrefs.GetInt ("SoundOff") == 0) {
								AudioListener.volume=0;
							}
						}
						
						// The speed readout is the rigidbody's speed times 1.5, so 20 units per
						// second shows 30; the object to read is chosen from the scene name, and 0
						// is shown if the name matches neither.
						float velocity=0;
						if (Application.loadedLevelName.Contains ("heavyBike")) {
							velocity = ((GameObject.Find ("Player").transform).rigidbody.velocity).magnitude * 1.5f;
							
						} else if (Application.loadedLevelName.Contains ("scene")) {
							velocity = ((GameObject.Find ("Fatguy-on-harley_animated-FBX 1").transform).rigidbody.velocity).magnitude * 1.5f;
							
						}
						
						GUI.Label(new Rect(Screen.width*0.48f,Screen.height*0.047f,dpGrp.width*0.13f,dpGrp.width*0.13f),(int)velocity+string.Empty,labels);
						GUI.Label(new Rect(Screen.width*0.59f,Screen.height*0.048f,dpGrp.width*0.1f,dpGrp.width*0.1f),(int)tallguyControls.distance+" m",labels);
						
					}
					// The score label is drawn even before the race starts.
					string drivenbtn=tallguyControls.score.ToString();
					
					labels.fontSize = System.Convert.ToInt32(Screen.width*0.025f);
					
					
					GUI.Label(new Rect(Screen.width*0.38f,Screen.height*0.048f,dpGrp.width*0.1f,dpGrp.width*0.1f),drivenbtn,labels);
					
					GUI.EndGroup();
				}
				break;					
			}
			// The pause flags and the zero timeScale are set again on every call, which also
			// covers a pause entered through Escape in Update.
			case "Pause": {
				GUI.DrawTexture(addtextureRect,pauseaddtexture);
				if(GUI.Button(pauseaddbuttonRect,string.Empty,pauseaddbutton)){
					
				}
				ispaused=true;
				showPauseAd = true;
				Time.timeScale = 0;				
				GUI.BeginGroup(grpRect);
				GUI.DrawTexture(pauseDialoguePos,pauseDialogue);
				
				// Resume undoes what the pause did: hides all ads, restores timeScale and volume,
				// and allows the interstitials again for the next pause.
				if (GUI.Button(resumePos,string.Empty,resumeStyle)) {
					ispaused=false;
					manager.HideBanner() ;
					manager.HideAdmobInterstitial();
					manager.HideChartboostInterstitial();
					showPauseAd = false;
					gameMode = "Idle";
					Time.timeScale=1;
					pauseadd=true;
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume=1;
					}
				}
				// Leaving for the main menu copies score into cash and saves it, then resets the
				// level to 1 and the score to 0; timeScale is restored because it carries into the
				// loaded scene.
				if (GUI.Button(pausemenuPos,string.Empty,menuStyle)) {
					ispaused=false;
					tallguyControls.cash = tallguyControls.score;
					PlayerPrefs.SetInt("cash", tallguyControls.cash);
					PlayerPrefs.Save();
					showPauseAd = false;
					manager.HideAdmobInterstitial();
					manager.HideChartboostInterstitial();
					manager.HideBanner();
					pauseadd=true;
					PlayerPrefs.SetInt("KnockOutLevel",1);
					PlayerPrefs.SetInt("score",0);
					Application.LoadLevel("mainMenu3");
					Time.timeScale=1;
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume=1;
					}
				}
				
				
				// New game reloads the current scene with the same resets as the menu exit, so the
				// race restarts at level 1.
				if (GUI.Button(pausenewGamePos,string.Empty,newGameStyle)) {
					
					ispaused=false;
					showPauseAd = false;
					manager.HideBanner() ;
					manager.HideAdmobInterstitial();
					manager.HideChartboostInterstitial();
					pauseadd=true;
					tallguyControls.cash= tallguyControls.score;
					PlayerPrefs.SetInt("cash", tallguyControls.cash);
					PlayerPrefs.Save();
					Application.LoadLevel(Application.loadedLevel);
					PlayerPrefs.SetInt("score",0);
					PlayerPrefs.SetInt("KnockOutLevel",1);
					Time.timeScale=1;
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume=1;
					}
				}
				GUI.EndGroup();
				
				
				break;
			}
			// Game-over dialog: freezes time, shows the banner, mutes when sound is on, and shows
			// the final score and race position.
			case "GameOver": {
				ispaused=true;
				showGameoverAd = true;
				
				
				GUI.DrawTexture(addtextureRect,gameoveraddtexture);
				if(GUI.Button(pauseaddbuttonRect,string.Empty,gameoveraddbutton)){
					
				}
				manager.ShowBanner();
				if (gameOverAd) {
					
					gameOverAd = false;
				}
				
				Time.timeScale =0;	
				
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					AudioListener.volume=0;
				}
				GUI.BeginGroup(grpRect);
				GUI.DrawTexture(pauseDialoguePos,overDialogue);
				labels.fontStyle = FontStyle.Bold;
				GUI.DrawTexture(new Rect(Screen.width*0.27f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f*32/122), scoreDisplay);				
				GUI.Label(new Rect(Screen.width*0.39f,
								   Screen.height*0.4f,
								   Screen.width*0.1f,
								   Screen.width*0.1f),
						  tallguyControls.score.ToString(),labels);
				// The position text is position/totalOpp, for example 3/6 at level 1; the rider
				// object is picked by scene name, and if neither name matches the label gets null.
				string posNum=null;
				if(Application.loadedLevelName.Contains("scene")){
					
					posNum= GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position+"/"+totalOpp;
					
				}
				else if(Application.loadedLevelName.Contains("heavyBike")){
					posNum= GameObject.Find("Player").GetComponent<Common>().position+"/"+totalOpp;
					
				}
				
				labels.fontSize = System.Convert.ToInt32(Screen.width*0.03f);
				GUI.DrawTexture(new Rect(Screen.width*0.55f,
										 Screen.height*0.4f,
										 Screen.width*0.1f,
										 Screen.width*0.1f*32/150), positionDisplay);				
				GUI.Label(new Rect(Screen.width*0.68f,
								   Screen.height*0.4f,
								   Screen.width*0.1f,
								   Screen.width*0.1f),
						  posNum,labels);
				
				
				// Besides the usual resets, the menu exit from game over also zeroes the saved
				// cashDifference.
				if (GUI.Button(menuPos,string.Empty,menuStyle)) {
					manager.HideBanner() ;
					ispaused=false;
					showGameoverAd = false;
					tallguyControls.cash = tallguyControls.score;
					PlayerPrefs.SetInt("cash", tallguyControls.cash);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("KnockOutLevel",1);
					
					PlayerPrefs.SetInt("score",0);
					
					PlayerPrefs.SetInt("cashDifference",0);
					Application.LoadLevel("mainMenu3");
					
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume=1;
					}
				}
				// Retry reloads the current scene at level 1 with the saved score at 0.
				if (GUI.Button(newGamePos,string.Empty,retryStyle)) {
					ispaused=false;
					showGameoverAd = false;
					manager.HideBanner() ;
					tallguyControls.cash = tallguyControls.score;
					PlayerPrefs.SetInt("cash", tallguyControls.cash);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("KnockOutLevel",1);
					
					PlayerPrefs.SetInt("score",0);
					Application.LoadLevel(Application.loadedLevel);
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume=1;
					}
				}
				GUI.EndGroup();
				break;
			}
			
			// Level-complete dialog, frozen and with the banner shown, as in game over.
			case "LevelComplete" :{
				ispaused=true;
				
				showLevelcompleteAd = true;
				GUI.DrawTexture(addtextureRect,leveladdtexture);
				if(GUI.Button(pauseaddbuttonRect,string.Empty,leveladdbutton)){}
				Time.timeScale=0;
				manager.ShowBanner();
				
				if (levelCompleteAdd) {
					
					levelCompleteAdd = false;
				}
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					AudioListener.volume=0;
				}
				GUI.BeginGroup(grpRect);
				
				// Levels 1 to 4 get the lap-clear dialog with Menu, Replay and Next; level 5 and
				// above get the final dialog with only Menu and Restart.
				if(klevel<=4){
					
					GUI.DrawTexture(pauseDialoguePos,lapclearDialog);
					labels.fontStyle = FontStyle.Bold;
					GUI.DrawTexture(new Rect(Screen.width*0.27f,
											 Screen.height*0.4f,
											 Screen.width*0.1f,
											 Screen.width*0.1f*30/105), scoreDisplay);				
					GUI.Label(new Rect(Screen.width*0.39f,
									   Screen.height*0.4f,
									   Screen.width*0.1f,
									   Screen.width*0.1f),
							  tallguyControls.score.ToString(),labels);
					string posNum1=null;
					if(Application.loadedLevelName.Contains("scene")){
						posNum1= GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position+"/"+totalOpp;
						
					}
					else if(Application.loadedLevelName.Contains("heavyBike")){
						posNum1= GameObject.Find("Player").GetComponent<Common>().position+"/"+totalOpp;
						
					}
					
					labels.fontSize = System.Convert.ToInt32(Screen.width*0.03f);
					GUI.DrawTexture(new Rect(Screen.width*0.55f,
											 Screen.height*0.4f,
											 Screen.width*0.1f,
											 Screen.width*0.1f*32/150), positionDisplay);				
					GUI.Label(new Rect(Screen.width*0.68f,
									   Screen.height*0.4f,
									   Screen.width*0.1f,
									   Screen.width*0.1f),
							  posNum1,labels);
					
					
					
					if (GUI.Button(pausemenuPos,string.Empty,menuStyle)) {
						manager.HideBanner();
						showLevelcompleteAd = false;
						ispaused=false;
						tallguyControls.cash = tallguyControls.score;
						PlayerPrefs.SetInt("cash", tallguyControls.cash);
						PlayerPrefs.Save();
						PlayerPrefs.SetInt("score",0);
						Time.timeScale =0;	
						PlayerPrefs.SetInt("KnockOutLevel",1);
						Application.LoadLevel("mainMenu3");
						
						if (PlayerPrefs.GetInt ("SoundOff") == 0) {
							AudioListener.volume=1;
						}
					}
					if (GUI.Button(pausenewGamePos,string.Empty,replayStyle)) {
						ispaused=false;
						
						showLevelcompleteAd = false;
						
						tallguyControls.cash = tallguyControls.score;
						PlayerPrefs.SetInt("cash", tallguyControls.cash);
						PlayerPrefs.Save();
						manager.HideBanner();
						manager.HideAdmobInterstitial();
						PlayerPrefs.SetInt("KnockOutLevel",1);
						
						PlayerPrefs.SetInt("score",0);
						Application.LoadLevel(Application.loadedLevel);
						Time.timeScale =1;
						
						if (PlayerPrefs.GetInt ("SoundOff") == 0) {
							AudioListener.volume=1;
						}
					}
					// Next stores klevel+1 and reloads the same scene, so Start reads the new
					// level; clearing level 2 starts level 3 with totalOpp 4. Unlike the other
					// exits, the saved score is not zeroed here.
					if (GUI.Button(resumePos,string.Empty,nextStyle)) {
						manager.HideBanner() ;
						showLevelcompleteAd = false;
						tallguyControls.cash = tallguyControls.score;
						PlayerPrefs.SetInt("cash", tallguyControls.cash);
						ispaused=false;	
						Time.timeScale =0;					
						Application.LoadLevel(Application.loadedLevel);	
						PlayerPrefs.SetInt("KnockOutLevel",klevel+1);
						if (PlayerPrefs.GetInt ("SoundOff") == 0) {
							AudioListener.volume=1;
						}
					}						
				}else{
					
					// The final dialog places its score row lower, at 0.55 of the height, while
					// the position row stays at 0.4.
					GUI.DrawTexture(pauseDialoguePos,levelclearDialog);
					labels.fontStyle = FontStyle.Bold;
					labels.fontStyle = FontStyle.Bold;
					GUI.DrawTexture(new Rect(Screen.width*0.27f,Screen.height*0.55f,Screen.width*0.1f,Screen.width*0.1f*30/105), scoreDisplay);				
					GUI.Label(new Rect(Screen.width*0.39f,
									   Screen.height*0.55f,
									   Screen.width*0.1f,
									   Screen.width*0.1f),
							  tallguyControls.score.ToString(),labels);
					string posNum2=null;
					if(Application.loadedLevelName.Contains("scene")){
						posNum2= GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position+"/"+totalOpp;
						
					}
					else if(Application.loadedLevelName.Contains("heavyBike")){
						posNum2= GameObject.Find("Player").GetComponent<Common>().position+"/"+totalOpp;
						
					}
					
					labels.fontSize = System.Convert.ToInt32(Screen.width*0.03f);
					GUI.DrawTexture(new Rect(Screen.width*0.55f,
											 Screen.height*0.4f,
											 Screen.width*0.1f,
											 Screen.width*0.1f*32/150), positionDisplay);				
					GUI.Label(new Rect(Screen.width*0.68f,
									   Screen.height*0.4f,
									   Screen.width*0.1f,
									   Screen.width*0.1f),
							  posNum2,labels);
					Time.timeScale =0;	
					// Adds a 1000-point bonus for clearing the last level, once per scene.
					if(scoreOnce)
					{
						tallguyControls.score+=1000;
						scoreOnce=false;
					}
					
					// Saves the score as the new high score when it beats tallguyControls.high;
					// this check runs on every GUI call while the dialog is open.
					if (tallguyControls.score > tallguyControls.high)
					{
						PlayerPrefs.SetInt("high", tallguyControls.score);
						PlayerPrefs.Save();
					}
					// The final dialog's Menu and Restart buttons act like their lap-clear
					// counterparts but use their own rectangles, lower on the screen.
					if (GUI.Button(levelclearMenu,string.Empty,menuStyle)) {
						ispaused=false;
						showLevelcompleteAd = false;
						manager.HideBanner();
						tallguyControls.cash = tallguyControls.score;
						PlayerPrefs.SetInt("cash", tallguyControls.cash);
						PlayerPrefs.Save();
						PlayerPrefs.SetInt("score",0);
						Time.timeScale =0;	
						PlayerPrefs.SetInt("KnockOutLevel",1);
						Application.LoadLevel("mainMenu3");
						
						if (PlayerPrefs.GetInt ("SoundOff") == 0) {
							AudioListener.volume=1;
						}
					}
					if (GUI.Button(levelclearRestart,string.Empty,replayStyle)) {
						ispaused=false;
						
						showLevelcompleteAd = false;
						
						tallguyControls.cash = tallguyControls.score;
						PlayerPrefs.SetInt("cash", tallguyControls.cash);
						PlayerPrefs.Save();
						manager.HideBanner();
						manager.HideAdmobInterstitial();
						PlayerPrefs.SetInt("KnockOutLevel",1);
						
						PlayerPrefs.SetInt("score",0);
						Application.LoadLevel(Application.loadedLevel);
						Time.timeScale =1;
						
						if (PlayerPrefs.GetInt ("SoundOff") == 0) {
							AudioListener.volume=1;
						}
					}
				}
				GUI.EndGroup();
				break;
			}			
			// Recovers from an unknown mode string by falling back to the HUD.
			default:{
				gameMode = "Idle";
				break;
			}
		}		
	}
	/// <summary>
	/// Chooses which size reset1 picks next; it flips on every call.
	/// </summary>
	bool resize=false;
	public int totalOpp;
	int timeLeft;
	int a;
	
	/// <summary>
	/// Current ad-button rectangle, swapped between smallerRect and biggerRect by reset1 and used
	/// by all three dialogs.
	/// </summary>
	Rect pauseaddbuttonRect;
	Rect smallerRect;
	Rect biggerRect;
	
	/// <summary>
	/// Alternates the ad button between its two sizes, producing the pulse; Update calls it through
	/// Invoke with no delay.
	/// </summary>
	void reset1(){
		if(resize){
			
			pauseaddbuttonRect=biggerRect;
			resize=false;
		}else{
			
			pauseaddbuttonRect=smallerRect;
			resize=true;
		}
		
	}	
	/// <summary>
	/// Real time between paused frames, measured with realtimeSinceStartup because Time.deltaTime
	/// is 0 while timeScale is 0.
	/// </summary>
	public static float deltaTime;
	static float _lastframetime;
	float adder;
	
	
	bool invoking;
	void Update(){
		
		// _lastframetime is advanced only while paused, so the first paused frame measures back to
		// the last paused frame or to Start, and the first size flip can happen at once.
		if(ispaused){
			deltaTime=Time.realtimeSinceStartup-_lastframetime;
			_lastframetime=Time.realtimeSinceStartup;
			adder+=deltaTime;
			
			// Every half second of real time the button changes size, so it completes one
			// grow-and-shrink cycle per second.
			if(adder>0.5f){
				
				Invoke("reset1",0);
				adder=0;
			}
			
		}
		// Gives visual press feedback: a button under a held finger is drawn 0.02 of the width
		// larger and 0.01 up and left, and a lifted or cancelled touch puts every button back.
		foreach (Touch touch in Input.touches)			
		{			
			if (touch.phase != TouchPhase.Ended &&
				touch.phase != TouchPhase.Canceled)
			{
				// Input measures y from the bottom and GUI from the top, so at a height of 720 a
				// touch at y 700 becomes GUI y 20.
				Vector2 v=new Vector2(touch.position.x,Screen.height-touch.position.y);
				// Pressed, the resume button goes from x 0.63, width 0.2 to x 0.62, width 0.22,
				// keeping its centre at 0.73 of the width.
				if(resumePos.Contains(v)){
					resumePos=new Rect(grpRect.width*0.62f,grpRect.height*0.49f,grpRect.width*0.22f,grpRect.width*0.22f*75/275);
					
				}else{
					resumePos=new Rect(grpRect.width*0.63f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
					
				}
				
				
				
				// Only the Began phase opens a link, so a finger held on the strip opens one page,
				// chosen by whichever dialog's ad flag is set.
				if(addtextureRect.Contains(v) && touch.phase == TouchPhase.Began){
					if(showPauseAd){
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stealth.sniper");
					}else if(showGameoverAd){
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.galaxy.jump");
					}else if(showLevelcompleteAd){
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.car.race");
					}
				}
				if(pausemenuPos.Contains(v)){
					pausemenuPos=new Rect(grpRect.width*0.39f,grpRect.height*0.49f,grpRect.width*0.22f,grpRect.width*0.22f*75/275);
					
				}else{
					pausemenuPos=new Rect(grpRect.width*0.4f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
					
				}
				
				if(levelclearMenu.Contains(v)){
					levelclearMenu=new Rect(grpRect.width*0.67f,grpRect.height*0.64f,grpRect.width*0.22f,grpRect.width*0.22f*75/275);
					
				}else{
					levelclearMenu=new Rect(grpRect.width*0.68f,grpRect.height*0.65f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
					
				}
				
				if(pausenewGamePos.Contains(v)){
					
					
					pausenewGamePos=new Rect(grpRect.width*0.16f,grpRect.height*0.49f,grpRect.width*0.22f,grpRect.width*0.22f*75/275);
				}else{
					
					pausenewGamePos=new Rect(grpRect.width*0.17f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
				}
				
				if(levelclearRestart.Contains(v)){
					levelclearRestart=new Rect(grpRect.width*0.44f,grpRect.height*0.64f,grpRect.width*0.22f,grpRect.width*0.22f*75/275);
				}else{
					levelclearRestart=new Rect(grpRect.width*0.45f,grpRect.height*0.65f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
					
				}
				
				if(menuPos.Contains(v)){
					menuPos=new Rect(grpRect.width*0.54f,grpRect.height*0.49f,grpRect.width*0.22f,grpRect.width*0.22f*75/275);
					
				}else{
					menuPos=new Rect(grpRect.width*0.55f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
					
				}
				
				if(newGamePos.Contains(v)){
					newGamePos=new Rect(grpRect.width*0.24f,grpRect.height*0.49f,grpRect.width*0.22f,grpRect.width*0.22f*75/275);
				}else{
					newGamePos=new Rect(grpRect.width*0.25f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
				}
				if(pausePos.Contains(v)){
					
					pausePos=new Rect(Screen.width*0.86f,9,Screen.width*0.12f,Screen.width*0.12f);
				}else{
					
					pausePos=new Rect(Screen.width*0.87f,10,Screen.width*0.1f,Screen.width*0.1f);
				}
			}else{
				pausenewGamePos=new Rect(grpRect.width*0.17f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
				
				levelclearRestart=new Rect(grpRect.width*0.45f,grpRect.height*0.65f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
				levelclearMenu=new Rect(grpRect.width*0.68f,grpRect.height*0.65f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
				menuPos=new Rect(grpRect.width*0.55f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
				newGamePos=new Rect(grpRect.width*0.25f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
				resumePos=new Rect(grpRect.width*0.63f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
				pausemenuPos=new Rect(grpRect.width*0.4f,grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f*75/275);
				pausePos=new Rect(Screen.width*0.87f,10,Screen.width*0.1f,Screen.width*0.1f);
			}
		}
		
		// When sound is off the AudioSource is paused every frame, so anything started elsewhere
		// is stopped again.
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			
		} else {
			audio.Pause ();
		}
		
		
		// Escape toggles between Idle and Pause with the same effects as the pause and resume
		// buttons; it is ignored when dead, before the race starts, and in other modes.
		if(!tallguyControls.isdead&&Input.GetKeyDown(KeyCode.Escape) && tallguyControls.startGame)
		{
			
			if(gameMode.Equals("Idle"))	
			{
				Time.timeScale =0;	
				gameMode = "Pause";
				manager.ShowBanner() ;
				if(pauseadd){
					manager.ShowChartboostInterstitial();
					manager.ShowAdmobInterstitial();
					pauseadd=false;
				}
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					AudioListener.volume=0;
				}
				
			}
				
			else if(gameMode.Equals("Pause"))
			{	
				
				ispaused=false;
				gameMode = "Idle";
				Time.timeScale=1;
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					AudioListener.volume=1;
				}
				manager.HideBanner() ;
				manager.HideChartboostInterstitial();
				manager.HideAdmobInterstitial() ;		
				pauseadd=true;
			}	
			
		} 
	}
	
	/// <summary>
	/// Integer division, so the result rounds down: at 1280x720 with Ratio 24 it returns 30.
	/// </summary>
	int GetFontSize (int Ratio)
	{
		return Mathf.Min(Screen.width,Screen.height)/Ratio;	
		
	}
	/// <summary>
	/// Runs two seconds after death through Invoke; it mutes the listener whatever the sound
	/// setting, switches to the game-over dialog and freezes time.
	/// </summary>
	void gameoverstatus (){
		AudioListener.volume=0;
		gameMode = "GameOver";
		
		Time.timeScale =0;
		
		
	}
	
}
