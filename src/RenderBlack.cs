/*
 * Every frame copies matB or Block onto this object's material, depending on the shared static Off
 * that ColorSwitcher sets.
 */
using UnityEngine;

public class RenderBlack : MonoBehaviour {
	public static bool Off;
	public Material matB;
	public Material Block;

    public void Update() {
        if(Off == true){
	        gameObject.renderer.material.CopyPropertiesFromMaterial(matB);
		}
		
		else if(Off == false) {
			gameObject.renderer.material.CopyPropertiesFromMaterial(Block);
		}
    }
    
    public void Start() {
    	// Each instance's Start resets the shared flag to false.
    	Off = false;
    }
    
    public void OnDestroy(){
		matB=null;
		Block=null;
	}
}
