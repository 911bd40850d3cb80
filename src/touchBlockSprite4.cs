using UnityEngine;
using System.Collections;

[System.Serializable]
public class touchBlockSprite4 : MonoBehaviour 
{
    private Material _material;
    public int _framePerSec;
    private float _updateTime;
    private float _accumTimeAterUpdate;
    private int _currentFrame;
    private Vector2 _texOffset;
    int i=0;
    public static bool Moving;

    public void Start () {//Making a material obtain by getting the material from the object.
        _material = gameObject.renderer.material;
        _texOffset = _material.GetTextureOffset("_MainTex");		
        _updateTime = 1f/_framePerSec;
        Moving = false;
	}
	
	public void Update() 
    {
        if (Moving)
        {
            _accumTimeAterUpdate += Time.deltaTime;
            if (_accumTimeAterUpdate >= _updateTime&& i<3)
            {//We change a graphic when our accumulated time is bigger than time updating.
                _currentFrame = (_currentFrame + 1) % 4;//current frame is updated and wraps around after 4 frames.
                _texOffset.y = _currentFrame*0.25f;//Using the modifed value for changing the graphic of the material.
                _material.SetTextureOffset("_MainTex", _texOffset);
                _accumTimeAterUpdate = 0;//We reset the accumulated time;
                i++;
            }
            
            StartCoroutine(Next());
        }
	}
    
    IEnumerator Next()
    {   
        yield return new WaitForSeconds(0.2F);
        MoveBlocks4.Moving = true;
    }
}
