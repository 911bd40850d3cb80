/*
 * Animates a five-frame vertical sprite strip by stepping the material's main texture y offset at
 * _framePerSec frames per second.
 */
using UnityEngine;
using System;

[Serializable]
public class CreditSprite : MonoBehaviour
{
	private Material _material;
	public int _framePerSec;
	private float _updateTime;
	private float _accumTimeAterUpdate;
	private int _currentFrame;
	private Vector2 _texOffset;
	private int i;
	[NonSerialized]
	public static bool Moving;
	public CreditSprite()
	{
	}
	public virtual void Start()
	{
		// The shared material is edited, so every renderer using it shows the same frame.
		this._material = this.gameObject.renderer.sharedMaterial;
		this._texOffset = this._material.GetTextureOffset("_MainTex");
		this._updateTime = 1f / this._framePerSec;
	}
	public virtual void Update()
	{
		this._accumTimeAterUpdate += Time.deltaTime;
		if (!(this._accumTimeAterUpdate < this._updateTime))
		{
			// Frames wrap from 0 to 4, and each step adds 0.2 to the offset; for example, frame 3
			// gives a y offset of 0.6.
			this._currentFrame = (this._currentFrame + 1) % 5;
			this._texOffset.y = this._currentFrame * 0.2f;
			this._material.SetTextureOffset("_MainTex", this._texOffset);
			this._accumTimeAterUpdate = 0;
		}
	}
}
