using UnityEngine;

public class rotate : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{  
	// Turns 0.2 degrees per frame, so spin speed follows frame rate.
	transform.Rotate(0 ,0, 0.2f);
	}
}
