/*
 * Hides this renderer while the shared static Off is true, but only when Case is 0; otherwise the
 * renderer stays visible.
 */
using UnityEngine;

public class RenderOff : MonoBehaviour {
	public static bool Off;
	public int Case;
	
	public void Start() {
		Off=false;
	}

    public void Update() {
        if(Off == true){
        	if(Case==0){
        		gameObject.renderer.enabled = false;
 			}
		}
		
		else if(Off == false){
			gameObject.renderer.enabled = true;
			
		}
		
    }
}
