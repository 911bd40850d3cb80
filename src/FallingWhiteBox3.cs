/*
 * Makes the box fall 0.2 seconds after Moving is set by enabling gravity, and plays sound 2 when
 * it enters a Star.
 */
using System.Collections;
using UnityEngine;

public class FallingWhiteBox3 : MonoBehaviour
{
	public static bool Moving;
	private Rigidbody myRigidbody;
	public void Start () 
	{
		myRigidbody = rigidbody;
		Moving = false;
	}
		public void OnTriggerEnter(Collider col)
	{
	if(col.gameObject.tag == "Star")	
			AMmanager2.instance.SoundPlay(2);
	}

	public void Update () 
	{
	// Every frame with Moving true adds another timer.
	if (Moving)
	StartCoroutine(Timer());
	}
	public IEnumerator Timer()
	{
	yield return new WaitForSeconds(0.2f);
	myRigidbody.useGravity = true;
	}
}
