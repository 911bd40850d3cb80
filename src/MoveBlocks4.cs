/*
 * Lowers a block after a touch. A raycast hit on a MoveBlock4-tagged collider sets
 * touchBlockSprite4.Moving. That component animates its texture and, after 0.2 seconds, sets
 * MoveBlocks4.Moving. From then on this Update sinks the block at speed units per second down to
 * PlusMinus below its start height.
 */
using UnityEngine;

[System.Serializable]
public class MoveBlocks4 : MonoBehaviour 
{
    public float lastY;
    /// <summary>
    /// Static, set true by touchBlockSprite4's coroutine and shared by all instances.
    /// </summary>
    public static bool Moving;
    public float speed;
    public float PlusMinus;
    
    
    public void Update ()
    {
        // counts the amount of touches
        var count= Input.touchCount;
        for (var i = 0; i < count; i++)
        {
            var touch = Input.GetTouch(i);
            var ray = Camera.main.ScreenPointToRay(touch.position);
            var hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.collider.tag == "MoveBlock4")
                {
                    touchBlockSprite4.Moving = true;                    
                }
            }
        }
        if (Moving)
        {
            Vector3 pos = transform.position;
            pos.y = transform.position.y - speed * Time.deltaTime;
            transform.position = pos;
            // Clamp: with lastY 6 and PlusMinus 2 the block stops at exactly 4.
            if (transform.position.y < lastY - PlusMinus)
            {
                pos = transform.position;
                pos.y = lastY - PlusMinus;
                transform.position = pos;
            }
        }
    
	}
    
    public void Start()
    {
        lastY = transform.position.y;
        Moving = false;
    }
}
