/*
 * Start clears the static isPlay flag and remainStar. Once isPlay becomes true, every frame starts
 * PopRabit's animation and enables the PopText and PopStar GUITextures.
 */
using System;
using UnityEngine;

[Serializable]
public class RabitCount : MonoBehaviour
{
	private int firstCount;

	private int secondCount;

	[NonSerialized]
	public static bool isPlay;

	public int currentStar;

	public int beforeStar;

	public GUITexture PopText;

	public GUITexture PopStar;

	[NonSerialized]
	public static int countStar;

	[NonSerialized]
	public static int remainStar;

	public virtual void Start()
	{
		RabitCount.isPlay = false;
		RabitCount.remainStar = 0;
	}

	public virtual void Update()
	{
		if (RabitCount.isPlay)
		{
			PopRabit.Moving = true;
			this.PopText.enabled = true;
			this.PopStar.enabled = true;
		}
	}
}
