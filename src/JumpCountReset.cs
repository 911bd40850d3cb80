/*
 * Sets CamSwitch.Jump to 1 when a touch begins on JumpBtn or the Jump input is pressed, which arms
 * the next CamSwitch trigger.
 */
using UnityEngine;

[System.Serializable]
public class JumpCountReset : MonoBehaviour {
	
	
	public GUITexture JumpBtn;

public virtual void Update()
{
	int touchCount = Input.touchCount;
	for( int i = 0; i < touchCount; i++ )
	{
		Touch t = Input.GetTouch( i );
		if( (t.phase == TouchPhase.Began) && (JumpBtn.HitTest( t.position )) )
		{
			CamSwitch.Jump = 1;
		}
	}
	
	if( Input.GetButtonDown( "Jump" ) )
	{
		CamSwitch.Jump = 1;
	}
}

public virtual void Main()
{
}
}
