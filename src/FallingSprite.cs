/*
 * After FallingSwitch sets Moving, plays three frames of a four-row sprite sheet, one every
 * 1/_framePerSec seconds, then stays on the last row.
 */
using UnityEngine;

public class FallingSprite : MonoBehaviour
{
	private Material _material;
	public int _framePerSec;
	private float _updateTime;
	private float _accumTimeAterUpdate;
	private int _currentFrame;
	private Vector2 _texOffset;
	private int _framesPlayed;
	
	public static bool Moving;
	
	public void Start () 
	{
		// sharedMaterial is the material asset itself, so the offset change shows on every
		// renderer that uses it.
		_material = gameObject.renderer.sharedMaterial;
		_texOffset = _material.GetTextureOffset("_MainTex");
		_updateTime = 1.0f/_framePerSec;
		Moving =false;
	}

	
	public void Update () 
	{
	if(Moving)
	{
	_accumTimeAterUpdate = _accumTimeAterUpdate + Time.deltaTime;
	if(_accumTimeAterUpdate >= _updateTime && _framesPlayed < 3)
	{
		// Frames run 1, 2, 3, giving offsets 0.25, 0.5, 0.75.
		_currentFrame = (_currentFrame + 1) % 4;
		_texOffset.y = _currentFrame * 0.25f;
		_material.SetTextureOffset("_MainTex", _texOffset);
		_accumTimeAterUpdate = 0;
		_framesPlayed++;
	}
	}
	}
}
