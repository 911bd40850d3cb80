/*
 * Plays the same two-frame flip for a fire wall. The y offset alternates between 0 and 0.5 every 1
 * / _framePerSec seconds on the shared material.
 */
using UnityEngine;
[System.Serializable]
public class FireWall : MonoBehaviour {
    Material _material;
    public int _framePerSec;
    float _updateTime;
    float _accumTimeAterUpdate;
    int _currentFrame;
    Vector2 _texOffset;
	int i;
    // Use this for initialization
	public virtual void Start () {
		
	    _material = gameObject.renderer.sharedMaterial;
        _texOffset = _material.GetTextureOffset("_MainTex");
        // _framePerSec 5 gives 0.2 s per frame; 0 gives an infinite interval, so nothing animates.
        _updateTime = 1.0f / _framePerSec;
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
			
		 _accumTimeAterUpdate += Time.deltaTime;
		 if (_accumTimeAterUpdate >= _updateTime)
		 {
		  // Modulo 2 alternates frames 0, 1, 0, 1, mapping to offsets 0 and 0.5.
		  _currentFrame = (_currentFrame + 1) % 2;
          _texOffset.y = _currentFrame * 0.5f;
          _material.SetTextureOffset("_MainTex", _texOffset);
          _accumTimeAterUpdate = 0;
		 }
	}
    public virtual void Main() {
    }
}
