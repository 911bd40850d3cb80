using UnityEngine;

[System.Serializable]
public class Crain3 : MonoBehaviour {
	
	
	public float StartPoint;
	public float LastPoint;
	public bool Direction;
	public float speed;

public virtual void Start()
{
	StartPoint = this.transform.position.y;
}

public virtual void Update()
{
	float upY;
	Vector3 upPos;
	float downY;
	Vector3 downPos;
	if( Direction )
	{
		upY = this.transform.position.y + speed * Time.deltaTime;
		upPos = this.transform.position;
		upPos.y = upY;
		this.transform.position = upPos;
		if( this.transform.position.y >= StartPoint )
		{
			Direction = false;
		}
	}
	else
	{
		downY = this.transform.position.y - speed * Time.deltaTime;
		downPos = this.transform.position;
		downPos.y = downY;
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
