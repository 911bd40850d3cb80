/*
 * Destroys this object when it collides with anything tagged "fallout". Every frame it also clamps
 * its x into -2.3 to 2.3.
 */
using UnityEngine;

[System.Serializable]
public class DestroyOnFallout : MonoBehaviour {
	public DestroyOnFallout () {}
	
	public void OnCollisionEnter (Collision col) {
		if(col.gameObject.tag == "fallout")
			Destroy(gameObject);
	}

	public void Update () {
		// Example: x = 2.5 is set to 2.3, and x = -3 is set to -2.3.
		if(transform.position.x > 2.3f) {
			Vector3 position = transform.position;
			position.x = 2.3f;
			transform.position = position;
		}
		if(transform.position.x < -2.3f) {
			Vector3 position = transform.position;
			position.x = -2.3f;
			transform.position = position;
		}
	}
}
