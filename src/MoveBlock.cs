using System;
using UnityEngine;

[Serializable]
public class MoveBlock : MonoBehaviour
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
                if (raycastHit.collider.tag == "MoveBlock")
                {
                    touchBlockSprite.Moving = true;
                }
            }
        }

        if (Moving)
        {
            var num = this.transform.position.y - 0.01f;
            var position = transform.position;
            var y = position.y = num;
            var position2 = position;
            transform.position = position2;
            if (this.transform.position.y < this.lastY - 0.7f)
            {
                var num2 = this.lastY - 0.7f;
                var position3 = transform.position;
                var y2 = position3.y = num2;
                var position4 = position3;
                transform.position = position4;
            }
        }
    }

    public virtual void Start()
    {
        this.lastY = this.transform.position.y;
        Moving = false;
    }

    public virtual void Main()
    {
    }
}
