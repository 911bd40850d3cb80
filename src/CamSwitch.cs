/*
 * Acts as a trigger that swaps the view between the main camera and SubCam. It only fires while
 * the shared Jump flag is 1. When the player enters, it shows the BlackF objects, raises SubCam
 * and disables PlayerTouch, then enables GoalMover one second later. When a Finish-tagged object
 * enters, it reverses each of those steps. Both branches clear Jump, so each jump press arms one
 * switch.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CamSwitch : MonoBehaviour {
	
	
	public Camera SubCam;
	
	public bool OnOff;
	
	public float StartPos;
	
	public float speed;
	
	public GoalMoving GoalMover;
	
	public touchPlayer PlayerTouch;
	
	public GameObject[] BlankW;
	
	public GameObject[] BlackF;
	
	
	/// <summary>
	/// Shared by every instance. JumpCountReset sets it to 1, and a switch here sets it back to 0.
	/// </summary>
	[System.NonSerialized]
	public static int Jump;

public virtual IEnumerator OnTriggerEnter( Collider col  )
{
	GameObject WD = GameObject.Find( "WD" );
	GameObject GOAL = GameObject.Find( "GOAL" );
	if( (col.gameObject.tag == "Player") && (WD != null) && (GOAL != null) )
	{
		if( Jump == 1 )
		{
			// The loop reads indexes 0 and 1, so BlackF and BlankW each need at least two entries.
			for (int i = 0; i < 2; i++) {BlackF[ i ].renderer.enabled = true;BlankW[ i ].renderer.enabled = false;}
			AMmanager.instance.SoundStop();
			AMmanager2.instance.SoundPlay( 0 );
			// A depth of 2 draws SubCam over lower-depth cameras, and the Finish branch's -1 puts
			// it back behind them.
			SubCam.depth = 2;
			OnOff = true;
			PlayerTouch.enabled = false;
			yield return new WaitForSeconds( 1 );
			GoalMover.enabled = true;
			Jump = 0;
		}
	}
	else if( (col.gameObject.tag == "Finish") && (WD != null) && (GOAL != null) && (Jump == 1) )
	{
		for (int i = 0; i < 2; i++) {BlackF[ i ].renderer.enabled = false;BlankW[ i ].renderer.enabled = true;}
		AMmanager.instance.SoundStop();
		AMmanager2.instance.SoundPlay( 0 );
		SubCam.depth = -1;
		OnOff = true;
		GoalMover.enabled = false;
		yield return new WaitForSeconds( 1 );
		PlayerTouch.enabled = true;
		Jump = 0;
	}
}

public virtual void Start()
{
	// Both GOAL and WD must exist when Start runs, because GetComponent is called on the Find
	// result without a null check.
	GoalMover = (GoalMoving)GameObject.Find( "GOAL" ).GetComponent( typeof( GoalMoving ) );
	PlayerTouch = (touchPlayer)GameObject.Find( "WD" ).GetComponent( typeof( touchPlayer ) );
}

public virtual void Update()
{
	StartPos = this.transform.position.y;
}

public virtual void Main()
{
}
}
