using UnityEngine;

public class splashScreen : MonoBehaviour {

public Texture2D texture;
public Texture2D black;

	// Use this for initialization
	void Start () 
	{
	   Invoke("mainMenu",0.0f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void mainMenu()
	{
    Application.LoadLevel("mainMenu3");
	}

void OnGUI()
{
     GUI.DrawTexture(new Rect(0,0,Screen.width ,Screen.height),black,ScaleMode.StretchToFill );
 
}
}
