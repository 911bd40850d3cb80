/*
 * When a Player-tagged collider enters, Unity runs this IEnumerator OnTriggerEnter as a coroutine.
 * For 0.8 seconds, On makes Update hold ReverseGravity's gravity at (2, 0). After that it sets the
 * facing rotations for the new floor and turns the object named WD to Euler(90, 270, 0).
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GravityRightPoint : MonoBehaviour
{
	public bool On;
	
	public float Z;

	public float speed;
	
	public IEnumerator OnTriggerEnter(Collider col)
	{
		GameObject WD = UnityEngine.GameObject.Find("WD");
		if(col.gameObject.tag == "Player")
		{
			On = true;
			
			yield return new WaitForSeconds(0.8f);
			On = false;

			ReverseGravity.RotationZ1 = 0;
			ReverseGravity.RotationZ2 = -90;
			ReverseGravity.RotationY1 = 270;
			ReverseGravity.RotationY2 = 180;
			ReverseGravity.RotationX1 = 90;
			ReverseGravity.RotationX2 = -90;

			WD.transform.rotation = UnityEngine.Quaternion.Euler(90,270,0);
		}
	}
	
	public void  Update()
	{
		if(On)
		{
			ReverseGravity.GravitySpeedX = 2;
			ReverseGravity.GravitySpeedY = 0;
		}
	}
}
