/*
 * Handles triggers on a moving object. Entering an "sNull" switch plays clip 0 and lowers the
 * switch by 0.035, and leaving raises it by 0.035. Entering "outmapL" or "outmapR" wraps the
 * object to the other side at x 3.1 or -3.1 and hides the "trail" renderer. Because Unity runs the
 * IEnumerator exit handler as a coroutine, leaving those triggers re-enables the trail after 1.5
 * seconds.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class touchTrigger : MonoBehaviour
{
	public float lastSwitchPos;
	public touchTrigger()
	{
	}
	public virtual void OnTriggerEnter(Collider col)
	{
		// Trail is looked up on each call, but only the outmap branches use it.
		GameObject Trail = GameObject.Find("trail");
		if (col.gameObject.tag == "sNull")
		{
			AMmanager2.instance.SoundPlay(0);
			this.lastSwitchPos = col.gameObject.transform.position.y;
			Vector3 switchPos = col.gameObject.transform.position;
			switchPos.y -= 0.035f;
			col.gameObject.transform.position = switchPos;
			// Keeps the switch no lower than 0.035 below its height on entry.
			if (!(col.transform.position.y >= this.lastSwitchPos - 0.035f))
			{
				Vector3 clampedPos = col.transform.position;
				clampedPos.y = this.lastSwitchPos - 0.035f;
				col.transform.position = clampedPos;
			}
		}
		if (col.gameObject.tag == "outmapL")
		{
			this.transform.position = new Vector3(3.1f, 0.0674229f, 0f);
			Trail.renderer.enabled = false;
		}
		if (col.gameObject.tag == "outmapR")
		{
			this.transform.position = new Vector3(-3.1f, 0.0674229f, 0f);
			Trail.renderer.enabled = false;
		}
	}
	public virtual IEnumerator OnTriggerExit(Collider col)
	{
		GameObject Trail = GameObject.Find("trail");
		if (col.gameObject.tag == "sNull")
		{
			this.lastSwitchPos = col.gameObject.transform.position.y;
			Vector3 switchPos = col.gameObject.transform.position;
			switchPos.y += 0.035f;
			col.gameObject.transform.position = switchPos;
			// Keeps the switch at least 0.035 above its height on exit.
			if (!(col.transform.position.y >= this.lastSwitchPos + 0.035f))
			{
				Vector3 clampedPos = col.transform.position;
				clampedPos.y = this.lastSwitchPos + 0.035f;
				col.transform.position = clampedPos;
			}
		}
		if (col.gameObject.tag == "outmapL")
		{
			yield return new WaitForSeconds(1.5f);
			Trail.renderer.enabled = true;
		}
		if (col.gameObject.tag == "outmapR")
		{
			yield return new WaitForSeconds(1.5f);
			Trail.renderer.enabled = true;
		}
	}
	public virtual void Update()
	{
	}
	public virtual void Start()
	{
	}
}
