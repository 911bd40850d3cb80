/*
 * Clamps this object's x into the range -2.3 to 2.3 every frame and leaves y and z untouched.
 */
using UnityEngine;

[System.Serializable]
public class PositionClampX : MonoBehaviour {
	public PositionClampX () {}
	
	public void Update () {
		// Example: x = 2.5 becomes 2.3, and x = -2.4 becomes -2.3.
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
