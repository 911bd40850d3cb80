/*
 * Plays a sprite-strip animation by stepping the main texture's x offset in tenths at
 * _framePerSec. It also destroys its own object shortly after it starts.
 */
using UnityEngine;

public class StarEffect : MonoBehaviour {
	private Material _material;
	public int _framePerSec;
	private float _updateTime;
	private float _accumTimeAterUpdate;
	private int _currentFrame,i =0;
	private Vector2 _texOffset;

	// Use this for initialization
	void Start () {
		_material = gameObject.renderer.material;
		_texOffset = _material.GetTextureOffset("_MainTex");
		// With _framePerSec at 0 the frame time is infinite and the strip never advances.
		_updateTime = 1.0f / _framePerSec;

	}
	
	// Update is called once per frame
	void Update () {
		_accumTimeAterUpdate += Time.deltaTime;
		// i caps the animation at nine steps, ending on the tenth cell of a 10-cell strip (offset
		// 0.9).
		if(_accumTimeAterUpdate >= _updateTime && i<9)
		{
			// Go to next frame
				_currentFrame = (_currentFrame + 1) % 10;

			// Calculate new offset
			_texOffset.x = _currentFrame * 0.1f;

			// Update material
			_material.SetTextureOffset("_MainTex", _texOffset);
			_accumTimeAterUpdate = 0;

			i++;
		}
		// Called every frame; each call asks Unity to destroy the object one second later.
		Next ();
	}
	public void Next(){
		Destroy (gameObject, 1.0F);
	}
}
