/*
 * Reveals goal stars one at a time: each frame Update checks whether the current star has been
 * destroyed and, if so, makes the next one visible and collidable and advances cnt. When num is 0,
 * a hint cross is shown with each of the first two reveals and destroyed after three seconds. Star
 * needs at least four entries and HelpCross needs at least two.
 */
using System;
using UnityEngine;

[Serializable]
public class GoalManager : MonoBehaviour
{
	public GameObject[] Star;
	public GameObject[] HelpCross;
	public float StartTime;
	public float StartTime2;
	public int cnt;
	public int num;
	public GoalManager() {
	}

	public virtual void Start()
	{
		StartTime = 3;
		StartTime2 = 3;
	}

	public virtual void Update()
	{
		if (this.cnt == 0)
		{
			// Unity's == reports a destroyed object as null, so this turns true once the star has
			// been destroyed elsewhere.
			if (this.Star[0] == null)
			{
				this.cnt = 1;
				this.Star[1].renderer.enabled = true;
				this.Star[1].collider.enabled = true;
				if (this.num == 0)
				{
					this.HelpCross[0].renderer.enabled = true;
					UnityEngine.Object.Destroy(this.HelpCross[0], 3f);
				}
			}
		}
		else if (this.cnt == 1)
		{
			if (this.Star[1] == null)
			{
				this.cnt = 2;
				this.Star[2].renderer.enabled = true;
				this.Star[2].collider.enabled = true;
				if (this.num == 0)
				{
					this.HelpCross[1].renderer.enabled = true;
					UnityEngine.Object.Destroy(this.HelpCross[1], 3f);
				}
			}
		}
		else if (this.cnt == 2)
		{
			// No later stage follows, so cnt stays 2 and Star[3] is re-enabled every frame.
			if (this.Star[2] == null)
			{
				this.Star[3].renderer.enabled = true;
				this.Star[3].collider.enabled = true;
			}
		}
	}

	public virtual void Timer()
	{
		if (!(this.StartTime <= 0))
		{
			this.StartTime -= Time.deltaTime;
		}
		else
		{
			this.StartTime = 0;
		}
	}

	public virtual void Timer2()
	{
		if (!(this.StartTime2 <= 0))
		{
			this.StartTime2 -= Time.deltaTime;
		}
		else
		{
			this.StartTime2 = 0;
		}
	}
}
