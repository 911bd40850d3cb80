/*
 * While the static wrap flag is true, cycles the main texture offset through 8 rows at
 * _framePerSec. Start sets wrap to true. Since it edits sharedMaterial, every renderer sharing
 * that material animates together.
 */
using UnityEngine;
 
public class WarpEffect : MonoBehaviour {
 
 private Material _material;
 
 public int _framePerSec;
 public float _updateTime;
 public float _accumTimeAterUpdate;
 public int _currentFrame;
 public Vector2 _texOffset;
 public float timeframe;
 
 public static bool wrap;

 public void Start(){
 _material = this.gameObject.renderer.sharedMaterial;
 _texOffset = _material.GetTextureOffset("_MainTex");
 _updateTime = 1.0f / _framePerSec;
 timeframe = 0;
 wrap = true;
 }
 
 public void Update(){
 if (wrap){
 _accumTimeAterUpdate += Time.deltaTime;
 if (_accumTimeAterUpdate < _updateTime)
 return;
 _currentFrame = (_currentFrame + 1) % 8;
 // Frame 5 gives an offset y of 0.625.
 _texOffset.y = _currentFrame * 0.125f;
 _material.SetTextureOffset("_MainTex", _texOffset);
 _accumTimeAterUpdate = 0;
 }
 }
}
