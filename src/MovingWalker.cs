/*
 * A platform that moves back and forth along x between StartPoint and TurnPoint. While the player
 * or a box touches it, that object is parented to the platform so it rides along. The player's
 * trail is hidden while the player stands on it.
 */
using UnityEngine;

[System.Serializable]
public class MovingWalker : MonoBehaviour {

	public float StartPoint;
	public float TurnPoint;
	public int Direction; // 0 : plus, 1 : minus
	public float speed;
	
	public GameObject trail;
	
	public float Vector3x;
	
	public float Vector3y;

public virtual void OnCollisionStay( Collision col  )
{
	if( col.gameObject.tag == "Player" )
	{
		trail.renderer.enabled = false;
		// Parenting makes the player inherit the platform's movement. The exit handler clears the
		// parent so the player moves freely again.
		col.gameObject.transform.parent = this.transform;
	}
	
	if( col.gameObject.tag == "box" )
	{
		col.gameObject.transform.parent = this.transform;
	}
}

public virtual void OnCollisionExit( Collision col  )
{
	if( col.gameObject.tag == "Player" )
	{
		trail.renderer.enabled = true;
			col.gameObject.transform.parent = null;
	}
	
	if( col.gameObject.tag == "box" )
	{
		col.gameObject.transform.parent = null;
	}
}

public virtual void Update()
{
	if( Direction == 0 )
	{
		this.transform.Translate( speed * Time.deltaTime, 0, 0 );
		// Translate moves in local space, while the turn checks compare world x, so the two must
		// line up for the bounds to hold.
		if( this.transform.position.x > TurnPoint )
		{
			Direction = 1;
		}
	}
	
	// This is a separate if, not an else, so the frame that flips Direction to 1 also moves the
	// platform back one step.
	if( Direction == 1 )
	{
		this.transform.Translate( -speed * Time.deltaTime, 0, 0 );
		if( this.transform.position.x < StartPoint )
		{
			Direction = 0;
		}
	}
}

public virtual void Main()
{
}
}
