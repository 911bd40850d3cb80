/*
 * Copies the target's position onto this object every frame, and its forward direction too when
 * faceForward is set. The transform is cached in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform;
	public bool faceForward;
	private Transform thisTransform;
	public FollowTransform()
	{
	}

	public virtual void Start()
	{
		this.thisTransform = this.transform;
	}

	public virtual void Update()
	{
		this.thisTransform.position = this.targetTransform.position;
		if (this.faceForward)
		{
			this.thisTransform.forward = this.targetTransform.forward;
		}
	}
}
