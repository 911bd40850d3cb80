/*
 * Slides the object back and forth along world x at speed units per second, and turns around
 * whenever it passes StartPos or LimitPos. close holds the current direction. Ncase 1 runs between
 * LimitPos on the left and StartPos on the right, and Ncase 2 is the mirror image. The static
 * OnOff and OnOff2 flags are shared by every instance and choose the bounds.
 */
using System;
using UnityEngine;

[Serializable]
public class CloseNiddle : MonoBehaviour
{
	public float StartPos;
	
	public float LimitPos;

	public float speed;
	
	public bool close = false;

	public int Ncase;

	[System.NonSerialized]
	public static bool OnOff;
	
	[System.NonSerialized]
	public static bool OnOff2;

	public void  Start()
	{
		
	}
	
	public void  Update()
	{
		
		if(Ncase==1)
		{
			if(OnOff)
			{
				LimitPos = -3.7f;
				if(OnOff2) StartPos = 1.3f;
				else StartPos = 0.275f;
			}
			else if(OnOff2) StartPos = 1.3f;
			else StartPos = 0.275f;
			
			if(close)
			{
				transform.Translate(UnityEngine.Vector3.right*speed*UnityEngine.Time.deltaTime,Space.World);
				
				if(transform.position.x > StartPos) close = false;
			}
			else
			{
				transform.Translate(UnityEngine.Vector3.right*-speed*UnityEngine.Time.deltaTime,Space.World);
				
				if(transform.position.x < LimitPos) close = true;
			}
		}
		else if(Ncase==2)
		{
			// OnOff clears OnOff2 before OnOff2 is read, so with both set StartPos becomes 2.73,
			// not 1.7.
			if(OnOff)
			{
				LimitPos = 6.705f;
				OnOff2 = false;
			}
			if(OnOff2)
			{
				StartPos = 1.7f;
				OnOff = false;
			}
			
			else StartPos = 2.73f;
			
			if(close)
			{
				transform.Translate(UnityEngine.Vector3.right*-speed*UnityEngine.Time.deltaTime,Space.World);
				
				if(transform.position.x < StartPos) close = false;
			}
			else
			{
				transform.Translate(UnityEngine.Vector3.right*speed*UnityEngine.Time.deltaTime,Space.World);
				
				if(transform.position.x > LimitPos) close = true;
			}
		}
	}
}
