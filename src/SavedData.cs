/*
 * Builds the stage map from saved progress. For each of the first OPEN stages, it removes the next
 * stage's lock object and shows that stage's saved star texture. It then sums the saved Star
 * values, stores the total as TotalStar and shows it in TotalStarText.
 */
using System;
using UnityEngine;

[Serializable]
public class SavedData : MonoBehaviour
{
	public GameObject[] LockedStage;

	public GameObject[] MarkStar;

	public int cnt;

	public int Unlock;

	public int TotalStar;

	public GUIText TotalStarText;

	public string str;

	public Texture[] StarTexture;

	public int StageOpen;

	public int SuperStageClear;

	public virtual void Start()
	{
		this.Unlock = PlayerPrefs.GetInt("OPEN");
		for (int i = 0; i < this.Unlock; i++)
		{
			// The lock index is offset by one: OPEN = 2 removes locks 1 and 2 and keeps lock 0.
			// The saved star count indexes StarTexture directly.
			UnityEngine.Object.Destroy(this.LockedStage[i + 1]);
			this.MarkStar[i].renderer.material.mainTexture = this.StarTexture[PlayerPrefs.GetInt("Star" + i)];
			this.MarkStar[i].renderer.material.SetTexture("_MainTex", this.StarTexture[PlayerPrefs.GetInt("Star" + i)]);
		}
		for (int j = 0; j < this.Unlock; j++)
		{
			MonoBehaviour.print(PlayerPrefs.GetInt("Star" + j));
			this.TotalStar += PlayerPrefs.GetInt("Star" + j);
			PlayerPrefs.SetInt("TotalStar", this.TotalStar);
		}
		MonoBehaviour.print(this.TotalStar);
		this.str = this.TotalStar.ToString();
		this.TotalStarText.text = this.str;
		MonoBehaviour.print(this.Unlock);
	}

	public virtual void OnDestroy()
	{
		for (int i = 0; i < 4; i++)
		{
			this.StarTexture[i] = null;
		}
	}
}
