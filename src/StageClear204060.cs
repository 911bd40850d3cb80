/*
 * Same popup behavior as the full clear screen, but with only Replay and Menu buttons. Replay
 * reloads the current scene by name and Menu loads build index 1. Touch feedback uses ClearTexture
 * indices 2 to 5, and Start resets the static Clear flag.
 */
using UnityEngine;

public class StageClear204060 : MonoBehaviour {
	
	//미션 클리어와 실폐시 발생하는 팝업 UI
	public static bool Clear = false;
	
	public GUITexture Replay;
	public GUITexture Menu;
	
	public GUITexture popC;
	public GUITexture LightOn;
	
	public Texture[] ClearTexture;
	
	void Start () 
	{
		Replay.enabled = false;
		Menu.enabled = false;
		
		popC.enabled = false;
		LightOn.enabled = false;
		
		
		Clear = false;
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
					Replay.texture = ClearTexture[2];
				if (Menu.HitTest(touch.position))
					Menu.texture = ClearTexture[4];
			}
			if (touch.phase == TouchPhase.Moved && popC.HitTest(touch.position))
			{
				Replay.texture = ClearTexture[3];
				Menu.texture = ClearTexture[5];
			}
			if (touch.phase == TouchPhase.Ended)
			{
				if (Replay.HitTest(touch.position) && Clear == true)
					Application.LoadLevel(Application.loadedLevelName);
				if (Menu.HitTest(touch.position) && Clear == true)
					Application.LoadLevel(1);
			}
		}
		
		Draw();
	}
	void Draw()
	{
		if (Clear == true)
		{
			Replay.enabled = true;
			Menu.enabled = true;
			
			popC.enabled = true;
			LightOn.enabled = true;
		}
	}
	void OnDestroy()
	{
		// This loop writes slots 0 to 5, so ClearTexture must have at least six entries or it
		// throws IndexOutOfRangeException.
		for (int i = 0; i < 6; i++)
			ClearTexture[i] = null;
	}
}
