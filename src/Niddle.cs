/*
 * Moves the object up at speed until its y reaches LastPos, then back down to the height recorded
 * in Start, and keeps cycling. When a Player-tagged collider enters its trigger, it plays a sound,
 * stops the other manager's sound, destroys the object named WD and spawns the destroy prefab just
 * under the player. One second later it plays a second sound and sets dead. Update then turns dead
 * into StageFail.Fail.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Niddle : MonoBehaviour
{
	public float speed;
    public float StartPos;
    public float LastPos;
    public bool UpDown = true;
    public GameObject destroy;
    public bool dead = false;
	
    
    /// <summary>
    /// Returning IEnumerator makes Unity run this trigger as a coroutine, so the one-second wait
    /// does not stall the frame.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter (Collider col) 	 {     //충돌이 일      	            
        if (col.gameObject.tag == "Player")	 {        
            GameObject WD = GameObject.Find("WD");
            AMmanager2.instance.SoundPlay(6);
            AMmanager.instance.SoundStop();
            Destroy(WD);     
            Instantiate(destroy, new Vector3(col.gameObject.transform.position.x, col.gameObject.transform.position.y-0.1f,0), Quaternion.Euler(90, 180, 0));
            yield return new WaitForSeconds(1F);
            
            AMmanager2.instance.SoundPlay(12);
            dead = true;
        }    
    }
    
    public virtual void Start()	
	{      
		// StartPos overwrites any inspector value, and LastPos must lie above this height for a
		// full up and down travel.
		StartPos = transform.position.y;
	}
      
	public virtual void Update() 
	{      
            //가시 발사 투닥투닥
        if(UpDown) 
            transform.Translate (Vector3.up * speed * Time.deltaTime);
        else
            transform.Translate (Vector3.up * -speed * Time.deltaTime);        		
		// The check runs after the move, so the object can pass LastPos by up to one frame's step;
		// speed 2 at 0.02 s per frame gives 0.04.
		if (transform.position.y >= LastPos) 
		{
		    UpDown = false;			
		}		
		if (transform.position.y <= StartPos) 
		{			
		    UpDown = true;
		}
                
        // Once set, dead is never cleared here, so Fail runs every following frame.
        if(dead)
            Fail();
	}    
    
    public virtual void Fail()
    {
        StageFail.Fail = true;
    }
	
	public virtual void Main()
	{
	}
}
