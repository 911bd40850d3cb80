/*
 * Switches gravity on 0.2 seconds after Moving is set so the box drops, and plays sound 2 when it
 * hits a Star.
 */
using System.Collections;
using UnityEngine;

public class FallingWhiteBox5 : MonoBehaviour
{
	public static bool Moving;
	private Rigidbody myRigidbody;
	public void Start () 
	{
		myRigidbody = rigidbody;
		Moving = false;
	}

	public void Update () 
	{
	// One timer starts per frame for as long as Moving stays set.
	if (Moving)
	StartCoroutine(Timer());
	}
	public IEnumerator Timer()
	{
	yield return new WaitForSeconds(0.2f);
	myRigidbody.useGravity = true;
	}
	public void OnTriggerEnter(Collider col)
	{
	if(col.gameObject.tag == "Star")	
			AMmanager2.instance.SoundPlay(2);
	}
}
