/*
 * Swaps the GUITexture's image to click when the mouse enters and to clicked when it leaves, and
 * logs a line when pressed.
 */
using UnityEngine;

[System.Serializable]
public class touchBtn : MonoBehaviour {
    
	public Texture2D click;
    public Texture2D clicked;
    public void OnMouseEnter()
    {
        this.guiTexture.texture = click;
    }

    public void OnMouseExit()
    {
        this.guiTexture.texture = clicked;
    }

    public void OnMouseDown()
    {
        Debug.Log("clicked");
    }

    public void Update()
    { }
}
