/*
 * Draws the race HUD and the pause, game-over and level-complete screens with immediate-mode GUI,
 * switching between them through the static string gameMode ("Idle", "Pause", "GameOver",
 * "LevelComplete"). Start reads the saved level and sound setting and lays out the rectangles from
 * the screen size. OnGUI then draws whichever screen gameMode selects and handles its buttons,
 * which freeze or restore Time.timeScale, mute or restore the audio listener, show or hide ads
 * through AdsManager, and save cash and level before loading a scene. Update enlarges whichever
 * button is under a touch, pulses the ad button on a real-time timer while ispaused is set, opens
 * a store page when the ad strip is tapped, and toggles pause on Escape. Death, read from
 * PlayerControl.isdead, reaches the game-over screen only through a delayed call to
 * gameoverstatus.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class styleGui : MonoBehaviour
{
	/// <summary>
	/// Set true in Start and cleared once the final level's 1000-point bonus is added, so the bonus
	/// is given once per scene load even though OnGUI repeats every frame.
	/// </summary>
	private bool scoreOnce = false;

	private int cashDifference;
	public GUIStyle labels;
		
	Rect levelclearMenu;
	Rect levelclearRestart;
	//GUI Styles
	public GUIStyle menuStyle = new GUIStyle();
	public GUIStyle pauseStyle;
	public GUIStyle nextStyle;
	public GUIStyle resumeStyle;
	public GUIStyle newGameStyle;
	public GUIStyle retryStyle;
	public GUIStyle replayStyle;

	public Texture2D lapclearDialog;
	public Texture2D pauseaddtexture;
	public Texture2D gameoveraddtexture;
	public Texture2D leveladdtexture;

	public GUIStyle pauseaddbutton;
	public GUIStyle gameoveraddbutton;
	public GUIStyle leveladdbutton;

	/// <summary>
	/// Static so other scripts can read it; while true, Update advances the real-time timer that
	/// pulses the ad button. The Pause, GameOver and LevelComplete screens set it, and the buttons
	/// that leave them clear it.
	/// </summary>
	public static bool ispaused = false;
	Rect addtextureRect;

	public Texture2D levelclearDialog;
	public Texture2D scoreDisplay; 
	public Texture2D positionDisplay;
	public AudioClip deathSound;


	/// <summary>
	/// The banner and interstitial calls all go through this shared instance, fetched when the
	/// component is created.
	/// </summary>
	private AdsManager manager = AdsManager.SharedObject();
	Rect pauseaddbuttonRect;
	Rect smallerRect;
	Rect biggerRect;

	/// <summary>
	/// Level read from PlayerPrefs in Start; it picks totalOpp and chooses the lap-clear dialog (4
	/// or below) or the final level-clear dialog (above 4).
	/// </summary>
	private int klevel=1;
		
	public Texture2D pauseDialogue;
	public Texture2D gamebar;
	public Texture2D overDialogue; 
	private bool playonce = true;//Use to indicate whether the audio play only once or not

	private bool isDeathAds=true;


	/// <summary>
	/// Limits interstitials to the first pause after a resume or scene start; the banner is still
	/// shown on every pause.
	/// </summary>
	private bool pauseadd;

	Rect dpGrp; //Group rect
	Rect timePos;
	Rect coinGPos;
	public static Rect pausePos;
	Rect pausePosBtn;
	Rect grpRect;
	Rect pauseDialoguePos; //Popup Dialog rect
	Rect resumePos;
	Rect menuPos;
	Rect pausenewGamePos;
	Rect pausemenuPos;
	Rect newGamePos;

	float w;
	float h;
	/// <summary>
	/// Public and static, so any script can move the GUI between screens; Start resets it to Idle
	/// on every scene load.
	/// </summary>
	public static string gameMode;
	AudioSource audioSource;
	private bool gameOverAd;
	private bool levelCompleteAdd;
	private AudioClip click;
	private int timeLeft;
	private int tempValue;
	/// <summary>
	/// Denominator of the position readout, e.g. "3/6". Start sets it from klevel (1 gives 6, down
	/// to 5 gives 2); any other level leaves it at 0.
	/// </summary>
	public int totalOpp;

	/// <summary>
	/// Runs once per scene load and resets the per-run flags, so a reloaded scene starts unpaused
	/// in Idle at normal speed. The layout rectangles are computed once here from the screen size.
	/// </summary>
	void Start ()
	{	
		showPauseAd = false;
		showGameoverAd = false;
		showLevelcompleteAd = false;
		pauseadd = true;
		ispaused = false;

		scoreOnce = true;

		_lastframetime = Time.realtimeSinceStartup;

		// GetInt returns 0 for a key never saved; level 0 matches none of the cases below, so
		// totalOpp stays 0 and the level-complete screen takes the lap-clear branch.
		klevel = PlayerPrefs.GetInt ("KnockOutLevel");

		if (klevel == 1) {
			totalOpp = 6 ;
		}
		if (klevel == 2) {
			totalOpp = 5 ;
		}
		if (klevel == 3) {
			totalOpp = 4 ;
		}
		if (klevel == 4) {
			totalOpp = 3 ;
		}
		if (klevel == 5) {
			totalOpp = 2 ;
		}
		playonce = true;
		gameOverAd = true;
		 levelCompleteAdd=true;
		// With sound off the component's audio is paused here, and Update keeps pausing it every
		// frame.
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
				
			audioSource = (AudioSource)GetComponent (typeof(AudioSource));
			audio.playOnAwake = true;			
		} else {
			audio.Pause ();
		}
		Time.timeScale = 1;
		gameMode = "Idle";
		w = Screen.width;
		h = Screen.height;

		labels.normal.textColor = new Color (0.78431374f, 0.9019608f, 1f, 1f);

		labels.fontSize = GetFontSize(24);

		labels.fontStyle = FontStyle.Bold;

		// Ad strip along the top: 75% of screen width, centred, with height at 80/1024 of its
		// width; on a 1280-wide screen that is 960 by 75 at x 160.
		addtextureRect = new Rect (Screen.width * 0.125f, 0, Screen.width * 0.75f, Screen.width *0.75f* 80f / 1024f);

				dpGrp = new Rect (w * 0.02f, h * 0.02f, w * 0.5f, w * 0.5f);

				pausePos = new Rect (Screen.width * 0.78f, 10, Screen.width * 0.1f, Screen.width * 0.1f);

				pausePosBtn = new Rect (Screen.width * 0.93f, Screen.height * 0.04f, Screen.width * 0.05f, Screen.width * 0.05f);

				grpRect = new Rect (0, 0, w, h);

				// Dialog is 80% of screen width with a 1020:452 width-to-height ratio, centred on
				// both axes; for 1280x720 it is 1024 by about 454, placed at about (128, 133).
				pauseDialoguePos = new Rect ((Screen.width - Screen.width * 0.8f) / 2, (Screen.height - Screen.width * 0.8f * 452f / 1020f) / 2, Screen.width * 0.8f, Screen.width * 0.8f * 452f / 1020f);

				// Button rects are fractions of grpRect, which covers the whole screen, with
				// height at 75/275 of width; Update rebuilds these as enlarged or default copies,
				// so values changed here must match the reset values there.
				resumePos = new Rect (grpRect.width * 0.63f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
				pausenewGamePos = new Rect (grpRect.width * 0.17f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f *  75f / 275f);
				pausemenuPos = new Rect (grpRect.width * 0.4f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f *  75f / 275f);

				menuPos = new Rect (grpRect.width * 0.55f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
				newGamePos = new Rect (grpRect.width * 0.25f, grpRect.height * 0.5f, grpRect.width * 0.2f,  grpRect.width * 0.2f * 75f / 275f);

		pauseaddbuttonRect = new Rect (Screen.width * 0.72f, Screen.height * 0.016f, Screen.width * 0.12f, Screen.width*0.12f* 67f / 200f);

		// The two sizes reset1 alternates between; the bigger one is 2% of screen width wider and
		// moved left by half that, so the button grows about its own centre.
		biggerRect = new Rect (Screen.width * 0.71f, Screen.height * 0.008f, Screen.width * 0.14f,Screen.width*0.14f* 67f / 200f);
		smallerRect = new Rect (Screen.width * 0.72f, Screen.height * 0.016f, Screen.width * 0.12f,Screen.width*0.12f* 67f / 200f);




		levelclearRestart = new Rect (grpRect.width * 0.45f, grpRect.height * 0.65f, grpRect.width * 0.2f,  grpRect.width * 0.2f * 75f / 275f);
		levelclearMenu = new Rect (grpRect.width * 0.68f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
		// Listener volume follows the saved sound setting; the pause and end screens drop it to 0,
		// and their exit buttons raise it to 1 only when sound is on.
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			AudioListener.volume = 1f;
		} else {
			AudioListener.volume = 0f;
		}
	}
	
	/// <summary>
	/// Can run several times per frame, once per GUI event, so anything done here that must happen
	/// once, such as playing a sound or adding score, needs a guard flag.
	/// </summary>
	void OnGUI ()
	{
		// playonce limits the death sound to one play; Invoke has no guard, so each OnGUI call
		// while dead schedules another gameoverstatus two seconds out, and each of them sets the
		// same GameOver state.
		if (PlayerControl.isdead) {
			if (playonce) {
				audio.PlayOneShot (deathSound);
				playonce = false;
			}
			Invoke ("gameoverstatus", 2f);
		}

		switch (gameMode) {
		case "Idle":			
			if (!PlayerControl.isdead) {
				GUI.BeginGroup (new Rect (0, 0, Screen.width, Screen.height));
				GUI.DrawTexture (new Rect (Screen.width * 0.15f, 0, Screen.width * 0.7f, Screen.width * 0.07f), gamebar);
				labels.fontSize = Convert.ToInt32(Screen.width * 0.025f);	
				// The pause button and the speed and distance readouts appear only once
				// PlayerControl.startGame is true; the score label below is drawn either way.
				if (PlayerControl.startGame) {
					
					// Pausing freezes the game through timeScale 0; volume is lowered only when
					// sound is on, since with sound off it is already 0.
					if (GUI.Button (pausePosBtn, "", pauseStyle)) {
						
					  
						if(pauseadd)
						{
						manager.ShowChartboostInterstitial();
						manager.ShowAdmobInterstitial();
						pauseadd=false;
						}
						manager.ShowBanner();
						Time.timeScale = 0;
						gameMode = "Pause";
						if (PlayerPrefs.GetInt ("SoundOff") == 0) {
							AudioListener.volume = 0f;
						}
						
					}
					
					// Shown speed is the rigidbody speed times 1.5, truncated by the int cast, so
					// 10.9 gives 16; the object looked up depends on the scene name, and any other
					// scene shows 0.
					float velocity=0;
					if(Application.loadedLevelName.Equals("heavyBike"))
					{
						 velocity = GameObject.Find ("Player").transform.rigidbody.velocity.magnitude * 1.5f;
						
					}else if(Application.loadedLevelName.Contains("scene"))
					{
						 velocity = GameObject.Find("Fatguy-on-harley_animated-FBX 1").transform.rigidbody.velocity.magnitude * 1.5f;
					}
					GUI.Label(new Rect(Screen.width*0.48f,Screen.height* 0.047f,dpGrp.width*0.13f,dpGrp.width*0.13f),(int)velocity + "",labels);
						
					GUI.Label (new Rect (Screen.width * 0.59f, Screen.height * 0.048f, dpGrp.width * 0.1f,dpGrp.width*0.1f), (int)PlayerControl.distance + " m", labels);
					
				}
				
				string s = PlayerControl.score.ToString ();
				labels.fontSize = Convert.ToInt32(Screen.width * 0.025f);
				GUI.Label (new Rect ( Screen.width*0.38f, Screen.height * 0.048f, dpGrp.width * 0.1f,dpGrp.width * 0.1f), s, labels);
				
				GUI.EndGroup ();
			}
			break;
			//NOW creating another case for PAUSE gameMode
		case "Pause":			

			// The Pause screen reasserts timeScale and ispaused on every GUI call, so the game
			// stays frozen as long as gameMode is Pause.
			Time.timeScale = 0;
				ispaused=true;
			showPauseAd=true;
	
				GUI.BeginGroup (grpRect);
				GUI.DrawTexture (pauseDialoguePos, pauseDialogue);
				GUI.DrawTexture (addtextureRect, pauseaddtexture);
				// Taps on the ad strip are acted on in Update through its addtextureRect test, not
				// by this button.
				if (GUI.Button (pauseaddbuttonRect, "", pauseaddbutton)) {
				}
				
				// Resume undoes each pause step: hides the ads, returns to Idle at normal speed,
				// and re-arms pauseadd so the next pause requests interstitials again.
				if (GUI.Button (resumePos, "", resumeStyle)) {
						manager.HideBanner();
						manager.HideAdmobInterstitial();
						manager.HideChartboostInterstitial();
						gameMode = "Idle";
						Time.timeScale = 1;
						ispaused=false;
					    pauseadd=true;
					showPauseAd=false;
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
				}			
				// Leaving for the menu saves the score as cash and resets the saved level to 1 and
				// score to 0, so the next run starts from the first level.
				if (GUI.Button (pausemenuPos, "", menuStyle)) {
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt ("cash", PlayerControl.cash);
					PlayerPrefs.Save ();
					ispaused=false;
					pauseadd=true;
					showPauseAd=false;
						manager.HideAdmobInterstitial();
						manager.HideChartboostInterstitial();
						manager.HideBanner();
					PlayerPrefs.SetInt ("KnockOutLevel",1);
					PlayerPrefs.SetInt ("score", 0);	
					
					Application.LoadLevel ("mainMenu3");
					Time.timeScale = 1;
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
				}
				if (GUI.Button (pausenewGamePos, "", newGameStyle)) {
						manager.HideBanner();
						manager.HideAdmobInterstitial();
						manager.HideChartboostInterstitial();
					pauseadd=true;
					ispaused=false;
					showPauseAd=false;
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt ("cash", PlayerControl.cash);
					PlayerPrefs.Save ();	
					// The statements after LoadLevel still run in this call, so the level and
					// score resets below are saved along with the reload.
					Application.LoadLevel (Application.loadedLevel);

						PlayerPrefs.SetInt ("score", 0);
						PlayerPrefs.SetInt ("KnockOutLevel", 1);

					Time.timeScale = 1;
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
				}
				
				
				GUI.EndGroup ();
			break;
		// Reached only through gameoverstatus; it shows the banner and re-freezes time and sound
		// on every GUI call.
		case "GameOver":
				showGameoverAd=true;
				ispaused=true;
				GUI.DrawTexture (addtextureRect, gameoveraddtexture);
				if (GUI.Button (pauseaddbuttonRect, "", gameoveraddbutton)) {
				}
			manager.ShowBanner();
			if (gameOverAd) {
				gameOverAd = false;
			}
			Time.timeScale = 0;
			if (PlayerPrefs.GetInt ("SoundOff") == 0) {
				AudioListener.volume = 0f;
				
			}
			GUI.BeginGroup (grpRect);	
					GUI.DrawTexture(pauseDialoguePos,overDialogue);
				labels.fontStyle=FontStyle.Bold;
					
					GUI.DrawTexture(new Rect(Screen.width*0.27f,Screen.height* 0.4f,Screen.width*0.1f,Screen.width*0.1f*32f/122f),scoreDisplay); 
					GUI.Label(new Rect(Screen.width*0.39f,Screen.height* 0.4f,Screen.width*0.1f,Screen.width*0.1f),PlayerControl.score.ToString(),labels); 

				// Text is the player's Common.position over the opponent count, e.g. "2/5";
				// totalOpp is read from the styleGui on the object named graphics, and in scenes
				// matching neither name position stays null.
				string position = null;
				if(Application.loadedLevelName.Contains("scene")){

					position = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position +  "/" +  GameObject.Find("graphics").GetComponent<styleGui>().totalOpp; 
				
				}else if(Application.loadedLevelName.Equals("heavyBike")){
				
					position = GameObject.Find("Player").GetComponent<Common>().position +  "/" +  GameObject.Find("graphics").GetComponent<styleGui>().totalOpp; 
				}
				
				labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
			
					GUI.DrawTexture(new Rect(Screen.width*0.55f,Screen.height* 0.4f,Screen.width*0.1f,Screen.width*0.1f*32f/150f),positionDisplay); 
					GUI.Label(new Rect(Screen.width*0.68f,Screen.height* 0.4f,Screen.width*0.1f,Screen.width*0.1f),position,labels); 

					// Same save-and-reset as the pause menu button, with cashDifference also set
					// to 0.
					if (GUI.Button (menuPos, "", menuStyle)) {
					manager.HideBanner();
					showGameoverAd=false;

					ispaused=false;
					PlayerControl.cash = PlayerControl.score;
						PlayerPrefs.SetInt ("cash", PlayerControl.cash);
						PlayerPrefs.Save ();

						PlayerPrefs.SetInt ("KnockOutLevel", 1);
						PlayerPrefs.SetInt ("score", 0);	
						PlayerPrefs.SetInt ("cashDifference", 0);
						Application.LoadLevel ("mainMenu3");
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
				}
				// Retry saves the score as cash before resetting score to 0 and level to 1, then
				// reloads the current scene.
				if (GUI.Button (newGamePos, "", retryStyle)) {
					manager.HideBanner();
					showGameoverAd=false;
					ispaused=false;
					PlayerControl.cash = PlayerControl.score;
						PlayerPrefs.SetInt ("cash", PlayerControl.cash);
						PlayerPrefs.Save ();
						PlayerPrefs.SetInt ("KnockOutLevel", 1);
						PlayerPrefs.SetInt ("score", 0);	
						Application.LoadLevel (Application.loadedLevel);
						
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
				}						
			GUI.EndGroup ();							
			break;						
		// This class never assigns this mode; since gameMode is public and static, it is entered
		// when another script sets it.
		case "LevelComplete":
				showLevelcompleteAd=true;
				GUI.DrawTexture (addtextureRect, leveladdtexture);
				if (GUI.Button (pauseaddbuttonRect, "", leveladdbutton)) {
				}
				Time.timeScale = 0;
			ispaused=true;
			manager.ShowBanner();
			if (levelCompleteAdd) {
				levelCompleteAdd=false;
			}
			if (PlayerPrefs.GetInt ("SoundOff") == 0) {
				AudioListener.volume = 0f;
				
			}

				GUI.BeginGroup (grpRect);		
				labels.fontStyle=FontStyle.Bold;
			
			
			// Levels up to 4 show the lap-clear dialog with a Next button; levels above 4 show the
			// final level-clear dialog with only menu and replay.
			if(klevel<=4){
				GUI.DrawTexture(pauseDialoguePos,lapclearDialog);
				GUI.DrawTexture(new Rect(Screen.width*0.27f,Screen.height* 0.4f,Screen.width*0.1f,Screen.width*0.1f*30f/105f),scoreDisplay); 
				GUI.Label(new Rect(Screen.width*0.39f,Screen.height* 0.408f,Screen.width*0.1f,Screen.width*0.1f),PlayerControl.score.ToString(),labels); 
				
				string positions = null;
				if(Application.loadedLevelName.Contains("scene")){
					
					positions =  GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position +  "/" + totalOpp; 
					
				}else if(Application.loadedLevelName.Equals("heavyBike")){
					
					positions = GameObject.Find("Player").GetComponent<Common>().position + "/" + totalOpp; 
				}
				
				labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
				
				GUI.DrawTexture(new Rect(Screen.width*0.55f,Screen.height* 0.40f,Screen.width*0.1f,Screen.width*0.1f*32f/150f),positionDisplay); 
				GUI.Label(new Rect(Screen.width*0.68f,Screen.height* 0.40f,Screen.width*0.1f,Screen.width*0.1f),""+positions,labels); 
				
				
				
				if (GUI.Button (pausemenuPos, "", menuStyle)) {
					showLevelcompleteAd=false;
					manager.HideBanner();
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt ("cash", PlayerControl.cash);
					PlayerPrefs.Save ();

					PlayerPrefs.SetInt ("score", 0);
					Time.timeScale = 0;
					PlayerPrefs.SetInt ("KnockOutLevel", 1);
					Application.LoadLevel ("mainMenu3");
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
				}
				if (GUI.Button (pausenewGamePos, "", replayStyle)) {
					showLevelcompleteAd=false;
					ispaused=false;
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt ("cash", PlayerControl.cash);
					PlayerPrefs.Save ();
					manager.HideBanner();
					manager.HideAdmobInterstitial();
					PlayerPrefs.SetInt ("KnockOutLevel", 1);
					PlayerPrefs.SetInt ("score", 0);	
					Application.LoadLevel (Application.loadedLevel);
					Time.timeScale = 1;
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
				}
				
				// Next reloads this scene and stores klevel+1, which the next Start reads to set
				// fewer opponents, e.g. level 2 leads to level 3 with totalOpp 4; the write after
				// LoadLevel still runs in this call.
				if (GUI.Button (resumePos, "", nextStyle)) {
					
					manager.HideBanner();
					showLevelcompleteAd=false;
					ispaused=false;
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt ("cash", PlayerControl.cash);
					PlayerPrefs.Save ();
					Time.timeScale = 0;
					//upgrade klevel
					Application.LoadLevel (Application.loadedLevel);	
					PlayerPrefs.SetInt ("KnockOutLevel", klevel+1);
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
				}
				
				
			}
			else{
				
				GUI.DrawTexture(pauseDialoguePos,levelclearDialog); 
				labels.fontStyle=FontStyle.Bold;
		
				labels.fontStyle=FontStyle.Bold;
				
				GUI.DrawTexture(new Rect(Screen.width*0.27f,Screen.height* 0.55f,Screen.width*0.1f,Screen.width*0.1f*30f/105f),scoreDisplay); 
				GUI.Label(new Rect(Screen.width*0.39f,Screen.height* 0.5505f,Screen.width*0.1f,Screen.width*0.1f),PlayerControl.score.ToString(),labels); 
				
				string positions = null; 
				if(Application.loadedLevelName.Contains("scene")){
					
					positions = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position +  "/" +  totalOpp; 
					
				}else if(Application.loadedLevelName.Equals("heavyBike")){
					
					positions =  GameObject.Find("Player").GetComponent<Common>().position +  "/" +  totalOpp;
				}
				
				labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
				
				GUI.DrawTexture(new Rect(Screen.width*0.55f,Screen.height* 0.55f,Screen.width*0.1f,Screen.width*0.1f*32f/150f),positionDisplay); 
				GUI.Label(new Rect(Screen.width*0.68f,Screen.height* 0.55f,Screen.width*0.1f,Screen.width*0.1f),""+positions,labels); 
				
				
				
								Time.timeScale = 0;
				// The score label above was already drawn in this call, so the bonus shows from
				// the next GUI call, e.g. 4200 then 5200.
				if (scoreOnce) {
					PlayerControl.score +=1000;
					scoreOnce = false;
				}
				// The high score is saved whenever the bonused score beats PlayerControl.high, and
				// this check repeats on each GUI call while the screen is up.
				if (PlayerControl.score > PlayerControl.high) {
					PlayerPrefs.SetInt ("high", PlayerControl.score);
					PlayerPrefs.Save ();
				}
				
				
				if (GUI.Button (levelclearMenu, "", menuStyle)) {
					ispaused=false;
					showLevelcompleteAd=false;
					manager.HideBanner();
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt ("cash", PlayerControl.cash);
					PlayerPrefs.Save ();
					PlayerPrefs.SetInt ("score", 0);
					Time.timeScale = 0;
					PlayerPrefs.SetInt ("KnockOutLevel", 1);
					Application.LoadLevel ("mainMenu3");
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
					
				}
				
				
				if (GUI.Button (levelclearRestart, "", replayStyle)) {
					ispaused=false;
					showLevelcompleteAd=false;
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt ("cash", PlayerControl.cash);
					PlayerPrefs.Save ();
					manager.HideBanner();
					manager.HideAdmobInterstitial();
					PlayerPrefs.SetInt ("KnockOutLevel", 1);
					PlayerPrefs.SetInt ("score", 0);	
					Application.LoadLevel (Application.loadedLevel);
					Time.timeScale = 1;
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
					
				}
				
				
			}	
			GUI.EndGroup ();		
			break;
		// Any unknown mode string falls back to Idle, which the next GUI call draws.
		default:
			gameMode="Idle";
			break;
		}
		
	}
	/// <summary>
	/// Flips the ad button between biggerRect and smallerRect, using resize to remember which is
	/// next; Update calls it every half second of real time while paused, so the button pulses with
	/// timeScale at 0.
	/// </summary>
	private void reset1(){
		if (resize) {
				pauseaddbuttonRect = biggerRect;
				resize = false;
		 } else {
				pauseaddbuttonRect = smallerRect;
				resize = true;
			
		}
	}
	private bool showPauseAd;
	private bool showGameoverAd;
	private bool showLevelcompleteAd;
	
	/// <summary>
	/// Real-time seconds between paused Updates, taken from realtimeSinceStartup because
	/// Time.deltaTime is 0 when timeScale is 0.
	/// </summary>
	public static float deltaTime;
	private static float _lastframetime;
	float adder=0f;
	private bool invoking=false;
	private bool resize=false;
	private static Dictionary<string, int> ar;
	/// <summary>
	/// Update keeps running with timeScale at 0, so touch highlighting, the ad pulse and the Escape
	/// toggle still work while the game is frozen.
	/// </summary>
	void Update ()
	{
		if (ispaused) {

						// _lastframetime advances only while paused, so the first paused frame's
						// delta spans all the time since the last paused frame or Start and can
						// pass 0.5 at once.
						deltaTime = Time.realtimeSinceStartup - _lastframetime;

						_lastframetime = Time.realtimeSinceStartup;
						adder+=deltaTime;
						// Once more than half a second has built up, the button flips size and the
						// counter restarts; at 60 fps that is about every 31 frames.
						if(adder>0.5f)
						{
						   
												Invoke("reset1",0);
												adder=0;
						}


			
				}
		// Touch positions have a bottom-left origin while GUI rects use top-left, so y is flipped
		// before each Contains test.
		foreach (Touch myTouch in Input.touches) {
			if(myTouch.phase!=TouchPhase.Canceled&&myTouch.phase!=TouchPhase.Ended){
						Vector2 pos = new Vector2 (myTouch.position.x, Screen.height - myTouch.position.y);

						// A button under a live touch becomes a copy 10% wider, moved left by half
						// the growth so its centre holds; on a 1000-wide screen resume goes from x
						// 630 width 200 to x 620 width 220, both centred at 730.
						if (resumePos.Contains (pos)) {
								resumePos = new Rect (grpRect.width * 0.62f, grpRect.height * 0.49f, grpRect.width * 0.22f, grpRect.width * 0.22f * 75f / 275f);

						} else {
								resumePos = new Rect (grpRect.width * 0.63f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);

						}
						// Only the Began phase opens a page, so one tap opens it once; the page
						// follows the flag set by the screen on show, checked pause first, then
						// game over, then level complete.
						if (addtextureRect.Contains (pos) && myTouch.phase == TouchPhase.Began) {
							if(showPauseAd)
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.first");
							else if(showGameoverAd)
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.second");
							else if(showLevelcompleteAd)
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.third");
				}
			
						if (pausemenuPos.Contains (pos)) {
								pausemenuPos = new Rect (grpRect.width * 0.39f, grpRect.height * 0.49f, grpRect.width * 0.22f, grpRect.width * 0.22f * 75f / 275f);

						} else {
								pausemenuPos = new Rect (grpRect.width * 0.4f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);

						}

						if (levelclearMenu.Contains (pos)) {
								levelclearMenu = new Rect (grpRect.width * 0.67f, grpRect.height * 0.64f, grpRect.width * 0.22f, grpRect.width * 0.22f * 75f / 275f);

						} else {
								levelclearMenu = new Rect (grpRect.width * 0.68f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);

						}
				
						if (pausenewGamePos.Contains (pos)) {
								pausenewGamePos = new Rect (grpRect.width * 0.16f, grpRect.height * 0.49f, grpRect.width * 0.22f, grpRect.width * 0.22f * 75f / 275f);

						} else {
								pausenewGamePos = new Rect (grpRect.width * 0.17f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);

						}

						if (levelclearRestart.Contains (pos)) {
								levelclearRestart = new Rect (grpRect.width * 0.44f, grpRect.height * 0.64f, grpRect.width * 0.22f, grpRect.width * 0.22f * 75f / 275f);

						} else {
								levelclearRestart = new Rect (grpRect.width * 0.45f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);

						}

						if (menuPos.Contains (pos)) {
								menuPos = new Rect (grpRect.width * 0.54f, grpRect.height * 0.49f, grpRect.width * 0.22f, grpRect.width * 0.22f * 75f / 275f);

						} else {
								menuPos = new Rect (grpRect.width * 0.55f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);

						}
				
						if (newGamePos.Contains (pos)) {
								newGamePos = new Rect (grpRect.width * 0.24f, grpRect.height * 0.49f, grpRect.width * 0.22f, grpRect.width * 0.22f * 75f / 275f);

						} else {
								newGamePos = new Rect (grpRect.width * 0.25f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);

						}

				
						if (pausePos.Contains (pos)) {
								pausePos = new Rect (Screen.width * 0.86f, 9, Screen.width * 0.12f, Screen.width * 0.12f);
				

						} else {
								pausePos = new Rect (Screen.width * 0.87f, 10, Screen.width * 0.1f, Screen.width * 0.1f);
				
						}
				} else {
			// An ended or cancelled touch restores each button to its default rect; with no
			// touches the loop does not run and sizes stay as they were.
			pausenewGamePos = new Rect (grpRect.width * 0.17f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f *  75f / 275f);
			levelclearRestart = new Rect (grpRect.width * 0.45f, grpRect.height * 0.65f, grpRect.width * 0.2f,  grpRect.width * 0.2f * 75f / 275f);
			levelclearMenu = new Rect (grpRect.width * 0.68f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
			menuPos = new Rect (grpRect.width * 0.55f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
			newGamePos = new Rect (grpRect.width * 0.25f, grpRect.height * 0.5f, grpRect.width * 0.2f,  grpRect.width * 0.2f * 75f / 275f);
			resumePos = new Rect (grpRect.width * 0.63f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
			pausemenuPos = new Rect (grpRect.width * 0.4f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f *  75f / 275f);
										pausePos = new Rect (Screen.width * 0.87f, 10, Screen.width * 0.1f, Screen.width * 0.1f);

				}
				}
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
		} else {

			// With sound off the audio is paused again every frame, so anything that restarts it
			// is stopped on the next Update.
			audio.Pause ();
		}
		// Escape toggles pause only during a live, started run: from Idle it repeats the pause
		// button's steps, and from Pause it repeats resume's, re-arming pauseadd.
		if (!PlayerControl.isdead && Input.GetKeyDown (KeyCode.Escape) && PlayerControl.startGame) {
				if (gameMode == "Idle") {
					Time.timeScale = 0;
					gameMode = "Pause";
				manager.ShowBanner();
					if (pauseadd) {
						manager.ShowChartboostInterstitial ();
						manager.ShowAdmobInterstitial ();
						pauseadd = false;
					}
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 0f;
					}
				} else if (gameMode.Equals ("Pause")) {
				showPauseAd=false;
				
				ispaused=false;
					gameMode = "Idle";
					Time.timeScale = 1;
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
					manager.HideBanner();
					manager.HideChartboostInterstitial ();
					manager.HideAdmobInterstitial ();
									pauseadd=true;
				}
		
			}
	}
	//GetFontSize is a general method used throughtout the code instead of directly platform-specific values. 
	//It checks the smaller edge of your game window/screen, and divides it into separate pieces, e.g. 24 for labels.
	int GetFontSize (int Ratio)
	{
		// Integer division, so 1280x720 with ratio 24 gives 720 / 24 = 30, and a screen edge
		// shorter than the ratio gives 0.
		return Mathf.Min (Screen.width, Screen.height) / Ratio;
	}

	/// <summary>
	/// Called through Invoke two seconds after death; it mutes the listener whatever the sound
	/// setting, and the new gameMode makes the next OnGUI draw the game-over screen.
	/// </summary>
	void gameoverstatus ()
	{
		AudioListener.volume = 0; 
		gameMode = "GameOver";
		Time.timeScale = 0;
	}
}
