/*
 * Once Moving is set, turns on gravity 0.2 seconds later so the box falls, and plays sound 2 on
 * touching a Star.
 */
using System.Collections;
using UnityEngine;

public class FallingWhiteBox : MonoBehaviour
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
	// A new timer starts every frame while Moving stays set.
	if (Moving)
	StartCoroutine(Timer());
	}
	public IEnumerator Timer()
	{
	yield return new WaitForSeconds(0.2f);
	myRigidbody.useGravity = true;
	}
}
