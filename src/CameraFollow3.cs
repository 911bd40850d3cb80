/*
 * Moves the camera's x toward the object named WD while that object's x is strictly between 0 and
 * 2.5. While it follows, y stays at 1 and z at -1.
 */
using UnityEngine;

public class CameraFollow3 : MonoBehaviour {
	public float moveFloat;
	public float moveRotate;
	
	public Transform target;
	Transform thisTransform;
	
	public float smoothTime;
	public float startX;
	Vector2 velocity;
	public float lastX;
	public bool Moving;
	public float CamDagree = 0.5f;
	
	
	void Start () {
		this.thisTransform = transform;
	}
		
	
	
	
	public void Update () {
		GameObject player = GameObject.Find("WD");
		
		
		if (player != null) {
			
		if (player.transform.position.x > 0 && player.transform.position.x < 2.5f) {
			Moving = true;
		}else{Moving = false;}
		}
	}
		
		void LateUpdate(){
			GameObject player = GameObject.Find("WD");
				if (player != null ) {
				if ( Moving ) {
					// The Lerp factor only grows, and Lerp clamps it at 1. Starting from 0, it
					// reaches 1 after ten seconds of following, and from then on the camera sits
					// exactly on WD's x.
					moveFloat = moveFloat + Time.deltaTime * 0.1f;
					transform.position = new Vector3((Mathf.Lerp(transform.position.x, player.transform.position.x, moveFloat)) , 1, -1);
				}
			}
	}
}
