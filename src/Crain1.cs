/*
 * Moves this object up and down without end. Its y at Start is the top and LastPoint is the
 * bottom, and Direction true means rising. The collision handler has no effect.
 */
using UnityEngine;

[System.Serializable]
public class Crain1 : MonoBehaviour {
	
	
	public float StartPoint;
	public float LastPoint;
	public float ColPoint;
	public bool Direction;
	public float speed;

public virtual void OnCollisionEnter( Collision col  )
{
	if( col.gameObject.tag == "Player" )
	{
	}
}

public virtual void Start()
{
	StartPoint = this.transform.position.y;
}

public virtual void Update()
{
	Vector3 upPos;
	Vector3 downPos;
	if( Direction )
	{
		upPos = this.transform.position;
		upPos.y += speed * Time.deltaTime;
		this.transform.position = upPos;
		// The reversal is checked after moving, so it can pass either bound by up to one frame's
		// step before turning.
		if( this.transform.position.y >= StartPoint )
		{
			Direction = false;
		}
	}
	else
	{
		downPos = this.transform.position;
		downPos.y -= speed * Time.deltaTime;
		this.transform.position = downPos;
		if( this.transform.position.y < LastPoint )
		{
			Direction = true;
		}
	}
}

public virtual void Main()
{
}
}
