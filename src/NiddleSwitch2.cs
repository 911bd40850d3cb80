/*
 * Works as a pressure plate that sinks 0.045 while a Player-tagged collider is on it and rises
 * back when it leaves, like NiddleSwitch. The difference is cnt, which alternates the effect on
 * the two CloseNiddle2 traps. An odd-numbered press sets their OnOff2 true and an even-numbered
 * press sets it false. OnTriggerEnter reads cnt and OnTriggerExit advances it, so a press is
 * counted only after the player steps off.
 */
using UnityEngine;

[System.Serializable]
public class NiddleSwitch2 : MonoBehaviour
{
	public bool OnOff = false;
    public float SWPos;
	public float speed;
    /// <summary>
    /// Counts completed presses modulo 2, with 0 meaning the next press turns OnOff2 on and 1
    /// meaning it turns it off.
    /// </summary>
    public int cnt;
    public GameObject LeftNiddle;
    public GameObject RightNiddle;
    
    public virtual void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            OnOff = true;            
            AMmanager2.instance.SoundPlay(0);

            // On the first press cnt is 0, so both traps get OnOff2 true. The exit raises cnt to
            // 1, so the second press sets false, and its exit raises cnt to 2, which wraps to 0.
            if(cnt == 0)
            {
                ((CloseNiddle2) LeftNiddle.GetComponent(typeof(CloseNiddle2))).OnOff2 = true;
                ((CloseNiddle2) RightNiddle.GetComponent(typeof(CloseNiddle2))).OnOff2 = true;
            }
            
            if(cnt == 1)
            {
                ((CloseNiddle2) LeftNiddle.GetComponent(typeof(CloseNiddle2))).OnOff2 = false;
                ((CloseNiddle2) RightNiddle.GetComponent(typeof(CloseNiddle2))).OnOff2 = false;
            }
            
        }
    }
    
    public virtual void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            OnOff = false;
            // Advancing on exit rather than entry keeps a player standing on the plate from
            // flipping the traps more than once.
            cnt = cnt +1;

            if(cnt ==2)
                cnt = 0;
        }
    }
	
    public virtual void Start()	
	{      
		SWPos = transform.position.y;
        // Resetting cnt here makes every stage start with the turn-on press, whatever the
        // inspector held.
        cnt = 0;
	}
      
	public virtual void Update() 
	{                    
        if(OnOff) 
        {
            Vector3 pos = transform.position;
			pos.y = transform.position.y - speed * Time.deltaTime;
            transform.position = pos;
            
			// The floor is SWPos minus 0.045; for SWPos 2.0 the plate stops at 1.955.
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
            
			// The rise is clamped back to the start height.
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
