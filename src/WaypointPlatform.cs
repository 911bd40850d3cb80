/*
 * Moves a platform rightward along x only. Start holds speed at 0 for ten seconds, then sets 1.5;
 * past OutPos, Update snaps x back to StartPos and draws a new speed. ResetPos halts it and places
 * it at (0, 10, 0).
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
[System.Serializable]
public class WaypointPlatform : MonoBehaviour {
	public float StartPos;
	public float OutPos;
	public float OutPos2;
	public float speed;
	public bool LeftSide;
	public int num;
	/// <summary>
	/// Six fixed points, three near x 14 to 15 and three near x -13 to -14, all at z 0.8.
	/// </summary>
	public Array Location = new Array() {
      new Vector3(14,2.6f,0.8f),
  new Vector3(14,1,0.8f),
      new Vector3(15,3,0.8f),
     new Vector3(-13,2.6f,0.8f),
     new Vector3(-13,1,0.8f),
   new Vector3(-14,3,0.8f)
      		  };
	// Use this for initialization
	public virtual IEnumerator Start () {
	// StartPos is taken before the wait, so the snap-back point is the spawn x.
	StartPos = transform.position.x;
       speed = 0;
        yield return new WaitForSeconds(10);
       speed = 1.5f;
	}
 	public virtual void  Update () {
	transform.position = new Vector3(transform.position.x + speed*Time.deltaTime,transform.position.y,transform.position.z);
	if(transform.position.x > OutPos)
           {
           transform.position = new Vector3(StartPos,transform.position.y,transform.position.z);
		   // The int overload of Random.Range excludes its upper bound, so speed becomes 1 or 2.
		   speed = UnityEngine.Random.Range(1, 3);
    	    }

	}
	
	public virtual void  ResetPos() {
        speed = 0;
        transform.position = new Vector3(0, 10, 0);
    }
    public virtual void Main() {
    }
}
