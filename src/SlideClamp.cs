/*
 * Holds this object's x within -1.4 and 1.4, checking both bounds each frame. Y and z are left
 * unchanged, so the object can still move freely along them.
 */
using System;
using UnityEngine;

[Serializable]
public class SlideClamp : MonoBehaviour
{
    public virtual void Update()
    {
        if (transform.position.x > 1.4f)
        {
            var position = transform.position;
            position.x = 1.4f;
            transform.position = position;
        }

        if (transform.position.x < -1.4f)
        {
            var position = transform.position;
            position.x = -1.4f;
            transform.position = position;
        }
    }

    public virtual void Main()
    {
    }
}
