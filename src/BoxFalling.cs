/*
 * Keeps this body from falling for two seconds after it starts, then plays sound 4 through
 * AMmanager2 and turns gravity on.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class BoxFalling : MonoBehaviour {

	private Rigidbody gravity;
	
	public IEnumerator Start () {
		gravity = rigidbody;
		gravity.useGravity = false;
		yield return new WaitForSeconds(2);
 		AMmanager2.instance.SoundPlay(4);
		gravity.useGravity = true;
		
	}
	
	public void Update () {
		
	}
}
