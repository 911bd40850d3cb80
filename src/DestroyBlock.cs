/*
 * Destroys this object tTime seconds after the player hits it, but only if the WD object, looked
 * up by name at that moment, is above StartPos plus PlusMinus.
 */
using UnityEngine;

[System.Serializable]
public class DestroyBlock : MonoBehaviour {
	
	
	public float StartPos;
	
	public float tTime;
	
	public float PlusMinus;

public virtual void Start()
{
	StartPos = this.transform.position.y;
}

public virtual void OnCollisionEnter( Collision col  )
{
	if( col.gameObject.tag == "Player" )
	{
		GameObject WD = GameObject.Find( "WD" );
		if( !(WD.transform.position.y <= (StartPos + PlusMinus)) )
		{
			Destroy( this.gameObject, tTime );
		}
	}
}

public virtual void Update()
{
}

public virtual void Main()
{
}
}
