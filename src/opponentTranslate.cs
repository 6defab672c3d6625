/*
 * Pushes childplayer forward each frame while tallguyControls.startGame is set and that bike is
 * neither crashed nor finished. The push is stronger at higher knockout levels.
 */
using UnityEngine;

public class opponentTranslate : MonoBehaviour
{
		Vector3 dir;
		public Transform player;
		public Transform childplayer;

		int level;
		public float translatespeed;

		// Use this for initialization
		void Start ()
		{
				level = PlayerPrefs.GetInt ("KnockOutLevel");
		
				// For example, a base of 1000 becomes 1300 at level 3. Levels below 2 add nothing.
				if (level == 2) {
						translatespeed += 200;
				}
				
				if (level == 3) {
						translatespeed += 300;
				} else if (level == 4) {
						translatespeed += 400;
				} else if (level >= 5) {
						translatespeed += 500;
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (tallguyControls.startGame) {
						
						if (!childplayer.GetComponent<opponentControl> ().crashed && !childplayer.GetComponent<opponentControl> ().lapComplete) {
								childplayer.rigidbody.AddForce (Vector3.forward * Time.deltaTime * translatespeed, ForceMode.Acceleration);
						}


				}
		}
}
