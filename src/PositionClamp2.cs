/*
 * Each frame keeps this object's x between -2.3 and 7.5, leaving y and z unchanged.
 */
using UnityEngine;

public class PositionClamp2 : MonoBehaviour {

	void Update () {

			if (transform.position.x > 7.5f){
			transform.position = new Vector3(7.5f, transform.position.y, transform.position.z);
			}
			
			if (transform.position.x < -2.3f){
			transform.position = new Vector3(-2.3f, transform.position.y, transform.position.z);
			}

	}
}
