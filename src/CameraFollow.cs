/*
 * Moves the camera sideways after the object named WD, on the x axis only. Update recomputes two
 * flags from WD's x each frame, and LateUpdate reads them after movement has run. While Moving is
 * set, the camera eases toward WD with a lerp factor that keeps growing.
 */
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

    /// <summary>
    /// Latches true once WD goes left of -2 and is never cleared here. It widens the follow range
    /// to between -2.5 and 2.4.
    /// </summary>
    public bool Moving2;

    public virtual void Update()
    {
        var WD = GameObject.Find("WD");
        if (WD != null)
        {
            // Follows only while WD is left of 0 and right of -2.2. For example, x = -1 follows
            // and x = -2.3 does not.
            if (WD.transform.position.x < 0f && !(WD.transform.position.x <= -2.2f))
            {
                this.Moving = true;
            }
            else
            {
                this.Moving = false;
            }
        }

        if (WD != null)
        {
            if (WD.transform.position.x < -2f)
            {
                this.Moving2 = true;
            }
        }

        if ((WD != null) && this.Moving2)
        {
            if (WD.transform.position.x < 2.4f)
            {
                if (WD.transform.position.x > -2.5f)
                {
                    this.Moving = true;
                }
            }
        }
    }

    public virtual void LateUpdate()
    {
        var WD = GameObject.Find("WD");
        if (WD != null)
        {
            if (this.Moving)
            {
                // Grows by 0.1 per second and is never reset. At 60 fps it reaches 1 after 10
                // seconds, and from then on Lerp snaps the camera straight onto WD's x.
                this.moveFloat += Time.deltaTime * 0.1f;
                // Y and z are fixed at 1 and -1.
                transform.position = new Vector3(
                    Mathf.Lerp(transform.position.x, WD.transform.position.x, this.moveFloat), 1f, -1f);
            }
        }
    }

    public virtual void Main()
    {
    }
}
