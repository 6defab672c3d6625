/*
 * Keeps the camera behind and above the target while followPlayer is true. Start clears
 * followPlayer for levels whose name contains "scene". LateUpdate smooths the yaw and positions
 * the camera three units above the target, then pulls it back along its own backward direction. A
 * raycast shortens that distance so the camera stays in front of blocking geometry. After a boost,
 * FixedUpdate eases the distance back down and restores normal time scale.
 */
using UnityEngine;

public class MotorCamera : MonoBehaviour {
	public Transform target;
	public Transform player;
	public float smooth = 0.3f;
	public static bool reverse;

	public float distance = 5.0f;
	public float haight =	5.0f;
	public float Angle = 			20;

	private float yVelocity;
	private float xVelocity;
	public LayerMask lineOfSightMask = 0;
	public static int Switch;
	private float backAngle=0;
	public static bool afterboost;
	public static bool followPlayer;
	bool lapclear = false;
	
	void  Start (){
		reverse = false;
		if(Application.loadedLevelName.Contains("scene")){
			followPlayer = false;

		}
		else {
			followPlayer = true;

		}
	}
	void Update(){
	
		// The null check keeps lapclear false on players without endlessmodeControl.
		lapclear = player.GetComponent<endlessmodeControl>() != null && player.GetComponent<endlessmodeControl>().lapcompleted;
		
	}
	void LateUpdate (){
		if(followPlayer){

		PlayerControl playerController = target.GetComponent<PlayerControl>();
		if(!endlessmodeGraphics.isClear){
			// The backAngle offset is added to the target's yaw, so 180 places the camera facing
			// the target's front.
			if(reverse)
				backAngle = 0;
			else
				backAngle = 180;
			//Calculate the current rotation angles
			var yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y+backAngle, ref yVelocity, smooth);
			var xAngle  = Mathf.SmoothDampAngle(transform.eulerAngles.x,target.eulerAngles.x+Angle, ref xVelocity, smooth);
					
			var wantedPosition  = target.position;
			wantedPosition += Quaternion.Euler(50, yAngle, 0) * new Vector3(0, 0, 3);

			if(!endlessmodeControl.camOn && !endlessmodeControl.moveBackwords){
				// The smoothed yaw is used only once the lap is clear; before that the yaw is
				// fixed at 359.455.
				if(lapclear)
					transform.eulerAngles = new Vector3(28.955f, yAngle, 0);
				else
					transform.eulerAngles = new Vector3(28.955f, 359.455f, 0);
				// Rotating -forward gives the direction from the target back toward where the
				// camera should sit.
				var targetRotation = transform.rotation * -Vector3.forward;
				var adjustedDistance = AdjustLineOfSight(target.position+new Vector3(0,3,0), targetRotation);
				
				// For example, with distance 5 and nothing in the way, the camera sits 5 units
				// back from a point 3 units above the target.
				transform.position = target.position+new Vector3(0,3,0) + targetRotation * adjustedDistance;

			}else if(endlessmodeControl.camOn)
				transform.eulerAngles = new Vector3(24.62296f, 359.455f, 0);

			}
		}
	}
	
	void FixedUpdate(){
		if(afterboost){
			// From a distance of 10, it takes about 40 fixed steps at 0.05 each to reach 8.
			if(distance>8)
				distance -= 0.05f;
			if(distance<=8){
				Time.timeScale = 1;
				afterboost = false;
			}
		}

	}
	void OnGUI()
	{
		
	}
	
	/// <summary>
	/// Returns how far the ray travels before it hits a collider in lineOfSightMask, or the full
	/// distance if it hits nothing.
	/// </summary>
	float AdjustLineOfSight(Vector3 target, Vector3 direction)
	{
		RaycastHit hit;
		if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value))
			return hit.distance;
		else
			return distance;
	}
}
