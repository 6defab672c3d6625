/*
 * Each frame, moves this object forward along its local forward axis: at 45 units per second while
 * the game runs normally, or at 40 units per second once the child's controls report a crash.
 */
using UnityEngine;

public class fatguyTranslate : MonoBehaviour {

	public Transform childplayer;
	public bool start;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// In any other scene, start keeps whatever value it already had.
		if(Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout")){
			start = endlessmodeControl.startGame;
		}
		if(Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew")){
			start = endlessTallguyControl.startGame;
		}
		if(!childplayer.GetComponent<controls>().crashed && start && endlessmodeGraphics.gameMode == "Idle"){
			if(!childplayer.GetComponent<controls>().playerCrashed){
				transform.Translate(Vector3.forward*45f*Time.deltaTime);
			}
		}else if(childplayer.GetComponent<controls>().crashed){
			// This branch ignores start and gameMode.
			transform.Translate(Vector3.forward*40f*Time.deltaTime);
		}
	}
		



}
