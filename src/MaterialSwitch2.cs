/*
 * When the player enters, it plays sound 0, clears the RenderBlockOff, ChangeMat and RenderOff
 * flags, and sets RenderBlockOff2.Off.
 */
using UnityEngine;

[System.Serializable]
public class MaterialSwitch2 : MonoBehaviour {
	
	
	
	public float StartPos;
	
	
	

public virtual void OnTriggerEnter( Collider col  )
{
	if( col.gameObject.tag == "Player" )
	{
		AMmanager2.instance.SoundPlay( 0 );
		RenderBlockOff.Off = false;
		RenderBlockOff2.Off = true;
		ChangeMat.Off = false;
		RenderOff.Off = false;
	}
}

public virtual void Update()
{
}

public virtual void Main()
{
}
}
