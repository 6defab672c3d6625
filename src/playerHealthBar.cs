/*
 * Shows the player's health as one of four textures on this object's GUITexture. Start picks a
 * level code from the loaded scene's name. Update then copies the hit counter, the death flag and
 * the game mode from that level's controller into fields each frame, and OnGUI turns those fields
 * into the texture to show. The GUITexture is hidden while the mode is "GameOver" and shown again
 * in "Idle".
 */
using UnityEngine;
using UnityEngine.UI;

public class playerHealthBar : MonoBehaviour {

public Transform target;
public Texture[] healthbar = new Texture[4];
private int counter;
private bool skip;
private bool playerDeath;
private string gameOver;
private GUITexture myGUITexture;
/// <summary>
/// Stays 0 when no scene name matches, so such scenes read their values the way endlessMode does.
/// </summary>
private int levelID; //to select the type of hud for the level


void Start ()
{
 if(Application.loadedLevelName.Equals ("endlessMode"))
    {
	levelID=0;

    }
if(Application.loadedLevelName.Equals ("heavybikeGame"))
    {
    	levelID=1;
    }
if(Application.loadedLevelName.Equals ("heavybikeGameNew"))
    {
    	levelID=2;
    }

if(Application.loadedLevelName.Equals ("knockout"))
    {
    	levelID=3;
    }



}

void Update  ()
{

if(levelID==1)
	{
counter = target.transform.GetComponent<endlessTallguyControl>().newCount;
playerDeath = endlessTallguyControl.isdead;
gameOver = endlessmodeGraphics.gameMode;
	}
if(levelID==2)
	{
		counter = target.transform.GetComponent<endlessTallguyControl>().newCount;
		playerDeath = endlessTallguyControl.isdead;
		gameOver = endlessmodeGraphics.gameMode;
	}
if(levelID==3)
	{
		counter = target.transform.GetComponent<endlessmodeControl>().newCount;
		playerDeath = endlessmodeControl.isdead;
		gameOver = endlessmodeGraphics.gameMode;
	}

if(levelID==0)
	{
		counter = target.transform.GetComponent<endlessmodeControl>().newCount;
		skip = target.transform.GetComponent<endlessmodeControl>().skipClicked;
		playerDeath = endlessmodeControl.isdead;
		gameOver = endlessmodeGraphics.gameMode;
	}

if(gameOver.Equals("GameOver"))
{
	guiTexture.enabled = false;
}
else if(gameOver.Equals("Idle"))
{
    guiTexture.enabled = true;
}
}

void OnGUI()
{
	// A counter above 3 matches no branch and keeps the previous texture, while death always shows
	// healthbar[3].
	if(playerDeath==false)
	{
   	 if (counter <= 0)
     {
	   guiTexture.texture = healthbar[0];
     }
   	 else if (counter == 1)
     {
     guiTexture.texture = healthbar[1];
     }
   	 else if (counter == 2)
     {
     guiTexture.texture = healthbar[2];
     }
   	 else if (counter == 3)
     {
      guiTexture.texture = healthbar[3];
     }

}
else if(playerDeath==true)
{
guiTexture.texture = healthbar[3];
}
}
} // end class
