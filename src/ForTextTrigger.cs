/*
 * When a Player-tagged collider enters, destroys this trigger object and makes the ForText
 * object's renderer visible.
 */
using System;
using UnityEngine;

[Serializable]
public class ForTextTrigger : MonoBehaviour
{
	public GameObject ForText;

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			UnityEngine.Object.Destroy(base.gameObject);
			this.ForText.renderer.enabled = true;
		}
	}

	public virtual void Update()
	{
	}
}
