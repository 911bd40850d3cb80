/*
 * Steps the material's main texture offset down a 10-row sheet at _framePerSec frames per second.
 * It stops after ten steps, because i counts the frames advanced.
 */
using UnityEngine;

public class SpriteSheetAnimator : MonoBehaviour {
private Material _material;
 
public int _framePerSec;
private float _updateTime;
private float _accumTimeAterUpdate;
private int _currentFrame;
private Vector2 _texOffset;
 private int i;

 public void Start(){
 _material = this.gameObject.renderer.material;
 _texOffset = _material.GetTextureOffset("_MainTex");
 _updateTime = 1.0f / _framePerSec;
i = 0;
}
public void Update(){
 _accumTimeAterUpdate += Time.deltaTime;
 if (_accumTimeAterUpdate < _updateTime)
 return;
if(i<10){
 _currentFrame = (_currentFrame + 1) % 10;
 // Each frame is a 0.1 step downward, so frame 3 gives an offset y of -0.3.
 _texOffset.y = _currentFrame * -0.1f;
 _material.SetTextureOffset("_MainTex", _texOffset);
 _accumTimeAterUpdate = 0;
 i++;
}
}}
