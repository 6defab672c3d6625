/*
 * Shows a racer's place as a number in a TextMesh, and turns the text to match which way the
 * object is mirrored.
 */
using UnityEngine;

public class positioningText : MonoBehaviour 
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
	qLeft = Quaternion.Euler(270,180,0);
	}
	void Update () 
	{

	// Between -1.53 and 1.53 neither branch runs, so the last rotation is kept.
	if(transform.localScale.x <=-1.53f)
	{

     qLeft =Quaternion.Euler(90,360,0);

	}
	else if(transform.localScale.x >=1.53f)
	{

	qLeft = Quaternion.Euler(270,180,0);

	}


	positionNo.transform.localRotation = qLeft;

     
	if(tallguyControls.lapCompletebool==false)
	{

	  // Place is 1 plus one for each of the five transforms further along z than itself, so two
	  // ahead gives 3. Once the lap ends, the last place is kept.
	  position=1;

      
      if(bike1.transform.position.z > itself.transform.position.z )
      position++;
      if(bike2.transform.position.z > itself.transform.position.z)
      position++;
      if(bike3.transform.position.z > itself.transform.position.z)
      position++;
      if(bike4.transform.position.z > itself.transform.position.z)
      position++;
      if( playerBike.transform.position.z >itself.transform.position.z)
      position++;

	}
      positionNo.text =position.ToString();
	}
}
