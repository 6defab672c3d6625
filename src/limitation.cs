using UnityEngine;

// Keeps the bike on the road, inside the lane bounds that translate uses.
public class limitation : MonoBehaviour {

	/// <summary>
	/// LateUpdate runs after all Update calls, so this clamp wins over same-frame movement.
	/// </summary>
	void LateUpdate () 
	{
		Vector3 pos = transform.position;
		pos.x = Mathf.Clamp(pos.x, 0.3f, 5.5f);
		transform.position = pos;
	}
}
