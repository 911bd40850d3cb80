using UnityEngine;

[System.Serializable]
public class RenderBlockOff : MonoBehaviour {
	
	[System.NonSerialized]
	public static bool Off;
	
	public float StartPos;
	
	public int Case;
	
	public virtual void Start()
	{
		StartPos = this.transform.position.z;
		Off = false;
	}
	
	public virtual void Update()
	{
		int hiddenZ;
		Vector3 hiddenPos;
		float frontZ;
		Vector3 frontPos;
		float startZ;
		Vector3 startPos;
		if( Off )
		{
			if( Case == 0 )
			{
				hiddenZ = 2;
				hiddenPos = this.transform.position;
				hiddenPos.z = hiddenZ;
				this.transform.position = hiddenPos;
			}
			
			if( Case == 1 )
			{
				frontZ = 0.4819307f;
				frontPos = this.transform.position;
				frontPos.z = frontZ;
				this.transform.position = frontPos;
			}
		}
		else
		{
			if( Case == 1 )
			{
				startZ = StartPos;
				startPos = this.transform.position;
				startPos.z = startZ;
				this.transform.position = startPos;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
