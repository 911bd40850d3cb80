/*
 * When Moving turns on, steps this object's own material through three rows of a four-row sprite
 * sheet, one row per 1/_framePerSec seconds, and stops on the third.
 */
using UnityEngine;

public class FallingSprite3 : MonoBehaviour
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
		_updateTime = 1.0f/_framePerSec;
		// Start clears the shared flag, so it must run before any tap sets it.
		Moving =false;
	}

	
	public void Update () 
	{
	if(Moving)
	{
	_accumTimeAterUpdate = _accumTimeAterUpdate + Time.deltaTime;
	if(_accumTimeAterUpdate >= _updateTime && _framesPlayed < 3)
	{
		// Three frames move the offset to 0.25, 0.5, then 0.75.
		_currentFrame = (_currentFrame + 1) % 4;
		_texOffset.y = _currentFrame * 0.25f;
		_material.SetTextureOffset("_MainTex", _texOffset);
		_accumTimeAterUpdate = 0;
		_framesPlayed++;
	}
	}
	}
}
