/*
 * Shows the loaded level index minus one as this GUIText, so level 5 reads "4".
 */
using System;
using UnityEngine;

[Serializable]
public class StageNText:MonoBehaviour{
	public string str;
	public int cnt;
	
	void Start () {
		cnt = Application.loadedLevel-1;
		
		str = "" + cnt;
		
		this.guiText.text = str;
	}
}
