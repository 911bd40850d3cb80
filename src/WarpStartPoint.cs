/*
 * When a Player- or Finish-tagged collider enters, hides Trail. The next Update moves "WD" to the
 * Wrap coordinates and turns it 90 degrees about y. Whenever WD sits at z 0, a coroutine shows
 * Trail again after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;

public class WarpStartPoint : MonoBehaviour {
	
	public bool WarpGate;
	
	public float WrapX;
	public float WrapY;
	public float WrapZ;
	
	public GameObject Trail;
	
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "Finish"){
			Trail.renderer.enabled = false;
			WarpGate = true;
	}
	}
	void OnTriggerExit (Collider col)
	{
	
	}
	
	void Update () 
	{
		GameObject WD = GameObject.Find("WD");
		
		if (WarpGate && WD != null)
		{
			WD.transform.position = new Vector3(WrapX, WrapY, WrapZ);
			WD.transform.rotation = Quaternion.Euler(0,90,0);
			WarpGate = false;
		}
		if (WD != null)
			if (WD.transform.position.z == 0)
				StartCoroutine(Open());
	}
	IEnumerator Open()
	{
		GameObject WD = GameObject.Find("WD");
		
		yield return new WaitForSeconds(0.3f);
		if (WD != null)
		Trail.renderer.enabled = true;
	}
}
