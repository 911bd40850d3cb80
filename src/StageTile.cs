/*
 * Runs the stage-select screen from the first touch. A raycast picks the touched object: Began
 * shows its pressed texture, Moved over StageSelect restores all normal textures, and Ended loads
 * a scene. Three rows of up to 20 stages load build indices i+2, i+22 and i+42. Three special
 * stages need 50, 100 and 150 total stars, and otherwise open the notice NS. Whether the notice is
 * open is kept across visits as StarPoP. The back button sets MainBack, which LateUpdate turns
 * into loading Main.
 */
using System;
using UnityEngine;

[Serializable]
public class StageTile : MonoBehaviour
{
	public int StageCount;

	public GameObject[] Stage;

	public GameObject[] Stage2;

	public GameObject[] Stage3;

	public GameObject BackBtn;

	public GameObject StageSelect;

	public Texture Began;

	public Texture[] TileColor;

	public Texture[] NSColor;

	public Texture BackBtn_Press;

	public Texture BackBtn_Ori;

	public GameObject[] SS;

	public Texture[] SSColor;

	public GameObject[] LoadObject;

	public GameObject NS;

	public GUIText StarText;

	public GUITexture LoadingTexture;

	public bool MainBack;

	public bool Check;

	public int TotalStarCnt;

	public int SuperIntro;

	public int BatIntro;

	public int SpiderIntro;

	public GameObject[] TextOff;

	public int StarPoP;

	public virtual void Start()
	{
		this.TotalStarCnt = PlayerPrefs.GetInt("TotalStar");
		// A SUPER, BATMAN or SPIDER value of 1 or more sends that special button straight to its
		// stage instead of its intro.
		this.SuperIntro = PlayerPrefs.GetInt("SUPER");
		this.BatIntro = PlayerPrefs.GetInt("BATMAN");
		this.SpiderIntro = PlayerPrefs.GetInt("SPIDER");
		this.StarPoP = PlayerPrefs.GetInt("StarPoP");
		this.LoadObject[0].renderer.enabled = false;
		this.LoadObject[1].renderer.enabled = false;
		// StarPoP 1 to 3 reopens the notice for special stage 0 to 2. Any other value shows no
		// notice.
		if (this.StarPoP >= 1 && this.StarPoP <= 3)
		{
			this.ShowNotice(this.StarPoP - 1);
		}
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit raycastHit = default(RaycastHit);
			if (Physics.Raycast(ray, out raycastHit, 100f))
			{
				GameObject hitObject = raycastHit.collider.gameObject;
				// Back-button and NS handling sit inside this loop, so they run once per stage
				// index, and never when StageCount is 0.
				for (int i = 0; i < this.StageCount; i++)
				{
					if (touch.phase == TouchPhase.Began)
					{
						if (hitObject == this.Stage[i] || hitObject == this.Stage2[i] || hitObject == this.Stage3[i])
						{
							AMmanager.instance.SoundPlay(11);
							this.ApplyTexture(this.Stage[i], this.Began);
							this.ApplyTexture(this.Stage2[i], this.Began);
							this.ApplyTexture(this.Stage3[i], this.Began);
							this.Check = true;
						}
						if (hitObject == this.BackBtn)
						{
							AMmanager.instance.SoundPlay(11);
							this.ApplyTexture(this.BackBtn, this.BackBtn_Press);
							this.Check = true;
						}
					}
					// Dragging onto the background cancels highlights. Even SSColor entries are
					// the special buttons' normal textures and odd entries are their pressed
					// textures.
					if (touch.phase == TouchPhase.Moved && hitObject == this.StageSelect)
					{
						if (i < 20)
						{
							this.ApplyTexture(this.Stage[i], this.TileColor[0]);
							this.ApplyTexture(this.Stage2[i], this.TileColor[1]);
							this.ApplyTexture(this.Stage3[i], this.TileColor[2]);
						}
						this.ApplyTexture(this.SS[0], this.SSColor[0]);
						this.ApplyTexture(this.SS[1], this.SSColor[2]);
						this.ApplyTexture(this.SS[2], this.SSColor[4]);
						this.ApplyTexture(this.BackBtn, this.BackBtn_Ori);
						this.Check = false;
					}
					if (touch.phase == TouchPhase.Ended)
					{
						// Example: releasing on column 3 of row one loads build index 5
						// asynchronously while the row 0 loading overlay shows.
						if (hitObject == this.Stage[i] && i < 20)
						{
							this.ApplyTexture(this.Stage[i], this.TileColor[0]);
							Application.LoadLevelAsync(i + 2);
							this.ShowLoading(0);
						}
						if (hitObject == this.Stage2[i] && i < 20)
						{
							this.ApplyTexture(this.Stage2[i], this.TileColor[1]);
							Application.LoadLevelAsync(i + 22);
							this.ShowLoading(1);
						}
						if (hitObject == this.Stage3[i] && i < 20)
						{
							this.ApplyTexture(this.Stage3[i], this.TileColor[2]);
							Application.LoadLevelAsync(i + 42);
							this.ShowLoading(2);
						}
						if (hitObject == this.BackBtn)
						{
							this.ApplyTexture(this.BackBtn, this.BackBtn_Ori);
							this.MainBack = true;
						}
						// Tapping the notice hides it and disables its collider so later raycasts
						// miss it. Setting StarPoP to 0 keeps it closed on the next visit.
						if (hitObject == this.NS)
						{
							this.NS.renderer.enabled = false;
							this.NS.collider.enabled = false;
							this.StarPoP = 0;
						}
					}
				}
				if (touch.phase == TouchPhase.Began)
				{
					if (hitObject == this.SS[0])
					{
						this.ApplyTexture(this.SS[0], this.SSColor[1]);
					}
					if (hitObject == this.SS[1])
					{
						this.ApplyTexture(this.SS[1], this.SSColor[3]);
					}
					if (hitObject == this.SS[2])
					{
						this.ApplyTexture(this.SS[2], this.SSColor[5]);
					}
				}
				if (touch.phase == TouchPhase.Ended)
				{
					// Stars are compared with TotalStarCnt as it was read in Start, so stars
					// earned after the scene loaded are not counted.
					this.OpenSpecialStage(hitObject, 0, 50, this.SuperIntro, "SpecialSuper", "SuperIntro");
					this.OpenSpecialStage(hitObject, 1, 100, this.BatIntro, "SpecialBatMan", "BatIntro");
					this.OpenSpecialStage(hitObject, 2, 150, this.SpiderIntro, "SpecialSpider", "SpiderIntro");
				}
			}
		}
	}

	/// <summary>
	/// Example: index 1 with 120 stars meets the 100 requirement. A BatIntro of 0 then loads the
	/// BatIntro scene, 1 loads SpecialBatMan, and a negative value loads nothing.
	/// </summary>
	private void OpenSpecialStage(GameObject hitObject, int index, int requiredStars, int introSeen, string stageLevel, string introLevel)
	{
		if (hitObject == this.SS[index])
		{
			if (this.TotalStarCnt < requiredStars)
			{
				this.ShowNotice(index);
			}
			if (this.TotalStarCnt >= requiredStars)
			{
				if (introSeen >= 1)
				{
					this.ShowLoading(index);
					Application.LoadLevelAsync(stageLevel);
				}
				if (introSeen == 0)
				{
					this.ShowLoading(index);
					Application.LoadLevelAsync(introLevel);
				}
			}
		}
	}

	private void ShowNotice(int index)
	{
		this.ApplyTexture(this.NS, this.NSColor[index]);
		this.NS.renderer.enabled = true;
		this.NS.collider.enabled = true;
	}

	private void ShowLoading(int textIndex)
	{
		this.LoadObject[0].renderer.enabled = true;
		this.LoadObject[1].renderer.enabled = true;
		this.StarText.enabled = false;
		this.TextOff[textIndex].renderer.enabled = false;
	}

	/// <summary>
	/// renderer.material gives each renderer its own material instance, so tiles that share a
	/// material change independently.
	/// </summary>
	private void ApplyTexture(GameObject target, Texture texture)
	{
		target.renderer.material.mainTexture = texture;
		target.renderer.material.SetTexture("_MainTex", texture);
	}

	public virtual void LateUpdate()
	{
		if (this.MainBack)
		{
			Application.LoadLevel("Main");
		}
	}

	public virtual void Load()
	{
		GameObject Spot = GameObject.Find("Spot");
		base.renderer.enabled = true;
		Spot.renderer.enabled = true;
	}

	/// <summary>
	/// Saving StarPoP here carries a notice that is still open over to the next visit.
	/// </summary>
	public virtual void OnDestroy()
	{
		this.Began = null;
		this.TileColor[0] = null;
		this.TileColor[1] = null;
		this.TileColor[2] = null;
		this.NSColor[0] = null;
		this.NSColor[1] = null;
		this.NSColor[2] = null;
		this.BackBtn_Press = null;
		this.BackBtn_Ori = null;
		PlayerPrefs.SetInt("StarPoP", this.StarPoP);
	}
}
