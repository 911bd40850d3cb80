/*
 * Each frame casts a ray from CAM through every touch. The tag of the collider hit picks which
 * numbered FallingSprite and FallingWhiteBox pair is started, and both flags are set together.
 */
using UnityEngine;

public class FallingSwitch : MonoBehaviour
{
public Camera CAM;
public void Update() 
	{
	int touchCount  = Input.touchCount;
	for (int i=0; i < touchCount; i++) { 
	Touch t = Input.GetTouch(i);
	Ray ray = CAM.ScreenPointToRay(t.position);
	RaycastHit aHit;
	// Touches that hit no collider within 100 units do nothing.
	if (Physics.Raycast(ray, out aHit, 100)) {
	if (aHit.collider.tag == "MoveBlock")
		{
		FallingSprite.Moving = true;
		FallingWhiteBox.Moving = true;
		}
	if (aHit.collider.tag == "MoveBlock2")
		{
		FallingSprite2.Moving = true;
		FallingWhiteBox2.Moving = true;
		}
	if (aHit.collider.tag == "MoveBlock3")
		{
		FallingSprite3.Moving = true;
		FallingWhiteBox3.Moving = true;
		}
	if (aHit.collider.tag == "MoveBlock4")
		{
		FallingSprite4.Moving = true;
		FallingWhiteBox4.Moving = true;
		}
	if (aHit.collider.tag == "MoveBlock5")
		{
		FallingSprite5.Moving = true;
		FallingWhiteBox5.Moving = true;
		}
	}
	}
	// The "a" key starts only the first pair.
	if (Input.GetKeyDown("a") )
		{
		FallingSprite.Moving = true;
		FallingWhiteBox.Moving = true;
		}
	}
}
