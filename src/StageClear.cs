/*
 * Shows the clear popup once the static Clear flag is true and handles touches on its buttons. A
 * touch or drag over a button sets its even-index ClearTexture, and dragging over popC sets all
 * three buttons to their odd-index textures. Start resets Clear to false, so Clear must be set
 * after this object starts.
 */
using UnityEngine;

public class StageClear : MonoBehaviour {
	
	//미션 클리어와 실폐시 발생하는 팝업 UI
	public static bool Clear = false;
	
	public GUITexture Next;
	public GUITexture Replay;
	public GUITexture Menu;
	
	public GUITexture popC;
	public GUITexture LightOn;
	
	public Texture[] ClearTexture;
	
	void Start () 
	{
		Next.enabled = false;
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
				// ClearTexture needs at least six entries, because indices 0 to 5 are read.
				if (Next.HitTest(touch.position))
					Next.texture = ClearTexture[0];
				if (Replay.HitTest(touch.position))
					Replay.texture = ClearTexture[2];
				if (Menu.HitTest(touch.position))
					Menu.texture = ClearTexture[4];
			}
			if (touch.phase == TouchPhase.Moved && popC.HitTest(touch.position))
			{
				Next.texture = ClearTexture[1];
				Replay.texture = ClearTexture[3];
				Menu.texture = ClearTexture[5];
			}
			if (touch.phase == TouchPhase.Ended)
			{
				if (Next.HitTest(touch.position) && Clear == true){
					// The three Special scenes return to Menu. Any other scene loads the next
					// build index, so the build order decides which level comes next.
					if (Application.loadedLevelName == "SpecialBatMan" || Application.loadedLevelName == "SpecialSuper" || Application.loadedLevelName == "SpecialSpider")
						Application.LoadLevel("Menu");
					else
						Application.LoadLevel(Application.loadedLevel + 1);}
				if (Replay.HitTest(touch.position) && Clear == true)
					Application.LoadLevel(Application.loadedLevelName);
				if (Menu.HitTest(touch.position) && Clear == true)
					Application.LoadLevel("Menu");
			}
		}
		
		Draw();
	}
	void Draw()
	{
		if (Clear == true)
		{
			Next.enabled = true;
			Replay.enabled = true;
			Menu.enabled = true;
			
			popC.enabled = true;
			LightOn.enabled = true;
		}
	}
}
