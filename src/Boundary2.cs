/*
 * Holds a serializable 2D min and max pair, both zero until set.
 */
using System;
using UnityEngine;

[Serializable]
public class Boundary2
{
	public Vector2 min;
	public Vector2 max;
	public Boundary2()
	{
		this.min = Vector2.zero;
		this.max = Vector2.zero;
	}
}
