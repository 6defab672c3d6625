using UnityEngine;

public class trackMove : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
			// -Vector3.left is +x. Translate works in local space, at 15 units per second
			// regardless of frame rate.
			transform.Translate(-Vector3.left * 15 * Time.deltaTime);
	}
}
