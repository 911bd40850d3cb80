/*
 * After Moving is set, shifts this object's texture through three rows of a four-row sheet, one
 * row per 1/_framePerSec seconds, and then keeps the last row.
 */
using UnityEngine;

public class FallingSprite5 : MonoBehaviour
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
		// Frame interval; 2 fps gives 0.5 s per frame.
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
		// Offsets step 0.25, 0.5, 0.75, and the animation then halts.
		_currentFrame = (_currentFrame + 1) % 4;
		_texOffset.y = _currentFrame * 0.25f;
		_material.SetTextureOffset("_MainTex", _texOffset);
		_accumTimeAterUpdate = 0;
		_framesPlayed++;
	}
	}
	}
}
