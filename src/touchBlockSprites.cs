/*
 * After Moving is set, steps the material's texture offset through three rows of a four-row sheet.
 * While Moving is set, each frame also queues a 0.2-second wait that then sets MoveBlocks.Moving.
 */
using System.Collections;
using UnityEngine;

public class touchBlockSprites : MonoBehaviour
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
		// Frame interval in seconds: 20 fps gives 0.05 s.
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
		// The frame wraps modulo 4, but the three-frame limit stops it at row 3 (offset 0.75).
		_currentFrame = ++_currentFrame % 4;
		_texOffset.y = _currentFrame * 0.25f;
		_material.SetTextureOffset("_MainTex", _texOffset);
		_accumTimeAterUpdate = 0;
		_framesPlayed++;
	}
	StartCoroutine(Next());
	}
	}

	public IEnumerator Next()
	{
	yield return new WaitForSeconds(0.2f);
	MoveBlocks.Moving = true;
	}
}
