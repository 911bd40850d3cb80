/*
 * Scales a GUITexture's pixel inset, or a GUIText's pixel offset when isGUIText is false. It does
 * this once at Start, using the ratio of the screen size to an 800 by 480 layout.
 */
using System;
using UnityEngine;

[Serializable]
public class ResizeScript : MonoBehaviour
{
	public int GuiX;

	public int GuiY;

	public int GuiHeight;

	public int GuiWidth;

	public bool isGUIText;

	public float WidthSize;

	public float HeightSize;

	private float DefaultWidth;

	private float DefaultHeight;

	public ResizeScript()
	{
		this.DefaultWidth = 800f;
		this.DefaultHeight = 480f;
	}

	public virtual void Start()
	{
		if (this.isGUIText)
		{
			this.GuiX = (int)base.guiTexture.pixelInset.x;
			this.GuiY = (int)base.guiTexture.pixelInset.y;
			this.GuiHeight = (int)base.guiTexture.pixelInset.height;
			this.GuiWidth = (int)base.guiTexture.pixelInset.width;
			// Example: on a 1600x960 screen both factors are 2, so an inset of (10, 20, 100, 50)
			// becomes (20, 40, 200, 100). Inset values are cast to int first, which drops
			// fractions.
			this.WidthSize = Screen.width / this.DefaultWidth;
			this.HeightSize = Screen.height / this.DefaultHeight;
			base.guiTexture.pixelInset = new Rect(this.GuiX * this.WidthSize, this.GuiY * this.HeightSize, this.GuiWidth * this.WidthSize, this.GuiHeight * this.HeightSize);
		}
		else
		{
			this.GuiX = (int)base.guiText.pixelOffset.x;
			this.GuiY = (int)base.guiText.pixelOffset.y;
			this.WidthSize = Screen.width / this.DefaultWidth;
			this.HeightSize = Screen.height / this.DefaultHeight;
			base.guiText.pixelOffset = new Vector2(this.GuiX * this.WidthSize, this.GuiY * this.HeightSize);
		}
	}

	public virtual void Update()
	{
	}
}
