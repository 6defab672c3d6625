/*
 * Builds a fixed-length knockout course once at start. The "KnockOutLevel" preference (1–5) sets
 * the segment count and the positions of the final-lap, lap-complete and snow-entrance markers.
 * That many random segments from Track[0..3] are then spawned 638.875 units apart along z.
 */
using UnityEngine; 

public class trackInstantiation : MonoBehaviour
{
	public static AudioSource audioSource;
	Vector3 position = new Vector3(16.58725f, 0.0f, 0.0f);
	float endPoint = 543.4663f;
	float other = 638.875f;
	public GameObject[] Track= new GameObject[4];
	GameObject FirstTrack;
	GameObject SecondTrack;
	public float distance;
	public Transform finalLap;
	public Transform lapComplete;
	public Transform snowEnterance;
	int level;
	int tracks;

	// Use this for initialization
	void Start ()
	{
		distance = 105.705f;
		level = PlayerPrefs.GetInt ("KnockOutLevel");
		// Each level adds three segments: 6, 9, 12, 15, 18. Any other value leaves tracks at 0, so
		// nothing spawns and the markers stay where they are.
		if (level == 1){
			tracks = 6;
			finalLap.position = new Vector3 (16.58725f, 0.07096714f, 5015);
			lapComplete.position = new Vector3 (2.458419f, -0.879f, 4452.92f);
			snowEnterance.position = new Vector3(24.14043f,15.27667f,4875.171f);
		}
		else if (level == 2){
			tracks = 9; 
			finalLap.position = new Vector3 (16.58725f, 0.07096714f, 6932.5f);
			lapComplete.position = new Vector3 (2.458419f, -0.879f, 6385.473f);
			snowEnterance.position = new Vector3(24.14043f,15.27667f, 6807.724f);
		}
		else if (level == 3){
			tracks = 12;
			finalLap.position = new Vector3 (16.58725f, 0.07096714f, 8848.5f);
			lapComplete.position = new Vector3 (2.458419f, -0.879f, 8318.026f);
			snowEnterance.position = new Vector3(24.14043f,15.27667f,8740.724f);
		}
		else if (level == 4){
			tracks = 15;
			finalLap.position = new Vector3 (16.58725f, 0.07096714f, 10764f);
			lapComplete.position = new Vector3 (2.458419f, -0.879f, 10250.579f);
			snowEnterance.position = new Vector3(24.14043f,15.27667f,10672);
		}
		else if (level == 5){
			tracks = 18;
			finalLap.position = new Vector3 (16.58725f, 0.07096714f, 12682);
			lapComplete.position = new Vector3 (2.458419f, -0.879f, 12183.132f);
			snowEnterance.position = new Vector3(24.14043f,15.27667f,12605);
		}

		for(int i = 0; i< tracks; i++){
			int nValue = Random.Range(0,4);
			// endPoint grows before each spawn, so the first segment sits at 543.4663 + 638.875 =
			// 1182.3413.
			endPoint = endPoint + other;
			Instantiate(((GameObject)Track.GetValue(nValue)),new Vector3(position.x,position.y,endPoint),Quaternion.identity);
		}
		endPoint = endPoint + other;
		// Level 1 example: the last segment is at 4376.7163 and one more step gives 5015.5913. The
		// distance is then 105.705 + 5015.5913 − 127 = 4994.2963.
		distance = distance + endPoint-127;
		endPoint = endPoint + other;
	}

}
