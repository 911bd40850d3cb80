/*
 * Logs a fixed console message whenever a touch begins inside JumpBtn's GUITexture.
 */
using UnityEngine;
[System.Serializable]
public class Tesest : MonoBehaviour {
    public GUITexture JumpBtn;

    public virtual void Update() {
        int fingerCount = Input.touchCount;

        // Every finger is checked, but only the Began phase counts, so a held touch logs once.
        for (int n = 0; n < fingerCount; n++)    {
            Touch touch = Input.GetTouch(n);
            if (touch.phase == TouchPhase.Began) {
               if (JumpBtn.HitTest (touch.position)){

                  print ("나 점프 버튼 눌림");
               }
               
           }     
        }
        
    }
    public virtual void Main() {
    }
}
