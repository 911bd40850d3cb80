/*
 * Moves this camera each frame part of the way toward the object named GOAL, then clamps its
 * position into the rectangle set by MinX, MaxX, MinY and MaxY.
 */
using UnityEngine;
[System.Serializable]
public class SubCamWork : MonoBehaviour {
  
	public float moveFloat;
	public float moveRotate;
	public float smoothTime ;
	public float startX,lastX,lastY,CamSpeed; 
	private Vector2 velocity;
	public bool MovingX ,MovingY ;
	public int firstMoveY;
	public float startY;
	public float MinY;
	public float MaxY;
	public float MinX;
	public float MaxX;
	
	void Start (){
		firstMoveY = 0;
	}
	
	void LateUpdate (){
		// The lookup runs every frame, and if no object is named GOAL the camera stays where it
		// is.
		GameObject Target = GameObject.Find ("GOAL");
		if (Target != null)
		{
			moveFloat = CamSpeed ;
			Vector3 pos = transform.position;
			// CamSpeed is the fraction of the gap closed per frame, clamped to 0..1 by Lerp; with
			// 0.1, x at 0 and the target at 10, x becomes 1.
			pos.x = Mathf.Lerp(transform.position.x ,Target.transform.position.x  ,moveFloat);
			transform.position = pos;
			pos = transform.position;
			pos.y = Mathf.Lerp(transform.position.y ,Target.transform.position.y  ,moveFloat);
			transform.position = pos;
			
			// Clamping comes after both lerps, so the bounds win over the target.
			if (transform.position.x >  MaxX  ) {pos = transform.position; pos.x = MaxX; transform.position = pos;}
			if (transform.position.x <  MinX ) {pos = transform.position; pos.x = MinX; transform.position = pos;}
			if (transform.position.y >  MaxY) {pos = transform.position; pos.y =  MaxY; transform.position = pos;}
			if (transform.position.y <  MinY ) {pos = transform.position; pos.y = MinY; transform.position = pos;}
		
		}
	}
	
}
