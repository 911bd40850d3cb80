/*
 * Plays sound 2 when the box enters a Star collider, and turns on gravity 0.2 seconds after Moving
 * is set.
 */
using System.Collections;
using UnityEngine;

public class FallingWhiteBox4 : MonoBehaviour
{
	public static bool Moving;
	private Rigidbody myRigidbody;
	public void OnTriggerEnter(Collider col)
	{
	if(col.gameObject.tag == "Star")	
			AMmanager2.instance.SoundPlay(2);
	}
	public void Start () 
	{
		myRigidbody = rigidbody;
		Moving = false;
	}

	public void Update () 
	{
	// While Moving is set, each frame starts another timer.
	if (Moving)
	StartCoroutine(Timer());
	}
	public IEnumerator Timer()
	{
	yield return new WaitForSeconds(0.2f);
	myRigidbody.useGravity = true;
	}
}
