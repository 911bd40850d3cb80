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
            float num = 4.5f;
            var position = transform.position;
            position.x = num;
            transform.position = position;
        }

        if (transform.position.x < -2.3f)
        {
            float num2 = -2.3f;
            var position2 = transform.position;
            position2.x = num2;
            transform.position = position2;
        }
    }

    public virtual void Main()
    {
    }
}
