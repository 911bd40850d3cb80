/*
 * Animates a four-row sprite sheet by stepping the shared material's _MainTex vertical offset at
 * _framePerSec frames per second. Because the material is shared, every object using it animates
 * together.
 */
using UnityEngine;

[System.Serializable]
public class IntroSkip : MonoBehaviour {

	private Material _material;
	public int _framePerSec;
	private float _updateTime;
	private float _accumTimeAterUpdate;

	private int _currentFrame;
	private Vector2 _texOffset;

	// Use this for initialization
	void Start ()
	{
		_material = gameObject.GetComponent<Renderer>().sharedMaterial;		
		_texOffset = _material.GetTextureOffset("_MainTex");		
		_updateTime = 1.0f / _framePerSec;		
	}
	
	// Update is called once per frame
	void Update () 
	{
		_accumTimeAterUpdate += Time.deltaTime;
		if(_accumTimeAterUpdate >= _updateTime)
		{
			// Frames 0 to 3 give offsets 0, 0.25, 0.5 and 0.75; resetting the timer to zero drops
			// any leftover time.
			_currentFrame = (_currentFrame + 1) % 4;
			_texOffset.y = _currentFrame*0.25f;
			_material.SetTextureOffset("_MainTex", _texOffset);
			_accumTimeAterUpdate = 0.0f;			
		}		
	}
}
