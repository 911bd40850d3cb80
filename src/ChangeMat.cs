/*
 * Copies either OffMaterial or Original onto this renderer's material every frame, chosen by the
 * static Off flag shared with the camera and switch scripts.
 */
using UnityEngine;

[System.Serializable]
public class ChangeMat : MonoBehaviour {
	
	[System.NonSerialized]
	public static bool Off;
	
	public Material Original;
	
	public Material OffMaterial;
	
	public virtual void Start()
	{
		Off = false;
	}
	
	public virtual void Update()
	{
		if( Off )
		{
			this.renderer.material.CopyPropertiesFromMaterial( OffMaterial );
		}
		else
		{
			this.renderer.material.CopyPropertiesFromMaterial( Original );
		}
	}
	
	public virtual void Main()
	{
	}
}
