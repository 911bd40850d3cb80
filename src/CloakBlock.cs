/*
 * When a Player leaves this block while WD is more than alpha above it, DestroyBlock is destroyed
 * and NextBlock becomes visible and solid.
 */
using UnityEngine;

public class CloakBlock : MonoBehaviour {
	public GameObject DestroyBlock;
	public GameObject NextBlock;
	public int jumpCount;
	public bool cloak;
	public int cnt;
	public GameObject WD;
	public float alpha;

	void OnCollisionExit(Collision col) {
	if (col.gameObject.tag == "Player")
	if(WD.transform.position.y > transform.position.y + alpha){
					Destroy(DestroyBlock);
					NextBlock.renderer.enabled = true;
					NextBlock.collider.isTrigger = false;
					}
	}

	void Update () {
	}
}
