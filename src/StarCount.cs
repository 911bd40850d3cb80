/*
 * Reads this stage's saved best star count on load and counts stars collected this run in the
 * static remainStar. Each frame it passes that 0 to 3 value to the pop-up scripts. Once isPlay is
 * set true elsewhere, it saves the better of the old and new counts and shows the pop-ups.
 */
using UnityEngine;

public class StarCount : MonoBehaviour {
	static public bool isPlay = false;
	int i;
	int j;
	int k;
	public int currentStar;
	public int beforeStar;
	static public int countStar;
	static public int remainStar;
	public GUITexture PopText;
	public GUITexture PopStar;

	// Use this for initialization
	void Start () {
		// Scenes from build index 2 upward map to keys Star0 upward, so scene 5 reads Star3.
		// remainStar is reset so each load starts counting from zero.
		for(i=0; i<60; i++){
			if(Application.loadedLevel == i+2){
				beforeStar = PlayerPrefs.GetInt("Star"+i);
			}
		}
		isPlay = false;
		remainStar = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (isPlay==true) {
			for(i=0; i<60; i++){
				if(Application.loadedLevel == i+2){
					// Writes every frame while isPlay holds. It saves the higher of beforeStar and
					// currentStar, or 3 if the stored value is above 3. For example, a best of 1
					// and a current 2 saves 2.
					if(beforeStar <= 3){
						if(currentStar <= beforeStar){
							PlayerPrefs.SetInt("Star"+i, beforeStar);
						} else {
							PlayerPrefs.SetInt("Star"+i, currentStar);
						}
					} else {
						PlayerPrefs.SetInt("Star"+i, 3);
					}
				}
			}
			PopText.enabled = true;
			PopStar.enabled = true;
		}

		// Counts outside 0 to 3 leave the pop-up values as they were.
		if (remainStar == 0) {
			PopTextScript.Text = 0;
			PopStarScript.Star=0;
		}
		if (remainStar == 1) {
			PopTextScript.Text = 1;
			PopStarScript.Star=1;
		}
		if (remainStar == 2) {
			PopTextScript.Text = 2;
			PopStarScript.Star=2;
		}
		if (remainStar == 3) {
			PopTextScript.Text = 3;
			PopStarScript.Star=3;
		}
		// This is set after the save above, so the saved value is the previous frame's count.
		currentStar = remainStar;
	}
}
