/*
 * Moves a platform along x. Start holds speed at 0 for five seconds, then sets 1.5 and records the
 * current x as StartPos. Update moves it right when LeftSide is set and left otherwise, snapping
 * back to StartPos once it passes OutPos. Touching an "MV" or "MV2" object calls ResetPos, which
 * returns it to StartPos with a random speed from 0.8 to 1.2.
 */
using System;
using UnityEngine;
using System.Collections;
[System.Serializable]
public class MovingPlatform : MonoBehaviour {
	public bool Moving;
	public float speed;
	public bool LeftSide;
	public float StartPos;
	public float OutPos;
	public virtual void  OnTriggerEnter( Collider col){
     if (col.gameObject.tag == "MV" ||col.gameObject.tag == "MV2") 
     {
        ResetPos();
		// Writes "DDD" to the console on each such contact.
		print("DDD");}
    }
	public  virtual IEnumerator Start () {
        speed = 0;
        yield return new WaitForSeconds(5);
		speed = 1.5f;
		// Until this line runs, StartPos is 0, so a ResetPos during the first five seconds moves
		// the platform to x 0 and starts it moving early.
		StartPos = transform.position.x;
        
	
	}
	
	// Update is called once per frame
	public  virtual void Update () {
		if (LeftSide)  {
            transform.position = new Vector3(transform.position.x + speed*Time.deltaTime,transform.position.y, transform.position.z);
		if(transform.position.x > OutPos)
           {
           // Only x is reset; y and z keep their current values.
           transform.position = new Vector3(StartPos,transform.position.y,transform.position.z);
    	    }
		}else 
		{
		transform.position = new Vector3(transform.position.x - speed*Time.deltaTime,transform.position.y, transform.position.z);
		if(transform.position.x < OutPos)
           {
           transform.position = new Vector3(StartPos,transform.position.y,transform.position.z);
    	    } 
		}
        }
        public virtual void  ResetPos(){
	    speed = UnityEngine.Random.Range(0.8f, 1.2f);
        transform.position = new Vector3(StartPos, transform.position.y, transform.position.z);
    }
    public virtual void Main() {
    }
}
