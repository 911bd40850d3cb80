/*
 * Flips the shared material's main texture between two frames of a sprite sheet at _framePerSec
 * while the static Moving flag is true. Start sets the flag, and because it is public and static,
 * other scripts can pause the flip.
 */
using System;
using UnityEngine;

[Serializable]
public class HelpCrossAni : MonoBehaviour
{
	private Material _material;

	public int _framePerSec;

	private float _updateTime;

	private float _accumTimeAterUpdate;

	private int _currentFrame;

	private Vector2 _texOffset;

	private int index;

	[NonSerialized]
	public static bool Moving;

	public virtual void Start()
	{
		this._material = base.gameObject.renderer.sharedMaterial;
		this._texOffset = this._material.GetTextureOffset("_MainTex");
		// Float division: 10 frames per second gives 0.1 s. A value of 0 gives an infinite
		// interval, so the frame never changes.
		this._updateTime = 1f / this._framePerSec;
		HelpCrossAni.Moving = true;
	}

	public virtual void Update()
	{
		this._accumTimeAterUpdate += Time.deltaTime;
		if (HelpCrossAni.Moving && this._accumTimeAterUpdate >= this._updateTime)
		{
			// The frame alternates 0, 1, 0, and the y offset alternates 0 and 0.5. Because
			// sharedMaterial is edited, every renderer using this material flips too.
			this._currentFrame = (this._currentFrame + 1) % 2;
			this._texOffset.y = this._currentFrame * 0.5f;
			this._material.SetTextureOffset("_MainTex", this._texOffset);
			this._accumTimeAterUpdate = 0f;
		}
	}
}
