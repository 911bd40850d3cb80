/*
 * Moves the object along the negative of its right axis at speed units per second. Once its world
 * x exceeds 6, it snaps back to (-6, 1.2, 2).
 */
using System;
using UnityEngine;

[Serializable]
public class MaingBg : MonoBehaviour {
	
	public float speed = 0.8f;
	public float lastX = 0;	
	
	void Update () {
        Vector3 v3MoveAmount = transform.right*Time.deltaTime*-speed;
		
        transform.Translate(v3MoveAmount, Space.World);
		
        lastX = transform.position.x;
		
        if (lastX > 6) {
	        ResetPosition();
	    }
	}
	
	void ResetPosition() {
		transform.position = new Vector3(-6, 1.2f, 2.0f);
	}
}
