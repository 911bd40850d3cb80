/*
 * Removes the Gate object the first time a Player-tagged collider enters the trigger, playing a
 * sound as it does. It also sinks 0.045 below its start height while the player stays on it and
 * rises back afterwards. OnOff, set by the trigger events and read in Update, is the only state
 * linking the two parts.
 */
using UnityEngine;

[System.Serializable]
public class DestroySwitch : MonoBehaviour
{
	public bool OnOff = false;
    public float SWPos;
    public float GateBottomPos;
    public float GateMidPos;
	public float speed;
    
    public GameObject Gate;
    


    public virtual void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            OnOff = true;
            AMmanager2.instance.SoundPlay(0);
            // The gate is destroyed on contact, before the plate has visibly moved.
            Destroy(Gate);
        }
    }
    
    public virtual void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            // Leaving only lets the plate rise again; the gate stays destroyed.
            OnOff = false;
        }
    }
	
    public virtual void Start()	
	{      
		// SWPos is the rest height and the reference for the 0.045 sink.
		SWPos = transform.position.y;
	}
      
	public virtual void Update() 
	{
        if(OnOff) 
        {
            Vector3 pos = transform.position;
			pos.y = transform.position.y - speed * Time.deltaTime;
            transform.position = pos;
            
			// For example, with SWPos 0.5 the plate is held at 0.455 while pressed.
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
            
			// The rise stops exactly at SWPos instead of drifting above it.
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
