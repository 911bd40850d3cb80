/*
 * Clamps this object's x to the range -2.3 to 3.3 every frame. Only that axis is written, and
 * positions already in range stay as they are.
 */
using System;
using UnityEngine;

[Serializable]
public class TrackClamp : MonoBehaviour
{
    public virtual void Update()
    {
        if (transform.position.x > 3.3f)
        {
            var position = transform.position;
            position.x = 3.3f;
            transform.position = position;
        }

        if (transform.position.x < -2.3f)
        {
            var position = transform.position;
            position.x = -2.3f;
            transform.position = position;
        }
    }

    public virtual void Main()
    {
    }
}
