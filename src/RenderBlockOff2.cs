/*
 * Keeps this object at a fixed z while the static Off flag is true, and at z 2 otherwise,
 * including from the first frame.
 */
using UnityEngine;

[System.Serializable]
public class RenderBlockOff2 : MonoBehaviour {
	
	[System.NonSerialized]
	public static bool Off;
	
	public float StartPos;
	
	/// <summary>
	/// Unlike RenderBlockOff, Start does not clear Off, so the static value carries over across
	/// level reloads.
	/// </summary>
	public virtual void Start()
	{
		StartPos = this.transform.position.z;
	}
	
	public virtual void Update()
	{
		Vector3 frontPos;
		Vector3 hiddenPos;
		if( Off )
		{
			frontPos = this.transform.position;
			frontPos.z = 0.4819307f;
			this.transform.position = frontPos;
		}
		else
		{
			hiddenPos = this.transform.position;
			hiddenPos.z = 2;
			this.transform.position = hiddenPos;
		}
	}
	
	public virtual void Main()
	{
	}
}
