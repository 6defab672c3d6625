/*
 * Animates an opponent rider and makes it kick or punch the player when the player comes
 * alongside. Start gives each clip its own layer, plays the bike-start clip, hides the foot
 * objects and records the lane from the exact x position. FixedUpdate reads the start, crash and
 * lap state from whichever player controller the loaded level uses. It then spins the wheels and
 * returns to the race clip with the feet shown whenever no attack is under way. Update casts short
 * rays to both sides and picks a random attack on a Player hit. Invoke clears the attack state one
 * second later.
 */
using UnityEngine;

public class Opponentendless : MonoBehaviour {
	
	
	public bool playerCrashed = false;
	private bool start = false;

public Transform player;
	public Transform opponent;
	
	public bool crashed = false;
	bool lapclear = false;
	public AnimationClip punch;
	public AnimationClip idle;
	public AnimationClip attack;
	public AnimationClip stunt;
	public AnimationClip race;
	public AnimationClip startBike;
	
	/// <summary>
	/// These latches allow each move to start only once until its Invoke callback reopens it.
	/// </summary>
	private bool attackOnce=true,punchOnce=true;
	public bool isAttacking = false;
	public bool unstability = false;
	public GameObject leftFoot;
	public GameObject rightFoot;

	public Transform wheelFL;
	public Transform wheelRL;
	
	private bool left=false, right=false;

	public AudioClip attackairSound;
	public AudioClip kickSound;
	public AudioClip attackgrunt;
	
	private float xposition;
	// Use this for initialization
	void Start () {
		left = right = false;
		crashed = false;

		isAttacking = false;
		unstability = false;
		
		attackOnce = true;
		punchOnce = true;
		
		opponent.animation[punch.name].layer=1;
		opponent.animation[attack.name].layer=2;
		opponent.animation[stunt.name].layer=3;
		opponent.animation[race.name].layer=4;			
		opponent.animation[startBike.name].layer=5;		
		
		opponent.animation.Play(startBike.name,PlayMode.StopAll);

		leftFoot.SetActive(false);
		rightFoot.SetActive(false);

		// A speed of 2 plays the punch and attack clips at twice their normal rate.
		opponent.animation[punch.name].speed = 2f;
		opponent.animation[attack.name].speed = 2f;

		xposition = this.transform.position.x;

		// These are exact float comparisons, so any other x leaves both left and right false.
		if(xposition == 7.462253f){
			right =true;
		}else if(xposition==-1.648953f){
			left = true;
		}
	}
	
	void FixedUpdate(){

		if(handleArrow.start && !crashed){
			// Level names pick the controller to read. In any other level, start, playerCrashed
			// and lapclear keep their previous values.
			if(Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout")){
				start = endlessmodeControl.startGame;
				playerCrashed = player.GetComponent<endlessmodeControl>().crash;
				lapclear = player.GetComponent<endlessmodeControl>().lapcompleted;
			}
			if(Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew")){
				start = endlessTallguyControl.startGame;
				playerCrashed = player.GetComponent<endlessTallguyControl>().crash;
				lapclear = player.GetComponent<endlessTallguyControl>().lapcompleted;

			}
			if(start && !lapclear && !playerCrashed){
				// Each wheel turns 1000 degrees per second about its local z axis.
				wheelFL.Rotate(0,0,1000*Time.deltaTime);
				wheelRL.Rotate(0,0,1000*Time.deltaTime);
			}
			
			// While isAttacking or unstability is set, this branch is skipped, so a kick or punch
			// clip is not cut off by the race clip.
			if(!crashed && !isAttacking &&  !unstability && !animation.IsPlaying("death")&& !lapclear){
				leftFoot.SetActive(true);
				rightFoot.SetActive(true);
				
				opponent.animation.Play(race.name,PlayMode.StopAll);	
				
			}
			
		}
		
	}
	
	void Update () {
		
		// Relies on the flags last cached by FixedUpdate. Both stay false until FixedUpdate has
		// run.
		if(!playerCrashed && !lapclear){
			RaycastHit hit ;
			hit = new RaycastHit();
			// The ray starts 0.4 units right of the rider at hand height and reaches 2 units to
			// the right.
			if (Physics.Raycast (opponent.transform.position+new Vector3(0.4f,1.1f,0.1f), Vector3.right, out hit, 2f)){
				Debug.DrawRay(opponent.transform.position+new Vector3(0.4f,1.1f,0.1f), Vector3.right, Color.red);
				if(hit.collider.tag.Contains("Player")){
					// The integer Random.Range excludes its upper bound, so kick is 0 or 1 with
					// equal chance.
					int kick = Random.Range(0,2);
					if(kick ==0){
						
						// isAttacking is set on every hit, even while the latch is closed, so the
						// race clip stays suppressed while the player remains in range.
						isAttacking = true;
						if(attackOnce){
							attackOnce = false;
							
							// Flipping the sign of scale.x mirrors the rider to face the target,
							// for example -1.5 becomes 1.5. The kick and punch checks use opposite
							// signs because the two clips face opposite ways.
							if(transform.localScale.x<=-1.5f){
								Vector3 tempScale = transform.localScale;
								tempScale.x *= -1;
								transform.localScale = tempScale;
							}
							
							Invoke("attackOn",1f);
							
							if(!animation.IsPlaying("death") && !crashed){
								opponent.audio.PlayOneShot(attackairSound);
								opponent.audio.PlayOneShot(kickSound);
								opponent.animation.Play(attack.name,PlayMode.StopAll);
							}
						}
					}
					else if(kick ==1){
						isAttacking = true;
						if(punchOnce){
							punchOnce = false;
							
							if(transform.localScale.x>=1.5f){
								Vector3 tempScale = transform.localScale;
								tempScale.x*=-1;
								transform.localScale = tempScale;
							}
							
							if(!animation.IsPlaying("death") && !crashed){
								opponent.audio.PlayOneShot(attackairSound);
								opponent.audio.PlayOneShot(kickSound);
								opponent.animation.Play(punch.name,PlayMode.StopAll);
							}
							Invoke("punchOn",1f);
						}
					}
				}
			}
			// Mirrors the right-side check on the left, with the flip conditions swapped for each
			// move.
			if (Physics.Raycast (opponent.transform.position+new Vector3(-0.4f,1.1f,0f), Vector3.left, out hit, 2f)){
				Debug.DrawRay(opponent.position+new Vector3(-0.4f,1.1f,0f), Vector3.left *2, Color.green);
				if(hit.collider.tag.Contains("Player")){
					int kick = Random.Range(0,2);
					if(kick ==0){
						
						isAttacking = true;
						if(attackOnce){
							attackOnce = false;
							
							if(transform.localScale.x>=1.5f){
								Vector3 tempScale = transform.localScale;
								tempScale.x *=-1;
								transform.localScale = tempScale;
							}
							
							Invoke("attackOn",1f);
							if(!animation.IsPlaying("death") && !crashed){
								opponent.audio.PlayOneShot(attackairSound);
								opponent.audio.PlayOneShot(kickSound);
								opponent.animation.Play(attack.name,PlayMode.StopAll);
							}
						}
					}
					else if(kick==1){
						isAttacking = true;
						if(punchOnce){
							punchOnce = false;
							
							if(transform.localScale.x<=-1.5f){
								Vector3 tempScale = transform.localScale;
								tempScale.x*=-1;
								transform.localScale = tempScale;
							}

							if(!animation.IsPlaying("death") && !crashed){
								opponent.audio.PlayOneShot(attackairSound);
								opponent.audio.PlayOneShot(kickSound);
								opponent.animation.Play(punch.name,PlayMode.StopAll);
							}
							Invoke("punchOn",1f);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Both reset methods clear the shared isAttacking flag. Whichever fires first lets FixedUpdate
	/// resume the race clip, even if the other move is still latched.
	/// </summary>
	void attackOn(){
		attackOnce = true;
		isAttacking = false;
	}
	void punchOn(){
		punchOnce = true;
		isAttacking = false;
	}
	
}					
