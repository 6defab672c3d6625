using UnityEngine;

/// <summary>
/// Reads race stats from the active scene's controller every frame and draws the results panel and
/// the level-1 timer and checkpoint icons.
/// </summary>
public class statsDisplay :  MonoBehaviour {

	public GUIStyle labels;
	int distance;
	private int level;
	public static int cash;
	int totalCash;
	int boostCount;
	int carCount;
	int stunt;
	int crashcount;
	int carhited;
	public static string gameMode = null;
	bool start;
	public Texture2D tex1;
	public Texture2D tex2;
	public Texture2D tex3;
	public Texture2D tex4;
	public Texture2D tex5;

	public Texture2D[] texArray;
	public Transform player;
	bool iscrash;
	bool timer1,timer2,timer3,timer4,timer5;	 

	// Use this for initialization
	void Start () {
		// GetInt returns 0 when "levels" is unset, so the timer and checkpoint overlay then stays
		// hidden.
		level = PlayerPrefs.GetInt ("levels");
		boostCount = 0;
		carCount = 0;
		stunt = 0;
		crashcount = 0;
		carhited = 0;
		cash = 0;
		i = 1;
		once = true;
		timer1 = timer2 = timer3 = timer4 = timer5 = false;
	}
	float newTimer;
	float timerval;
	float perTime;
	float lastTimer;
	bool once;
	int i ;

	
	// Update is called once per frame
	void Update () {
			
		// In scenes other than these four, the stats keep their Start values.
		if (Application.loadedLevelName.Equals("endlessMode")   || Application.loadedLevelName.Equals("knockout")) {

			distance = (int) endlessmodeControl.distance;
			cash = endlessmodeControl.score;
			carCount = hideit.carCount;
			boostCount = boostercollision.boostCount;
			stunt = endlessmodeControl.stuntCount;
			carhited = endlessmodeControl.carHitCount;
			crashcount = endlessmodeControl.crashCount;
			gameMode = endlessmodeGraphics.gameMode;
			start = endlessmodeControl.startGame;
		    totalCash = endlessmodeControl.cash;
			iscrash = endlessmodeControl.isdead;
			// At exactly 20000 neither branch runs, so the previous font size stays.
			if(cash < 20000){
				// Example: a width of 1280 gives 28.16, which rounds to 28.
				labels.fontSize = System.Convert.ToInt32(Screen.width*0.022f);
			}
			else if(cash > 20000){
				labels.fontSize = (System.Convert.ToInt32(Screen.width*0.24f*66/256/Screen.width))*8;
			}
		}
		if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew")) {
             	
			
			
			distance = (int) endlessTallguyControl.distance;
			cash = endlessTallguyControl.score;
			carCount = hideit.carCount;
			boostCount = boostercollision.boostCount;
			stunt = endlessTallguyControl.stuntcounter;
			crashcount = endlessTallguyControl.crashCount;
			carhited = endlessTallguyControl.carHitCount;
			start = endlessTallguyControl.startGame;
			gameMode = endlessmodeGraphics.gameMode;
			totalCash = endlessTallguyControl.cash;
			start = endlessTallguyControl.startGame;
			iscrash = endlessTallguyControl.isdead;
			if(cash < 20000){
				labels.fontSize = System.Convert.ToInt32(Screen.width*0.022f);
			}
			else if(cash > 20000){
				labels.fontSize = (System.Convert.ToInt32(Screen.width*0.24f*66/256/Screen.width))*8;
			}
		}

		// Player must be assigned and carry a trackEndless component, or this line throws every
		// frame.
		timerval = player.GetComponent<trackEndless> ().timer;
		newTimer =player.GetComponent<trackEndless> ().newTimer;
		perTime = player.GetComponent<trackEndless> ().perTimer;
		lastTimer = player.GetComponent<trackEndless> ().lastTime;

	}

	


	void OnGUI() {
	
		// A lower depth draws this GUI above GUI scripts with a higher depth.
		GUI.depth = -1;
		if (gameMode == "Pause" || gameMode == "GameOver" || gameMode == "LevelComplete" ) {
			// This overrides the size set in Update while a menu panel is open. At a width of 1280
			// it gives 36.
			labels.fontSize = System.Convert.ToInt32(Screen.width*0.028f);
			GUI.Label (new Rect (Screen.width * 0.275f, Screen.height * 0.32f,Screen.width*0.1f, Screen.width*0.1f), " :  " + cash, labels);
			GUI.Label (new Rect (Screen.width * 0.275f, Screen.height * 0.46f,Screen.width*0.1f, Screen.width*0.1f), " :  " + distance, labels);
			GUI.Label (new Rect (Screen.width * 0.275f, Screen.height * 0.6f, Screen.width*0.1f, Screen.width*0.1f), " :  " + boostCount, labels);
			GUI.Label (new Rect (Screen.width * 0.275f, Screen.height * 0.73f, Screen.width*0.1f, Screen.width*0.1f), " :  " + stunt, labels);
			GUI.Label (new Rect (Screen.width * 0.8f, Screen.height * 0.33f, Screen.width*0.1f, Screen.width*0.1f), " :  " + totalCash, labels);
			GUI.Label (new Rect (Screen.width * 0.8f, Screen.height * 0.48f, Screen.width*0.1f, Screen.width*0.1f), " :  " + crashcount, labels);
			GUI.Label (new Rect (Screen.width * 0.8f, Screen.height * 0.6f, Screen.width*0.1f, Screen.width*0.1f), " :  " + carCount, labels);
			GUI.Label (new Rect (Screen.width * 0.8f, Screen.height * 0.73f, Screen.width*0.1f, Screen.width*0.1f), " :  " + carhited, labels);
			

			
		}
		 // This reads the source gameMode directly, not the copy taken in Update.
		 if (endlessmodeGraphics.gameMode == "Idle" &&  start && !iscrash && level == 1) {
		   if(timerval > 45)
		     	{ 
			       // Above 45 every flag is cleared. Below that, each flag stays set once its
			       // window is hit.
			       timer1 =timer2 =timer3 =timer4 =timer5 = false;

			}
		 	// Each window is only one second wide and inclusive, so a frame has to land inside it
		 	// for the flag to set.
		 	if (timerval >= 40 && timerval <=41) {
		     		timer1 = true;
		 		    
			}
		    if(timerval >=30 && timerval <= 31)
			{ 
			   timer2 = true;
		         
			}
		    if(timerval >=20 && timerval <= 21)
			{
			 	timer3 = true;
			 	
			}
		    if(timerval >=10 && timerval <= 11)
			{ 			     
			 	timer4 = true;
		    	
			}
		    if (timerval > 0 && timerval <= 1) {
			     	timer5 = true;
		    	
			}
		    // All five icons share one rect and draw in order, so the highest set flag ends up on
		    // top.
		    if(timer1){

				  GUI.DrawTexture (new Rect (Screen.width*0.08f, Screen.height* 0f, Screen.width*0.07f, Screen.width*0.07f), tex1);
			   
			}
		    if(timer2){
				  GUI.DrawTexture (new Rect (Screen.width*0.08f, Screen.height* 0f, Screen.width*0.07f, Screen.width*0.07f), tex2);
			}
		
		    if(timer3){
				     GUI.DrawTexture (new Rect (Screen.width*0.08f, Screen.height* 0f, Screen.width*0.07f, Screen.width*0.07f), tex3);

			}
		    if(timer4){
				  GUI.DrawTexture (new Rect (Screen.width*0.08f, Screen.height* 0f, Screen.width*0.07f, Screen.width*0.07f), tex4);
			}
		    if(timer5)
			{ 		  
				GUI.DrawTexture (new Rect (Screen.width*0.08f, Screen.height* 0f, Screen.width*0.07f, Screen.width*0.07f), tex5);
		    }
		       

		   // These checks add up, so the top icon matches the count. Five or more shows tex5.
		   if (trackEndless.checkPoints >= 1) {
				GUI.DrawTexture (new Rect (Screen.width*0.83f, Screen.height* 0f, Screen.width*0.07f, Screen.width*0.07f), tex1);
		    }
		   if (trackEndless.checkPoints >= 2) {
				GUI.DrawTexture (new Rect (Screen.width*0.83f, Screen.height* 0f, Screen.width*0.07f, Screen.width*0.07f), tex2);
		    }
		  if (trackEndless.checkPoints >= 3) {
				GUI.DrawTexture (new Rect (Screen.width*0.83f, Screen.height* 0f, Screen.width*0.07f, Screen.width*0.07f), tex3);
			}
		 if (trackEndless.checkPoints >= 4) {
				GUI.DrawTexture (new Rect (Screen.width*0.83f, Screen.height* 0f, Screen.width*0.07f, Screen.width*0.07f), tex4);
		  	}
		 if (trackEndless.checkPoints >= 5) {
				GUI.DrawTexture (new Rect (Screen.width*0.83f, Screen.height* 0f, Screen.width*0.07f, Screen.width*0.07f), tex5);
		    }
		
		}




	}


	

}
