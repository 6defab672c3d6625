/*
 * Moves this object forward along its own z axis only while the game has started, the child rider
 * is alive, has not crashed and has not finished the lap, and the mode is "Idle".
 */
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
	       transform.Translate(Vector3.forward * (45f * Time.deltaTime));
	       }
	   

		// This adds to the move above rather than replacing it, so a boosted frame goes 45 + 75 =
		// 120 units per second.
		if(endlessmodeControl.startGame &&  endlessmodeControl.isdead==false && childplayer.GetComponent<endlessmodeControl>().crash==false && childplayer.GetComponent<endlessmodeControl>().lapcompleted==false  && endlessmodeGraphics.gameMode.Equals("Idle") && childplayer.GetComponent<endlessmodeControl>().boostbool==true)
	        {
	       	transform.Translate(Vector3.forward * (75f * Time.deltaTime));
	       }
	}

}// end class
