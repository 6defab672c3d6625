/*
 * Draws the HUD for the riding scenes, plus their pause, game-over and level-complete panels,
 * using Unity's immediate-mode GUI. The static string gameMode picks which of these is drawn.
 * Start resets state and builds screen-relative rectangles. OnGUI reads the static state of
 * endlessmodeControl or endlessTallguyControl, chosen by the loaded scene name. Update switches
 * between Idle and Pause on Escape and runs a timer on the unscaled clock while paused. Each panel
 * moves the run's score into saved cash once per visit, and the level-complete panel advances
 * mission progress in PlayerPrefs and loads the next scene.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class endlessmodeGraphics : MonoBehaviour
{
    private bool scoreOnce = true;
    int cashDifference = 0;
    int checkpoints = 0;
    Rect levelclearMenu;
    Rect levelclearRestart;
    Rect levelclearnext;
    /// <summary>
    /// Shared style for every HUD and panel label. Its fontSize is set in Start and again inside
    /// OnGUI (2.5%, 2.8%, 2.2%, 3% or 3.2% of screen width). Because the style object is shared,
    /// whichever assignment ran last before a GUI.Label call decides that label's size.
    /// </summary>
    public GUIStyle labels;
    public GUIStyle mylabel;
    public GUIStyle pauseStyle;
    public GUIStyle nextStyle;
    public GUIStyle resumeStyle;
    public GUIStyle newGameStyle;
    public GUIStyle retryStyle;
    public GUIStyle replayStyle;
    public GUIStyle rateUs;
    public GUIStyle menuStyle = new GUIStyle();
    public Texture2D pauseaddtexture;
    public Texture2D gameoveraddtexture;
    public Texture2D leveladdtexture;
    public Texture2D timeBg;
    public Texture2D text1, text2, text3, text4, text5, text6;
    public Texture2D missionText;
    public Texture2D transparent;
    
    private bool level1 = false;
    private bool level2 = false;
    private bool level3 = false;
    private bool level4 = false;
    private bool level5 = false;
    private bool level6 = false;
    public GUIStyle pauseaddbutton;
    public GUIStyle gameoveraddbutton;
    public GUIStyle leveladdbutton;
    private bool blinking = true;
    /// <summary>
    /// Public static, so it keeps its value across scene loads; Start clears it. It is true while
    /// the Pause, GameOver or LevelComplete panel is up, and it gates the unscaled-time pulse timer
    /// in Update. Each button that leaves a panel sets it back to false before loading or resuming.
    /// </summary>
    public static bool ispaused = false;
    private Rect addtextureRect;
    public Texture2D scoreDisplay;
    public Texture2D positionDisplay;
    public Texture2D checkPointDisplay;
    private Rect pauseaddbuttonRect;
    private Rect smallerRect;
    private Rect biggerRect;
    public Texture2D pauseDialogue;
    public Texture2D timeBar;
    public Texture2D distBar;
    public Texture2D cashBar;
    public Texture2D overDialogue;
    public Texture2D levelclearDialog;
    public Texture2D congratsText;
    public Texture2D pausedText;
    public Texture2D BottomBar;
    public Texture crashTex;
    public Texture TimeOverTex;
    public Texture circle1;
    public Texture circle2;
    public Texture circle3;
    public Texture blank;
    string textTime;
    bool playonce = true;
    /// <summary>
    /// Gate for the interstitial on the Escape pause path. Escape clears it when it shows the
    /// interstitial, and resuming sets it again, so one pause shows the interstitial once even
    /// though Escape handling runs every frame.
    /// </summary>
    bool pauseadd = true;
    bool charboostonce = true;
    bool addonce= true;
    Rect dpGrp;
    
    public static Rect pausePos;
    Rect pausePosBtn;
    /// <summary>
    /// Full-screen group plus the button rectangles for the pause and game-over panels. All are
    /// computed once in Start from the screen size at that moment.
    /// </summary>
    Rect grpRect,pauseDialoguePos,resumePos,rateUsPos,menuPos,pausenewGamePos,pausemenuPos,newGamePos;
    /// <summary>
    /// Set when Next starts an asynchronous scene load. From then on, Update calls LoadALevel with
    /// levelname on every frame.
    /// </summary>
    private bool loadingbar = false;
    public GameObject bip;
    private bool gameoveronce = true;

    /// <summary>
    /// Guard for the score-to-cash transfer in each panel. OnGUI runs many times while a panel is
    /// up, so the transfer runs only while this is true and then clears it. Resuming from Pause
    /// (button or Escape) and Start set it true again.
    /// </summary>
    private bool addOneTime = true;

    float myTimer = 2f;
    float w, h;
    /// <summary>
    /// State key for OnGUI: "Idle" (HUD), "Pause", "GameOver" or "LevelComplete". Any other string
    /// falls to the default case, which resets it to "Idle". Inside the class, Idle and Pause are
    /// set by input and GameOver by gameoverstatus. LevelComplete is reached only by writing this
    /// public static field.
    /// </summary>
    public static string gameMode;
    AudioSource audioSource;
    /// <summary>
    /// One-shot ad flags. Because OnGUI repeats while a panel is shown, these limit the game-over
    /// and level-complete ads to the first GUI event of that panel. Only Start sets them back to
    /// true.
    /// </summary>
    bool gameOverAd = true;
    bool levelCompleteAdd = true;
    int klevel = 1;
    /// <summary>
    /// False while the level-complete summary is shown. Once Next is pressed, OnGUI stops drawing
    /// the summary and draws the mission briefing overlay and loading bar instead.
    /// </summary>
    bool nextClicked = false;
    int counternew;
    static Dictionary<string, int> ap;
    /// <summary>
    /// levels is the saved "levels" value read once in Start. 0 gives the plain layout; 1 adds the
    /// timer and checkpoint readouts and changes the level-complete flow. distance is the active
    /// controller's distance, truncated to whole metres for the HUD.
    /// </summary>
    int levels, distance;
	double distance1;float timer2;
    int temp;
    public Texture2D fullProgressBar;
    public Texture2D emptyProgressBar;
    public Texture2D loadingText;
    /// <summary>
    /// Asynchronous load started by the Next button. It stays null until then, which keeps the
    /// loading bar hidden. Its progress (0 to 1) scales the filled part of the bar.
    /// </summary>
    AsyncOperation async = null;
    private string levelname;
    private bool isdelay;
    private int mission;
    private bool showPauseAd = false;
    private bool showGameoverAd = false;
    private bool showLevelcompleteAd = false;
    /// <summary>
    /// Public static flag set while the level-complete panel is shown; Start clears it because a
    /// static keeps its value across scene loads.
    /// </summary>
    public static bool isClear = false;
    public Texture2D cashIcon;
    public Texture2D TcashIcon;
    public Texture2D distIcon;
    public Texture2D boostIcon;
    public Texture2D stuntIcon;
    public Texture2D checkpointBar;
    public Texture2D bikecrashIcon;
    public Texture2D carOvIcon;
    public Texture2D carHitedIcon;
    public static int adCount = 1;
    
    /// <summary>
    /// Shared ads object fetched in Start. All banner and interstitial show and hide calls in this
    /// class go through it, so it must be set before the first OnGUI or Update.
    /// </summary>
    AdsManager manager;
	/// <summary>
	/// Copies taken from the active controller's static fields at the top of each Idle GUI event.
	/// In a scene whose name matches neither pair they keep their previous values (false at first),
	/// so no HUD elements are drawn.
	/// </summary>
	bool started,death;
	
    /// <summary>
    /// Runs once when the scene's instance starts. The static fields ispaused, isClear, gameMode
    /// and _lastframetime keep their values across scene loads, so resetting them here is what
    /// makes a reloaded scene start unpaused in Idle. The instance flags are reset as well, so each
    /// one-shot ad and cash transfer is armed again.
    /// </summary>
    void Start()
    {
        // Hides any banner or interstitial left visible by the scene that loaded this one, so the
        // run starts with a clear screen.
        manager = AdsManager.SharedObject();
        manager.HideBanner();
        manager.HideAdmobInterstitial();

        // PlayerPrefs.GetInt returns 0 for a missing key. A mission of 0 (or 7 after the last
        // mission) matches none of the 1 to 6 branches, so the knockout panels then draw no stat
        // icons.
        mission = PlayerPrefs.GetInt("Mission");

        addOneTime = true;
        addonce = true;
        isdelay = false;

        // Read once here. Later writes to the "levels" key in this scene do not change this field,
        // which matters in the level-complete overlay.
        levels = PlayerPrefs.GetInt("levels");

        level1 = level2 = level3 = level4 = level5 = level6 = false;

        showPauseAd = false;
        showGameoverAd = false;
        showLevelcompleteAd = false;

            blinking = true;
            checkpoints = 0;
            pauseadd = true;
            ispaused = false;
            scoreOnce = true;
            nextClicked = false;
            loadingbar = false;
            myTimer = 2f;
            isClear = false;
            
            // Starts the unscaled-time measure from now, so the first paused frame does not count
            // the whole time since an earlier scene as one frame's delta.
            _lastframetime = Time.realtimeSinceStartup;
            gameoveronce = true;
            playonce = true;
            gameOverAd = true;
            levelCompleteAdd = true;
            charboostonce = true;

        // A SoundOff value of 0 means sound on. When sound is off, the AudioSource on this object
        // is paused here and again every frame in Update, and the master volume is set to 0
        // further down.
        if (PlayerPrefs.GetInt("SoundOff") == 0)
        {
            audioSource = (AudioSource)GetComponent(typeof(AudioSource));
            audio.playOnAwake = true;
        }
        else
        {
            audio.Pause();
        }
        
        // Time.timeScale is global and the panels set it to 0. Setting it here makes a reloaded
        // scene (for example after Retry from game over, which does not restore it) start at
        // normal speed.
        Time.timeScale = 1.0f;
        gameMode = "Idle";
        w = Screen.width;
        h = Screen.height;
        // Font size is the smaller screen side divided by 24, in whole pixels. For example,
        // 1280x720 gives 720 / 24 = 30. OnGUI later overrides it with width-based sizes.
        labels.fontSize = GetFontSize(24);
        labels.fontStyle = FontStyle.Bold;
        // Centred strip 75% of screen width, with its height kept at the 80:1024 art ratio. At
        // 1280 wide that is x 160, width 960, height 75.
        addtextureRect = new Rect((Screen.width * 0.125f), 0, Screen.width * 0.75f, (Screen.width * 0.75f ) * (80f / 1024f));
        // Only dpGrp.width is read later, as the size of the HUD label boxes (10% of it, which is
        // 5% of screen width). At 1280 wide each label box is 64 by 64.
        dpGrp = new Rect(((w) * 0.02f), (h * 0.02f), (w) * 0.5f, (w) * 0.5f);
        
        // The pause button position depends on the scene. In a scene matching neither pair,
        // pausePosBtn stays the default all-zero Rect and the button has no clickable area.
        if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("heavybikeGame"))
        {
            pausePosBtn = new Rect(Screen.width * 0f, (Screen.height * 0.175f), (Screen.width) * 0.05f, (Screen.width) * 0.05f);
        }

        if (Application.loadedLevelName.Equals("knockout") || Application.loadedLevelName.Equals("heavybikeGameNew"))
        {
            pausePosBtn = new Rect(Screen.width * 0f, (Screen.height * 0.13f), (Screen.width) * 0.05f, (Screen.width) * 0.05f);
        }
         
        // Panels are drawn inside GUI.BeginGroup(grpRect). Because grpRect starts at the screen
        // origin and covers the whole screen, coordinates inside the group equal screen
        // coordinates.
        grpRect = new Rect(0,0,w,h);
        pauseDialoguePos = new Rect(0,0,Screen.width,Screen.height);
        // The bottom button row sits at 92% of height in three columns (4.5%, 38% and 72% of
        // width), each 22% wide with its height at the 53:268 art ratio. At 1280 wide a button is
        // about 281.6 by 55.7.
        resumePos = new Rect(grpRect.width * 0.72f, grpRect.height * 0.92f, grpRect.width * 0.22f , (grpRect.width * 0.22f )*(53f/268f));
        pausemenuPos = new Rect(grpRect.width*0.38f,grpRect.height * 0.92f,grpRect.width * 0.22f ,(grpRect.width * 0.22f)*(53f/268f));
        pausenewGamePos = new Rect(grpRect.width*0.045f,grpRect.height * 0.92f,grpRect.width * 0.22f , (grpRect.width * 0.22f)*(53f/268f));
        // Same rectangle as pausenewGamePos, and menuPos matches pausemenuPos. These are drawn in
        // different panels, so they never overlap on screen.
        rateUsPos = new Rect(grpRect.width*0.045f, grpRect.height * 0.92f, grpRect.width * 0.22f, (grpRect.width * 0.22f) * (53f/268f));
        menuPos = new Rect(grpRect.width*0.38f, grpRect.height * 0.92f, grpRect.width * 0.22f, (grpRect.width * 0.22f) * (53f/268f));
        // Retry button for the game-over row. Its height uses 24% of width and a 45:286 ratio,
        // giving about 48.3 at 1280 wide, a little shorter than the other buttons.
        newGamePos = new Rect(grpRect.width*0.72f, grpRect.height * 0.92f, grpRect.width * 0.22f , (grpRect.width * 0.24f)*(45f/286f));

        // Starts at the smaller size. reset1 swaps it between biggerRect and smallerRect, which
        // differ by 2% of width and start slightly higher, so the swap grows it around the same
        // spot.
        pauseaddbuttonRect = new Rect((Screen.width * 0.72f) , (Screen.height * 0.016f), (Screen.width) * 0.12f, (Screen.width * 0.12f) * (67f / 200f));
        biggerRect = new Rect((Screen.width * 0.71f),(Screen.height * 0.008f),(Screen.width) * 0.14f, (Screen.width*0.14f)*(67/200f));
        smallerRect = new Rect((Screen.width * 0.72f), (Screen.height * 0.016f), (Screen.width) * 0.12f, (Screen.width * 0.12f) * (67 / 200f));

        // The level-complete row reuses the same three column positions as the pause row: replay
        // on the left, menu in the centre and next on the right.
        levelclearRestart = new Rect(grpRect.width*0.045f,grpRect.height * 0.92f,grpRect.width * 0.22f , (grpRect.width * 0.22f)*(53f/268f));
        levelclearMenu = new Rect(grpRect.width*0.38f,grpRect.height * 0.92f,grpRect.width * 0.22f ,(grpRect.width * 0.22f)*(53f/268f));
        levelclearnext = new Rect(grpRect.width*0.72f,grpRect.height * 0.92f,grpRect.width * 0.22f , (grpRect.width * 0.22f)*(53f/268f));
        // AudioListener.volume is the global master volume. Pausing sets it to 0 and the panel
        // buttons restore it to 1, but only when the sound setting is on.
        if (PlayerPrefs.GetInt("SoundOff") == 0)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    /// <summary>
    /// Called by Unity for every GUI event, so possibly several times per frame. Everything in each
    /// case, including the PlayerPrefs writes and ad calls, therefore repeats until a flag or a
    /// mode change stops it.
    /// </summary>
    void OnGUI()
    {
        // Each case draws one screen. Buttons change gameMode, and the new screen appears from the
        // next GUI event.
        switch (gameMode)
        {
            case "Idle":
                {
                    // The loaded scene name selects which controller's static state feeds the HUD:
                    // endlessmodeControl for endlessMode and knockout, endlessTallguyControl for
                    // the two heavybike scenes.
                    if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout"))
                    {
                        started = endlessmodeControl.startGame;
                        death = endlessmodeControl.isdead;
                        counternew = endlessmodeControl.counter;
                    }

                    if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
                    {
                        started = endlessTallguyControl.startGame;
                        death = endlessTallguyControl.isdead;
                        counternew = endlessTallguyControl.counter;
                    }
                    
                    // The HUD is drawn only while the rider is alive and the run has started.
                    // After death nothing is drawn here until gameMode changes.
                    if (!death)
                    {
                        GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
                        string score = null;
                        // The three indicators at 93.3% of width show counternew. At 0: circle1,
                        // circle2 and circle3. At 1: circle1, circle2 and a blank top slot. At 2:
                        // circle1 and blanks in the other two. At 3: blanks only, with the middle
                        // blank drawn at 27.5% height instead of 28.5%.
                        if (started)
                        {
                            if (counternew == 3)
                            {
                                GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.35f, (Screen.width) * 0.04f, (Screen.width) * 0.04f), blank);
                                GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.275f, (Screen.width) * 0.04f, (Screen.width) * 0.04f), blank);
                            }
                            else
                                if (counternew < 3)
                                {
                                    GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.35f, (Screen.width) * 0.04f, (Screen.width) * 0.04f), circle1);
                                }
                            if (counternew == 2)
                            {
                                GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.285f, (Screen.width) * 0.04f, (Screen.width) * 0.04f), blank);
                            }
                            else
                                if (counternew < 2)
                                {
                                    GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.285f, (Screen.width) * 0.04f, (Screen.width) * 0.04f), circle2);
                                }
                            if (counternew >= 1 || counternew < 2 && counternew != 0)
                            {
                                GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.22f, (Screen.width) * 0.04f, (Screen.width) * 0.04f), blank);
                            }
                            else
                                if (counternew == 0)
                                {
                                    GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.22f, (Screen.width) * 0.04f, (Screen.width) * 0.04f), circle3);
                                }
                            labels.fontSize = Convert.ToInt32(Screen.width * 0.025f);
                            float speed = 0;
                            // A click freezes time, switches to Pause, shows the banner and an
                            // interstitial, and mutes audio if sound is on. The pause panel then
                            // takes over on the next GUI event.
                            if (GUI.Button(pausePosBtn, string.Empty, pauseStyle))
                            {
                                manager.ShowBanner();
                                manager.ShowLeadboltInterstitial();
                                Time.timeScale = 0f;
                                gameMode = "Pause";
                                if (PlayerPrefs.GetInt("SoundOff") == 0)
                                {
                                    AudioListener.volume = 0;
                                }
                            }
                            // Reads speed, distance and score from the object named "Player" and
                            // endlessTallguyControl. GameObject.Find runs on every GUI event.
                            // distance is cast to int, so 123.9 m shows as 123.
                            if (Application.loadedLevelName.Equals("heavybikeGame"))
                            {
                                Rigidbody rb = GameObject.Find("Player").transform.rigidbody;
                                speed = rb.velocity.magnitude * 2.5f;
                                distance = (int)endlessTallguyControl.distance;
                                score = endlessTallguyControl.score.ToString();
                                if (levels == 1)
                                {
                                    // Formats the track timer as minutes and seconds. For example,
                                    // 125.4 s gives Floor(125.4 / 60) = 2 and 125.4 % 60 = 5.4,
                                    // which shows as "02 : 05".
                                    float s = GameObject.Find("Player").GetComponent<trackEndless>().timer;
                                    float minutes = Mathf.Floor(s / 60f);
                                    float seconds = s % 60f;
                                    textTime = string.Format("{0:00} : {1:00}", minutes, seconds);
                                    GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.0f), (Screen.width) * 0.07f, (Screen.width) * 0.07f), timeBar);
                                    GUI.Label(new Rect((Screen.width * 0.08f), (Screen.height * 0.125f), dpGrp.width * 0.1f, dpGrp.width * 0.1f), textTime, labels);

                                    GUI.DrawTexture(new Rect((Screen.width*0.83f), (Screen.height * 0.0f), (Screen.width) * 0.07f, (Screen.width) * 0.07f), checkpointBar);
                                    // The checkpoint counter is the static
                                    // trackEndless.checkPoints, drawn under the checkpoint badge
                                    // near the right edge.
                                    GUI.Label(new Rect((Screen.width * 0.86f), (Screen.height * 0.125f), dpGrp.width * 0.1f, dpGrp.width * 0.1f), string.Empty + (trackEndless.checkPoints), labels);
                                }
                            }
                            else if (Application.loadedLevelName.Equals("endlessMode"))
                            {
                                // Same readout for the endlessMode scene, taken from the rider
                                // object found by its name. The timer label here uses a slightly
                                // larger font (2.8% of width).
                                Rigidbody rb = GameObject.Find("Fatguy-on-harley_animated-FBX 1").transform.rigidbody;
                                speed = rb.velocity.z;
                                distance = (int)endlessmodeControl.distance;
                                score = endlessmodeControl.score.ToString();
                                if (levels == 1)
                                {
                                    float s = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<trackEndless>().timer;
                                    float minutes = Mathf.Floor(s / 60f);
                                    float seconds = s % 60f;
                                    textTime = string.Format("{0:00} : {1:00}", minutes, seconds);
                                    labels.fontSize = Convert.ToInt32(Screen.width * 0.028f);
                                    GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.0f), (Screen.width) * 0.07f, (Screen.width) * 0.07f), timeBar);
                                    GUI.Label(new Rect((Screen.width * 0.08f), (Screen.height * 0.125f), dpGrp.width * 0.1f, dpGrp.width * 0.1f), textTime, labels);

                                    GUI.DrawTexture(new Rect((Screen.width * 0.83f), (Screen.height * 0f), (Screen.width) * 0.07f, (Screen.width) * 0.07f), checkpointBar);
                                    GUI.Label(new Rect((Screen.width * 0.86f), (Screen.height * 0.125f), dpGrp.width * 0.1f, dpGrp.width * 0.1f), string.Empty + (trackEndless.checkPoints), labels);
                                }
                            }
                            // Only endlessMode and heavybikeGame get the distance and cash badges.
                            // In knockout and heavybikeGameNew the HUD is just the pause button
                            // and the three indicators.
                            if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("heavybikeGame"))
                            {
                                // levels 0 and 1 draw the same distance badge at the top right;
                                // any other value skips it.
                                if (levels == 0)
                                {
                                    GUI.DrawTexture(new Rect((Screen.width * 0.91f), (Screen.height * 0.0f), (Screen.width) * 0.07f, (Screen.width) * 0.07f), distBar);
                                    string dist = distance + " m";
                                    GUI.Label(new Rect((Screen.width * 0.91f), (Screen.height * 0.125f), dpGrp.width * 0.1f, dpGrp.width * 0.1f), dist, labels);
                                }
                                else if (levels == 1)
                                {
                                    GUI.DrawTexture(new Rect((Screen.width * 0.91f), (Screen.height * 0.0f), (Screen.width) * 0.07f, (Screen.width) * 0.07f), distBar);
                                    string dist = distance + " m";
                                    GUI.Label(new Rect((Screen.width * 0.91f), (Screen.height * 0.125f), dpGrp.width * 0.1f, dpGrp.width * 0.1f), dist, labels);
                                }
                                // The cash badge at the top left shows the current run score as
                                // text, in a 2.2%-of-width font set just before the label.
                                GUI.DrawTexture(new Rect((Screen.width * 0.0f), (Screen.height * 0.0f), (Screen.width) * 0.07f, (Screen.width) * 0.07f), cashBar);
                                labels.fontSize = Convert.ToInt32(Screen.width * 0.022f);
                                GUI.Label(new Rect((Screen.width * 0.01f), (Screen.height * 0.125f), dpGrp.width * 0.1f, dpGrp.width * 0.1f), score, labels);
                            }
                        }     
                        GUI.EndGroup();
                    }
                    
                    break;
                }
            case "Pause":
                {
                    // Reapplied on every GUI event while paused, which keeps the game frozen for
                    // as long as this panel is shown.
                    Time.timeScale = 0f;
                    ispaused = true;
                    // Marks the pause as visible. ispaused also starts the unscaled pulse timer in
                    // Update.
                    showPauseAd = true;
                    GUI.BeginGroup(grpRect);
                    GUI.DrawTexture(pauseDialoguePos, pauseDialogue, ScaleMode.StretchToFill);
                    GUI.DrawTexture(new Rect(0, Screen.height * 0.88f, Screen.width, Screen.width * 99 / 1280), BottomBar, ScaleMode.StretchToFill);
                    GUI.DrawTexture(new Rect((Screen.width * 0.4f), (Screen.height * 0.17f), (Screen.width) * 0.2f, (Screen.width * 0.2f) * (43f / 228f)), pausedText);
                    // Stat icon grid for endlessMode and heavybikeGame: two columns at 7–8% and
                    // 55% of width, four rows at 30%, 44.5%, 57.5% and 70% of height. Width is 20%
                    // of the screen, and height is 22% of width times 65/309.
                    if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("heavybikeGame"))
                    {
                        GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f)*(65f / 309f)), cashIcon);
                        GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), distIcon);
                        GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), boostIcon);
                        GUI.DrawTexture(new Rect((Screen.width * 0.07f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), stuntIcon);

                        GUI.DrawTexture(new Rect((Screen.width * 0.55f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                        GUI.DrawTexture(new Rect((Screen.width * 0.55f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), bikecrashIcon);
                        GUI.DrawTexture(new Rect((Screen.width * 0.55f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);
                        GUI.DrawTexture(new Rect((Screen.width * 0.55f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                        

                    }

                    // For knockout and heavybikeGameNew the icon set grows with the saved mission:
                    // mission n shows n + 2 icons, from 3 at mission 1 to 8 at mission 6. Any
                    // other mission value shows none.
                    if (Application.loadedLevelName.Equals("knockout") || Application.loadedLevelName.Equals("heavybikeGameNew"))
                    {
                        if (mission == 1)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.4f), (Screen.height * 0.6f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                        }
                        else if (mission == 2)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.485f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.555f), (Screen.height * 0.485f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                            
                            GUI.DrawTexture(new Rect((Screen.width * 0.555f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), bikecrashIcon);
                        }
                        else if (mission == 3)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.3f), (Screen.width) * 0.26f, (Screen.width * 0.26f) * (65f / 309f)), cashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.075f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.4f), (Screen.height * 0.6f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), bikecrashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);

                        }
                        else if (mission == 4)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), stuntIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (62f / 290f)), bikecrashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);

                        }
                        else if (mission == 5)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.4f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (62f / 290f)), bikecrashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), stuntIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), boostIcon);
                        }
                        else if (mission == 6)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), distIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), bikecrashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), stuntIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), boostIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                        }
                    }
                    // Moves the score earned since the last transfer into saved cash. For example,
                    // score 500 and newscore 320 give temp 180, cash goes from 1000 to 1180, and
                    // newscore becomes 500. Heavybike scenes use endlessTallguyControl and the
                    // others use endlessmodeControl.
                    if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
                    {
                        if (addOneTime)
                        {
                            temp = endlessTallguyControl.score - endlessTallguyControl.newscore;
                            endlessTallguyControl.newscore = endlessTallguyControl.score;
                            endlessTallguyControl.cash += temp;
                            addOneTime = false;
                        }
                        // The cash value is written and saved on every GUI event while the panel
                        // is up, not only when it changes.
                        PlayerPrefs.SetInt("cash", endlessTallguyControl.cash);
                        PlayerPrefs.Save();
                    }
                    else if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout"))
                    {
                        if (addOneTime)
                        {
                            temp = endlessmodeControl.score - endlessmodeControl.newScore;
                            endlessmodeControl.newScore = endlessmodeControl.score;
                            endlessmodeControl.cash += temp;
                            addOneTime = false;
                        }
                        PlayerPrefs.SetInt("cash", endlessmodeControl.cash);
                        PlayerPrefs.Save();
                    }
                    // Resume undoes the pause: hides the ads, returns to Idle at normal speed, and
                    // re-arms addOneTime and pauseadd so the next pause banks new earnings and can
                    // show an ad again.
                    if (GUI.Button(resumePos, string.Empty ,resumeStyle))
                    {
                        manager.HideLeadboltInterstitial();
                        manager.HideBanner();
                        gameMode = "Idle";
                        Time.timeScale = 1.0f;
                        addOneTime = true;
                        ispaused = false;
                        pauseadd = true;
                        showPauseAd = false;
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 1;
                        }
                    }
                    // Before leaving for the bike selection scene, clears the static counters
                    // hideit.carCount and boostercollision.boostCount, because statics keep their
                    // values across scene loads. It also sets bikeSelection.GameMode.
                    if (GUI.Button(pausemenuPos, string.Empty, menuStyle))
                    {
                        hideit.carCount = 0;
                        boostercollision.boostCount = 0;
                        ispaused = false;
                        showPauseAd = false;
                        manager.HideLeadboltInterstitial();
                        pauseadd = true;
                        bikeSelection.GameMode = true;
                        // The statements after LoadLevel still run in this call, so time scale and
                        // volume are restored for the scene being loaded.
                        Application.LoadLevel("bikeSelectLevel 2");
                        Time.timeScale = 1.0f;
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 1;
                        }
                    }
                    // Restarts by reloading the current scene by index, after clearing the same
                    // static counters and ads as the menu button.
                    if (GUI.Button(pausenewGamePos, string.Empty, newGameStyle))
                    {
                        hideit.carCount = 0;
                        boostercollision.boostCount = 0;
                        manager.HideBanner();
                        manager.HideLeadboltInterstitial();
                        pauseadd = true;
                        ispaused = false;
                        showPauseAd = false;
                        // Start of the reloaded scene resets the remaining flags and statics.
                        Application.LoadLevel(Application.loadedLevel);
                        Time.timeScale = 1.0f;
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 1;
                        } 
                    }

                    GUI.EndGroup();
                    break;
                }
            // Game over keeps the game frozen and muted while the panel is up. The banner is shown
            // on every GUI event, and the full-screen ad only once, through gameOverAd.
            case "GameOver":
                {
                    ispaused = true;
                    manager.ShowBanner();
                    if (gameOverAd)
                    {
                        manager.ShowUnityADS();
                        gameOverAd = false;
                    }
                    Time.timeScale = 0f;
                    
                    if (PlayerPrefs.GetInt("SoundOff") == 0)
                    {
                        AudioListener.volume = 0;
                    }
                    GUI.BeginGroup(grpRect);
                    GUI.DrawTexture(pauseDialoguePos, overDialogue);
                    GUI.DrawTexture(new Rect(0, Screen.height * 0.88f, Screen.width, Screen.width * 99 / 1280), BottomBar, ScaleMode.StretchToFill);
                    // Same two-column icon grid as the pause panel for endlessMode and
                    // heavybikeGame, and the same mission-based sets for the other two scenes.
                    if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("heavybikeGame"))
                    {
                        
                        GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                        GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), distIcon);
                        GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), boostIcon);
                        GUI.DrawTexture(new Rect((Screen.width * 0.07f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), stuntIcon);

                        GUI.DrawTexture(new Rect((Screen.width * 0.55f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                        GUI.DrawTexture(new Rect((Screen.width * 0.55f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), bikecrashIcon);
                        GUI.DrawTexture(new Rect((Screen.width * 0.55f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);
                        GUI.DrawTexture(new Rect((Screen.width * 0.55f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                    }
                    
                    if (Application.loadedLevelName.Equals("knockout") || Application.loadedLevelName.Equals("heavybikeGameNew"))
                    {
                        if (mission == 1)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.4f), (Screen.height * 0.6f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                        }
                        else if (mission == 2)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.485f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.555f), (Screen.height * 0.485f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);

                            GUI.DrawTexture(new Rect((Screen.width * 0.555f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), bikecrashIcon);
                        }
                        else if (mission == 3)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.3f), (Screen.width) * 0.26f, (Screen.width * 0.26f) * (65f / 309f)), cashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.075f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.4f), (Screen.height * 0.6f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), bikecrashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);

                        }
                        else if (mission == 4)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), stuntIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (62f / 290f)), bikecrashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                        }
                        else if (mission == 5)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.4f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (62f / 290f)), bikecrashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), stuntIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), boostIcon);
                        }
                        else if (mission == 6)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), distIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), bikecrashIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), stuntIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), boostIcon);
                            GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                        }
                    } 
                    
                    // Banks the run's remaining score into cash. If the player paused and resumed
                    // earlier, only the score earned since that resume is added, because newscore
                    // already holds the earlier total.
                    if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
                    {
                        if (addOneTime)
                        {
                            temp = endlessTallguyControl.score - endlessTallguyControl.newscore;
                            endlessTallguyControl.newscore = endlessTallguyControl.score;
                            endlessTallguyControl.cash += temp;
                            addOneTime = false;
                        }
                        PlayerPrefs.SetInt("cash", endlessTallguyControl.cash);
                        PlayerPrefs.Save();
                    }
                    else if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout"))
                    {
                        if (addOneTime)
                        {
                            temp = endlessmodeControl.score - endlessmodeControl.newScore;
                            endlessmodeControl.newScore = endlessmodeControl.score;
                            endlessmodeControl.cash += temp;
                            addOneTime = false;
                        }
                        PlayerPrefs.SetInt("cash", endlessmodeControl.cash);
                        PlayerPrefs.Save();
                    }
                    // timer2 is the track timer from the rider object of the active scene type. It
                    // decides which heading is shown below.
                    string score = null;
                    if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
                    {
                        score = endlessTallguyControl.score.ToString();
                        timer2 = GameObject.Find("Player").GetComponent<trackEndless>().timer;
                    }
                    else if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout"))
                    {
                        score = endlessmodeControl.score.ToString();
                        timer2 = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<trackEndless>().timer;
                    }
                    labels.fontStyle = FontStyle.Bold;
                    string dist=null;
                    labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
                    // levels 0 always shows the crash heading. levels 1 shows the time-over
                    // heading when the timer has reached zero or below, and the crash heading
                    // otherwise.
                    if (levels == 0)
                    {
                        GUI.DrawTexture(new Rect((Screen.width*0.28f), (Screen.height*0.18f), (Screen.width)*0.45f, (Screen.width * 0.45f) * 45f / 597f), crashTex);
                    }
                    if (levels == 1)
                    {
                        if (timer2 <= 0)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.325f), (Screen.height * 0.17f), (Screen.width) * 0.35f, (Screen.width * 0.35f) * 44f / 301f), TimeOverTex);
                        }
                        else
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.28f), (Screen.height * 0.18f), (Screen.width) * 0.45f, (Screen.width * 0.45f) * 45f / 597f), crashTex);
                        }
                    }
                    if (GUI.Button(rateUsPos, string.Empty, rateUs))
                    {
                        Application.OpenURL("");
                    }
                    // Goes to bike selection after clearing the static counters and hiding the
                    // banner. Time.timeScale is not touched here.
                    if (GUI.Button(menuPos, string.Empty, menuStyle))
                    {
                        hideit.carCount = 0;
                        boostercollision.boostCount = 0;

                        manager.HideBanner();
                        ispaused = false;
                        bikeSelection.GameMode = true;
                        Application.LoadLevel("bikeSelectLevel 2");
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 1;
                        }
                    }
                    // Retry reloads the current scene. That scene's Start sets Time.timeScale back
                    // to 1 and re-arms every flag.
                    if (GUI.Button(newGamePos, string.Empty, retryStyle))
                    {
                        manager.HideBanner();
                        hideit.carCount = 0;
                        boostercollision.boostCount = 0;

                        ispaused = false;
                        Application.LoadLevel(Application.loadedLevel);
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 1;
                        }
                    }

                    GUI.EndGroup();
                    break;
                }
            case "LevelComplete":
                {
                    // Both flags are static: ispaused starts the pulse timer, and isClear marks
                    // the level as cleared for any code reading it while this panel is up.
                    ispaused = true;
                    isClear = true;
                    if (!nextClicked)
                    {
                        manager.ShowBanner();
                    }
                    // Shows the level-complete interstitial once per scene instance, on the first
                    // GUI event of this panel.
                    if (levelCompleteAdd)
                    {
                        manager.ShowHeyzapInterstitial();

                        levelCompleteAdd = false;
                    }
                    if (PlayerPrefs.GetInt("SoundOff") == 0)
                    {
                        AudioListener.volume = 0;
                    }
                    // Deactivates the object assigned to bip on every GUI event while this panel
                    // is up. bip must be assigned in the inspector.
                    bip.SetActive(false);
                    GUI.BeginGroup(grpRect);
                    if (!nextClicked)
                    {
                        GUI.DrawTexture(pauseDialoguePos, levelclearDialog);
                        GUI.DrawTexture(new Rect(0, Screen.height * 0.88f, Screen.width, Screen.width * 99 / 1280), BottomBar, ScaleMode.StretchToFill);
                        labels.fontStyle = FontStyle.Bold;

                        labels.fontStyle = FontStyle.Bold;

                        // For endlessMode and heavybikeGame the icon grid appears only at levels
                        // 1. At levels 0 the summary shows only the heading and the buttons.
                        if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("heavybikeGame"))
                        {
                            
                            if (levels == 1)
                            {
                                GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), distIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), boostIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.07f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), stuntIcon);

                                GUI.DrawTexture(new Rect((Screen.width * 0.55f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.55f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), bikecrashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.55f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.55f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                            }
                        }

                        if (Application.loadedLevelName.Equals("knockout") || Application.loadedLevelName.Equals("heavybikeGameNew"))
                        {
                            if (mission == 1)
                            {
                                GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.4f), (Screen.height * 0.6f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                            }
                            else if (mission == 2)
                            {
                                GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.485f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.555f), (Screen.height * 0.485f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);

                                GUI.DrawTexture(new Rect((Screen.width * 0.555f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), bikecrashIcon);
                            }
                            else if (mission == 3)
                            {
                                GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.3f), (Screen.width) * 0.26f, (Screen.width * 0.26f) * (65f / 309f)), cashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.075f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.4f), (Screen.height * 0.6f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), bikecrashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);

                            }
                            else if (mission == 4)
                            {
                                GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), stuntIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (62f / 290f)), bikecrashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                            }
                            else if (mission == 5)
                            {
                                GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.4f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (62f / 290f)), bikecrashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), stuntIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), boostIcon);
                            }
                            else if (mission == 6)
                            {
                                GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), cashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carHitedIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.3f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), distIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.445f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), bikecrashIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.08f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), carOvIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.575f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), stuntIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.085f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), boostIcon);
                                GUI.DrawTexture(new Rect((Screen.width * 0.65f), (Screen.height * 0.7f), (Screen.width) * 0.2f, (Screen.width * 0.22f) * (65f / 309f)), TcashIcon);
                            }
                        } 
                        // Same one-time score-to-cash transfer as in the other panels, saved on
                        // every GUI event.
                        if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
                        {
                            if (addOneTime)
                            {
                                temp = endlessTallguyControl.score - endlessTallguyControl.newscore;
                                endlessTallguyControl.newscore = endlessTallguyControl.score;
                                endlessTallguyControl.cash += temp;
                                addOneTime = false;
                            }
                            PlayerPrefs.SetInt("cash", endlessTallguyControl.cash);
                            PlayerPrefs.Save();
                        }
                        else if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout"))
                        {
                            if (addOneTime)
                            {
                                temp = endlessmodeControl.score - endlessmodeControl.newScore;
                                endlessmodeControl.newScore = endlessmodeControl.score;
                                endlessmodeControl.cash += temp;
                                addOneTime = false;
                            }
                            PlayerPrefs.SetInt("cash", endlessmodeControl.cash);
                            PlayerPrefs.Save();
                        }

                        labels.fontSize = Convert.ToInt32(Screen.width * 0.032f);
                        // The congratulations heading is 45% of width with its height at the
                        // 45:495 ratio, centred near the top like the crash heading.
                        GUI.DrawTexture(new Rect((Screen.width*0.28f),(Screen.height*0.18f),(Screen.width)*0.45f,(Screen.width*0.45f)*45f/495f),congratsText);

                        
                        // Back to bike selection at normal speed after clearing the car counter
                        // and hiding both ads.
                        if (GUI.Button(levelclearMenu, string.Empty, menuStyle))
                        {
                            ispaused = false;
                            manager.HideBanner();
                            manager.HideHeyzapInterstitial();
                            Time.timeScale = 1.0f;
                            hideit.carCount = 0;
                            bikeSelection.GameMode = true;
                            Application.LoadLevel("bikeSelectLevel 2");
                            if (PlayerPrefs.GetInt("SoundOff") == 0)
                            {
                                AudioListener.volume = 1;
                            }

                        }
                        // Replays the current scene; its Start resets all state.
                        if (GUI.Button(levelclearRestart, string.Empty, replayStyle))
                        {
                            manager.HideBanner();
                            manager.HideHeyzapInterstitial();
                            ispaused = false;
                            hideit.carCount = 0;
                            Application.LoadLevel(Application.loadedLevel);
                            Time.timeScale = 1.0f;
                            if (PlayerPrefs.GetInt("SoundOff") == 0)
                            {
                                AudioListener.volume = 1;
                            }
                        }
                        // Next switches the panel to the briefing overlay through nextClicked and
                        // may start the next scene load. Mission progress itself is written by the
                        // overlay code below, using the mission value read in Start.
                        if (GUI.Button(levelclearnext,string.Empty,nextStyle))
                        {
                            manager.HideBanner();
                            manager.HideHeyzapInterstitial();
                            ispaused = false;
                            Time.timeScale = 1.0f;
                            nextClicked = true;
                            hideit.carCount = 0;
                            if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("heavybikeGame"))
                            {
                                // Clearing the timed endless run (levels 1) with at least 5
                                // checkpoints starts mission 1. It saves Mission 1 and levels 0,
                                // and sets level1 so the overlay shows the first briefing.
                                if (levels == 1 && trackEndless.checkPoints>=5)
                                {
                                    PlayerPrefs.SetInt("Mission", 1);
                                    PlayerPrefs.Save();
                                    PlayerPrefs.SetInt("levels", 0);
                                    level1 = true;
                                }
                            }

                            // The saved Mission is read again here, so the write just above
                            // counts. At Mission 6 or higher no asynchronous load starts; mission
                            // 6 is instead handled by the overlay's direct load.
                            if(PlayerPrefs.GetInt("Mission")<6)
                            {
                                // Bike counts 1, 3, 5, 6, 7 and 8 go to knockout; 2, 4, 9 and 10
                                // go to heavybikeGameNew. Any other count starts no load, leaving
                                // async null and the loading bar hidden.
                                if (bikeSelection.bikeCount == 1 || bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 5 || bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 7 || bikeSelection.bikeCount == 8)
                                {
                                    levelname = "knockout";
                                    async = Application.LoadLevelAsync(levelname);
                                    loadingbar = true;
                                }
                                else if (bikeSelection.bikeCount == 2 || bikeSelection.bikeCount == 4 || bikeSelection.bikeCount == 9 || bikeSelection.bikeCount == 10)
                                {
                                    levelname = "heavybikeGameNew";
                                    async = Application.LoadLevelAsync(levelname);
                                    loadingbar = true;
                                }
                            }
                            
                            if (PlayerPrefs.GetInt("SoundOff") == 0)
                            {
                                AudioListener.volume = 1;
                            }
                        }

                    }
                    GUI.EndGroup();

                    // Draws the mission briefing over a full-screen transparent texture. These
                    // branches run on every GUI event until the new scene replaces this one.
                    if (nextClicked)
                    {
                        manager.HideLeadboltInterstitial();
                        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),transparent,ScaleMode.StretchToFill);
                        // level1 is set only by the Next button's checkpoint branch, so this first
                        // briefing appears only after a qualifying timed endless run.
                        if (level1)
                        {
                            GUI.DrawTexture(new Rect((Screen.width * 0.35f), (Screen.height * 0.1f), (Screen.width) * 0.3f, (Screen.width * 0.3f) * 74f / 565f), missionText);
                            GUI.DrawTexture(new Rect((Screen.width * 0.15f), (Screen.height * 0.2f), (Screen.width) * 0.5f, (Screen.width * 0.5f) * 522f / 593f), text1);
                        }
                        // Each cleared mission n from 1 to 5 saves Mission n + 1 and that
                        // mission's clear flag, and shows the next briefing. The mission and
                        // levels fields are the values read in Start, so after a timed endless
                        // clear (levels 1) none of these branches run.
                        if (mission == 1 && levels != 1)
                        {
                            PlayerPrefs.SetInt("Mission", 2);
                            PlayerPrefs.SetString("LevelaClear", "True");
                            PlayerPrefs.Save();
                            GUI.DrawTexture(new Rect((Screen.width * 0.35f), (Screen.height * 0.1f), (Screen.width) * 0.3f, (Screen.width * 0.3f) * 74f / 565f), missionText);
                            GUI.DrawTexture(new Rect((Screen.width * 0.15f), (Screen.height * 0.2f), (Screen.width) * 0.5f, (Screen.width * 0.5f) * 522f / 593f), text2);
                        }
                        if (mission == 2 && levels != 1)
                        {
                            PlayerPrefs.SetInt("Mission", 3);
                            PlayerPrefs.SetString("LevelbClear", "True");
                            PlayerPrefs.Save();
                            GUI.DrawTexture(new Rect((Screen.width * 0.35f), (Screen.height * 0.1f), (Screen.width) * 0.3f, (Screen.width * 0.3f) * 74f / 565f), missionText);
                            GUI.DrawTexture(new Rect((Screen.width * 0.15f), (Screen.height * 0.2f), (Screen.width) * 0.5f, (Screen.width * 0.5f) * 522f / 593f), text3);
                        }
                        if (mission == 3 && levels != 1)
                        {
                            PlayerPrefs.SetInt("Mission", 4);
                            PlayerPrefs.SetString("LevelcClear", "True");
                            PlayerPrefs.Save();
                            GUI.DrawTexture(new Rect((Screen.width * 0.35f), (Screen.height * 0.1f), (Screen.width) * 0.3f, (Screen.width * 0.3f) * 74f / 565f), missionText);
                            GUI.DrawTexture(new Rect((Screen.width * 0.15f), (Screen.height * 0.125f), (Screen.width) * 0.5f, (Screen.width * 0.5f) * 522f / 593f), text4);
                        }
                        if (mission == 4 && levels != 1)
                        {
                            PlayerPrefs.SetInt("Mission", 5);
                            PlayerPrefs.SetString("LeveldClear", "True");
                            PlayerPrefs.Save();
                            GUI.DrawTexture(new Rect((Screen.width * 0.35f), (Screen.height * 0.1f), (Screen.width) * 0.3f, (Screen.width * 0.3f) * 74f / 565f), missionText);
                            GUI.DrawTexture(new Rect((Screen.width * 0.15f), (Screen.height * 0.185f), (Screen.width) * 0.4f, (Screen.width * 0.4f) * 522f / 593f), text5);
                        }
                        if (mission == 5 && levels != 1)
                        {
                            PlayerPrefs.SetInt("Mission", 6);
                            PlayerPrefs.SetString("LeveleClear", "True");
                            PlayerPrefs.Save();
                            GUI.DrawTexture(new Rect((Screen.width * 0.35f), (Screen.height * 0.1f), (Screen.width) * 0.3f, (Screen.width * 0.3f) * 74f / 565f), missionText);
                            GUI.DrawTexture(new Rect((Screen.width * 0.15f), (Screen.height * 0.2f), (Screen.width) * 0.4f, (Screen.width * 0.4f) * 522f / 593f), text6);
                        }
                        // After mission 6 the saved Mission becomes 7, endless play is flagged as
                        // unlocked, and the endless scene that matches the bike is loaded
                        // directly. Since Mission is then above 6, the loading bar below is not
                        // drawn.
                        if (mission == 6 && levels != 1)
                        {
                            PlayerPrefs.SetInt("Mission", 7);
                            PlayerPrefs.SetString("endlessunlock", "True");
                            PlayerPrefs.Save();
                            PlayerPrefs.SetInt("levels", 0);
                            if (bikeSelection.bikeCount == 1 || bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 5 || bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 7 || bikeSelection.bikeCount == 8)
                            {
                                Application.LoadLevel("endlessMode");
                            }
                            else if(bikeSelection.bikeCount == 2 || bikeSelection.bikeCount == 4 || bikeSelection.bikeCount == 9 || bikeSelection.bikeCount == 10)
                            {
                                Application.LoadLevel("heavybikeGame");
                            }
                        }

                        // The filled bar width is 25% of screen width times async.progress. At
                        // 1280 wide and progress 0.5 that is 160 px over the empty bar.
                        if (PlayerPrefs.GetInt("Mission") <= 6)
                        {
                            if (async != null)
                            {
                                GUI.DrawTexture(new Rect((Screen.width - (Screen.width * 0.6f)), (Screen.height * 0.79f), (Screen.width) * 0.25f, (Screen.width * 0.25f) * 122f / 507f), loadingText);
                                GUI.DrawTexture(new Rect((Screen.width - (Screen.width * 0.6f)), (Screen.height * 0.89f), (Screen.width) * 0.25f, (Screen.width * 0.25f) * 72f / 853), emptyProgressBar);

                                GUI.DrawTexture(new Rect((Screen.width - (Screen.width * 0.595f)), (Screen.height * 0.8904f), (Screen.width) * 0.25f * async.progress, (Screen.width * 0.24f) * 51f / 828f), fullProgressBar);
                                manager.HideBanner();
                            }
                        }

                    }
                    break;
                }
            default:
                {
                    // Any unknown mode string falls back to the HUD.
                    gameMode = "Idle";
                    break;
                }
        }
    }

    /// <summary>
    /// Swaps the pulsing button between its bigger and smaller rectangles. resize starts false, so
    /// the first call picks smallerRect and the second biggerRect.
    /// </summary>
    void reset1()
    {
        if (resize)
        {
            pauseaddbuttonRect = biggerRect;
            resize = false;
        }
        else
        {
            pauseaddbuttonRect = smallerRect;
            resize = true;
        }
    }

    /// <summary>
    /// deltaTime is the real-time gap between paused frames. It uses Time.realtimeSinceStartup,
    /// which keeps advancing while Time.timeScale is 0.
    /// </summary>
    public static float deltaTime;
    /// <summary>
    /// Static, and updated only while paused, so the first paused frame after a long unpaused
    /// stretch measures a large delta and triggers the pulse at once. Start resets it when the
    /// scene loads.
    /// </summary>
    static float _lastframetime;
    float adder;
    bool invoking;
    bool resize;
    // Update is called once per frame
    void Update()
    {
        // Once Next has started a load, this calls LoadALevel with the chosen scene name on every
        // frame.
        if (loadingbar)
        {
            LoadALevel(levelname);
        }
        
        // While any panel is up, real time is added to adder, and each time it passes half a
        // second reset1 runs and the sum restarts. With 60 fps that is about every 31 frames.
        if (ispaused)
        {
            deltaTime = Time.realtimeSinceStartup - _lastframetime;
            _lastframetime = Time.realtimeSinceStartup;
            adder += deltaTime;
            if (adder > 0.5f)
            {
                Invoke("reset1", 0f);
                adder = 0;
            }
            
                
         }     
        // With sound off, the AudioSource is paused on every frame, so anything that restarts it
        // is stopped again within a frame.
        if (PlayerPrefs.GetInt("SoundOff") != 0)
        {
            audio.Pause();
        }

        // Escape (also the Android back button in Unity) toggles pause, but only while the rider
        // is alive and the run has started. Outside Idle and Pause, for example on the game-over
        // panel, it does nothing.
        if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout"))
        {
            if (!endlessmodeControl.isdead && Input.GetKeyDown(KeyCode.Escape) && endlessmodeControl.startGame)
            {
                if (gameMode == "Idle")
                {
                    Time.timeScale = 0f;
                    gameMode = "Pause";
                    // The interstitial appears only when pauseadd is set; the banner is shown on
                    // every Escape pause.
                    if (pauseadd)
                    {
                        manager.ShowLeadboltInterstitial();
                        pauseadd = false;
                    }
                    manager.ShowBanner();
                    if (PlayerPrefs.GetInt("SoundOff") == 0)
                    {
                        AudioListener.volume = 0;
                    }
                }
                else if (gameMode.Equals("Pause"))
                {
                    // Resuming by Escape clears the same state as the Resume button and re-arms
                    // addOneTime, so the next panel banks only new earnings.
                    showPauseAd = false;
                    ispaused = false;
                    addOneTime = true;
                    gameMode = "Idle";
                    manager.HideBanner();
                    manager.HideLeadboltInterstitial();
                    Time.timeScale = 1f;
                    if (PlayerPrefs.GetInt("SoundOff") == 0)
                    {
                        AudioListener.volume = 1;
                    }
                    pauseadd = true;
                }
            }
        }

        // Same Escape toggle for the heavybike scenes, driven by endlessTallguyControl's alive and
        // started flags.
        if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
        {
            if (!endlessTallguyControl.isdead && Input.GetKeyDown(KeyCode.Escape) && endlessTallguyControl.startGame)
            {
                if (gameMode == "Idle")
                {
                    Time.timeScale = 0f;
                    gameMode = "Pause";
                    if (pauseadd)
                    {
                        manager.ShowLeadboltInterstitial();
                        pauseadd = false;
                    }
                    manager.ShowBanner();
                    if (PlayerPrefs.GetInt("SoundOff") == 0)
                    {
                        AudioListener.volume = 0;
                    }
                }
                else if (gameMode.Equals("Pause"))
                {
                    showPauseAd = false;
                    ispaused = false;
                    gameMode = "Idle";
                    addOneTime = true;
                    manager.HideBanner();
                    manager.HideLeadboltInterstitial();
                    Time.timeScale = 1f;
                    if (PlayerPrefs.GetInt("SoundOff") == 0)
                    {
                        AudioListener.volume = 1;
                    }
                    pauseadd = true;
                }
            }
        }
	}

    /// <summary>
    /// Integer division of the smaller screen side by Ratio. For example, 1920x1080 with 24 gives
    /// 45. A Ratio of 0 throws DivideByZeroException.
    /// </summary>
    int GetFontSize(int Ratio)
    {
        return Mathf.Min(Screen.width, Screen.height) / Ratio;
    }

    /// <summary>
    /// Switches straight to the game-over panel. Unlike the buttons, it mutes the master volume
    /// whatever the sound setting is, and it freezes time. OnGUI then shows the panel and its
    /// one-time ad.
    /// </summary>
    void gameoverstatus()
    {
        AudioListener.volume = 0;
        gameMode = "GameOver";
        Time.timeScale = 0f;
    }

    /// <summary>
    /// When run as a coroutine, it starts an asynchronous load of levelname, stores it in async for
    /// the progress bar, and yields until the load finishes.
    /// </summary>
    IEnumerator LoadALevel(string levelname)
    {
        async = Application.LoadLevelAsync(levelname);
        yield return async;
    }
}
