/*
 * Moves this object sideways after the object named WD while WD's x is strictly between 0 and 1.3.
 * Update sets the Moving flag, and LateUpdate eases the object's x toward WD with a lerp factor
 * that keeps growing, while y and z stay pinned.
 */
using System;
using UnityEngine;

[Serializable]
public class WdProximityFlag : MonoBehaviour
{
    public float moveFloat;

    public float moveRotate;

    public Transform target;

    public float smoothTime;

    public float CamDagree = 0.5f;

    private Transform thisTransform;

    private Vector2 velocity;

    public bool Moving;

    public virtual void Start()
    {
        this.thisTransform = transform;
    }

    public virtual void Update()
    {
        var WD = GameObject.Find("WD");
        if (WD != null)
        {
            // For example, x = 0.5 sets Moving, while x = 1.3 or x = 0 clears it.
            if (WD.transform.position.x > 0f && !(WD.transform.position.x >= 1.3f))
            {
                this.Moving = true;
                return;
            }

            this.Moving = false;
        }
    }

    public virtual void LateUpdate()
    {
        var WD = GameObject.Find("WD");
        if (WD != null)
        {
            if (this.Moving)
            {
                // The factor rises 0.1 per second without reset. Past 1, Lerp clamps and the
                // object sits directly on WD's x.
                this.moveFloat += Time.deltaTime * 0.1f;
                transform.position = new Vector3(
                    Mathf.Lerp(transform.position.x, WD.transform.position.x, this.moveFloat), 1f, -1f);
            }
        }
    }

    public virtual void Main()
    {
    }
}
