using UnityEngine;

public class tracktranslate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	 
	}
	
	// Update is called once per frame
	void Update () {
	// Moves 15 units per second along the local back axis.
	transform.Translate(Vector3.back*15*Time.deltaTime);
	
	}
}
