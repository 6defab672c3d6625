/*
 * Draws the main menu and keeps the volume in step with the saved SoundOff flag. Start sets
 * AudioListener.volume from the flag. Each OnGUI pass shows either the full-screen help with a
 * back button or the play, help and sound buttons, and the static helpbool switches between the
 * two. The sound button saves the flipped flag and mutes or unmutes at once, so a later Start
 * agrees with it.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	public static bool helpbool;
	public GUIStyle playButton;
	public GUIStyle helpButton;
	public GUIStyle backButton;
	public GUIStyle soundOnButton;
	public GUIStyle soundOffButton;
	public Texture2D helpTexture;

	void Start () 
	{
		if(PlayerPrefs.GetInt("SoundOff")==1)
			AudioListener.volume = 0;
		else
			AudioListener.volume = 1;
	}

	void OnGUI()
	{
		if(helpbool)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),helpTexture);
			if(GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.85f,Screen.width*0.12f,Screen.height*0.12f),"",backButton))
				helpbool = false;
			return;
		}
		if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.6f,Screen.width*0.2f,Screen.height*0.15f),"",playButton))
			Application.LoadLevel("bikeSelectLevel 2");
		if(GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.85f,Screen.width*0.12f,Screen.height*0.12f),"",helpButton))
			helpbool = true;
		if(PlayerPrefs.GetInt("SoundOff")==0)
		{
			if(GUI.Button(new Rect(Screen.width*0.86f,Screen.height*0.85f,Screen.width*0.12f,Screen.height*0.12f),"",soundOnButton))
			{
				PlayerPrefs.SetInt("SoundOff",1);
				PlayerPrefs.Save();
				AudioListener.volume = 0;
			}
		}
		else if(GUI.Button(new Rect(Screen.width*0.86f,Screen.height*0.85f,Screen.width*0.12f,Screen.height*0.12f),"",soundOffButton))
		{
			PlayerPrefs.SetInt("SoundOff",0);
			PlayerPrefs.Save();
			AudioListener.volume = 1;
		}
	}
}
