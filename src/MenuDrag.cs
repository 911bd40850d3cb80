/*
 * Runs a chapter menu driven by horizontal swipes. Lifting the finger more than 10 pixels left of
 * where it touched down advances Chapter, and more than 10 pixels right goes back; either one
 * plays sound 9. Each frame the object eases toward FirstX minus 5 units per chapter, and only the
 * matching StageSpot renderer is shown. Chapter starts from the saved MenuChapter value and is
 * clamped to 0..4 at the end of every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuDrag : MonoBehaviour
{
	public GameObject[] StageSpot;

	public GameObject ComingSoon;

	public float TouchStartX;

	public float TouchEndX;

	public float TouchDeltaX;

	public int Chapter;

	public float FirstX;

	public float SecondX;

	public float moveFloat;

	[NonSerialized]
	public static bool Move;

	public string str;

	public int cnt;

	public virtual void Start()
	{
		this.FirstX = base.transform.position.x;
		this.Chapter = PlayerPrefs.GetInt("MenuChapter");
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			// Only the first touch is read: Began records the start x and Ended compares against
			// it, so one swipe changes Chapter by at most one.
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				this.TouchDeltaX = 0f;
				this.TouchStartX = touch.position.x;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				this.TouchEndX = touch.position.x;
				// Example: a start of 300 and an end of 250 give a delta of -50, so Chapter goes
				// up. Swipes within 10 pixels either way change nothing.
				this.TouchDeltaX = this.TouchEndX - this.TouchStartX;
				if (this.TouchDeltaX < -10f)
				{
					this.Chapter++;
					AMmanager.instance.SoundPlay(9);
				}
				if (this.TouchDeltaX > 10f)
				{
					this.Chapter--;
					AMmanager.instance.SoundPlay(9);
				}
			}
		}
		// A value such as 5 or -1 matches no branch, so nothing moves for that frame until the
		// clamp below corrects Chapter.
		if (this.Chapter == 0)
		{
			Vector3 position = base.transform.position;
			// moveFloat is the fraction of the remaining gap closed each frame. 0.1 closes a
			// tenth, 1 snaps at once, and 0 never moves.
			position.x = Mathf.Lerp(base.transform.position.x, this.FirstX, this.moveFloat);
			base.transform.position = position;
			this.StageSpot[0].renderer.enabled = true;
			this.StageSpot[1].renderer.enabled = false;
			this.StageSpot[2].renderer.enabled = false;
			this.StageSpot[3].renderer.enabled = false;
			this.StageSpot[4].renderer.enabled = false;
		}
		if (this.Chapter == 1)
		{
			Vector3 position = base.transform.position;
			position.x = Mathf.Lerp(base.transform.position.x, this.FirstX - 5f, this.moveFloat);
			base.transform.position = position;
			this.StageSpot[0].renderer.enabled = false;
			this.StageSpot[1].renderer.enabled = true;
			this.StageSpot[2].renderer.enabled = false;
			this.StageSpot[3].renderer.enabled = false;
			this.StageSpot[4].renderer.enabled = false;
		}
		if (this.Chapter == 2)
		{
			Vector3 position = base.transform.position;
			position.x = Mathf.Lerp(base.transform.position.x, this.FirstX - 10f, this.moveFloat);
			base.transform.position = position;
			this.StageSpot[0].renderer.enabled = false;
			this.StageSpot[1].renderer.enabled = false;
			this.StageSpot[2].renderer.enabled = true;
			this.StageSpot[3].renderer.enabled = false;
			this.StageSpot[4].renderer.enabled = false;
			// ComingSoon is hidden at chapter 2 and shown at chapter 3. Chapters 0, 1 and 4 leave
			// it as it was.
			this.ComingSoon.renderer.enabled = false;
		}
		if (this.Chapter == 3)
		{
			Vector3 position = base.transform.position;
			position.x = Mathf.Lerp(base.transform.position.x, this.FirstX - 15f, this.moveFloat);
			base.transform.position = position;
			this.StageSpot[0].renderer.enabled = false;
			this.StageSpot[1].renderer.enabled = false;
			this.StageSpot[2].renderer.enabled = false;
			this.StageSpot[3].renderer.enabled = true;
			this.StageSpot[4].renderer.enabled = false;
			this.ComingSoon.renderer.enabled = true;
		}
		if (this.Chapter == 4)
		{
			Vector3 position = base.transform.position;
			position.x = Mathf.Lerp(base.transform.position.x, this.FirstX - 20f, this.moveFloat);
			base.transform.position = position;
			this.StageSpot[0].renderer.enabled = false;
			this.StageSpot[1].renderer.enabled = false;
			this.StageSpot[2].renderer.enabled = false;
			this.StageSpot[3].renderer.enabled = false;
			this.StageSpot[4].renderer.enabled = true;
		}
		if (this.Chapter < 0)
		{
			this.Chapter = 0;
		}
		if (this.Chapter > 4)
		{
			this.Chapter = 4;
		}
	}
}
