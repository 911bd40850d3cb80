/*
 * Plays a five-frame vertical sprite sheet by stepping the main texture's y offset in 0.2 steps at
 * _framePerSec, then rests two seconds after each full cycle. StopAni true means playing, and it
 * becomes false when the offset returns to 0. Changes go to the shared material.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SuperIconAni : MonoBehaviour
{
	private Material _material;
	public int _framePerSec;
	private float _updateTime;
	private float _accumTimeAterUpdate;
	private int _currentFrame;
	private Vector2 _texOffset;
	public int i;
	public bool StopAni;
	private bool _resting;
	public SuperIconAni()
	{
		this.StopAni = true;
	}

	public virtual void Start()
	{
		this._material = this.gameObject.renderer.sharedMaterial;
		this._texOffset = this._material.GetTextureOffset("_MainTex");
		this._updateTime = 1f / this._framePerSec;
	}

	public virtual void Update()
	{
		if (this.StopAni)
		{
			this._accumTimeAterUpdate += Time.deltaTime;
			if (!(this._accumTimeAterUpdate < this._updateTime))
			{
				// For example, with _framePerSec 10 a frame lasts 0.1 s. The offsets run 0.2, 0.4,
				// 0.6, 0.8 and then 0 again, which ends the cycle.
				this._currentFrame = (this._currentFrame + 1) % 5;
				this._texOffset.y = this._currentFrame * 0.2f;
				this._material.SetTextureOffset("_MainTex", this._texOffset);
				this._accumTimeAterUpdate = 0;
			}
			if (this._texOffset.y == 0)
			{
				this.StopAni = false;
			}
		}
		else if (!this._resting)
		{
			this.StartCoroutine(this.Reset());
		}
	}

	public virtual IEnumerator Reset()
	{
		this._resting = true;
		yield return new WaitForSeconds(2f);
		this._resting = false;
		this.StopAni = true;
	}
}
