/*
 * Flips the material's main texture between its two vertical halves at a fixed frame rate, timing
 * each flip from summed frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class GoalSprite : MonoBehaviour
{
    private Material _material;
    public int _framePerSec;
    private float _updateTime;
    private float _accumTimeAterUpdate;
    private int _currentFrame;
    private Vector2 _texOffset;

    public void Start()
    {
        _material = gameObject.renderer.material;
        _texOffset = _material.GetTextureOffset("_MainTex");
        // A _framePerSec of zero gives an infinite interval, so no flip happens.
        _updateTime = 1f / _framePerSec;
    }

    public void Update()
    {
        _accumTimeAterUpdate += Time.deltaTime;
        if (!(_accumTimeAterUpdate < _updateTime))
        {
            _currentFrame = (_currentFrame + 1) % 2;
            // Frame 0 uses offset 0 and frame 1 uses offset 0.5.
            _texOffset.y = _currentFrame * 0.5f;
            _material.SetTextureOffset("_MainTex", _texOffset);
            _accumTimeAterUpdate = 0;
        }
    }

    public void Main()
    {
    }
}
