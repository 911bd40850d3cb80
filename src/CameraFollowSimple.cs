/*
 * Each LateUpdate moves this object's x, then its y, toward the object named "WD" by the fraction
 * moveFloat of the remaining gap. There are no bounds or start conditions, and if WD is not found
 * the camera stays put.
 */
using UnityEngine;

public class CameraFollowSimple : MonoBehaviour {
	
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
       // moveFloat is never assigned here, so its value comes from the inspector, and at 0 the
       // camera never moves.
       transform.position = new Vector3(Mathf.Lerp(transform.position.x,WD.transform.position.x,moveFloat), transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y,WD.transform.position.y,moveFloat), transform.position.z);   
		
		
		}

	}
	
}
