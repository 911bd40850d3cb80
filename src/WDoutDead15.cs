/*
 * Limits this object's x according to the static Moving flag, which all instances share.
 */
using System;
using UnityEngine;

[Serializable]
public class WDoutDead15 : MonoBehaviour
{
    [NonSerialized]
    public static bool Moving = false;

    public virtual void Update()
    {
        // While the flag is false, only the upper bound of 2.3 applies and there is no lower
        // limit.
        if (!Moving)
        {
            if (transform.position.x > 2.3f)
            {
                var position = transform.position;
                position.x = 2.3f;
                transform.position = position;
            }
        }
        else
        {
            // Once the flag is set, x is kept between -5.5 and 5.5.
            if (transform.position.x > 5.5f)
            {
                var position = transform.position;
                position.x = 5.5f;
                transform.position = position;
            }

            if (transform.position.x < -5.5f)
            {
                var position = transform.position;
                position.x = -5.5f;
                transform.position = position;
            }
        }
    }

    public virtual void Main()
    {
    }
}
