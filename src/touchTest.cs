/*
 * Draws boxes for r2 and r3 with OnGUI and, when the first touch begins inside r1, sets the
 * attached GUITexture to click; touches in r2 and r3 do nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class touchTest : MonoBehaviour
{
	public Texture2D click;
	public Texture2D clicked;
	public Rect r1;
	public Rect r2;
	public Rect r3;
	public touchTest()
	{
		this.r1 = new Rect(720f, 380f, 60f, 60f);
		this.r2 = new Rect(10f, 100f, 100f, 100f);
		this.r3 = new Rect(120f, 100f, 100f, 100f);
	}
	public virtual void OnGUI()
	{
		GUI.Box(this.r2, "area2");
		GUI.Box(this.r3, "area3");
	}
	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			Vector2 touchPos;
			// Touch positions count y from the bottom of the screen, whereas OnGUI rects count
			// from the top.
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				touchPos = Input.GetTouch(0).position;
				if (this.r1.Contains(touchPos))
				{
					this.guiTexture.texture = this.click;
				}
				if (this.r2.Contains(touchPos))
				{
				}
				if (this.r3.Contains(touchPos))
				{
				}
			}
		}
	}
}
