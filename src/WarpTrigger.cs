/*
 * Half a second after a Player-tagged collider enters, hides WarpTrail renderers and flags a warp.
 * The next Update moves "WD" to (WrapX, WrapY, WrapZ), turns it 90 degrees about y and shows the
 * trails again. Finish-tagged colliders likewise move "GOAL" to the WrapG coordinates.
 */
using UnityEngine;
using System.Collections;

public class WarpTrigger : MonoBehaviour {
	
	public bool WarpGate;
	public bool GoalWarpGate;
	
	public float WrapX;
	public float WrapGX;
	public float WrapY;
	public float WrapGY;
	public float WrapZ;
	public float WrapGZ;
	
	IEnumerator OnTriggerEnter (Collider col)
	{
		
		if (col.gameObject.tag == "Player")
		{
		yield return new WaitForSeconds(0.5f);
			WarpTrail.trail = false;
		WarpGate = true;
		}
		
		if (col.gameObject.tag == "Finish")
		{
		yield return new WaitForSeconds(0.5f);
		GoalWarpGate = true;
		}
	}
	
	void OnTriggerExit (Collider col)
	{
	
	}
	
	void Update () 
	{
		GameObject WD = GameObject.Find("WD");
		GameObject GOAL = GameObject.Find("GOAL");
		
		// The flag is cleared after one use, so each entry moves WD exactly once.
		if (WarpGate && WD != null)
		{
			WD.transform.position = new Vector3(WrapX, WrapY, WrapZ);
			WD.transform.rotation = Quaternion.Euler(0,90,0);
			WarpGate = false;
			
			WarpTrail.trail = true;
		}
		
		if (GoalWarpGate && GOAL != null)
		{
			GOAL.transform.position = new Vector3(WrapGX, WrapGY, WrapGZ);
			GoalWarpGate = false;
		}
	}
	void Start()
	{
		
	}
}
