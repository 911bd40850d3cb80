/*
 * Descends at the shared speed while WD is assigned. When the player enters its trigger, it plays
 * a sound, destroys WD, disables touchMenu and spawns Die just above the player. One second later,
 * it plays another sound and sets the popup timing fields.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FollowNiddle : MonoBehaviour {
	
	/// <summary>
	/// Static, so every instance moves at the same rate, and each Start resets it to 0.6.
	/// </summary>
	[System.NonSerialized]
	public static float speed;
	
	public GameObject Die;
	
	public GameObject WD;
	
	public bool dead;

public virtual IEnumerator OnTriggerEnter( Collider col  )
{
	if( col.gameObject.tag == "Player" )
	{
		dead = true;
		AMmanager2.instance.SoundPlay( 6 );
		GameObject WD = GameObject.Find( "WD" );
	    Destroy( WD );
		touchMenu.Work = false;
		Instantiate( Die, new Vector3( col.gameObject.transform.position.x, col.gameObject.transform.position.y + 0.3f, 0 ), Quaternion.Euler( 90, 180, 0 ) );  
		yield return new WaitForSeconds( 1 );
		AMmanager2.instance.SoundPlay( 12 );
		PoPUpLightOnOff.StartTime = 1.1f;
		PoPUpLightOnOff.OnOff = 2;
	}
}

public virtual void Update()
{
	if( WD != null )
	{
		this.transform.Translate( 0, -speed * Time.deltaTime, 0 );
	}
	
	if( dead )
	{
		// While dead stays true, Update starts a new Fail coroutine every frame, and each one sets
		// StageFail.Fail one second later.
		StartCoroutine(Fail());
	}
}

public virtual IEnumerator Fail()
{
	yield return new WaitForSeconds(1);
	StageFail.Fail = true;
}

public virtual void Start()
{
	speed = 0.6f;
	dead = false;
}

public virtual void Main()
{
}
}
