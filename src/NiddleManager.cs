/*
 * Sweeps a needle through a fixed loop of seven short strokes, with cnt as the index of the
 * current stroke. Each stroke starts at Location[cnt] and uses one of two rotations. The needle
 * moves 0.4 units outward and then back past its starting x. It then jumps to the next Location
 * and clears Moving. Starts at x -1.25 (states 0, 3 and 5) move left first, and starts at x -3.45
 * (states 1, 2, 4 and 6) move right first. After state 6 the loop returns to state 0.
 */
using System;
using UnityEngine;

[Serializable]
public class NiddleManager : MonoBehaviour
{
	/// <summary>
	/// Each index matches a cnt state. Every x is either -1.25 or -3.45, matching the turn bounds
	/// in that state's branch, so changing an x here means changing its bounds too.
	/// </summary>
	public UnityScript.Lang.Array Location = new UnityScript.Lang.Array(new Vector3(-1.25f, 0.65f, 0.25f), new Vector3(-3.45f, 2.15f, 0.25f), new Vector3(-3.45f, 3.15f, 0.25f), new Vector3(-1.25f, 1.65f, 0.25f), new Vector3(-3.45f, 0.15f, 0.25f), new Vector3(-1.25f, 2.65f, 0.25f), new Vector3(-3.45f, 1.15f, 0.25f));
	/// <summary>
	/// Any value outside 0 to 6 leaves the needle motionless, because Update returns without moving
	/// it.
	/// </summary>
	public int cnt;
	public float speed;
	/// <summary>
	/// False while on the outward leg and true on the way back. It is reset at every jump, so each
	/// stroke begins outward.
	/// </summary>
	public bool Moving;

	public virtual void Start()
	{
		this.transform.position = (Vector3)this.Location[0];
		this.Moving = false;
	}

	public virtual void Update()
	{
		if (this.cnt == 0)
		{
			// This rotation is used only with the -1.25 start points, and the mirrored (0, -90,
			// 90) rotation only with the -3.45 points.
			this.transform.rotation = Quaternion.Euler(0f, 90f, -90f);
			if (!this.Moving)
			{
				Vector3 position = this.transform.position;
				position.x -= this.speed * Time.deltaTime;
				this.transform.position = position;
				// For example, with speed 2 at 0.02 s per frame the needle steps 0.04 units, so it
				// needs about ten frames to get past -1.65. The last step can overshoot, and the
				// return leg absorbs that.
				if (!(this.transform.position.x >= -1.65f))
				{
					this.Moving = true;
				}
			}
			else
			{
				Vector3 position = this.transform.position;
				position.x += this.speed * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x <= -1.25f))
				{
					// Any overshoot past -1.25 is discarded by the snap to the next start point.
					this.cnt = 1;
					this.transform.position = (Vector3)this.Location[1];
					this.Moving = false;
				}
			}
			return;
		}
		if (this.cnt == 1)
		{
			this.transform.rotation = Quaternion.Euler(0f, -90f, 90f);
			if (!this.Moving)
			{
				Vector3 position = this.transform.position;
				position.x += this.speed * Time.deltaTime;
				this.transform.position = position;
				// Mirror of state 0: the outward leg runs right from -3.45 until x passes -3.05.
				if (!(this.transform.position.x <= -3.05f))
				{
					this.Moving = true;
				}
			}
			else
			{
				Vector3 position = this.transform.position;
				position.x -= this.speed * Time.deltaTime;
				this.transform.position = position;
				// Return ends just below -3.45, and the snap to Location[2] removes the overshoot.
				if (!(this.transform.position.x >= -3.45f))
				{
					this.cnt = 2;
					this.transform.position = (Vector3)this.Location[2];
					this.Moving = false;
				}
			}
			return;
		}
		if (this.cnt == 2)
		{
			this.transform.rotation = Quaternion.Euler(0f, -90f, 90f);
			if (!this.Moving)
			{
				Vector3 position = this.transform.position;
				position.x += this.speed * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x <= -3.05f))
				{
					this.Moving = true;
				}
			}
			else
			{
				Vector3 position = this.transform.position;
				position.x -= this.speed * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x >= -3.45f))
				{
					this.cnt = 3;
					this.transform.position = (Vector3)this.Location[3];
					this.Moving = false;
				}
			}
			return;
		}
		if (this.cnt == 3)
		{
			this.transform.rotation = Quaternion.Euler(0f, 90f, -90f);
			if (!this.Moving)
			{
				Vector3 position = this.transform.position;
				position.x -= this.speed * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x >= -1.65f))
				{
					this.Moving = true;
				}
			}
			else
			{
				Vector3 position = this.transform.position;
				position.x += this.speed * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x <= -1.25f))
				{
					this.cnt = 4;
					this.transform.position = (Vector3)this.Location[4];
					this.Moving = false;
				}
			}
			return;
		}
		if (this.cnt == 4)
		{
			this.transform.rotation = Quaternion.Euler(0f, -90f, 90f);
			if (!this.Moving)
			{
				Vector3 position = this.transform.position;
				position.x += this.speed * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x <= -3.05f))
				{
					this.Moving = true;
				}
			}
			else
			{
				Vector3 position = this.transform.position;
				position.x -= this.speed * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x >= -3.45f))
				{
					this.cnt = 5;
					this.transform.position = (Vector3)this.Location[5];
					this.Moving = false;
				}
			}
			return;
		}
		if (this.cnt == 5)
		{
			this.transform.rotation = Quaternion.Euler(0f, 90f, -90f);
			if (!this.Moving)
			{
				Vector3 position = this.transform.position;
				position.x -= this.speed * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x >= -1.65f))
				{
					this.Moving = true;
				}
			}
			else
			{
				Vector3 position = this.transform.position;
				position.x += this.speed * Time.deltaTime;
				this.transform.position = position;
				if (!(this.transform.position.x <= -1.25f))
				{
					this.cnt = 6;
					this.transform.position = (Vector3)this.Location[6];
					this.Moving = false;
				}
			}
			return;
		}
		// Only state 6 can reach the code below, so every other value returns here.
		if (this.cnt != 6)
		{
			return;
		}
		this.transform.rotation = Quaternion.Euler(0f, -90f, 90f);
		if (!this.Moving)
		{
			Vector3 position = this.transform.position;
			position.x += this.speed * Time.deltaTime;
			this.transform.position = position;
			if (!(this.transform.position.x <= -3.05f))
			{
				this.Moving = true;
			}
		}
		else
		{
			Vector3 position = this.transform.position;
			position.x -= this.speed * Time.deltaTime;
			this.transform.position = position;
			if (!(this.transform.position.x >= -3.45f))
			{
				// Wrapping to 0 and Location[0] closes the loop, so the sweep repeats
				// indefinitely.
				this.cnt = 0;
				this.transform.position = (Vector3)this.Location[0];
				this.Moving = false;
			}
		}
	}
}
