/*
 * Makes this collider a trigger, so other bodies pass through it, whenever its y is above Box2's y
 * minus 0.1.
 */
using UnityEngine;

[System.Serializable]
public class IsHandTrigger : MonoBehaviour {
	public IsHandTrigger () {}
	
	public void Update () {
		GameObject Box2 = GameObject.Find("Box2");
		// This requires an object named "Box2" in the scene.
		if(transform.position.y > Box2.transform.position.y-0.1f)
			collider.isTrigger = true;
		else
			collider.isTrigger = false;
	}
}
