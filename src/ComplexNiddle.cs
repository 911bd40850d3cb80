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
		float risingY;
		Vector3 risingPos;
		float resetY;
		Vector3 resetPos;
		float startY;
		Vector3 startPos;
		GameObject dest = GameObject.Find( "WD" );
		if( dest != null )
		{
			if( !(dest.transform.position.x <= StartPoint) )
			{
				if( !(dest.transform.position.x >= FinalPonit) )
				{
					risingY = this.transform.position.y + speed * Time.deltaTime;
					risingPos = this.transform.position;
					risingPos.y = risingY;
					this.transform.position = risingPos;
				}
				else
				{
					resetY = ResetPoint;
					resetPos = this.transform.position;
					resetPos.y = resetY;
					this.transform.position = resetPos;
				}
			}
			else
			{
				startY = ResetPoint;
				startPos = this.transform.position;
				startPos.y = startY;
				this.transform.position = startPos;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
