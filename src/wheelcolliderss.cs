using UnityEngine;

public class wheelcolliderss : MonoBehaviour {

	public WheelCollider FrontLeftWheel;
	public WheelCollider BackLeftWheel;
	public Transform wheel;
	public AnimationClip race;

	// Use this for initialization
	void Start () {
		
		BackLeftWheel.motorTorque=13*Time.deltaTime;
		animation.Play(race.name,PlayMode.StopAll);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Torque follows frame time, e.g. 500 × 0.0167 ≈ 8.3 at 60 fps.
		BackLeftWheel.motorTorque=500*Time.deltaTime;
		wheel.Rotate(0,0, 1000*Time.deltaTime);
		

	}
}
