using UnityEngine;

// If not in the editor the arrow with the tap text is displayed and the game starts from it.
public class handleArrow : MonoBehaviour {

	public static bool start;
	public GUIStyle arrow;

	void Start () 
	{
		start = false;
	}

	void OnGUI()
	{
		if(!start && GUI.Button(new Rect(Screen.width*0.35f,Screen.height*0.3f,Screen.width*0.3f,Screen.height*0.3f),"Tap to start",arrow))
			start = true;
	}
}
