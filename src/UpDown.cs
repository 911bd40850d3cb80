/*
 * Moves the object back and forth vertically between its start height and PlusMinus above it, at
 * speed units per second. Moving acts as the direction flag: true climbs, false descends.
 */
using UnityEngine;

[System.Serializable]
public class UpDown : MonoBehaviour 
{
    public bool Moving = true;
    public float lastY;
    public float speed;
    public float PlusMinus;
    
    public void Start()
    {
        lastY = transform.position.y;
        Moving = true;
    }
    
    public void Update ()
	{
        if (Moving)
        {
            Vector3 pos = transform.position;
            pos.y = transform.position.y+ speed * Time.deltaTime;
            transform.position = pos;
            // There is no clamp, so it can pass a bound by one step: with speed 2 at 60 fps, about
            // 0.033 units.
            if (transform.position.y > lastY + PlusMinus ) 
            Moving = false;            
        }
        else
        {
            Vector3 pos = transform.position;
            pos.y = transform.position.y - speed * Time.deltaTime;
            transform.position = pos;
            if (transform.position.y < lastY) 
            Moving = true;            
        }
    
	}
}
