/*
 * Scales this object's GUITexture once from an 800×480 design layout to the current screen, then
 * each frame reads the first touch and swaps textures from PRimg on the main button and the
 * promotion panel as a finger presses, slides or lifts. Lifting on the main button shows the
 * panel, lifting on the first panel option opens a web page, and lifting on the second hides the
 * panel again. PRimg must hold at least seven textures and PromoTextures at least three, because
 * those indices are used directly.
 */
using UnityEngine;

[System.Serializable]
public class xButton :MonoBehaviour
{
    public GUITexture MainButton;

    /// <summary>
    /// Panel elements. The first three are always shown and hidden together, so the array needs at
    /// least three entries.
    /// </summary>
    public GUITexture[] PromoTextures;

    
      /// <summary>
      /// Public loop counter shared by Update and OnDestroy. After a loop it holds that loop's
      /// bound, not a meaningful index.
      /// </summary>
      public int currentIndex;
    
    
    /// <summary>
    /// Textures chosen by fixed index: 0 and 1 are the main button's released and pressed looks, 3
    /// to 6 are applied to PromoTextures[0], and OnDestroy clears only entries 0 to 5.
    /// </summary>
    public Texture[] PRimg ;
    
    
        //原GUITexture 屬性：
    
        public int pixelX;
    
    public int pixelY ;
    
    public int pixelHeight ;
    
    public int pixelWidth ;
    
        public float WidthSize ;
    
    public float HeightSize ;
    
    /// <summary>
    /// Design resolution that the inset values are authored against. Start divides by these two
    /// values, so neither may be zero.
    /// </summary>
    private float DefaultWidth = 800;

    private float DefaultHeight = 480;
    
    public void Start ()
    {


            //原GUITexture 屬性：
                pixelX = (int)(this.guiTexture.pixelInset.x);
        
        pixelY = (int)(this.guiTexture.pixelInset.y);
        
        pixelHeight = (int)(this.guiTexture.pixelInset.height);
        
        pixelWidth = (int)(this.guiTexture.pixelInset.width); 
       
        //計算裝置螢幕畫面與開發比較的比例 : 
        WidthSize = Screen.width / DefaultWidth;

                    HeightSize = Screen.height / DefaultHeight;
                
        //將開發原本的GUITexture大小等比例轉換至新的裝置上 : 
        this.guiTexture.pixelInset = new Rect(pixelX * WidthSize, pixelY * HeightSize, pixelWidth * WidthSize, pixelHeight * HeightSize);
        
    }
    
    // Update is called once per frame
    public void Update ()
    {
        
       // Only the first touch is read; any other fingers are ignored.
       if(Input.touchCount > 0){
             var touch = Input.GetTouch(0);
             
             
             if(Input.GetTouch(0).phase == TouchPhase.Began){
                // The hit tests run in order and only the first match changes a texture.
                if(MainButton.HitTest(touch.position)){
                    MainButton.texture= PRimg[1] ;        // 気變更按鈕圖片為按下時
                }else if(PromoTextures[0].HitTest(touch.position)){
                    PromoTextures[0].texture = PRimg[4] ;         // 気變更按鈕圖片為按下時
                }else if(PromoTextures[1].HitTest(touch.position)){
                    PromoTextures[0].texture = PRimg[6] ;        // 気變更按鈕圖片為按下時
                } 
            } //
            else if(Input.GetTouch(0).phase == TouchPhase.Moved){
                if(!MainButton.HitTest(touch.position)){   // 気如果提早鬆開手指
                    MainButton.texture = PRimg[0] ;        // 気變更按鈕圖片為未按下時
                }else if (!PromoTextures[0].HitTest(touch.position)){  //  気如果提早鬆開手指
                    PromoTextures[0].texture = PRimg[3] ;        // 気變更按鈕圖片為未按下時
                }else if (!PromoTextures[1].HitTest(touch.position)){  //  気如果提早鬆開手指
                    PromoTextures[0].texture = PRimg[5] ;        // 気變更按鈕圖片為未按下時
                }
            }//
            else if(Input.GetTouch(0).phase == TouchPhase.Ended)
            {
               if(MainButton.HitTest(touch.position)){   // 気點擊畫面滿足返回按鈕，且為Ended狀態。
                    // Enables the first three panel elements, making the promotion panel visible.
                    for(currentIndex = 0; currentIndex <3; currentIndex++){
                       PromoTextures[currentIndex].enabled = true ;        // 気將設定視窗按鈕貼上
                    }
                    MainButton.texture = PRimg[0] ;        // 気將主按鈕回復
                }else if(PromoTextures[0].enabled && PromoTextures[0].HitTest(touch.position)){    // 気點擊畫面滿足選項按鈕，且為Ended狀態。
                   Application.OpenURL("http://promo.example/");
                   PromoTextures[0].texture = PRimg[3];            // 気變更按鈕圖片為未按下時
                }else if(PromoTextures[1].HitTest(touch.position)){   // 気點擊畫面滿足BUy按鈕，且為Ended狀態。
                    for(currentIndex = 0; currentIndex <3; currentIndex++){
                       PromoTextures[currentIndex].enabled = false ;        // 気將選項視窗按鈕隱藏
                    }
                    PromoTextures[0].texture = PRimg[5];       // 気變更按鈕圖片為未按下時
               } // 
            }          
            
        
       } 
    
    // Keyboard shortcut that shows the panel without touch input.
    if(Input.GetKeyUp("l")){   // 例用來Debug
    
        for(currentIndex = 0; currentIndex <3; currentIndex++){
            PromoTextures[currentIndex].enabled = true ;        // 専將設定視窗按鈕貼上
        }
    
    }
      
    }
    
    public void OnDestroy(){
        
        // Clears the first six PRimg references; index 6 keeps its reference.
        for(currentIndex = 0; currentIndex <6; currentIndex++){
            PRimg[currentIndex]= null;        
            
        }
    
    }
     
}
