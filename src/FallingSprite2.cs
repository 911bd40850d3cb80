/*
 * Once Moving is set, advances this object's material copy through three rows of a four-row sprite
 * sheet at _framePerSec frames per second, then holds the last row.
 */
using UnityEngine;

public class FallingSprite2 : MonoBehaviour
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
		// Seconds per frame, e.g. 4 fps gives 0.25 s.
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
		_currentFrame = (_currentFrame + 1) % 4;
		// Rows 1 to 3 set the y offset to 0.25, 0.5 and 0.75.
		_texOffset.y = _currentFrame * 0.25f;
		_material.SetTextureOffset("_MainTex", _texOffset);
		_accumTimeAterUpdate = 0;
		_framesPlayed++;
	}
	}
	}
}
