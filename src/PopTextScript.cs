/*
 * Each frame, shows one of four textures on the GUITexture, chosen by the static Text value 0 to
 * 3. Any other value keeps the current texture.
 */
using System;
using UnityEngine;

[Serializable]
public class PopTextScript : MonoBehaviour
{
	public Texture2D text3;

	public Texture2D text2;

	public Texture2D text1;

	public Texture2D text0;

	[NonSerialized]
	public static int Text;

	public virtual void Update()
	{
		if (PopTextScript.Text == 3)
		{
			base.guiTexture.texture = this.text3;
		}
		else if (PopTextScript.Text == 2)
		{
			base.guiTexture.texture = this.text2;
		}
		else if (PopTextScript.Text == 1)
		{
			base.guiTexture.texture = this.text1;
		}
		else if (PopTextScript.Text == 0)
		{
			base.guiTexture.texture = this.text0;
		}
	}
}
