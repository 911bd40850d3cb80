/*
 * Pulls this object's x and then its y toward the object named "WD" each LateUpdate, but only on
 * axes whose MovingX or MovingY flag is set, and clamps each followed axis into its Min/Max range.
 * The flags latch: they are set when WD passes the configured bounds, and nothing here sets them
 * back to false.
 */
using UnityEngine;

public class CameraFollow2 : MonoBehaviour {
	
	public float moveFloat;
	public float moveRotate;
	
	public float smoothTime;
	public float startX;
	public float lastX;
	public float lastY;
	
	public float CamSpeed;
	
	private Vector2 velocity;
	
	public bool MovingX;
	public bool MovingY;
	
	public int firstMoveY;
	public float startY;
	
	public float MinY;
	public float MaxY;
	
	public float MinX;
	public float MaxX;
	
	public void Start(){
		
	firstMoveY = 0;}
	public void LateUpdate () 
	{
		
		GameObject WD = GameObject.Find("WD");
		
		if(WD != null){
			// This is an else-if chain, so one frame sets at most one flag, and MovingY is only
			// checked when WD's x is neither above startX nor below lastX.
			if(WD.transform.position.x > startX)
			MovingX = true;
			else if(WD.transform.position.x <lastX)
			MovingX = true;
			else if(WD.transform.position.y > lastY || WD.transform.position.y < startY)
			MovingY = true;
		}


	   
	 
     	if(WD != null){
	  
	   if(MovingX){
				moveFloat = CamSpeed;
       // Lerp moves CamSpeed of the gap each frame. For example, camera x 0, WD x 10 and CamSpeed
       // 0.1 give 1. Mathf.Lerp clamps t, so 1 or more snaps to WD.
       transform.position = new Vector3(Mathf.Lerp(transform.position.x,WD.transform.position.x,moveFloat), transform.position.y, transform.position.z);
	   		if(transform.position.x > MaxX)
			transform.position = new Vector3(MaxX, transform.position.y, transform.position.z);
	   	
	   		if(transform.position.x < MinX)
			transform.position = new Vector3(MinX, transform.position.y, transform.position.z);
	   }
	   
	   
		if(MovingY){
			moveFloat = CamSpeed;
			transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y,WD.transform.position.y,moveFloat), transform.position.z);
		 	
	   		if(transform.position.y > MaxY)
			transform.position = new Vector3(transform.position.x, MaxY, transform.position.z);
		 
		 	if(transform.position.y < MinY)
			transform.position = new Vector3(transform.position.x, MinY, transform.position.z);
		
		}
		}
	}
	
}
