/*
 * Keeps this object's x between -2.3 and 4.5 every frame, leaving y and z as they are. Touching an
 * object tagged "fallout" sets a private dead flag, which nothing in this class reads.
 */
using System;
using UnityEngine;

[Serializable]
public class FallingBlock : MonoBehaviour
{
    private bool dead = false;

    public virtual void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "fallout")
        {
            dead = true;
        }
    }

    public virtual void Update()
    {
        if (transform.position.x > 4.5f)
        {
            var position = transform.position;
            position.x = 4.5f;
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
