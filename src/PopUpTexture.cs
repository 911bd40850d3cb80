/*
 * Each frame, switches the GUITexture between the press and normal textures according to the
 * shared static cnt, 1 or 0. Other values keep the current texture.
 */
using System;
using UnityEngine;

[Serializable]
public class PopUpTexture : MonoBehaviour
{
	public Texture normal;

	public Texture press;

	[NonSerialized]
	public static int cnt;

	public virtual void Update()
	{
		if (PopUpTexture.cnt == 1)
		{
			base.guiTexture.texture = this.press;
		}
		else if (PopUpTexture.cnt == 0)
		{
			base.guiTexture.texture = this.normal;
		}
	}

	public virtual void OnDestroy()
	{
		this.normal = null;
		this.press = null;
	}
}
