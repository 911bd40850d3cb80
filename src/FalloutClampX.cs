/*
 * Clamps its object's x to between -2.3 and 2.3 every frame. It destroys the object when it
 * collides with anything tagged fallout.
 */
using UnityEngine;

public class FalloutClampX : MonoBehaviour {
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "fallout")
		Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {
		if (transform.position.x > 2.3f) {
			transform.position = new Vector3(2.3f,transform.position.y,transform.position.z);
				}
		if (transform.position.x < -2.3f) {
			transform.position = new Vector3(-2.3f,transform.position.y,transform.position.z);
		}
	}
}
