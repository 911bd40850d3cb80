using System;
using UnityEngine;

[Serializable]
public class TrackClamp : MonoBehaviour
{
    public virtual void Update()
    {
        if (transform.position.x > 3.3f)
        {
            float num = 3.3f;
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
