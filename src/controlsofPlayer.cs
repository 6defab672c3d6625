using UnityEngine;

// On the sceneNewEnv player: whether the wheels touch the ground, and whether the bike is down.
public class controlsofPlayer : collision {

	public bool groundHit;

	void FixedUpdate () 
	{
		// Only ground within 1 unit along the object's own down axis counts.
		groundHit = Physics.Raycast(transform.position, -transform.up, 1f);
	}
}
