/*
 * Once the static Moving flag is set, plays three frames from a four-row sprite sheet on this
 * object's own material copy. While Moving stays set, every frame starts a coroutine that sets
 * MoveBlocks5.Moving 0.2 seconds later.
 */
using System.Collections;
using UnityEngine;

public class touchBlockSprite5 : MonoBehaviour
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
		// Seconds per frame: 10 fps gives 0.1 s.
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
		_currentFrame = ++_currentFrame % 4;
		// Successive frames 1, 2 and 3 shift the texture by 0.25, 0.5 and 0.75.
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
	MoveBlocks5.Moving = true;
	}
}
