/*
 * Waits two seconds, shows the renderer, then destroys its game object three seconds later.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class DestroyMe : MonoBehaviour
{
	public DestroyMe()
	{
	}
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(2f);
		this.renderer.enabled = true;
		UnityEngine.Object.Destroy(this.gameObject, 3f);
	}
	public virtual void Update()
	{
	}
}
