/*
 * Clamps this object's x every frame into an uneven range, -2.3 to 4.5, with more room on the
 * positive side.
 */
using UnityEngine;

[System.Serializable]
public class PositionClampXAsym : MonoBehaviour {
	public PositionClampXAsym () {}
	
	public void Update () {
		// Example: x = 5 becomes 4.5, while x = 3 is left unchanged.
		if(transform.position.x > 4.5f) {
			Vector3 position = transform.position;
			position.x = 4.5f;
			transform.position = position;
		}
		if(transform.position.x < -2.3f) {
			Vector3 position = transform.position;
			position.x = -2.3f;
			transform.position = position;
		}
	}
}
