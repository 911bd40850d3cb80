/*
 * Enables exactly one of three cameras each frame based on WD's x position. Up to Stage2 it uses
 * Cam1, between Stage2 and Stage3 it uses Cam2, and past Stage3 it uses Cam3. ChangeMat.Off is set
 * to true only in the Cam3 range. Stage1 is not read.
 */
using UnityEngine;

[System.Serializable]
public class ChangeCamera : MonoBehaviour {
	
	public Camera Cam1;
	public Camera Cam2;
	public Camera Cam3;
	
	public GameObject WD;
	public int Stage1;
	public int Stage2;
	public int Stage3;
	
	public virtual void Update()
	{
		if( WD != null )
		{
			// Later checks override earlier ones; with Stage2 5 and Stage3 8, x 10 first picks
			// Cam2 and then Cam3. At x exactly equal to Stage2, no branch runs, so the previous
			// choice stays.
			if( !(WD.transform.position.x >= Stage2) )
			{
				Cam1.enabled = true;
				Cam2.enabled = false;
				Cam3.enabled = false;
				
				ChangeMat.Off = false;
			}
			
			if( !(WD.transform.position.x <= Stage2) )
			{
				Cam1.enabled = false;
				Cam2.enabled = true;
				Cam3.enabled = false;
			}
			
			if( !(WD.transform.position.x <= Stage3) )
			{
				Cam1.enabled = false;
				Cam2.enabled = false;
				Cam3.enabled = true;
				
				ChangeMat.Off = true;
			}
			
			if( !(WD.transform.position.x >= Stage3) )
			{
				if( !(WD.transform.position.x <= Stage2) )
				{
					Cam1.enabled = false;
					Cam2.enabled = true;
					Cam3.enabled = false;
					
					ChangeMat.Off = false;
				}
			}
			
		}
	}
	
	public virtual void Start()
	{
		Cam1.enabled = true;
		Cam2.enabled = false;
		Cam3.enabled = false;
	}
	
	public virtual void Main()
	{
	}
}
