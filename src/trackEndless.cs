/*
 * Keeps an endless course going by moving or spawning track segments ahead and moving a
 * finish-line marker to each new checkpoint. The "levels" preference picks the mode: 1 runs a
 * countdown that checkpoints refill, and 0 runs untimed. Update reacts to the controller's
 * distance and OnTriggerExit reacts to leaving a TimeFinish collider. Both set triggered and
 * instantiate so each checkpoint is handled once, and the setting call 5 s later re-arms them.
 * Segments alternate between moving one of Track[0..2] and creating a fresh Track[4] clone.
 */
using UnityEngine; 

public class trackEndless : MonoBehaviour
{
	public static AudioSource audioSource;
	Vector3 position = new Vector3(159.0f, -0.36f, 0.0f);
	Vector3 rotation = new Vector3(0.0f, 90.0f, 0.0f); 
	bool trackBool = true;
	/// <summary>
	/// z position where the next segment is placed. Start makes it 976.12, and each track advance
	/// adds other, which is 1240.
	/// </summary>
	float endPoint = -263.88f;
	public GameObject TimeFinishLine;
	float other = 1240.0f;
	/// <summary>
	/// Indices 0–2 are repositioned directly, and index 4 is instantiated as the alternating piece.
	/// </summary>
	public GameObject[] Track= new GameObject[5];
	GameObject FirstTrack;
	GameObject SecondTrack;
	public Transform player;
	/// <summary>
	/// Chooses the next segment kind: true destroys and re-creates the Track[4] clone, false moves
	/// a random Track[0..2].
	/// </summary>
	bool tunnel;
	public float timer; 
	public AudioClip lapclear;
	GameObject previousTime;
	float distance;
	public TextMesh scorePop;
	int level;
	int i;
	public static int checkPoints;
	/// <summary>
	/// Seconds added to timer at a level 1 checkpoint.
	/// </summary>
	public float timerValue;
	/// <summary>
	/// Alternates between two checkpoint handlers in level 1.
	/// </summary>
	bool firstTrigger;
	/// <summary>
	/// Blocks the distance check from firing again until setting runs.
	/// </summary>
	bool triggered = false;
	public AudioClip timeupSound;
	public float newTimer; 
	public float perTimer;
	public float lastTime;
	bool playOnce;
	bool startTimer;
	/// <summary>
	/// Blocks OnTriggerExit from handling the same checkpoint twice until setting runs.
	/// </summary>
	bool instantiate;

	// Use this for initialization
	void Start ()
	{
		triggered = false;
		playOnce = true;
		checkPoints = 0;
		instantiate = true;
		level = PlayerPrefs.GetInt ("levels"); 
		timer = 0.0f;
		timerValue = 50.0f;
		endPoint = endPoint + other;
		i = 0;
		firstTrigger = true;

		if(level == 1){
			// In level 1 the first finish line is visible at z −23.88; otherwise it is hidden at
			// 921.12.
			previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint-1000), Quaternion.identity);
			previousTime.transform.Rotate (0.0f, 90.0f, 0.0f);
			previousTime.renderer.enabled = true;

		} 
		else{
			previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint-55), Quaternion.identity);
			previousTime.transform.Rotate (0.0f, 90.0f, 0.0f);
			previousTime.renderer.enabled = false;
		}		
		// The opening segment is always Track[0] at endPoint.
		SecondTrack = (GameObject)Instantiate (((GameObject)Track.GetValue (i)), new Vector3 (position.x, position.y, endPoint), Quaternion.identity);
		trackBool = !trackBool;
		SecondTrack.transform.Rotate (0.0f, 90.0f, 0.0f);
		tunnel = true;
		startTimer = false;



		timer = timerValue;
		// The countdown starts at 50 s. newTimer is 20% of that (10), perTimer the remaining 40
		// and lastTime 10.
		newTimer = (timer * 20) / 100;
		perTimer = timerValue - newTimer;
		lastTime = newTimer;


	}

	// Update is called once per frame
	void Update ()
	{
		if (level == 1) {
				
			if(Application.loadedLevelName.Equals("heavybikeGame"))
			{
			startTimer = endlessTallguyControl.startGame;
			distance = endlessTallguyControl.distance;
			}
			if(Application.loadedLevelName.Equals("endlessMode"))
			{
				startTimer = endlessmodeControl.startGame;
				distance = endlessmodeControl.distance;
			}
	if( startTimer == true){
			timer -= Time.deltaTime;

		}
	// The time-up sound plays once, when the countdown enters its last second.
	if(timer>=0 && timer<=1 && playOnce == true){
	 		audio.PlayOneShot(timeupSound); 
		playOnce = false;

			}
			if (timer <= 0) {
	 			endlessmodeGraphics.gameMode = "GameOver";
		}
	}
		// A checkpoint counts when distance is −1.5 or less with time left and none is pending.
		if (timer > 0 && distance <= -1.5f && triggered == false) {
						triggered = true;



			if (level == 1) {
				checkPoints += 1;
				scorePop.GetComponent<TextMesh> ().text = "Checkpoint " + checkPoints + " cleared";
				Instantiate (scorePop, player.transform.position + new Vector3 (-5, 0, 17), Quaternion.identity);
				
				// Starting with firstTrigger true and timerValue 50, the first checkpoint adds 45
				// s and moves the line to endPoint+95 without new track. The next checkpoint adds
				// 40 s, advances endPoint by 1240, places a segment and moves the line to
				// endPoint+150.
				if (firstTrigger == false) {
					

						firstTrigger = true;
						if (timer > 0) {
							if (timerValue >= 10) {
								timerValue = timerValue - 5;
							} else
								timerValue = 30;
							timer = timer + timerValue;
							endPoint = endPoint + other;
							if (tunnel != true) {
								i = Random.Range (0, 3);
								GameObject g = (GameObject)Track.GetValue (i);
								g.transform.position = new Vector3 (position.x, position.y, endPoint);
								tunnel = !tunnel;
							
							} else if (tunnel) {
								Destroy (FirstTrack);
								i = 4;
								FirstTrack = (GameObject)Instantiate (((GameObject)Track.GetValue (i)), new Vector3 (position.x, position.y, endPoint), Quaternion.identity);
								FirstTrack.transform.Rotate (0.0f, 90.0f, 0.0f);
								tunnel = !tunnel;
							}

							Destroy (previousTime);
							previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint + 150), Quaternion.identity);
							previousTime.transform.Rotate (0.0f, 90.0f, 0.0f);
							previousTime.renderer.enabled = true;
							Invoke ("setting", 5.0f);
						}
				
				
				} else if (firstTrigger == true) {
						if (timer > 0) {
							if (timerValue >= 10) {
								timerValue = timerValue - 5;
							}
							timer = timer + timerValue;
						}
					Destroy (previousTime);
					previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint + 95), Quaternion.identity);
					previousTime.transform.Rotate (0.0f, 90.0f, 0.0f);
					previousTime.renderer.enabled = true;
						firstTrigger = false;
						Invoke ("setting", 5.0f);
				}
			}
		}
		// Untimed mode reads triggerDistance. Each trigger advances the track and hides the finish
		// line at endPoint+100.
		if (level == 0) {
				
				if(Application.loadedLevelName.Equals("heavybikeGame") ||  Application.loadedLevelName.Equals("heavybikeGameNew"))
				{
					distance = endlessTallguyControl.triggerDistance;
				}
				if(Application.loadedLevelName.Equals("endlessMode"))
				{
					distance = endlessmodeControl.triggerDistance;
				}
			if (Application.loadedLevelName.Equals("knockout"))
			{
				distance = endlessmodeControl.triggerDistance;
			}
				if(distance <= -1.5f && triggered !=  true){
					triggered = true;
					if (level == 0) {
						endPoint = endPoint + other;
						if (tunnel != true) {
							i = Random.Range (0, 3);
							GameObject g = (GameObject)Track.GetValue (i);
							g.transform.position = new Vector3 (position.x, position.y, endPoint);
							tunnel = !tunnel;
						} else if (tunnel) {
							Destroy (FirstTrack);
							i = 4;
							FirstTrack = (GameObject)Instantiate (((GameObject)Track.GetValue (i)), new Vector3 (position.x, position.y, endPoint), Quaternion.identity);
							FirstTrack.transform.Rotate (0.0f, 90.0f, 0.0f);
							tunnel = !tunnel;
						}
						Destroy (previousTime);
						previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint + 100), Quaternion.identity);
						previousTime.transform.Rotate (0.0f, 90.0f, 0.0f);
						previousTime.renderer.enabled = false;
							Invoke ("setting", 5.0f);

				}
			}
		}
	}	
	
	void OnTriggerExit (Collider col)
	{	if (col.name.Contains ("TimeFinish")) {
			triggered = true;
			if (level == 0) {
				if (instantiate == true) {
						checkPoints+=1;
						endPoint = endPoint + other;
						if (tunnel != true) {
								i = Random.Range (0, 3);
								GameObject g = (GameObject)Track.GetValue (i);
								g.transform.position = new Vector3 (position.x, position.y, endPoint);
								tunnel = !tunnel;
						} else if (tunnel) {
								Destroy (FirstTrack);
								i = 4;
								FirstTrack = (GameObject)Instantiate (((GameObject)Track.GetValue (i)), new Vector3 (position.x, position.y, endPoint), Quaternion.identity);
								FirstTrack.transform.Rotate (0.0f, 90.0f, 0.0f);
								tunnel = !tunnel;
						}
						Destroy (previousTime);
						// This is 740 units past the previous endPoint, because endPoint has
						// already grown by 1240.
						previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint - 500), Quaternion.identity);
						previousTime.transform.Rotate (0.0f, 90.0f, 0.0f);
						previousTime.renderer.enabled = false;
						instantiate = false;
						Invoke ("setting", 5.0f);
				}
			}
						else if (level == 1&& instantiate == true) {
								checkPoints += 1;
								audio.clip = lapclear;
								scorePop.GetComponent<TextMesh> ().text = "Checkpoint " + checkPoints + " cleared";
								Instantiate (scorePop, player.transform.position + new Vector3 (-5, 0, 17), Quaternion.identity);
								audio.PlayOneShot (lapclear);
				audio.loop = false;
								
								
								// With firstTrigger false, the track advances only when time
								// remains. With it true, the track advances regardless.
								if (firstTrigger == false) {
										
										if (timer > 0) {
												timerValue = 45;
												timer = timer + timerValue;
												endPoint = endPoint + other;
												if (tunnel != true) {
														i = Random.Range (0, 3);
														GameObject g = (GameObject)Track.GetValue (i);
														g.transform.position = new Vector3 (position.x, position.y, endPoint);
														tunnel = !tunnel;
												} else if (tunnel) {
														Destroy (FirstTrack);
														i = 4;
														FirstTrack = (GameObject)Instantiate (((GameObject)Track.GetValue (i)), new Vector3 (position.x, position.y, endPoint), Quaternion.identity);
														FirstTrack.transform.Rotate (0.0f, 90.0f, 0.0f);
														tunnel = !tunnel;
												}
												Destroy (previousTime);
												// 600 behind the new endPoint, which is 640 past the
												// old one.
												previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint - 600), Quaternion.identity);
												previousTime.transform.Rotate (0.0f, 90.0f, 0.0f);
												previousTime.renderer.enabled = true;
												instantiate = false;
												Invoke ("setting", 5.0f);
				} else if (timer <= 0) {
					endlessmodeGraphics.gameMode = "GameOver";
				}
			} else if (firstTrigger == true) {
				
				if (timer > 0) {
											timerValue = 45;
											timer = timer + timerValue;
									}
								else if (timer <= 0) {
							endlessmodeGraphics.gameMode = "GameOver";
								}
				endPoint = endPoint + other;
				if (tunnel != true) {
						i = Random.Range (0, 3);
						GameObject g = (GameObject)Track.GetValue (i);
						g.transform.position = new Vector3 (position.x, position.y, endPoint);
						tunnel = !tunnel;
				} else if (tunnel) {
						Destroy (FirstTrack);
						i = 4;
						FirstTrack = (GameObject)Instantiate (((GameObject)Track.GetValue (i)), new Vector3 (position.x, position.y, endPoint), Quaternion.identity);
						FirstTrack.transform.Rotate (0.0f, 90.0f, 0.0f);
						tunnel = !tunnel;
				}
				Destroy (previousTime);
				previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint - 600), Quaternion.identity);
				previousTime.transform.Rotate (0.0f, 90.0f, 0.0f);
				previousTime.renderer.enabled = true;
				firstTrigger = false;
				instantiate = false;
				Invoke ("setting", 5.0f);
			}
		}
	}
	}	
	
	/// <summary>
	/// Runs 5 s after a checkpoint so the next one is accepted. Several pending calls each just
	/// re-arm the flags.
	/// </summary>
	void setting ()
	{
		instantiate = true;
		triggered = false;
	}


}
