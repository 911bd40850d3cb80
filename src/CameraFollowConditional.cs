/*
 * Camera follow that slides the camera along x toward the object named "WD", but only while that
 * object's x lies strictly between -0.1 and 2. Update sets the Moving gate, and LateUpdate then
 * moves the camera, so the camera moves after this frame's movement. If "WD" is missing, Moving
 * keeps its last value.
 */
using UnityEngine;

[System.Serializable]
public class CameraFollowConditional : MonoBehaviour {
	public float moveFloat;
	public float moveRotate;
	public Transform target;
	public float smoothTime;
	public float CamDagree = 0.5f;
	private Transform thisTransform;
	private Vector2 velocity;
	public bool Moving;
	
	public void Start () {
		thisTransform = transform;
	}
	
	public void Update () {
		GameObject player = GameObject.Find("WD");
		if(player!=null){
			if(player.transform.position.x > -0.1f && player.transform.position.x < 2f) {
				Moving = true;
			}
			else {
				Moving = false;
			}
		}
	}
	
	public void LateUpdate () {
		// Move towards the target position
		GameObject player = GameObject.Find("WD");
		if(player!=null && Moving) {
			// Mathf.Lerp clamps t to 0..1 and nothing here resets moveFloat. At about 60 fps, t
			// grows by roughly 0.0017 per frame and reaches 1 after about 10 s of following. From
			// then on the camera snaps to the player's x, with y fixed at 1 and z at -1.
			moveFloat += Time.deltaTime * 0.1f;
			transform.position = new Vector3(Mathf.Lerp(this.transform.position.x, player.transform.position.x, moveFloat), 1, -1);
		}
	}
}
