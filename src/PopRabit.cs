/*
 * Steps a GUITexture through the first nine starTexture frames, one per twelfth of a second, once
 * the static Moving flag is true. Start clears the flag and RabitCount sets it. The last frame
 * stays after num reaches 9.
 */
using System;
using UnityEngine;

[Serializable]
public class PopRabit : MonoBehaviour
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
		PopRabit.Moving = false;
	}

	public virtual void Update()
	{
		// seconds counts twelfths of a second since startup, e.g. 6 at Time.time 0.5. Sprite
		// advances only when this count changes.
		this.seconds = (int)(Time.time * 12f);
		this.oddeven = this.seconds;
		if (this.oddeven != 0)
		{
			this.Sprite(this.seconds);
		}
	}

	public virtual void Sprite(int seconds)
	{
		if (seconds != this.savedTime && PopRabit.Moving)
		{
			this.savedTime = seconds;
			if (this.num < 9)
			{
				base.guiTexture.texture = this.starTexture[this.num];
				this.num++;
			}
		}
	}

	public virtual void OnDestroy()
	{
		for (int i = 0; i < 9; i++)
		{
			this.starTexture[i] = null;
		}
	}
}
