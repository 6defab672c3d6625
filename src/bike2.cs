/*
 * Plays a bike's intro clip, then a stunt clip, then a looping race clip, mirroring the model
 * around the stunt. Start plays the intro and schedules translate. Update reads menuBike2.count to
 * swap the rider texture and, while start is set, mirror the bike, pick a stunt clip and schedule
 * translate again. translate mirrors the model, plays the stunt and schedules raceOn.
 */
using UnityEngine;

public class bike2 : MonoBehaviour {

	public AnimationClip race;
	public AnimationClip stunt;
	public AnimationClip racing;
	Vector3 dir;
	/// <summary>
	/// Static, so shared by every instance; the first matching count branch clears it, so the
	/// mirror and reschedule happen once.
	/// </summary>
	public static bool start;

	public Transform bike2Appear;
	
	public AnimationClip stunt2;
	public AnimationClip stunt3;
	void Start () {
		start = true;

		transform.animation.Play(race.name,PlayMode.StopAll);
		// translate runs 0.8 seconds after the intro clip ends.
		Invoke("translate",race.length+0.8f);
	}
	 void Update () {
		if(menuBike2.count==1)
		{
			transform.FindChild("biker-v3").transform.renderer.material.mainTexture=Resources.Load("biker_t01") as Texture;
			if(start)
			{
			Vector3 tempScale=transform.localScale;     
			// Negating x mirrors the model; translate negates it again, so the two flips cancel.
			tempScale.x*=-1;
			transform.localScale=tempScale;
			Invoke("translate",2f);
			start=false;
				}
		}
		if(menuBike2.count==2)
		{
			transform.FindChild("biker-v3").transform.renderer.material.mainTexture=Resources.Load("biker_t06") as Texture;
			if(start)
			{
			Vector3 tempScale=transform.localScale;     
			tempScale.x*=-1;
			transform.localScale=tempScale;
					stunt=stunt3;
						Invoke("translate",2f);
			
			
			start=false;}
		}
		if(menuBike2.count==3)
		{
			transform.FindChild("biker-v3").transform.renderer.material.mainTexture=Resources.Load("biker_t04") as Texture;
			
			if(start)
			{
			Vector3 tempScale=transform.localScale;     
			tempScale.x*=-1;
			transform.localScale=tempScale;
				stunt=stunt;
						Invoke("translate",2f);
			
				start=false;
				}
		}
		if(menuBike2.count==4)
		{
			transform.FindChild("biker-v3").transform.renderer.material.mainTexture=Resources.Load("biker_t09") as Texture;
			// Resetting the shared counter means this branch runs for one frame until count is set
			// again.
			menuBike2.count=0;
			
			if(start)
			{
			Vector3 tempScale=transform.localScale;     
			tempScale.x*=-1;
			transform.localScale=tempScale;
				stunt=stunt2;
					Invoke("translate",2f);
			
			start=false;
				}
		}
	}
		void translate()
	{	
	
			Vector3 tempScale=transform.localScale;     
			tempScale.x*=-1;
			transform.localScale=tempScale;
			
		transform.animation.Play(stunt.name,PlayMode.StopAll);
		// raceOn starts exactly when the stunt clip finishes.
		Invoke("raceOn",stunt.length);		
	}
		void raceOn()
	{	
		
		transform.animation.Play(racing.name,PlayMode.StopAll);
		transform.animation.wrapMode=WrapMode.Loop;		
	}
}
