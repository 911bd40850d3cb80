/*
 * After Moving is set, enables gravity on this rigidbody 0.2 seconds later, and plays sound 2 when
 * a Star collider is entered.
 */
using System.Collections;
using UnityEngine;

public class FallingWhiteBox2 : MonoBehaviour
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
	// Starts another timer on each frame that Moving is true.
	if (Moving)
	StartCoroutine(Timer());
	}
	public IEnumerator Timer()
	{
	yield return new WaitForSeconds(0.2f);
	myRigidbody.useGravity = true;
	}
}
