using UnityEngine;

public class playerHealthPick : MonoBehaviour 
{
	public static bool gameStatus;
	float LevelStartTime;
	public Camera mainCamera;
	public Transform Player;
	public float[] xAxisLanes;
	public float yAxis=1.2f;
	float LastNotedTime;
	public GameObject [] Pickup;
	public float range;
	bool lapclear;





	
	void Start () 
	{
		LevelStartTime = 0;
		LastNotedTime = 0;
		range=0f;
		gameStatus=true;
		
	}

	void Update () 
	{  
		if(gameStatus)
		{
		LevelStartTime = Time.timeSinceLevelLoad;

		if(Application.loadedLevelName.Equals ("heavybikeGame") || Application.loadedLevelName.Equals ("endlessMode"))
		{
			range =5f;
		}
		if(Application.loadedLevelName.Equals ("knockout") || Application.loadedLevelName.Equals ("heavybikeGameNew"))
		{
			range =5f;
		}


		//to Integrate from both the assets
		if(Application.loadedLevelName.Equals ("endlessMode") || Application.loadedLevelName.Equals ("knockout"))
		{
			lapclear = Player.GetComponent<endlessmodeControl>().lapcompleted;
		}
		if(Application.loadedLevelName.Equals ("heavybikeGame") || Application.loadedLevelName.Equals ("heavybikeGameNew"))
		{
			lapclear = Player.GetComponent<endlessTallguyControl>().lapcompleted;
		}




		// only repeated if lap of the player does not end
		if(!lapclear && LevelStartTime - LastNotedTime >= range)
		{

			Vector3 Spawnplace = new Vector3(xAxisLanes[Random.Range(0,xAxisLanes.Length)],yAxis,Player.position.z+150f);
			int randomPickup = Random.Range(0,Pickup.Length);
			//creates bonus at random(which is defined by = randomPickup of all prefabs stored in array )
			GameObject instance = (GameObject)Instantiate (Pickup[randomPickup],Spawnplace,Quaternion.identity);
			LastNotedTime = Time.timeSinceLevelLoad;
		}
	}
}
} // end class
