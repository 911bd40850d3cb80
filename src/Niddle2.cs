/*
 * Uses the same movement and Player handling as Niddle, but the turning checks are mirrored.
 * UpDown goes false once y falls to LastPos and true once y climbs back to the start height, so
 * LastPos lies below the start. The cycle only closes when UpDown true carries the object
 * downward, which happens with a negative speed. Player contact destroys WD, spawns the destroy
 * prefab and plays sounds, then sets dead one second later, which ends the stage.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Niddle2 : MonoBehaviour
{
	public float speed;
    public float StartPos;
    public float LastPos;
    public bool UpDown = true;
    public GameObject destroy;
    public bool dead = false;
	
    
    /// <summary>
    /// Unity runs this as a coroutine because it returns IEnumerator, which lets it wait one second
    /// before setting dead.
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
		// This height is the top of the travel and replaces whatever value StartPos had in the
		// inspector.
		StartPos = transform.position.y;
	}
      
	public virtual void Update() 
	{      
            //가시 발사 투닥투닥
        if(UpDown) 
            transform.Translate (Vector3.up * speed * Time.deltaTime);
        else
            transform.Translate (Vector3.up * -speed * Time.deltaTime);        		
		// For example, with StartPos 3, LastPos 1 and speed -1, the object sinks to 1 and flips
		// UpDown to false. With -speed it then rises back to 3, where UpDown flips to true again.
		if (transform.position.y <= LastPos) 
		{
		    UpDown = false;			
		}		
		if (transform.position.y >= StartPos) 
		{			
		    UpDown = true;
		}
                
        // Fail keeps setting StageFail.Fail on every frame after the delayed hit.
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
