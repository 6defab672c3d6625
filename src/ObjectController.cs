using UnityEngine;

public class ObjectController : MonoBehaviour {

	public Transform bike1;
	public Transform bike2;
	public Transform bike3;
	public Transform bike4;
	public Transform bike5;
	private int level;

	// Use this for initialization
	void Start () {
	// A missing key reads as 0, so every bike stays; each level from 2 to 5 hides one more,
	// leaving only bike1.
	level = PlayerPrefs.GetInt("KnockOutLevel");
		if(level >= 2)
		bike5.active = false;

		if(level >= 3)
		bike4.active = false;

		if(level >= 4)
		bike3.active = false;

		if(level >= 5)
		bike2.active = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
