/*
 * Animates a four-row sprite sheet after the static Moving flag is raised, which MoveBlock2 does
 * on a "MoveSwitch" touch. One second later, the Next coroutine sets MoveBlock2.Moving and
 * MoveBlocks2.Moving.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class touchBlockSprite2 : MonoBehaviour
{
    [NonSerialized]
    public static bool Moving = false;

    private Material _material;

    public int _framePerSec;

    private float _updateTime;

    private float _accumTimeAterUpdate;

    private int _currentFrame;

    private Vector2 _texOffset;

    private int i;

    public virtual void Start()
    {
        // renderer.material gives this object its own material instance, so the offset change
        // affects only this object.
        _material = this.gameObject.renderer.material;
        _texOffset = _material.GetTextureOffset("_MainTex");
        _updateTime = 1f / _framePerSec;
        Moving = false;
    }

    public virtual void Update()
    {
        if (Moving)
        {
            _accumTimeAterUpdate += Time.deltaTime;
            if (_accumTimeAterUpdate >= _updateTime)
            {
                // Stops after three steps. With 4 frames each 0.25 high, that is offsets 0.25, 0.5
                // and 0.75.
                if (this.i < 3)
                {
                    _currentFrame = (_currentFrame + 1) % 4;
                    _texOffset.y = _currentFrame * 0.25f;
                    _material.SetTextureOffset("_MainTex", _texOffset);
                    _accumTimeAterUpdate = 0;
                    this.i++;
                }
            }

            // Starts another delayed Next every frame while Moving stays true.
            StartCoroutine(Next());
        }
    }

    public virtual IEnumerator Next()
    {
        yield return new WaitForSeconds(1f);
        MoveBlock2.Moving = true;
        MoveBlocks2.Moving = true;
    }

    public virtual void Main()
    {
    }
}
