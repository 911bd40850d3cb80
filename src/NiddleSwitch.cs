/*
 * Acts as a pressure plate that sinks 0.045 below its start height while a Player-tagged collider
 * stands in its trigger and rises back when it leaves. Each entry plays a sound and sets OnOff on
 * the CloseNiddle2 component of both LeftNiddle and RightNiddle. Leaving only resets OnOffS, which
 * Update reads each frame to choose the plate's direction.
 */
using UnityEngine;

[System.Serializable]
public class NiddleSwitch : MonoBehaviour
{
	public bool OnOffS = false;
    public float SWPos;
	public float speed;
    
    public GameObject LeftNiddle;
    public GameObject RightNiddle;
    

    /// <summary>
    /// Each Player entry sets OnOff on both traps to true, and nothing here sets it back, so
    /// repeated presses have no further effect on them.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            OnOffS = true;
            AMmanager2.instance.SoundPlay(0);
            
            ((CloseNiddle2) LeftNiddle.GetComponent(typeof(CloseNiddle2))).OnOff = true;
            ((CloseNiddle2) RightNiddle.GetComponent(typeof(CloseNiddle2))).OnOff = true;
        }
    }
    
    public virtual void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            // Only the plate's own motion is released; the traps' OnOff flags stay as they are.
            OnOffS = false;
        }
    }
	
    public virtual void Start()	
	{      
		SWPos = transform.position.y;
	}
      
	public virtual void Update() 
	{                    
        if(OnOffS) 
        {
            Vector3 pos = transform.position;
			// The plate moves by speed units per second; for SWPos 1.0 the clamp below holds it at
			// 0.955.
			pos.y = transform.position.y - speed * Time.deltaTime;
            transform.position = pos;
            
			if (transform.position.y < SWPos - 0.045f) 
			{
                pos = transform.position;
                pos.y = SWPos - 0.045f;
                transform.position = pos;
			}
        }
        else
        {
            Vector3 pos = transform.position;
			pos.y = transform.position.y + speed * Time.deltaTime;
            transform.position = pos;
            
			// This clamp stops the rise at the height recorded in Start.
			if (transform.position.y > SWPos) 
			{
                pos = transform.position;
                pos.y = SWPos;
                transform.position = pos;
			}            
        }

                    
	}
		
	public virtual void Main()
	{
	}  	
}
