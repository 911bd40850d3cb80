/*
 * Shows the fail popup while the static Fail flag is true; the kill zones set this flag after a
 * delay. Touching a button sets its odd-index FailTexture, and dragging over popF restores indices
 * 0 and 2. A release on a button reloads the scene or loads build index 1.
 */
using UnityEngine;

public class StageFail : MonoBehaviour {
	
	//미션 클리어와 실폐시 발생하는 팝업 UI
	public static bool Fail = false;
	
	public GUITexture Replay;
	public GUITexture Menu;
	
	public GUITexture FailText;
	
	public GUITexture popF;
	public GUITexture LightOn;
	
	public Texture[] FailTexture;
	
	void Start () 
	{
		Replay.enabled = false;
		Menu.enabled = false;
		
		popF.enabled = false;
		LightOn.enabled = false;
		
		Fail = false;
	}
	void Update () 
	{
		int touchcount = Input.touchCount;
		
		for (int i = 0; i < touchcount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved)
			{
				if (Replay.HitTest(touch.position))
					Replay.texture = FailTexture[1];
				if (Menu.HitTest(touch.position))
					Menu.texture = FailTexture[3];
			}
			if (touch.phase == TouchPhase.Moved && popF.HitTest(touch.position))
			{
				Replay.texture = FailTexture[0];
				Menu.texture = FailTexture[2];
			}
			if (touch.phase == TouchPhase.Ended)
			{
				if (Replay.HitTest(touch.position) && Fail == true)
					Application.LoadLevel(Application.loadedLevelName);
				if (Menu.HitTest(touch.position) && Fail == true)
					Application.LoadLevel(1);
			}
		}
		
		Draw();
	}
	void Draw()
	{
		// For every frame that Fail stays true, this also sets touchPlayer.hold to false and shows
		// FailText. FailText is never hidden by Start.
		if (Fail == true)
		{
			Replay.enabled = true;
			Menu.enabled = true;
			
			popF.enabled = true;
			LightOn.enabled = true;
			
			touchPlayer.hold = false;
			
			FailText.enabled = true;
		}
	}
	void OnDestroy ()
	{
		Replay = null;
		Menu = null;
		
		FailText = null;
		
		popF = null;
		LightOn = null;
		
		// FailTexture must hold at least four entries for this loop.
		for (int i = 0; i < 4; i++)
			FailTexture[i] = null;
	}
}
