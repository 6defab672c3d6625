/*
 * Recycles two lanes of three opponent bikes each around the player. In each lane array, slot 0 is
 * parked 150 units behind the player and slot 1 150 units ahead, while slot 2 drives to the lane
 * target. The start and lap state come from whichever control component the loaded scene uses.
 * After the player crashes, after a slot-1 rider crashes, or during a boost, the code moves bikes
 * by z and rotates the arrays, so the same objects are reused instead of spawned.
 */
using UnityEngine;

public class opponentMovement : MonoBehaviour {

		private bool start;
		private bool boost;

		private bool isbrake;
		/// <summary>
		/// These static flags are shared with other scripts; Start clears them when the scene
		/// begins.
		/// </summary>
		public static bool skip;
		public static bool playerCrashed;

		public Transform player;

		public Transform leftTarget;
		public Transform rightTarget;
		public Transform playerTarget;

		public	Transform[] leftBike = new Transform[3];
		Transform shuffle;
		public Transform[] rightBike = new Transform[3];
		Transform	rightshuffle;

		Transform boostLeftShuffle;
		Transform boostRightShuffle;

		public static bool oppocrashed;
		public static bool rightoppocrashed;

		public GameObject leftNitro;
		public GameObject rightNitro;

		bool lapclear;

		// Use this for initialization
		void Start () 
		{
			playerCrashed = skip = false;
			oppocrashed = rightoppocrashed = false;
				}
	
		void FixedUpdate () 
		{

			if (Application.loadedLevelName.Equals ("endlessMode") || Application.loadedLevelName.Equals ("knockout")) {
					start = endlessmodeControl.startGame;
					lapclear = player.GetComponent<endlessmodeControl> ().lapcompleted;
		}
		
			if (Application.loadedLevelName.Equals ("heavybikeGame") || Application.loadedLevelName.Equals ("heavybikeGameNew")) {
					start = endlessTallguyControl.startGame;
					lapclear = player.GetComponent<endlessTallguyControl> ().lapcompleted;
			}


		
			if (start) {

						// While the player is crashed, all six bikes are stopped. The slot-2 bikes
						// slide to their targets at 0.25 units per step, or 1.8 when skip is set,
						// and slots 0 and 1 are held 150 units behind and ahead.
						if (playerCrashed) {
			
			
								leftBike [0].rigidbody.velocity = rightBike [0].rigidbody.velocity = rightBike [1].rigidbody.velocity = leftBike [1].rigidbody.velocity = rightBike [2].rigidbody.velocity = leftBike [2].rigidbody.velocity = new Vector3 (0f, 0f, 0f);

					
										if (!skip) {
												leftBike [2].position = Vector3.MoveTowards (leftBike [2].position, leftTarget.position, 0.25f);
												rightBike [2].position = Vector3.MoveTowards (rightBike [2].position, rightTarget.position, 0.25f);
										}
		
					
					
										if (skip) {
												leftBike [2].position = Vector3.MoveTowards (leftBike [2].position, leftTarget.position, 1.8f);
												rightBike [2].position = Vector3.MoveTowards (rightBike [2].position, rightTarget.position, 1.8f);
										}


										leftBike [1].position = new Vector3 (leftBike [1].position.x, leftBike [1].position.y, player.position.z + 150);
										rightBike [1].position = new Vector3 (rightBike [1].position.x, rightBike [1].position.y, player.position.z + 150);
										leftBike [0].position = new Vector3 (leftBike [0].position.x, leftBike [0].position.y, player.position.z - 150);
										rightBike [0].position = new Vector3 (rightBike [0].position.x, rightBike [0].position.y, player.position.z - 150);



										// The reset needs both bikes exactly on their targets, and
										// MoveTowards lands on them exactly. Each lane then
										// rotates [a,b,c] to [b,c,a], and playerTarget moves to 2
										// units past the new slot 0.
										if (leftBike [2].position == leftTarget.position && rightBike [2].position == rightTarget.position) {
			
												playerCrashed = false;
												isbrake = false;
												skip = false;
					

												shuffle = leftBike [0];
												leftBike [0] = leftBike [1];
												leftBike [1] = leftBike [2];
												leftBike [2] = shuffle;

					
												rightshuffle = rightBike [0];
												rightBike [0] = rightBike [1];
												rightBike [1] = rightBike [2];
												rightBike [2] = rightshuffle;



												playerTarget.position = new Vector3 (playerTarget.position.x, playerTarget.position.y, (leftBike [0].position.z + 2));


										}
					




				}



			

			// The crash flag is read from a different component depending on the rider's object
			// name. It latches: it is only read again once it is false, so a crash stays handled
			// until the swap below.
			if(leftBike[1].name == "opponentFatguy") { if (!oppocrashed) 	{oppocrashed = leftBike[1].transform.GetComponent<attackedByOthers>().isCrashed;}}

			if(leftBike[1].name == "opponentTallguys") { if (!oppocrashed) 	{oppocrashed = leftBike[1].transform.GetComponent<endlessAttack>().isHbCrashed;}}
					
					if(oppocrashed){	

			
							// The slot-2 bike moves up at 1.7 units per step while the crashed
							// slot-1 bike is moved 150 units behind the player. Once slot 2 is
							// within 0.5 of the target z, the two slots swap.
							leftBike[2].position = Vector3.MoveTowards(leftBike[2].position,leftTarget.position,1.7f);

							leftBike[1].position = new Vector3(leftBike[1].position.x,leftBike[1].position.y,player.position.z -150);

							if((leftBike[2].position.z -leftTarget.position.z) <= 0.5 )
									{
									
										if ((leftBike[2].position.z -leftTarget.position.z) >= -0.5)
									{
												oppocrashed = false;
										
												shuffle = leftBike[1];
												leftBike[1] = leftBike[2];
												leftBike[2] = shuffle;

									} 
								}
					
					
					}



			

			if(rightBike[1].name == "opponentFatguy") { if (!rightoppocrashed) 	{rightoppocrashed = rightBike[1].transform.GetComponent<attackedByOthers>().isCrashed;}}

		

			if(rightBike[1].name == "opponentTallguys") { if (!rightoppocrashed) 	{rightoppocrashed = rightBike[1].transform.GetComponent<endlessAttack>().isHbCrashed;}}
			
			if(rightoppocrashed){	

							rightBike[2].position = Vector3.MoveTowards(rightBike[2].position,rightTarget.position,1.7f);
	
							rightBike[1].position = new Vector3(rightBike[1].position.x,rightBike[1].position.y,player.position.z -150);
		
									if((rightBike[2].position.z -rightTarget.position.z) <= 0.5 )
									{
										if ((rightBike[2].position.z -rightTarget.position.z) >= -0.5)
									{
												rightoppocrashed = false;
											
												rightshuffle = rightBike[1];
												rightBike[1] = rightBike[2];
												rightBike[2] = rightshuffle;
											
									} 
								}
			
			
			}
			
			
			
			}




		


			// A boost runs outside the start check, and the flag is cleared afterwards, so each
			// boost shuffles only once. Slot-2 bikes jump 150 units ahead of the player, the lane
			// targets move level with the player, and each lane rotates [a,b,c] to [c,a,b].
			if(Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout")){

						if(player.GetComponent<endlessmodeControl>().isBoost)
						{
						
								leftBike[2].position = new Vector3(leftBike[2].position.x,leftBike[2].position.y,player.position.z + 150);
								rightBike[2].position = new Vector3(rightBike[2].position.x,rightBike[2].position.y,player.position.z + 150);
								


								playerTarget.position = new Vector3(playerTarget.position.x, playerTarget.position.y,player.position.z + 152.25f);

								leftTarget.position = new Vector3(leftTarget.position.x, leftTarget.position.y,player.position.z );
								rightTarget.position = new Vector3(rightTarget.position.x, rightTarget.position.y,player.position.z );

								boostLeftShuffle = leftBike[0];
								boostRightShuffle = rightBike[0];

								leftBike[0] =  leftBike[2];
								rightBike[0] = rightBike[2];

								leftBike[2] = leftBike[1];
								rightBike[2] = rightBike[1];

								leftBike[1] = boostLeftShuffle;
								rightBike[1] = boostRightShuffle;

								
								player.GetComponent<endlessmodeControl>().isBoost = false;


								// Hides both nitro objects once the boost shuffle is done.
								leftNitro.SetActive(false);
								rightNitro.SetActive(false);

								

						}

		
		}

			// Same boost handling for the heavy-bike scenes, which read the flag from
			// endlessTallguyControl.
			if(Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
		{
				
				if(player.GetComponent<endlessTallguyControl>().isBoost)
				{
						
						leftBike[2].position = new Vector3(leftBike[2].position.x,leftBike[2].position.y,player.position.z + 150);
						rightBike[2].position = new Vector3(rightBike[2].position.x,rightBike[2].position.y,player.position.z + 150);
						
						
						
						playerTarget.position = new Vector3(playerTarget.position.x, playerTarget.position.y,player.position.z + 152.25f);

						leftTarget.position = new Vector3(leftTarget.position.x, leftTarget.position.y,player.position.z );
						rightTarget.position = new Vector3(rightTarget.position.x, rightTarget.position.y,player.position.z );

						boostLeftShuffle = leftBike[0];
						boostRightShuffle = rightBike[0];
						
						leftBike[0] =  leftBike[2];
						rightBike[0] = rightBike[2];
						
						leftBike[2] = leftBike[1];
						rightBike[2] = rightBike[1];
						
						leftBike[1] = boostLeftShuffle;
						rightBike[1] = boostRightShuffle;
						
						player.GetComponent<endlessTallguyControl>().isBoost = false;
						
						leftNitro.SetActive(false);
						rightNitro.SetActive(false);
						
						
						
				}
				
				
		}
					
		
				
			
		}
	}
