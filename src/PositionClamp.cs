/*
 * Clamps this object's x into the range startX to lastX every frame. Because lastX is applied
 * first, startX wins if it is larger.
 */
using UnityEngine;

public class PositionClamp : MonoBehaviour {
	
	public float startX;
	public float lastX;
		
	void Update () 
	{
	if (transform.position.x > lastX)
			transform.position = new Vector3(lastX, transform.position.y, transform.position.z);
		
		if (transform.position.x < startX )
			transform.position = new Vector3(startX, transform.position.y, transform.position.z);

	}
}
