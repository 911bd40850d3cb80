/*
 * Once the player enters this trigger, CaseNum becomes 1 and stays 1. From then on, every frame
 * copies White onto the objects named Sphere05, Neck and trail, and sets RenderOff.Off and
 * RenderBlockOff.Off.
 */
using UnityEngine;

[System.Serializable]
public class ChangeMaterial : MonoBehaviour {
	
	
	
	//Black Material
	public Material Black;
	//Block Material
	public Material Block;
	//White Material
	public Material White;
	//trail Material
	public Material Trail;
	
	public Material WDNeck;
	
	public Material WoodenDoll;
	public int CaseNum;

public virtual void OnTriggerEnter( Collider col  )
{
	if( col.gameObject.tag == "Player" )
	{
		CaseNum = 1;
	}
}

public virtual void Update()
{
	GameObject WhiteBlock = GameObject.Find( "Sphere05" );
	GameObject WDNeck2 = GameObject.Find( "Neck" );
	GameObject WDTrail = GameObject.Find( "trail" );
	
	// Only Sphere05 is null-checked, so Neck and trail must also exist whenever this branch runs.
	if( ((CaseNum == 1) && (WhiteBlock != null)) )
	{
		WhiteBlock.renderer.material.CopyPropertiesFromMaterial( White );
		
		WDNeck2.renderer.material.CopyPropertiesFromMaterial( White );
		WDTrail.renderer.material.CopyPropertiesFromMaterial( White );
		RenderOff.Off = true;
		RenderBlockOff.Off = true;
	}
}

public virtual void Main()
{
}
}
