/*
 * When the static Moving flag turns on, animates this object's material through three rows of a
 * four-row sprite sheet. While the flag is on, every Update starts a coroutine that sets
 * MoveBlocks2.Moving after 0.2 seconds.
 */
using System.Collections;
using UnityEngine;

public class touchBlockSprites2 : MonoBehaviour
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
		// Interval between frames, e.g. 5 fps gives 0.2 s.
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
		// Rows 1, 2 and 3 map to y offsets 0.25, 0.5 and 0.75.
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
	MoveBlocks2.Moving = true;
	}
}
