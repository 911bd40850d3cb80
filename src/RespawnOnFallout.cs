/*
 * Marks this object dead when it collides with a "fallout" object and handles the reset in
 * LateUpdate. Every frame it also clamps x into -2.3 to 6.
 */
using UnityEngine;

[System.Serializable]
public class RespawnOnFallout : MonoBehaviour {
	private bool dead;
	public RespawnOnFallout () {}
	
	public void OnCollisionEnter (Collision col) {
		if(col.gameObject.tag == "fallout")
			dead = true;
	}

	public void Update () {
		if(transform.position.x > 6) {
			Vector3 position = transform.position;
			position.x = 6;
			transform.position = position;
		}
		if(transform.position.x < -2.3f) {
			Vector3 position = transform.position;
			position.x = -2.3f;
			transform.position = position;
		}
	}
	
	public void LateUpdate () {
		// The reset waits until LateUpdate, after this frame's Update calls. It puts this object
		// at (-2, 1.25, 0), puts "Main Camera" at (0, 1, -1), and clears the flag.
		if(dead == true) {
			transform.position = new Vector3(-2, 1.25f ,0);
			GameObject.Find("Main Camera").transform.position = new Vector3(1, 1 ,-1);
			dead = false;
			GameObject mainCamera = GameObject.Find("Main Camera");
			mainCamera.transform.position = new Vector3(0, 1, -1);
		}
	}
}
