/*
 * Shows both cloak parts and enables Block's collider for two seconds after each player collision.
 * Update applies the num flag to them every frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CloakingBlock : MonoBehaviour {
	
	
	public bool num;
	
	public GameObject CloakPartA;
	
	public GameObject CloakPartB;
	
	public GameObject Block;
	
	private int touches;

public virtual IEnumerator OnCollisionEnter( Collision col  )
{
	if( col.gameObject.tag == "Player" )
	{
		num = true;
		// touches counts pending timers so that overlapping hits keep num true until the last one
		// expires. For example, hits at 0 s and 1 s keep it on until 3 s.
		touches++;
		yield return new WaitForSeconds( 2 );
		if( --touches == 0 )
			num = false;
	}
}

public virtual void Update()
{
	if( num )
	{
		CloakPartA.renderer.enabled = true;
		
		CloakPartB.renderer.enabled = true;
		
		Block.collider.enabled = true;
	}
	else
	{
		CloakPartA.renderer.enabled = false;
		
		CloakPartB.renderer.enabled = false;
		
		Block.collider.enabled = false;
	}
}

public virtual void Main()
{
}
}
