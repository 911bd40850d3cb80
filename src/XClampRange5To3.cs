/*
 * Clamps this object's x every frame into the range -3 to 5.
 */
using UnityEngine;

[System.Serializable]
public class XClampRange5To3 : MonoBehaviour {
	public XClampRange5To3 () {}
	
	public void Update () {
		// Example: x = 6 becomes 5, and x = -4 becomes -3.
		if(transform.position.x > 5) {
			Vector3 position = transform.position;
			position.x = 5;
			transform.position = position;
		}
		if(transform.position.x < -3) {
			Vector3 position = transform.position;
			position.x = -3;
			transform.position = position;
		}
	}
}
