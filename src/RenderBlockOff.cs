/*
 * While the static Off flag is true, objects with Case 0 move to z 2 and those with Case 1 move to
 * a fixed z. When Off is false, only Case 1 objects return to their start z.
 */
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
		// Every instance's Start clears the shared flag, so a value set before a scene's objects
		// start is lost.
		Off = false;
	}
	
	public virtual void Update()
	{
		Vector3 hiddenPos;
		Vector3 frontPos;
		Vector3 startPos;
		if( Off )
		{
			if( Case == 0 )
			{
				hiddenPos = this.transform.position;
				hiddenPos.z = 2;
				this.transform.position = hiddenPos;
			}
			
			if( Case == 1 )
			{
				frontPos = this.transform.position;
				frontPos.z = 0.4819307f;
				this.transform.position = frontPos;
			}
		}
		else
		{
			// No else for Case 0, so once pushed to z 2 those objects stay there after Off is
			// cleared.
			if( Case == 1 )
			{
				startPos = this.transform.position;
				startPos.z = StartPos;
				this.transform.position = startPos;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
