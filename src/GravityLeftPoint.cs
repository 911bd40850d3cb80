/*
 * When the player touches this point, Update writes a fixed x gravity of -2 and zero y every frame
 * for 0.6 seconds. After that, the ReverseGravity rotation values and WD's rotation are set to
 * match.
 */
using UnityEngine;
using System.Collections;

public class GravityLeftPoint : MonoBehaviour {
	public bool On;
	public float Z;
	public float speed;
	
	public IEnumerator OnTriggerEnter(Collider col) {
		GameObject WD = GameObject.Find("WD");
		
		if(col.gameObject.tag == "Player"){
			On = true;	
			
			yield return new WaitForSeconds(0.6f);
			On = false;
			ReverseGravity.RotationZ1 = 90;
			ReverseGravity.RotationZ2 = 90;
			ReverseGravity.RotationY1 = 180;
			ReverseGravity.RotationY2 = 180;
			ReverseGravity.RotationX1 = -90;
			ReverseGravity.RotationX2 = 90;
			WD.transform.rotation = Quaternion.Euler(-90,180,90);
		}
	}
		
	public void Update() {
		if(On) {
			ReverseGravity.GravitySpeedX = -2;
			ReverseGravity.GravitySpeedY = 0;
		}
	}
}
