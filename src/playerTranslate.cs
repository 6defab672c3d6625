using UnityEngine;

public class playerTranslate : MonoBehaviour {
 public Transform childplayer;
 
	void Start ()
    	{
    	}
 
void Update () 
	{

         if(endlessmodeControl.startGame &&  endlessmodeControl.isdead==false && childplayer.GetComponent<endlessmodeControl>().crash==false && childplayer.GetComponent<endlessmodeControl>().lapcompleted==false  && endlessmodeGraphics.gameMode.Equals("Idle"))
	        {
	       transform.Translate(Vector3.forward * (0.9f));
	       }
	   

		if(endlessmodeControl.startGame &&  endlessmodeControl.isdead==false && childplayer.GetComponent<endlessmodeControl>().crash==false && childplayer.GetComponent<endlessmodeControl>().lapcompleted==false  && endlessmodeGraphics.gameMode.Equals("Idle") && childplayer.GetComponent<endlessmodeControl>().boostbool==true)
	        {
	       	transform.Translate(Vector3.forward * (1.5f));
	       }
	}

}// end class
