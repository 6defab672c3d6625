/*
 * Scores attacks on opponents for levels run by PlayerControl or endlessmodeControl and grants a
 * one-time 200-point bonus when a hit opponent crashes. OnCollisionEnter branches on the level
 * name, plays the kick or punch sound, adds hit points through static fields, stores the opponent
 * and schedules crashed or crashed1 after 0.75 s; Update then turns a true oppoCrashed into the
 * bonus.
 */
using UnityEngine;

public class scoreOnAttack : MonoBehaviour {

	public Transform player;
	public AnimationClip kick;
	public AnimationClip punch;
	public AudioClip kicksound;
	public AudioClip punchsound;
	private bool oppoCrashed;
	private GameObject oppo;
	private int cash;
    public TextMesh scorePop;
	public static bool opponentCrashedonce;
	// Use this for initialization
	void Start () 
	{
	opponentCrashedonce=true;
	// Reads the saved cash total; GetInt returns 0 when the key is absent.
	cash = PlayerPrefs.GetInt("cash");
	}
	
	// Update is called once per frame
	void Update () 
	{

	if(oppoCrashed==true)
	{
		// Static and set true only in Start, so it is shared by all instances and the bonus is
		// granted once per level load; each control's scoreOnce must also still be true.
		if(opponentCrashedonce==true)
		{
		if(Application.loadedLevelName.Contains ("scene") && PlayerControl.scoreOnce)
		{
		PlayerControl.score+=200;
		PlayerControl.scoreOnce=false;
		}

	   if((Application.loadedLevelName.Contains ("endlessMode")||Application.loadedLevelName.Equals("knockout"))&& endlessmodeControl.scoreOnce)
		{
		endlessmodeControl.score+=200;
		endlessmodeControl.scoreOnce=false;
		}
	opponentCrashedonce=false;
		}
		oppoCrashed=false;

 
	}
	
	}
       void crashed()
       {

       	oppoCrashed = oppo.GetComponent<opponentControls>().crashed;
		print("oppocrashed: "+oppoCrashed);

       }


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



   // Any level whose name contains scene uses PlayerControl; endlessMode or knockout use
   // endlessmodeControl below.
   if(Application.loadedLevelName.Contains("scene"))
   {

	if(col.collider.tag.Contains("attack")||col.collider.tag.Contains("OpponentBody")||col.gameObject.tag.Equals("Opponent")||col.gameObject.name.Contains("opponent"))
	{

	  // Hits on a collider named eventPoint never score or start a crash check.
	  if(!col.collider.name.Equals("eventPoint"))
	  {

	  if(player.GetComponent<PlayerControl>().isAttacking)
       {
       if(PlayerControl.soundOnce)
       {
       if(player.animation.IsPlaying(kick.name))
       {
       player.audio.PlayOneShot(kicksound);
       }
      else if (player.animation.IsPlaying(punch.name))
       {
      player.audio.PlayOneShot(punchsound);
       }

       PlayerControl.score +=100;
       PlayerControl.soundOnce=false;


       }
	  oppo = col.gameObject;
     Invoke("crashed",0.75f);
     
       }
     }
    }// end of scene if

     }

  if(Application.loadedLevelName.Contains("endlessMode") ||Application.loadedLevelName.Equals("knockout"))
   {

	if(col.collider.tag.Contains("attack")||col.collider.tag.Contains("OpponentBody")||col.gameObject.tag.Equals("Opponent")||col.gameObject.name.Contains("opponent"))
	{

	  if(!col.collider.name.Equals("eventPoint"))
	  {

	  if(player.GetComponent<endlessmodeControl>().isAttacking)
	  {
	   if(endlessmodeControl.soundOnce)
       {
       if(player.animation.IsPlaying(kick.name))
       {
       player.audio.PlayOneShot(kicksound);
       }
      else if (player.animation.IsPlaying(punch.name))
       {
      player.audio.PlayOneShot(punchsound);
       }

		endlessmodeControl.score +=50;//change for beginner play mode
    	scorePop.GetComponent<TextMesh>().text ="+50";
      	Instantiate (scorePop, player.transform.position+new Vector3(-1,3,8),Quaternion.identity);
      	endlessmodeControl.soundOnce=false;
      	// Unlike the scene branch, the opponent is stored and the check scheduled only inside the
      	// soundOnce block, so later hits schedule nothing while soundOnce stays false.
      	oppo = col.gameObject;
     	Invoke("crashed1",0.75f);
	  }
     }
    }
    }

  // end of endless if
  }

   }
}// end class
