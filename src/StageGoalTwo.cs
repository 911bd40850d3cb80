/*
 * When the player enters the goal trigger, removes "WD", switches sound to clip 11 and starts the
 * popup light, leaving "OPEN" untouched; Update then enables StageClear every frame once GoalIn is
 * set. Start loads the "SPIDER" flag, promoting 1 to 2, and sets "MenuChapter" to 2, and OnDestroy
 * saves the flag.
 */
using UnityEngine;
using System;

[Serializable]
public class StageGoalTwo : MonoBehaviour
{
	public bool GoalIn;
	public int FirstTime;
	public int StageCount;
	public StageGoalTwo()
	{
	}
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			this.GoalIn = true;
			GameObject WD = GameObject.Find("WD");
			UnityEngine.Object.Destroy(WD);
			touchMenu.Work = false;
			AMmanager.instance.SoundStop();
			AMmanager2.instance.SoundPlay(11);
			PoPUpLightOnOff.OnOff = 1;
			PoPUpLightOnOff.StartTime = 1.8f;
		}
	}
	public virtual void Start()
	{
		this.FirstTime = PlayerPrefs.GetInt("SPIDER");
		PlayerPrefs.SetInt("MenuChapter", 2);
		if (this.FirstTime == 1)
		{
			this.FirstTime = 2;
		}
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
		PlayerPrefs.SetInt("SPIDER", this.FirstTime);
	}
}
