using System;
using UnityEngine;

[Serializable]
public class WDoutDead15 : MonoBehaviour
{
    [NonSerialized]
    public static bool Moving = false;

    public virtual void Update()
    {
        if (!Moving)
        {
            if (transform.position.x > 2.3f)
            {
                float num = 2.3f;
                var position = transform.position;
                position.x = num;
                transform.position = position;
            }
        }
        else
        {
            if (transform.position.x > 5.5f)
            {
                float num2 = 5.5f;
                var position2 = transform.position;
                position2.x = num2;
                transform.position = position2;
            }

            if (transform.position.x < -5.5f)
            {
                float num3 = -5.5f;
                var position3 = transform.position;
                position3.x = num3;
                transform.position = position3;
            }
        }
    }

    public virtual void Main()
    {
    }
}
