using UnityEngine;

[System.Serializable]
public class MaterialSwitch : MonoBehaviour {
	
	
	public float CaseNum;
	public float StartPos;

/// <summary>
/// When the player enters, it plays sound 0 and sets the RenderBlockOff, ChangeMat and RenderOff
/// flags to true. Pressing R reloads the current level.
/// </summary>
public virtual void OnTriggerEnter( Collider col  )
{
	if( col.gameObject.tag == "Player" )
	{
		AMmanager2.instance.SoundPlay( 0 );
		RenderBlockOff.Off = true;
		ChangeMat.Off = true;
		RenderOff.Off = true;
	}
}

public virtual void Update()
{
	if( Input.GetKeyDown( "r" ) )
	{
		Application.LoadLevel( Application.loadedLevel );
	}
}

public virtual void Main()
{
}
}
