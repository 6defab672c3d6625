/*
 * Sets up the knock-out course at scene start. It reads the level from PlayerPrefs and moves the
 * final-lap, lap-complete and snow-entrance markers to that level's fixed positions. It then
 * spawns track segments along z, one more than the level number. Odd-indexed segments use
 * Track[0]; the others are a random pick of Track[1] to Track[3].
 */
using UnityEngine;

public class tracks : MonoBehaviour {

	int level;
	public static AudioSource audioSource;
	GameObject FirstTrack;
	GameObject SecondTrack;
	Vector3 position= new Vector3 (2.46643f, 0.00f, 0.00f);
	float endPoint= 35.25512f; 
	float other= 1060.797f;
	public GameObject[] Track = new GameObject[5];
	int totaltracks;
	public Transform finalLap;
	public Transform lapComplete;
	public Transform snowEnterance;
	public GameObject trackName;

	// Use this for initialization
	void Start () {
		// A level outside 1 to 5, such as the default 0 for a missing key, leaves the markers
		// unmoved and totaltracks at 0, so one segment is spawned.
		level=(PlayerPrefs.GetInt("KnockOutLevel"));	
		
		if(level==1)
		{
			
			totaltracks=1;
			finalLap.position=new Vector3(2.46643f, 0.00f, 3219.242f);
			lapComplete.position=new Vector3(2.458419f, -0.8151281f, 3241.802f);
			snowEnterance.position=new Vector3(24.14043f, 15.27667f, 3594.27f);
		
		}else if(level==2){
			totaltracks=2;
			finalLap.position= new Vector3(2.46643f, 0.00f, 4287.972f);
			lapComplete.position=new Vector3(2.458419f, -0.8151281f, 4310.532f);
			snowEnterance.position=new Vector3(24.14043f, 15.27667f, 4663);
		
		}else if(level==3){
			totaltracks=3;
			finalLap.position=new Vector3(2.46643f, 0.00f, 5340.62f);
			lapComplete.position=new Vector3(2.458419f, -0.8151281f, 5310.54f);
			snowEnterance.position=new Vector3(24.14043f, 15.27667f, 5697.947f);
		
		}else if(level==4){
			totaltracks=4;
			finalLap.position= new Vector3(2.46643f, 0.00f, 6411.313f);
			lapComplete.position=new Vector3(2.458419f, -0.8151281f, 6382.227f);
			snowEnterance.position=new Vector3(24.14043f, 15.27667f, 6702.437f);
		
		}else if(level==5){
			totaltracks=5;
			finalLap.position=new Vector3(2.46643f, 0.00f, 7462.017f);
			lapComplete.position=new Vector3(2.458419f, -0.8151281f, 7441.958f);
			snowEnterance.position=new Vector3(24.14043f, 15.27667f, 7820.888f);
		
		}
	

		for(int i=0; i<=totaltracks; i++){
			int value= Random.Range(0,3);
			if(i==1 || i==3 || i==5|| i==7 )
			{
				value=0;
			}else{
				value= Random.Range(1,4);
			}
			// endPoint starts at 35.25512 and grows by 1060.797 before each spawn, so level 2
			// places segments at z 1096.052, 2156.849 and 3217.646.
			endPoint+= other;
		 	trackName = Instantiate(Track[value], new Vector3(position.x, position.y, endPoint), Quaternion.identity)as GameObject;

		}
				
	}
	
	
	
}
