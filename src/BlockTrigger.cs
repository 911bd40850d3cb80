/*
 * Makes a block solid only while the object named "WD" is above the block's starting height. Each
 * frame the collider turns non-trigger when WD's y exceeds StartPos and becomes a trigger
 * otherwise.
 */
using UnityEngine;

[System.Serializable]
public class BlockTrigger : MonoBehaviour {
	
	// Use this for initialization
	
	public float StartPos;
	public virtual void  Start () {
		
		StartPos = transform.position.y;
	
	}
	
	public virtual void  Update () {
		
		GameObject WD = GameObject.Find("WD");
		
		// When no WD exists, the collider keeps whatever state it last had.
		if(WD != null)
		{
			if(WD.transform.position.y > StartPos)
			       collider.isTrigger = false;
		    else
		       collider.isTrigger = true;	
		}
	}
    public virtual void Main() {
    }
}
