/*
 * When a Player-tagged collider enters, destroys this trigger object and makes secondText's
 * renderer visible.
 */
using System;
using UnityEngine;

[Serializable]
public class SecondTextTrigger : MonoBehaviour
{
	public GameObject secondText;

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			UnityEngine.Object.Destroy(base.gameObject);
			this.secondText.renderer.enabled = true;
		}
	}

	public virtual void Update()
	{
	}
}
