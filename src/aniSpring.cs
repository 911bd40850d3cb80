/*
 * Plays a five-frame spring animation once each time the static IsAnimating is set true. Update
 * advances the texture y offset by 0.2 at each interval, and after five advances it clears
 * IsAnimating and the counter i.
 */
using UnityEngine;
[System.Serializable]
public class aniSpring : MonoBehaviour {
    Material _material;
    public int _framePerSec;
    float _updateTime;
    float _accumTimeAterUpdate;
    int _currentFrame;
    int i;
    Vector2 _texOffset;
    /// <summary>
    /// Being static, one flag drives every aniSpring at once, and any instance's Start clears it.
    /// </summary>
    public static bool IsAnimating;
    // Use this for initialization
    public virtual void Start() {
        _material = gameObject.renderer.sharedMaterial;
        _texOffset = _material.GetTextureOffset("_MainTex");
        _updateTime = 1.0f / _framePerSec;
        IsAnimating = false;
    }
// Update is called once per frame
        public virtual void Update() {
            if (IsAnimating == true) {
                // The flag is cleared on the frame after the fifth advance.
                if (i < 5) {
                    _accumTimeAterUpdate += Time.deltaTime;
                    if (_accumTimeAterUpdate >= _updateTime) {
                        // Frames cycle 0 to 4, so five advances from 0 run 1, 2, 3, 4, 0 and end
                        // on the starting image.
                        _currentFrame = (_currentFrame + 1) % 5;
                        _texOffset.y = _currentFrame * 0.2f;
                        _material.SetTextureOffset("_MainTex", _texOffset);
                        _accumTimeAterUpdate = 0;
                        i++;
                    }
                }else {
                    IsAnimating = false;
                    i = 0;
                }
            }
        }
        public virtual void Main() {
        }
}
