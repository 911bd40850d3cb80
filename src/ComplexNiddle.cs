/*
 * Raises this object at speed units per second while WD's x lies strictly between StartPoint and
 * FinalPonit. Outside that range, it snaps back to the y it had at Start.
 */
using UnityEngine;

[System.Serializable]
public class ComplexNiddle : MonoBehaviour {
	
	
	public float speed;
	public float StartPoint;
	public float FinalPonit;
	public float ResetPoint;
	public virtual void Start()
	{
		ResetPoint = this.transform.position.y;
		}
	
	public virtual void Update()
	{
		Vector3 risingPos;
		Vector3 resetPos;
		Vector3 startPos;
		GameObject WD = GameObject.Find( "WD" );
		if( WD != null )
		{
			// With StartPoint 3 and FinalPonit 10, WD at x 5 makes it rise, while x 2 or x 12
			// resets it to ResetPoint. Once WD is gone, it stays where it is.
			if( !(WD.transform.position.x <= StartPoint) )
			{
				if( !(WD.transform.position.x >= FinalPonit) )
				{
					risingPos = this.transform.position;
					risingPos.y += speed * Time.deltaTime;
					this.transform.position = risingPos;
				}
				else
				{
					resetPos = this.transform.position;
					resetPos.y = ResetPoint;
					this.transform.position = resetPos;
				}
			}
			else
			{
				startPos = this.transform.position;
				startPos.y = ResetPoint;
				this.transform.position = startPos;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
