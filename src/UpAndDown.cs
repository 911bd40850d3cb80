/*
 * Bobs this object up and down at speed units per second and carries the player while they touch
 * it. Bcase 0 swings around the shared static lastY, which UpAndDownSwitch can lower; Bcase 1
 * swings between startY and PlusMinus below it.
 */
using UnityEngine;
[System.Serializable]
public class UpAndDown : MonoBehaviour {
	public bool Moving = true;
	[System.NonSerializedAttribute]
	static public float lastY;
	public float startY;
	public float speed;
	public float PlusMinus;
	public int Bcase;
	
	void Start (){

		// lastY is static, so each instance's Start overwrites it and the last to start sets the
		// centre for every Bcase 0 block.
		lastY = transform.position.y;
		startY = transform.position.y;
	}
	
	void LateUpdate (){
		Vector3 pos;
	
		switch ( Bcase ){
			case 0:
			if(Moving) {
				pos = transform.position;
				pos.y = transform.position.y - speed * Time.deltaTime;
				transform.position = pos;
				// With lastY 5 and PlusMinus 1, the block falls until y is below 4, then rises
				// until it passes 6.
				if(transform.position.y < lastY - PlusMinus)
					Moving = false;
			}
			else{
				pos = transform.position;
				pos.y = transform.position.y + speed * Time.deltaTime;
				transform.position = pos;
				if(transform.position.y > lastY + PlusMinus)
					Moving = true;
			}
			break;
			
			case 1:
			if(Moving) {
				pos = transform.position;
				pos.y = transform.position.y - speed * Time.deltaTime;
				transform.position = pos;
				if(transform.position.y < startY - PlusMinus)
					Moving = false;
			}
			else{
				pos = transform.position;
				pos.y = transform.position.y + speed * Time.deltaTime;
				transform.position = pos;
				if(transform.position.y > startY)
					Moving = true;
			}
			break;
		}
	}
		
	
	
	void OnCollisionEnter ( Collision col   ){
		
		if (col.gameObject.tag == "Player"){
			// As a child, the player rides the block's movement until OnCollisionExit detaches it.
			col.transform.parent = transform;
		}
	}
	
	void OnCollisionExit ( Collision col   ){
		if (col.gameObject.tag == "Player"){
			col.transform.parent = null;
		}
		
	}
}
