/*
 * Tank-style control: the horizontal axis turns by rotateSpeed per frame, the vertical axis drives
 * forward, and Jump spawns bullet at "respwan".
 */
using UnityEngine;

public class Test : MonoBehaviour {
public float speed;
public float rotateSpeed;
public GameObject bullet ;


void Update () {
			
   CharacterController controller = GetComponent<CharacterController>(); 

  transform.Rotate(0, Input.GetAxis("Horizontal") * rotateSpeed, 0);
  Vector3 forward = transform.TransformDirection(Vector3.forward);
  float curSpeed = speed * Input.GetAxis("Vertical");
  // SimpleMove takes units per second and applies gravity itself.
  controller.SimpleMove(forward * curSpeed);  


  if (Input.GetButtonDown("Jump"))
  {
   GameObject fd=(GameObject)Instantiate(bullet,GameObject.Find("respwan").transform.position,Quaternion.identity);
   }
     }
}
