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
		int cnt = PopUpTexture.cnt;
		if (cnt == 1)
		{
			base.guiTexture.texture = this.press;
		}
		else if (cnt == 0)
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
