/*
 * Moves the object along its own up axis at speed units per second.
 */
using UnityEngine;

public class NiddleAttack : MonoBehaviour {
	public float speed;
	
    public void Update () {
		transform.Translate(Vector3.up*speed*Time.deltaTime);
    }
}
