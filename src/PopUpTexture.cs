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
		int num = PopUpTexture.cnt;
		if (num == 1)
		{
			base.guiTexture.texture = this.press;
		}
		else if (num == 0)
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
