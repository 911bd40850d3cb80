using System;
using UnityEngine;

[Serializable]
public class CameraFollow : MonoBehaviour
{
    public float moveFloat;

    public float moveRotate;

    public Transform target;

    public float smoothTime;

    public float CamDagree = 0.5f;

    private Vector2 velocity;

    public bool Moving;

    public bool Moving2;

    public virtual void Update()
    {
        var gameObject = GameObject.Find("WD");
        if (gameObject != null)
        {
            if (gameObject.transform.position.x < 0f && !(gameObject.transform.position.x <= -2.2f))
            {
                this.Moving = true;
            }
            else
            {
                this.Moving = false;
            }
        }

        if (gameObject != null)
        {
            if (gameObject.transform.position.x < -2f)
            {
                this.Moving2 = true;
            }
        }

        if ((gameObject != null) && this.Moving2)
        {
            if (gameObject.transform.position.x < 2.4f)
            {
                if (gameObject.transform.position.x > -2.5f)
                {
                    this.Moving = true;
                }
            }
        }
    }

    public virtual void LateUpdate()
    {
        var gameObject = GameObject.Find("WD");
        if (gameObject != null)
        {
            if (this.Moving)
            {
                this.moveFloat += Time.deltaTime * 0.1f;
                transform.position = new Vector3(
                    Mathf.Lerp(transform.position.x, gameObject.transform.position.x, this.moveFloat), 1f, -1f);
            }
        }
    }

    public virtual void Main()
    {
    }
}
