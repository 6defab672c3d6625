/*
 * Keeps the race1 clip playing on this object, optionally mirrored on x, while spinning two
 * wheels.
 */
using UnityEngine;

public class runing : MonoBehaviour {
		
           public Transform player;
	       public AnimationClip race1;
		   public bool xScale=false;
		   public Transform wheelFL;
		   public Transform wheelRL;
		


		// Use this for initialization
		void Start () 
		{

			if(xScale)
			{
			Vector3 temp = transform.localScale;
			temp.x *=-1f;
			transform.localScale = temp;
			}
		transform.animation.Play(race1.name,PlayMode.StopAll);
		
		}

		void Update () 
		{
		transform.animation.Play(race1.name,PlayMode.StopAll);
		// Wheels turn 700 degrees per second about y, scaled by deltaTime so the speed does not
		// depend on frame rate.
		wheelFL.Rotate(0 ,(700)*Time.deltaTime, 0);
		wheelRL.Rotate(0 ,(700)*Time.deltaTime,0);
		}

	}// end class
