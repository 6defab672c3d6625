using UnityEngine;

public class soundPlay : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
	  if(MainMenuScript.helpbool==false)
	  audio.Play();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
