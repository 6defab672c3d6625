using UnityEngine;

// Bike selection: plays the shown bike's showcase animation once when asked.
public class animate : MonoBehaviour {

	/// <summary>
	/// Static, so bikeSelection can request the showcase without a reference to this object.
	/// </summary>
	public static bool startAnimation;
	public AnimationClip showcase;

	void Update () 
	{
		if(startAnimation)
		{
			// Cleared after one play, so each request plays the clip once.
			animation.Play(showcase.name, PlayMode.StopAll);
			startAnimation = false;
		}
	}
}
