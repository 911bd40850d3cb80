using UnityEngine;

[System.Serializable]
public class RenderBlockOff2 : MonoBehaviour {
	
	[System.NonSerialized]
	public static bool Off;
	
	public float StartPos;
	
	public virtual void Start()
	{
		StartPos = this.transform.position.z;
	}
	
	public virtual void Update()
	{
		float frontZ;
		Vector3 frontPos;
		int hiddenZ;
		Vector3 hiddenPos;
		if( Off )
		{
			frontZ = 0.4819307f;
			frontPos = this.transform.position;
			frontPos.z = frontZ;
			this.transform.position = frontPos;
		}
		else
		{
			hiddenZ = 2;
			hiddenPos = this.transform.position;
			hiddenPos.z = hiddenZ;
			this.transform.position = hiddenPos;
		}
	}
	
	public virtual void Main()
	{
	}
}
