/*
 * Glides a block back and forth along x, pausing half a second after each return leg. Values 0 and
 * 2 of cnt go left until x drops below 3.3 and then right until it passes 3.67. Values 1 and 3 go
 * right past 2.67 and then left below 2.3. Values 2 and 3 use speed2, which is zero until
 * SecondType raises it one second after Start, so those blocks begin late.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class One : MonoBehaviour
{
	public int cnt;
	public float speed;
	public float speed2;
	public bool Moving;
	private Material _material;
	public One()
	{
	}

	public virtual void Start()
	{
		this.Moving = false;
		this.speed2 = 0;
		// Only these two patterns read speed2, so only they get the one-second delayed start.
		if (this.cnt == 2 || this.cnt == 3)
		{
			this.StartCoroutine(this.SecondType());
		}
		this._material = this.gameObject.renderer.sharedMaterial;
	}

	public virtual void Update()
	{
		if (this.cnt == 0)
		{
			if (!this.Moving)
			{
				Vector3 position = this.transform.position;
				position.x -= this.speed * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x >= 3.3f))
				{
					this.Moving = true;
				}
			}
			else
			{
				Vector3 position = this.transform.position;
				position.x += this.speed * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x <= 3.67f))
				{
					// StartCoroutine runs termTime up to its first yield at once. Moving is
					// therefore already false on the next frame, and this branch does not start a
					// second pause.
					this.StartCoroutine(this.termTime());
				}
			}
			return;
		}
		if (this.cnt == 1)
		{
			if (!this.Moving)
			{
				Vector3 position = this.transform.position;
				position.x += this.speed * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x <= 2.67f))
				{
					this.Moving = true;
				}
			}
			else
			{
				Vector3 position = this.transform.position;
				position.x -= this.speed * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x >= 2.3f))
				{
					this.StartCoroutine(this.termTime());
				}
			}
			return;
		}
		if (this.cnt == 2)
		{
			if (!this.Moving)
			{
				Vector3 position = this.transform.position;
				position.x -= this.speed2 * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x >= 3.3f))
				{
					this.Moving = true;
				}
			}
			else
			{
				Vector3 position = this.transform.position;
				position.x += this.speed2 * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x <= 3.67f))
				{
					this.StartCoroutine(this.termTime());
				}
			}
			return;
		}
		// Values outside 0 to 3 leave the block still.
		if (this.cnt != 3)
		{
			return;
		}
		if (!this.Moving)
		{
			Vector3 position = this.transform.position;
			position.x += this.speed2 * Time.deltaTime;
			this.transform.position = position;
			if (!(this.transform.position.x <= 2.67f))
			{
				this.Moving = true;
			}
		}
		else
		{
			Vector3 position = this.transform.position;
			position.x -= this.speed2 * Time.deltaTime;
			this.transform.position = position;
			if (!(this.transform.position.x >= 2.3f))
			{
				this.StartCoroutine(this.termTime());
			}
		}
	}

	public virtual IEnumerator SecondType()
	{
		yield return new WaitForSeconds(1f);
		this.speed2 = 0.3f;
	}

	/// <summary>
	/// Zeroing both speeds keeps the block stopped on its outward leg until the wait ends.
	/// </summary>
	public virtual IEnumerator termTime()
	{
		this.speed = 0;
		this.speed2 = 0;
		this.Moving = false;
		yield return new WaitForSeconds(0.5f);
		// After the first pause both speeds become 0.3, replacing whatever value speed had before.
		this.speed = 0.3f;
		this.speed2 = 0.3f;
	}
}
