/*
 * When Moving is set, plays three frames of a four-row sprite sheet on this object's material
 * copy, one per 1/_framePerSec seconds, then keeps the last frame.
 */
using UnityEngine;

public class FallingSprite4 : MonoBehaviour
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
		_material = gameObject.renderer.material;
		_texOffset = _material.GetTextureOffset("_MainTex");
		// Seconds between frames: 8 fps gives 0.125 s.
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
		// The offset becomes 0.25, 0.5 and 0.75 over the three frames.
		_currentFrame = (_currentFrame + 1) % 4;
		_texOffset.y = _currentFrame * 0.25f;
		_material.SetTextureOffset("_MainTex", _texOffset);
		_accumTimeAterUpdate = 0;
		_framesPlayed++;
	}
	}
	}
}
