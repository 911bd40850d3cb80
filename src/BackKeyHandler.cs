/*
 * On releasing Escape, loads scene 0 when cnt is 0, quits when cnt is 1, and does nothing for
 * other values.
 */
using UnityEngine;

public class BackKeyHandler : MonoBehaviour {
	public int cnt;
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if(cnt==0){
				Application.LoadLevel(0);
				}else if(cnt==1)
			Application.Quit ();
						}
	}
}
