using UnityEngine;

// Main menu: the second showcase bike counts each ride it finishes.
public class menuBike2 : MonoBehaviour {

	public static int count;
	public AnimationClip ride;

	void Start () 
	{
		count = 0;
		animation.Play(ride.name, PlayMode.StopAll);
	}

	void Update () 
	{
		if(!animation.IsPlaying(ride.name))
		{
			count++;
			animation.Play(ride.name, PlayMode.StopAll);
		}
	}
}
