/*
 * On start, sets PlayerPrefs "CH" from the level index: 1 to 21 gives 0, 22 to 41 gives 1, above
 * 41 gives 2, and level 0 writes nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class BGMOff : MonoBehaviour
{
	public BGMOff()
	{
	}
	public virtual void Start()
	{
		if (Application.loadedLevel > 0)
		{
			PlayerPrefs.SetInt("CH", 0);
		}
		if (Application.loadedLevel > 21)
		{
			PlayerPrefs.SetInt("CH", 1);
		}
		if (Application.loadedLevel > 41)
		{
			PlayerPrefs.SetInt("CH", 2);
		}
	}
}
