/*
 * When a Player-tagged collider enters, spawns StarEffect at this object's position, rotated 90°
 * about x and 180° about y, then destroys this object.
 */
using System;
using UnityEngine;

[Serializable]
public class RabitRabit : MonoBehaviour
{
	public bool Moving = true;

	public float StartY;

	public GameObject StarEffect;

	public float speed;

	public virtual void Start()
	{
		this.StartY = base.transform.position.y;
		this.Moving = true;
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			UnityEngine.Object.Instantiate(this.StarEffect, base.gameObject.transform.position, Quaternion.Euler(90f, 180f, 0f));
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public virtual void Update()
	{
	}
}
