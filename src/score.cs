/*
 * Scores the player's kicks and punches against opponents and grants a one-time bonus when a hit
 * opponent crashes. OnCollisionEnter picks a branch by level name, plays the matching sound, adds
 * hit points to the static score of tallguyControls or endlessTallguyControl, stores the opponent
 * and schedules a crash check 0.75 s later. That check copies the opponent's crashed flag into
 * oppoCrashed, and Update then adds the crash bonus once, gated by static flags shared with the
 * control classes.
 */
using UnityEngine;

public class score : MonoBehaviour {

	public Transform player;
	public AnimationClip kick;
	public AnimationClip punch;
	public AudioClip kicksound;
	public AudioClip punchsound;
	private bool oppoCrashed;
	private GameObject oppo;
	public TextMesh scorePop;
	public static bool opponentCrashedonce;
	string scoring;

	// Use this for initialization
	void Start () 
	{
	// Static, so shared by every score instance; once Update clears it, no instance grants another
	// crash bonus until a Start sets it again.
	opponentCrashedonce=true;

	}
	
	// Update is called once per frame
	void Update () 
	{

	if(oppoCrashed==true)
	{
		if(opponentCrashedonce)
		{
		if(Application.loadedLevelName.Equals ("heavyBikeEnvoirment") && tallguyControls.scoreOnce)
		{
		tallguyControls.score+=200;
		tallguyControls.scoreOnce=false;
		}

		if(Application.loadedLevelName.Equals ("heavybikeGame") || Application.loadedLevelName.Equals ("heavybikeGameNew"))
		{
		if(endlessTallguyControl.scoreOnce)
		{
		endlessTallguyControl.score+=100;
		endlessTallguyControl.scoreOnce=false;
		}
		}


		opponentCrashedonce=false;
		}
		oppoCrashed=false;
	}
	
	}
       void crashed()
       {

       	oppoCrashed = oppo.GetComponent<opponentControl>().crashed;

       }

         /// <summary>
         /// Chooses the component by exact object name; any other name leaves oppoCrashed as it
         /// was.
         /// </summary>
         void crashed1()
       {
       	if(oppo.name.Equals("opponent")  )
       	{
       	oppoCrashed = oppo.GetComponent<controls>().crashed;

       	
       	}
      	else if(oppo.name.Equals("opponentTallguys"))
      	{

      	oppoCrashed = oppo.GetComponent<Opponentendless>().crashed;
      	}
      }

	    void OnCollisionEnter(Collision col)
    {



   // Contains is case-sensitive, so heavyBikeEnvoirment enters this branch while heavybikeGame and
   // heavybikeGameNew do not; they use the branch below.
   if(Application.loadedLevelName.Contains("heavyBike"))
   {

	if(col.collider.tag.Contains("attack")||col.collider.tag.Contains("OpponentBody")||col.gameObject.tag.Equals("Opponent")||col.gameObject.name.Contains("opponent"))
	{

	  if(!col.collider.name.Equals("eventPoint"))
	  {

	  if(player.GetComponent<tallguyControls>().isAttacking)
       {
       if(tallguyControls.playAnimationOnce)
       {
       if(player.animation.IsPlaying(kick.name))
       {
       player.audio.PlayOneShot(kicksound);
       }
      else if (player.animation.IsPlaying(punch.name))
       {
      player.audio.PlayOneShot(punchsound);
       }

       tallguyControls.score +=100;
       tallguyControls.playAnimationOnce=false;


       }
	  oppo = col.gameObject;
     // oppo is overwritten by each qualifying hit, so the delayed check reads whichever opponent
     // was hit last.
     Invoke("crashed",0.75f);
     
       }
     }
    }// end of scene if

     }

   if(Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
   {

	if(col.collider.tag.Contains("attack")||col.collider.tag.Contains("OpponentBody")||col.gameObject.tag.Equals("Opponent")||col.gameObject.name.Contains("opponent"))
	{

	  if(!col.collider.name.Equals("eventPoint"))
	  {

	  if(player.GetComponent<endlessTallguyControl>().isAttacking)
       {
       if(endlessTallguyControl.playAnimationOnce)
       {
       if(player.animation.IsPlaying(kick.name))
       {
       player.audio.PlayOneShot(kicksound);
       }
      else if (player.animation.IsPlaying(punch.name))
       {
      player.audio.PlayOneShot(punchsound);
       }

		endlessTallguyControl.score +=50;//change for beginner play mode
    	// The text is set on the scorePop template itself, so the instance spawned next shows +50.
    	scorePop.GetComponent<TextMesh>().text ="+50";
      	Instantiate (scorePop, player.transform.position+new Vector3(-1,3,8),Quaternion.identity);
       	endlessTallguyControl.playAnimationOnce=false;
       }
	  oppo = col.gameObject;
     Invoke("crashed1",0.75f);
       }
     }
    }// end of scene if

  // end of endless if
  }

   }
}// end class
