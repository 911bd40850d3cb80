/*
 * Loads the Stage11 scene as soon as any touch begins on the reStart GUITexture. Touches that
 * slide onto it do not count.
 */
using UnityEngine;

public class RestartTouchHandler : MonoBehaviour {

	public GUITexture reStart;

	// Update is called once per frame
	void Update () {

		int tCount = Input.touchCount;		
		for (int i=0;i<tCount;i++) {
			
			Touch touch = Input.GetTouch(i);

			if(touch.phase == TouchPhase.Began) {
				if(reStart.HitTest(touch.position ) ) {
					Application.LoadLevel ("Stage11");}
			}
		}
	}
}
