/*
 * Works like the other sinking block but for colliders tagged "MoveSwitch". A hit raises
 * touchBlockSprite2.Moving, and that class sets MoveBlock2.Moving a second later. While the flag
 * is set, the block drops 0.01 per frame, down to 1.6 below its start height.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveBlock2 : MonoBehaviour
{
    [NonSerialized]
    public static bool Moving = false;

    public float lastY;

    public virtual void Update()
    {
        var touchCount = Input.touchCount;
        for (var i = 0; i < touchCount; i++)
        {
            var touch = Input.GetTouch(i);
            var ray = Camera.main.ScreenPointToRay(touch.position);
            var raycastHit = default(RaycastHit);
            if (Physics.Raycast(ray, out raycastHit, 100f))
            {
                if (raycastHit.collider.tag == "MoveSwitch")
                {
                    touchBlockSprite2.Moving = true;
                }
            }
        }

        // Static flag, so every MoveBlock2 in the scene sinks together.
        if (Moving)
        {
            var position = transform.position;
            position.y = this.transform.position.y - 0.01f;
            transform.position = position;
            // Floor is lastY - 1.6. From y = 3, the block rests at 1.4.
            if (this.transform.position.y < this.lastY - 1.6f)
            {
                position = transform.position;
                position.y = this.lastY - 1.6f;
                transform.position = position;
            }
        }
    }

    public virtual void Start()
    {
        // The starting height stored here is the fixed reference for the floor.
        this.lastY = this.transform.position.y;
        Moving = false;
    }

    public virtual void Main()
    {
    }
}
