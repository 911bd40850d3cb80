/*
 * Plays a star-reveal animation on a GUITexture, one step per twelfth of a second, while the
 * static Moving flag is true. The static Star value sets how far it runs: 3 shows frames 1 to 12,
 * 2 shows frames 1 to 8, 1 shows frames 1 to 4, and 0 holds frame 0.
 */
using System;
using UnityEngine;

[Serializable]
public class PopStarScript : MonoBehaviour
{
	public Texture[] starTexture;

	[NonSerialized]
	public static int Star;

	[NonSerialized]
	public static bool Moving;

	public float StartTime;

	public int savedTime;

	public int seconds;

	public int oddeven;

	public int num;

	public virtual void Start()
	{
		this.StartTime = 1f;
		PopStarScript.Moving = false;
	}

	public virtual void Update()
	{
		this.seconds = (int)(Time.time * 12f);
		this.oddeven = this.seconds;
		if (this.oddeven != 0)
		{
			this.Sprite(this.seconds);
		}
	}

	public virtual void Sprite(int seconds)
	{
		if (seconds != this.savedTime && PopStarScript.Moving)
		{
			this.savedTime = seconds;
			if (PopStarScript.Star == 3)
			{
				// num is incremented before it is used, so the first step shows frame 1. Past the
				// limit num keeps growing, but the texture stays on the last frame.
				this.num++;
				if (this.num < 13)
				{
					base.guiTexture.texture = this.starTexture[this.num];
				}
			}
			else if (PopStarScript.Star == 2)
			{
				this.num++;
				if (this.num < 9)
				{
					base.guiTexture.texture = this.starTexture[this.num];
				}
			}
			else if (PopStarScript.Star == 1)
			{
				this.num++;
				if (this.num < 5)
				{
					base.guiTexture.texture = this.starTexture[this.num];
				}
			}
			else if (PopStarScript.Star == 0)
			{
				// A Star value outside 0..3 leaves the texture unchanged.
				base.guiTexture.texture = this.starTexture[0];
			}
		}
	}

	public virtual void OnDestroy()
	{
		for (int i = 0; i < 13; i++)
		{
			this.starTexture[i] = null;
		}
	}
}
