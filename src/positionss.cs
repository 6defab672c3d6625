/*
 * Same race place display as positioningText but with other text rotations. The lap-end flag is
 * read from a PlayerControl on an object looked up by name every frame.
 */
using UnityEngine;

public class positionss : MonoBehaviour 
{

   public TextMesh positionNo;
   private int position;
	public Transform bike1;
    public Transform bike2;
    public Transform bike3;
    public Transform bike4;
    public Transform playerBike;
    public Transform itself;
    private Quaternion qLeft;
	// Use this for initialization
	void Start () 
	{

	qLeft = Quaternion.Euler(0,180,360);
	}
	
	// Update is called once per frame
	void Update () 
	{
    // The sign of the scale picks which way the text faces, and scales between -1.53 and 1.53 keep
    // the last rotation.
    if(transform.localScale.x<=-1.53f)
	{

     qLeft =Quaternion.Euler(0,0,0);

	}
	else if(transform.localScale.x >=1.53f)
	{

	qLeft = Quaternion.Euler(0,180,0);

	}

positionNo.transform.localRotation = qLeft;






	    if(GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<PlayerControl>().lapCompletebool==false)
	{
      // Counts up from 1 by one for each transform strictly ahead of itself on z, so with none
      // ahead it shows 1.
      position=1;
      if(bike1.transform.position.z >itself.transform.position.z )
      position++;
      if(bike2.transform.position.z >itself.transform.position.z)
      position++;
      if(bike3.transform.position.z >itself.transform.position.z)
      position++;
      if(bike4.transform.position.z >itself.transform.position.z)
      position++;
      if( playerBike.transform.position.z >itself.transform.position.z)
      position++; 

	}
      positionNo.text =position.ToString();
	}
}
