/*
 * Plays an intro as a flipbook, putting textures 0 to 26 on this renderer one per whole tick of
 * Time.time times speed, then loads another scene. The first touch on skip jumps to the final
 * frame and a second touch loads. A touch on BG loads once num reaches 27. IntroCnt, read from the
 * BATMAN preference, chooses the scene and is saved again on destroy.
 */
using UnityEngine;
using System;
 
[Serializable]
public class IntroBat : MonoBehaviour {
 
	public Texture[] mainTexture;

    public bool Moving;

    [NonSerialized]  public static int Star;

    [NonSerialized]  public static bool Play;

    public float speed = 0;
	public int savedTime;
	public int seconds;
	public int oddeven;

	public int num = 0;
	public GameObject BG;
	public GameObject skip;
	
	public GameObject[] Load;
	
	public int cnt;

	public int IntroCnt;
	
	void Start()
    {
		IntroCnt = PlayerPrefs.GetInt("BATMAN");		
		// A stored 0, which is also what GetInt returns for a missing key, is treated as 1, so
		// SpecialBatMan loads.
		if(IntroCnt == 0)
			IntroCnt = 1;
    }
 
	// Update is called once per frame
	void Update () {			
		// Ticks are whole numbers; at speed 0 this stays 0 and no frame is shown. At speed 10 and
		// a time of 2.35, the tick is 23.
		seconds = (int)(Time.time * speed);
		oddeven = seconds;
		
		if(oddeven != 0)
		{
			Sprite(seconds);			
		}	

		if(Input.GetKeyDown("g"))
        {
			Moving = true;
		}
		
		if (Input.touchCount > 0)
		{		
		        Touch touch = Input.GetTouch(0);		
		        Ray ray = Camera.main.ScreenPointToRay(touch.position);		        
		        RaycastHit hit = new RaycastHit();
		        if (Physics.Raycast(ray, out hit, 100))
		        {					
		            if (touch.phase == TouchPhase.Began)                    
		            {		            			
						if(hit.collider.gameObject == skip)	
						{	
							cnt++;
							// Setting num to 26 makes the next tick show frame 26 and raise num to
							// 27, which enables the BG touch.
							if(cnt == 1)					
								num = 26;
							else if(cnt == 2)
								Next();
						}
						
						if((hit.collider.gameObject == BG) && num == 27)						
							Next();						
		            }
		        }
		}	
	}
		
	public void Sprite(int seconds)
	{		
		if (seconds != savedTime)
		{
			savedTime = seconds;
			
			
			if(num < 27)
			{
			
				GetComponent<Renderer>().material.mainTexture = mainTexture[num];
				GetComponent<Renderer>().material.SetTexture("_MainTex", mainTexture[num]);
				
				num++;				
			}
		}	
	}
	
	public void Next()
	{		
			// Zeroing speed stops the flipbook; only IntroCnt values 1 and 2 load a scene.
			speed = 0;
			
			Load[0].GetComponent<Renderer>().enabled = true;
			Load[1].GetComponent<Renderer>().enabled = true;
			
			if(IntroCnt == 1)
			Application.LoadLevelAsync("SpecialBatMan");
			
			if(IntroCnt == 2)
			Application.LoadLevelAsync("Main");	
	}
	
	void OnDestroy()
	{
		// Clears the first 27 slots, so mainTexture needs at least 27 entries.
		for (int i = 0; i < 27; i++) 
		{
			mainTexture[i] = null;
		}	
		
		PlayerPrefs.SetInt("BATMAN", IntroCnt);
	}		
}
