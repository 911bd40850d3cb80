/*
 * When the player touches this point, Update sets the shared gravity to zero x and speed on y
 * every frame for half a second. After that, the ReverseGravity rotation values and the WD
 * object's rotation are set for the new orientation.
 */
using UnityEngine;
using System.Collections;

public class GravityDownPoint : MonoBehaviour {
	public bool On;
	public float Z;
	public float speed;

	public IEnumerator OnTriggerEnter(Collider col) {
	
		GameObject WD = GameObject.Find("WD");
	
		if(col.gameObject.tag == "Player"){
			On = true;	

			yield return new WaitForSeconds(0.5f);
			On = false;
			ReverseGravity.RotationZ1 = 0;
			ReverseGravity.RotationZ2 = 0;
			ReverseGravity.RotationY1 = 270;
			ReverseGravity.RotationY2 = 90;
			ReverseGravity.RotationX1 = 0;
			ReverseGravity.RotationX2 = 0;
			WD.transform.rotation = Quaternion.Euler(0,270,0);
		}
	}
	
	public void Update () {
		if(On){
			ReverseGravity.GravitySpeedX = 0;
			ReverseGravity.GravitySpeedY = speed;
		}
	}

}
