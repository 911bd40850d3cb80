using System;
using UnityEngine;

[Serializable]
public class SlideClamp : MonoBehaviour
{
    public virtual void Update()
    {
        if (transform.position.x > 1.4f)
        {
            float num = 1.4f;
            var position = transform.position;
            position.x = num;
            transform.position = position;
        }

        if (transform.position.x < -1.4f)
        {
            float num2 = -1.4f;
            var position2 = transform.position;
            position2.x = num2;
            transform.position = position2;
        }
    }

    public virtual void Main()
    {
    }
}
