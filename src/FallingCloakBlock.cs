/*
 * Moves this object to z 2 starting 0.2 seconds after the player touches it. The Reset coroutine
 * moves it back to its Start z five seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FallingCloakBlock : MonoBehaviour {
	
	
	
	public bool Falling;
	
	public float StartZ;
	
	private bool resetting;

public virtual IEnumerator OnCollisionEnter( Collision col  )
{
	if( col.gameObject.tag == "Player" )
	{
		yield return new WaitForSeconds(0.2f);
		Falling = true;
	}
}

public virtual void Start()
{
	StartZ = this.transform.position.z;
}

public virtual void Update()
{
	if( Falling )
	{
		Vector3 fallenPos;
		
		fallenPos = this.transform.position;
		fallenPos.z = 2;
		this.transform.position = fallenPos;
		// resetting stays true for the whole wait. This stops Update from starting a new Reset on
		// each frame while Falling is true, so only one runs at a time.
		if( !resetting )
			StartCoroutine(Reset());
	}
	
	
}

public virtual IEnumerator Reset()
{
	resetting = true;
	yield return new WaitForSeconds(5);
	Vector3 resetPos = this.transform.position;
	resetPos.z = StartZ;
	this.transform.position = resetPos;
	Falling = false;
	resetting = false;
}

public virtual void Main()
{
}
}
