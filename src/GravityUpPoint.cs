/*
 * Works like the right-turn point but with a 0.5 second window. While On is set, ReverseGravity's
 * gravity becomes (0, speed). Afterward the facing rotations flip upside down with z at -180, and
 * the object named WD turns to Euler(0, 270, -180).
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GravityUpPoint : MonoBehaviour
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
			yield return new WaitForSeconds(0.5f);
			On = false;

			ReverseGravity.RotationZ1 = -180;
			ReverseGravity.RotationZ2 = -180;
			ReverseGravity.RotationY1 = 270;
			ReverseGravity.RotationY2 = 90;
			ReverseGravity.RotationX1 = 0;
			ReverseGravity.RotationX2 = 0;

			WD.transform.rotation = UnityEngine.Quaternion.Euler(0,270,-180);
		}
	}
	
	public void  Update()
	{
		if(On)
		{
			ReverseGravity.GravitySpeedX = 0;
			ReverseGravity.GravitySpeedY = speed;
		}
	}
}
