/*
 * Records the screen's width and height at Start, then asks for that same resolution in fullscreen
 * every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class SetSolution : MonoBehaviour
{
	public int deWidth;

	public int deHeight;

	private int SH;

	private int SW;

	public int SSH;

	public int SSW;

	public SetSolution()
	{
		this.deWidth = 800;
		this.deHeight = 480;
	}

	public virtual void Start()
	{
		// Integer division, so a height of 1000 over 480 gives 2.
		this.SH = Screen.height / this.deHeight;
		this.SW = Screen.width / this.deWidth;
		this.SSH = Screen.height;
		this.SSW = Screen.width;
	}

	public virtual void Update()
	{
		Screen.SetResolution(this.SSW, this.SSH, true);
	}
}
