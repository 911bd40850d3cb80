/*
 * Animates a four-frame vertical texture strip by stepping the main texture's y offset by a
 * quarter, at _framePerSec frames per second.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingSpot:MonoBehaviour{
	Material _material;
	public int _framePerSec;
	float _updateTime;
	float _accumTimeAterUpdate;
	int _currentFrame;
	Vector2 _texOffset;
	
	void Start () {
		_material = gameObject.renderer.material;
		_texOffset = _material.GetTextureOffset("_MainTex");
		// Example: a _framePerSec of 10 gives a 0.1 s step.
		_updateTime = 1.0f / _framePerSec;
	}

	void Update () {
		_accumTimeAterUpdate += Time.deltaTime;
		
		if( _accumTimeAterUpdate >= _updateTime ) {
			// Frames cycle 0, 1, 2, 3, giving y offsets 0, 0.25, 0.5 and 0.75, while x keeps the
			// offset read in Start.
			_currentFrame = (_currentFrame + 1) % 4;
			_texOffset.y = _currentFrame * 0.25f;
			_material.SetTextureOffset("_MainTex", _texOffset);

			_accumTimeAterUpdate = 0;
		}
	}
}
