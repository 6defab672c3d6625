using UnityEngine;

// On the player: its race position, one more than the racers ahead of it.
public class Common : MonoBehaviour {

	public int position;

	void Update () 
	{
		position = 1;
		foreach(GameObject racer in GameObject.FindGameObjectsWithTag("Opponent"))
			if(racer.transform.position.z > transform.position.z)
				position++;
	}
}
