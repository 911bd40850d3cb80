using UnityEngine;

public class SpriteJumpPoint : MonoBehaviour {
			private Material _material;
    		public int _framePerSec;
            private float _updateTime;
    		private float _accumTimeAterUpdate;
     
    		// 8 is the number of the frames in a row
    		private int _currentFrame;
     
    		//_texOffset: xOffset = 0, yOffset = _currentFrame/8.0
    		private Vector2 _texOffset;
            private int i;
     
    		public void Start() {
    			_material = gameObject.renderer.sharedMaterial;
    			
    			//xOffset = 0 , yOffset = _currentFrame/8.0
    			
    			_texOffset = _material.GetTextureOffset("_MainTex");
    			_updateTime = 1f/_framePerSec;
    		}
     
    		public void Update() {
    			_accumTimeAterUpdate += Time.deltaTime;
    			
    			if(_accumTimeAterUpdate >= _updateTime) {
    	
    				//_currentFrame    0 1 2 3 4 5 6 7 
    				//_texOffset.y     0 0.125 0.25 0.375 0.5 0.625 0.75 0.875
    				//texture에 출력될 Frame   -> 0 1 2 3 4 5 6 7 줄로 출력 
    				//그래서 다시 0줄로 옴.
     
    				_currentFrame = (_currentFrame +1) % 8;
    				_texOffset.y = _currentFrame * 0.125f;
    				
    				//currentFrame은 0~7
     
    				_material.SetTextureOffset("_MainTex", _texOffset);
                    _accumTimeAterUpdate = 0f;
    			}
    		}
}
