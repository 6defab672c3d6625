using UnityEngine;

// On the player: its race position, one more than the racers ahead of it, until it crosses the lap's end.
public class Common : MonoBehaviour {

	public int position;

	void Update () 
	{
		position = 1;
		foreach(GameObject racer in GameObject.FindGameObjectsWithTag("Opponent"))
			if(racer.transform.position.z > transform.position.z)
				position++;
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name.Contains("lapComplete"))
			enabled = false;
	}
}
