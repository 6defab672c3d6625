/*
 * Moves this object forward along its local z axis at 45 units per second while a run is active.
 * Each frame it reads the start flag and the player's crash flag from the controller belonging to
 * the loaded scene. It then moves only if the run has started, the player has not crashed and
 * endlessmodeGraphics.gameMode is "Idle".
 */
using UnityEngine;

public class targetMove : MonoBehaviour {
	
	public Transform player;
	bool playerCrashed;
	bool start;
	bool isboost;
	bool once;
	// Use this for initialization
	void Start () {
		once = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName.Equals("endlessMode")){
			start = endlessmodeControl.startGame;
			playerCrashed = player.GetComponent<endlessmodeControl> ().crash;
		}

		if (Application.loadedLevelName.Equals ("knockout")){
			start = endlessmodeControl.startGame;
			playerCrashed = player.GetComponent<endlessmodeControl> ().crash;
		}
		// Both heavy bike scenes read endlessTallguyControl, but the mode check below still uses
		// endlessmodeGraphics.
		if (Application.loadedLevelName.Equals("heavybikeGame")){
			start = endlessTallguyControl.startGame;
			playerCrashed = player.GetComponent<endlessTallguyControl> ().crash;
		}
		if (Application.loadedLevelName.Equals("heavybikeGameNew")){
			start = endlessTallguyControl.startGame;
			playerCrashed = player.GetComponent<endlessTallguyControl> ().crash;
		}

		if(Application.loadedLevelName.Equals("endlessMode")||Application.loadedLevelName.Equals("knockout")){
			if (start == true) {
				if(playerCrashed == false){
					if (endlessmodeGraphics.gameMode == "Idle") {
						// At 60 fps this is 0.75 units per frame.
						transform.Translate (Vector3.forward * 45f * Time.deltaTime);
					}
				}
			}
		}
		else if(Application.loadedLevelName.Equals ("heavybikeGame")||Application.loadedLevelName.Equals ("heavybikeGameNew")){
			if (start == true) {
				if(playerCrashed == false){
					if (endlessmodeGraphics.gameMode == "Idle") {
						transform.Translate (Vector3.forward * 45f * Time.deltaTime);
					}
				}
			}
		}
	}
}
