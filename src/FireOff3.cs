/*
 * Third stage of a five-stage ring of static OnOff flags. While the flag is set the object shows
 * and collides at z 0.23; otherwise it hides at z 0.3. Start clears the flag, so this stage waits
 * for FireOff2.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class FireOff3 : MonoBehaviour {

	[System.NonSerialized]
	public static bool OnOff = false;

	public void Start () {
		FireOff();
		OnOff = false;
	}
	
	public void Update () {
		if(OnOff){
			StartCoroutine(FireOn());
		}
		else
			FireOff();
	}
	
	public void FireOff(){
		renderer.enabled = false;
		collider.enabled = false;
		Vector3 position = transform.position;
		position.z = 0.3f;
		transform.position = position;
	}
	
	public IEnumerator FireOn() {
		renderer.enabled = true;
		collider.enabled = true;
		Vector3 position = transform.position;
		position.z = 0.23f;
		transform.position = position;
		// After half a second lit, passes the turn to FireOff4 and turns this stage off.
		yield return new WaitForSeconds(0.5f);
		FireOff4.OnOff = true;
		OnOff = false;
	}
}
