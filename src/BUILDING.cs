/*
 * Moves the object left at speed units per second; once its x falls to limitY or below, it jumps
 * back to its starting x and y at z 3.5, so the object loops.
 */
using System;
using UnityEngine;

[Serializable]
public class BUILDING : MonoBehaviour
{
	public float limitY;

	public float startX;

	public float startY;

	public float speed;

	public virtual void Start()
	{
		this.startY = base.transform.position.y;
		this.startX = base.transform.position.x;
	}

	public virtual void Update()
	{
		base.transform.Translate(new Vector3(-this.speed * Time.deltaTime, 0f, 0f));
		if (base.transform.position.x <= this.limitY)
		{
			this.ResetPos();
		}
	}

	public virtual void ResetPos()
	{
		base.transform.position = new Vector3(this.startX, this.startY, 3.5f);
	}
}
