/*
 * When the player enters the goal trigger, removes the "WD" object, switches sound to clip 11,
 * saves stage progress to "OPEN" and starts the popup light. Update then enables StageClear every
 * frame once GoalIn is set. Start loads "OPEN" and the "SUPER" flag, promotes a flag of 1 to 2 and
 * sets "MenuChapter" to 0, and OnDestroy writes the flag back.
 */
using UnityEngine;
using System;

[Serializable]
public class StageGoalThree : MonoBehaviour
{
	public bool GoalIn;
	public int FirstTime;
	public int StageCount;
	public StageGoalThree()
	{
	}
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			this.GoalIn = true;
			GameObject WD = GameObject.Find("WD");
			UnityEngine.Object.Destroy(WD);
			AMmanager.instance.SoundStop();
			AMmanager2.instance.SoundPlay(11);
			touchMenu.Work = false;
			// Only a progress value of 20 advances, to 21; any other value is saved unchanged.
			if (this.StageCount == 20)
			{
				this.StageCount++;
			}
			PlayerPrefs.SetInt("OPEN", this.StageCount);
			PoPUpLightOnOff.OnOff = 1;
			PoPUpLightOnOff.StartTime = 1.8f;
		}
	}
	public virtual void Start()
	{
		this.StageCount = PlayerPrefs.GetInt("OPEN");
		this.FirstTime = PlayerPrefs.GetInt("SUPER");
		if (this.FirstTime == 1)
		{
			this.FirstTime = 2;
		}
		PlayerPrefs.SetInt("MenuChapter", 0);
	}
	public virtual void Update()
	{
		GameObject SC = GameObject.Find("StageClear");
		if (this.GoalIn)
		{
			StageClear.Clear = true;
			((StageClear)SC.GetComponent(typeof(StageClear))).enabled = true;
			touchPlayer.hold = false;
			RabitCount.isPlay = true;
		}
	}
	public virtual void OnDestroy()
	{
		PlayerPrefs.SetInt("SUPER", this.FirstTime);
	}
}
