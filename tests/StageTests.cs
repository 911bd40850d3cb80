using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StageTests
{
	// A finger held on the button for the given frames.
	static void Hold(GUIElement b, int frames)
	{
		for (int i = 0; i < frames; i++) Scene.Touch(Scene.At(b), TouchPhase.Stationary);
	}

	static void Keys(int frames, params string[] keys)
	{
		Input.SetKeys(keys);
		for (int i = 0; i < frames; i++) Engine.Frame();
	}

	// The clip the named sound bank played last.
	static string Played(string bank)
	{
		List<AudioClip> p = GameObject.Find(bank).audio.played;
		return p.Count == 0 ? null : p[p.Count - 1].name;
	}

	// A player variant WD with its rigidbody, animation and collider, and the on-screen buttons it has fields for.
	static T Variant<T>(float x = 0, string name = "WD") where T : MonoBehaviour
	{
		T p = Scene.Add<T>(name, x, 0, "Player");
		p.gameObject.AddComponent<Rigidbody>();
		p.gameObject.AddComponent<Animation>();
		p.gameObject.AddComponent<Collider>();
		string[] names = { "LeftBtn", "RightBtn", "DownBtn", "JumpBtn", "Joy" };
		float[] px = { 0, 100, 500, 650, 0 };
		for (int i = 0; i < names.Length; i++)
		{
			FieldInfo f = typeof(T).GetField(names[i]);
			if (f != null) f.SetValue(p, GameObject.Find(names[i]) != null ? GameObject.Find(names[i]).guiTexture : Scene.Button(names[i], px[i], i == 4 ? 120 : 0));
		}
		return p;
	}

	static GUITexture Btn(string name) { return GameObject.Find(name).guiTexture; }

	// An effect prefab: its own object kept out of play under an inactive holder, so only its clones run.
	static GameObject Effect()
	{
		GameObject fx = Scene.Obj("Effect");
		fx.AddComponent<Renderer>();
		fx.AddComponent<StarEffect>()._framePerSec = 10;
		GameObject holder = Scene.Obj("Prefabs");
		holder.SetActive(false);
		fx.transform.parent = holder.transform;
		return fx;
	}

	static GameObject[] Objs(int n, bool render)
	{
		GameObject[] objs = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			objs[i] = Scene.Obj("O" + i);
			if (render) objs[i].AddComponent<Renderer>().enabled = false;
			objs[i].AddComponent<Collider>().enabled = false;
		}
		return objs;
	}

	// The popup T with a button for each of its GUITexture fields and six textures.
	static T Popup<T>(string name) where T : MonoBehaviour
	{
		T p = Scene.Add<T>(name);
		int i = 0;
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (f.FieldType == typeof(GUITexture)) f.SetValue(p, Scene.Button(f.Name, 100 * i++, 300));
			if (f.FieldType == typeof(Texture[])) f.SetValue(p, new Texture[6]);
		}
		return p;
	}

	// The player dies in the zone: gone at once with the death effect dy below or above it, the stage failed after failAfter seconds.
	static void Die(MonoBehaviour zone, touchPlayer wd, float dy, float failAfter)
	{
		Engine.Frame();
		Scene.Trigger(zone.gameObject, wd.gameObject);
		Engine.Frame();
		Assert.True(GameObject.Find("WD") == null);
		Assert.Equal(dy, GameObject.Find("Effect(Clone)").transform.position.y, 3);
		Engine.Run(failAfter - 0.1f);
		Assert.False(StageFail.Fail);
		Engine.Run(0.2f);
		Assert.True(StageFail.Fail);
	}

	static touchPlayer Stage()
	{
		Scene.New();
		Scene.Sounds();
		touchPlayer wd = Scene.Player();
		Engine.Frame();
		return wd;
	}

	[Fact]
	public void PadRunsBothWaysAndCrouchRunsSlowly()
	{
		touchPlayer wd = Stage();
		AudioSource music = GameObject.Find("AMmanager").audio;
		Scene.Touch(Scene.At(wd.RightBtn), TouchPhase.Began);
		Assert.True(music.isPlaying);
		Assert.Equal("Move", music.clip.name);
		Hold(wd.RightBtn, 31);
		Assert.Equal(0.6f, wd.transform.position.x, 2);
		Assert.Equal(1f, wd.transform.forward.x, 3);
		Assert.Equal("run", wd.animation.playing);
		Scene.Touch(Scene.At(wd.RightBtn), TouchPhase.Ended);
		Assert.Equal(0, wd.runState);
		Assert.False(music.isPlaying);

		Hold(wd.LeftBtn, 31);
		Assert.Equal(1, wd.runState);
		Assert.Equal(0.02f, wd.transform.position.x, 2);
		Assert.Equal(-1f, wd.transform.forward.x, 3);
		Scene.Touch(Scene.At(wd.LeftBtn), TouchPhase.Ended);

		Scene.Touch(Scene.At(wd.DownBtn), TouchPhase.Began);
		Assert.Equal(1, wd.upDownState);
		Assert.Equal("sit", wd.animation.playing);
		float x = wd.transform.position.x;
		for (int i = 0; i < 60; i++)
		{
			Input.SetTouches(new Touch(Scene.At(wd.DownBtn), TouchPhase.Stationary), new Touch(Scene.At(wd.RightBtn), TouchPhase.Stationary));
			Engine.Frame();
		}
		Assert.Equal("sRun", wd.animation.playing);
		Assert.Equal(0.35f, wd.transform.position.x - x, 1);
		Scene.Touch(Scene.At(wd.DownBtn), TouchPhase.Ended);
		Assert.Equal(0, wd.upDownState);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PlayerPushesBoxSlowlyAndStopsAtWallUntilTurningAway()
	{
		touchPlayer wd = Stage();
		GameObject box = Scene.Obj("Box", 0.5f, 0, "box");
		Scene.Collide(wd.gameObject, box);
		Hold(wd.RightBtn, 2);
		Scene.Collide(wd.gameObject, box, "OnCollisionStay");
		Assert.Equal("push", wd.animation.playing);
		Assert.Equal(-0.3f / 60, box.transform.position.y, 4);
		float x = wd.transform.position.x;
		Hold(wd.RightBtn, 60);
		Assert.Equal(0.4f, wd.transform.position.x - x, 2);
		Assert.Equal("push", wd.animation.playing);
		Scene.Collide(wd.gameObject, box, "OnCollisionExit");

		GameObject wall = Scene.Obj("Wall", 1, 0, "wall");
		Scene.Collide(wd.gameObject, wall);
		x = wd.transform.position.x;
		Hold(wd.RightBtn, 30);
		Assert.Equal(x, wd.transform.position.x);
		Hold(wd.LeftBtn, 1);
		Scene.Collide(wd.gameObject, wall, "OnCollisionStay");
		Hold(wd.LeftBtn, 30);
		Assert.True(wd.transform.position.x < x - 0.5f);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void KeysMirrorThePadAndJumpButton()
	{
		touchPlayer wd = Stage();
		Keys(31, "right");
		Assert.Equal("Move", GameObject.Find("AMmanager").audio.clip.name);
		Assert.Equal(0.6f, wd.transform.position.x, 2);
		Keys(31, "left");
		Assert.Equal(1, wd.runState);
		Assert.Equal(0.02f, wd.transform.position.x, 2);
		Keys(1);
		Assert.Equal(0, wd.runState);
		Assert.False(GameObject.Find("AMmanager").audio.isPlaying);

		Keys(1, "space");
		Assert.Equal(1, wd.jumpCount);
		Assert.Equal(2.8f, wd.rigidbody.velocity.y, 3);
		Assert.Equal("Jump", Played("AMmanager"));
		Keys(1);
		Keys(1, "space");
		Assert.Equal(2, wd.jumpCount);
		Assert.Equal("djump", wd.animation.playing);
		Keys(1);
		Keys(1, "space");
		Assert.Equal(2, wd.jumpCount);
		Scene.Collide(wd.gameObject, Scene.Obj("Ground", 0, -1, "ground"));
		Assert.Equal(0, wd.jumpCount);

		Keys(1, "q");
		Assert.Equal(1, wd.upDownState);
		Assert.Equal("sit", wd.animation.playing);
		Keys(1);
		Assert.Equal(0, wd.upDownState);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GravityIsNineThenSixAfterGravityDelayAndHoldFreezesTheButtons()
	{
		touchPlayer wd = Stage();
		Scene.Add<GravityDelay>("GravityDelay");
		Engine.Run(0.9f);
		Assert.Equal(-9f, Physics.gravity.y);
		Engine.Run(0.2f);
		Assert.Equal(-6f, Physics.gravity.y);

		touchPlayer.hold = false;
		Scene.Tap(wd.JumpBtn);
		Scene.Tap(wd.DownBtn);
		Assert.Equal(0, wd.jumpCount);
		Assert.Equal(0, wd.upDownState);
		Assert.Equal(0f, wd.rigidbody.velocity.y);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PlayerControllerRunsRightUnlessLeftIsHeldAndPlayerController2RunsBothWays()
	{
		Scene.New();
		Scene.Sounds();
		PlayerController pc = Variant<PlayerController>();
		Engine.Run(0.5f);
		Assert.Equal(0.6f, pc.transform.position.x, 1);
		Hold(Btn("LeftBtn"), 31);
		Assert.Equal(0.0f, pc.transform.position.x, 1);
		Scene.Touch(Scene.At(Btn("LeftBtn")), TouchPhase.Ended);
		Engine.Run(0.5f);
		Assert.Equal(0.6f, pc.transform.position.x, 1);
		Assert.Equal(2, pc.runState);

		Scene.New();
		Scene.Sounds();
		PlayerController2 pc2 = Variant<PlayerController2>();
		Engine.Frame();
		Hold(Btn("RightBtn"), 31);
		Assert.Equal(0.6f, pc2.transform.position.x, 2);
		Hold(Btn("LeftBtn"), 31);
		Assert.Equal(0.02f, pc2.transform.position.x, 2);
		Assert.Equal(-1f, pc2.transform.forward.x, 3);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void UnlimitJumpJumpsPastTwoAndKeepsRunningWhileASecondFingerTaps()
	{
		Scene.New();
		Scene.Sounds();
		UnlimitJump uj = Variant<UnlimitJump>();
		Engine.Frame();
		for (int i = 1; i <= 3; i++)
		{
			uj.rigidbody.velocity = Vector3.zero;
			Scene.Tap(Btn("JumpBtn"));
			Assert.Equal(i, uj.jumpCount);
			Assert.Equal(2.8f, uj.rigidbody.velocity.y, 3);
		}
		Assert.Equal(-9f, Physics.gravity.y);

		Hold(Btn("RightBtn"), 2);
		Input.SetTouches(new Touch(Scene.At(Btn("RightBtn")), TouchPhase.Stationary), new Touch(Scene.At(Btn("JumpBtn")), TouchPhase.Began));
		Engine.Frame();
		Assert.Equal(2, uj.runState);
		Assert.Equal(4, uj.jumpCount);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void OneSideRunsTurnsAtTheEdgeAndSpringsTheSpring()
	{
		Scene.New();
		Scene.Sounds();
		OneSide os = Variant<OneSide>(4.3f);
		os.speed = 1.2f;
		aniSpring spring = Scene.Add<aniSpring>("Spring");
		spring.gameObject.AddComponent<Renderer>().sharedMaterial = new Material();
		spring._framePerSec = 10;
		Engine.Run(0.2f);
		Assert.False(os.Turn);
		Assert.True(aniSpring.IsAnimating);
		Engine.Run(0.25f);
		Assert.NotEqual(0f, spring.renderer.sharedMaterial.GetTextureOffset("_MainTex").y);
		Assert.Equal(-1f, os.transform.forward.x, 3);
		float x = os.transform.position.x;
		Engine.Run(1f);
		Assert.False(aniSpring.IsAnimating);
		Assert.Equal(x - 1.2f, os.transform.position.x, 1);
		Assert.Equal("run", os.animation.playing);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GravityPlayerWalksUnderFiveAndJumpGravityFlipsOnDoubleJump()
	{
		Scene.New();
		GravityPlayer gp = Variant<GravityPlayer>();
		Engine.Frame();
		Hold(Btn("RightBtn"), 31);
		Assert.Equal(-5f, Physics.gravity.y);
		Assert.Equal(0.6f, gp.transform.position.x, 2);

		Scene.New();
		Scene.Sounds();
		JumpGravity jg = Variant<JumpGravity>();
		Engine.Frame();
		Scene.Tap(Btn("JumpBtn"));
		Assert.Equal(-9f, Physics.gravity.y);
		Scene.Tap(Btn("JumpBtn"));
		Assert.Equal("djump", jg.animation.playing);
		Engine.Run(1f);
		Assert.Equal(9f, Physics.gravity.y);
		Assert.Equal(-1f, jg.transform.up.y, 2);
		Scene.Collide(jg.gameObject, Scene.Obj("Ceiling", 0, 1, "ground"));
		Scene.Tap(Btn("JumpBtn"));
		Scene.Tap(Btn("JumpBtn"));
		Engine.Run(1f);
		Assert.Equal(-9f, Physics.gravity.y);
		Assert.Equal(1f, jg.transform.up.y, 2);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GravityPointsTurnReverseGravityAndItsFacing()
	{
		Scene.New();
		Scene.Sounds();
		ReverseGravity rg = Variant<ReverseGravity>();
		GravityUpPoint up = Scene.Add<GravityUpPoint>("Up");
		up.speed = 9;
		GravityDownPoint down = Scene.Add<GravityDownPoint>("Down");
		down.speed = -9;
		GravityLeftPoint left = Scene.Add<GravityLeftPoint>("Left");
		GravityRightPoint right = Scene.Add<GravityRightPoint>("Right");
		Engine.Frame();
		Assert.Equal(new Vector3(0, -9, 0), Physics.gravity);

		Scene.Trigger(up.gameObject, rg.gameObject);
		Engine.Run(0.6f);
		Assert.Equal(new Vector3(0, 9, 0), Physics.gravity);
		Assert.Equal(-1f, rg.transform.up.y, 3);
		Hold(Btn("RightBtn"), 2);
		Assert.Equal(1f, rg.transform.forward.x, 3);
		Assert.Equal(-1f, rg.transform.up.y, 3);
		Scene.Touch(Scene.At(Btn("RightBtn")), TouchPhase.Ended);

		Scene.Trigger(right.gameObject, rg.gameObject);
		Engine.Run(0.9f);
		Assert.Equal(new Vector3(2, 0, 0), Physics.gravity);
		Assert.Equal(-1f, rg.transform.up.x, 3);
		Scene.Trigger(left.gameObject, rg.gameObject);
		Engine.Run(0.7f);
		Assert.Equal(new Vector3(-2, 0, 0), Physics.gravity);
		Assert.Equal(1f, rg.transform.up.x, 3);

		Scene.Trigger(down.gameObject, rg.gameObject);
		Engine.Run(0.6f);
		Assert.Equal(-9f, Physics.gravity.y);
		Assert.Equal(1f, rg.transform.up.y, 3);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CamSwitchHandsControlToTheSecondCharacterAndItsCameraAndBack()
	{
		touchPlayer wd = Stage();
		GoalMoving gm = Variant<GoalMoving>(2, "GOAL");
		gm.tag = "Finish";
		gm.enabled = false;
		Camera sub = Scene.Add<Camera>("SubCam");
		SubCamWork work = sub.gameObject.AddComponent<SubCamWork>();
		work.CamSpeed = 1;
		work.MinX = -10;
		work.MaxX = 10;
		work.MinY = 10;
		work.MaxY = -10;
		Scene.Add<JumpCountReset>("Reset").JumpBtn = wd.JumpBtn;
		CamSwitch cs = Scene.Add<CamSwitch>("Switch");
		cs.SubCam = sub;
		cs.BlankW = Objs(2, true);
		cs.BlackF = Objs(2, true);
		Engine.Frame();
		Scene.Trigger(cs.gameObject, wd.gameObject);
		Assert.True(wd.enabled);

		Scene.Tap(wd.JumpBtn);
		Scene.Trigger(cs.gameObject, wd.gameObject);
		Assert.False(wd.enabled);
		Assert.Equal(2f, sub.depth);
		Assert.True(cs.BlackF[1].renderer.enabled);
		Assert.Equal("switch", Played("AMmanager2"));
		CamSwitch.Jump = 0;
		Scene.Tap(wd.JumpBtn);
		Assert.Equal(1, CamSwitch.Jump);
		Engine.Run(1f);
		Assert.True(gm.enabled);
		float x = wd.transform.position.x;
		Hold(wd.RightBtn, 30);
		Assert.Equal(2.58f, gm.transform.position.x, 2);
		Assert.Equal(gm.transform.position.x, sub.transform.position.x, 3);
		Assert.Equal(x, wd.transform.position.x);

		Scene.Tap(wd.JumpBtn);
		Scene.Trigger(cs.gameObject, gm.gameObject);
		Assert.False(gm.enabled);
		Assert.Equal(-1f, sub.depth);
		Engine.Run(1f);
		Assert.True(wd.enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TouchDragCarriesThePlayerAndTestWalksItsCharacterController()
	{
		touchPlayer wd = Stage();
		Camera cam = Scene.MainCamera();
		wd.gameObject.AddComponent<touchDrag>();
		Scene.Touch(Scene.ScreenOf(cam, 0, 0), TouchPhase.Began);
		Assert.False(wd.enabled);
		Assert.False(wd.rigidbody.useGravity);
		Assert.Equal("drag", wd.animation.playing);
		Scene.Touch(Scene.ScreenOf(cam, 1, 2), TouchPhase.Moved);
		Assert.Equal(1f, wd.transform.position.x, 3);
		Assert.Equal(2f, wd.transform.position.y, 3);
		Scene.Touch(Scene.ScreenOf(cam, 1, 2), TouchPhase.Ended);
		Assert.True(wd.enabled);
		Assert.Equal("Jump", wd.animation.playing);
		Engine.Frame();
		Assert.True(wd.rigidbody.useGravity);

		Test t = Scene.Add<Test>("Demo");
		t.gameObject.AddComponent<CharacterController>();
		t.speed = 1;
		t.rotateSpeed = 90;
		t.bullet = Scene.Obj("Bullet");
		Scene.Obj("respwan", 3, 4);
		Keys(1, "right");
		Keys(60, "up");
		Assert.Equal(1f, t.transform.position.x, 1);
		Keys(1, "space");
		Assert.Equal(4f, GameObject.Find("Bullet(Clone)").transform.position.y);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StarTakenByPlayerFinishOrBoxWithCntOneCountsSpawnsItsEffectAndGoes()
	{
		touchPlayer wd = Stage();
		Star[] stars = new Star[3];
		for (int i = 0; i < 3; i++)
		{
			stars[i] = Scene.Add<Star>("Star" + i, i + 1, 0.5f, "Star");
			stars[i].StarEffect = Effect();
		}
		Engine.Frame();
		Scene.Trigger(stars[0].gameObject, wd.gameObject);
		Scene.Trigger(wd.gameObject, stars[0].gameObject);
		Engine.Frame();
		Assert.True(stars[0] == null);
		Assert.Equal(1, StarCount.countStar);
		Assert.Equal(1, StarCount.remainStar);
		Assert.Equal(1, GOAL.StarCnt);
		Assert.Equal("Star", Played("AMmanager2"));
		StarEffect fx = (StarEffect)Object.FindObjectOfType(typeof(StarEffect));
		Assert.Equal(1f, fx.transform.position.x);
		Engine.Run(0.5f);
		Assert.NotEqual(0f, fx.renderer.material.GetTextureOffset("_MainTex").x);
		Engine.Run(0.6f);
		Assert.True(fx == null);

		GameObject box = Scene.Obj("Box", 0, 0, "box");
		Scene.Trigger(stars[1].gameObject, box);
		Engine.Frame();
		Assert.False(stars[1] == null);
		stars[1].cnt = 1;
		Scene.Trigger(stars[1].gameObject, box);
		Scene.Trigger(stars[2].gameObject, Scene.Obj("Finish", 0, 0, "Finish"));
		Engine.Frame();
		Assert.True(stars[1] == null && stars[2] == null);
		Assert.Equal(3, GOAL.StarCnt);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StarCountSavesTheBestPerStageAndThePopupsShowTheCount()
	{
		Scene.New(5, "Stage4");
		PlayerPrefs.SetInt("Star3", 2);
		StarCount sc = Scene.Add<StarCount>("StarCount");
		sc.PopText = Scene.Button("PopText", 300, 200);
		sc.PopStar = Scene.Button("PopStar", 300, 300);
		sc.PopText.enabled = sc.PopStar.enabled = false;
		PopTextScript pt = sc.PopText.gameObject.AddComponent<PopTextScript>();
		pt.text1 = new Texture2D();
		pt.text3 = new Texture2D();
		PopStarScript ps = sc.PopStar.gameObject.AddComponent<PopStarScript>();
		ps.starTexture = new Texture[13];
		for (int i = 0; i < 13; i++) ps.starTexture[i] = new Texture();
		Engine.Frame();
		StarCount.remainStar = 1;
		StarCount.isPlay = true;
		Engine.Run(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("Star3"));
		Assert.Same(pt.text1, pt.guiTexture.texture);
		Assert.True(sc.PopStar.enabled);

		StarCount.remainStar = 3;
		PopStarScript.Moving = true;
		Engine.Run(1.5f);
		Assert.Equal(3, PlayerPrefs.GetInt("Star3"));
		Assert.Same(pt.text3, pt.guiTexture.texture);
		Assert.Same(ps.starTexture[12], ps.guiTexture.texture);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GoalManagerRevealsTheNextStarAndStarTextureSetterShowsTheFourth()
	{
		Scene.New();
		GoalManager gm = Scene.Add<GoalManager>("GoalManager");
		gm.Star = Objs(4, true);
		gm.HelpCross = Objs(2, true);
		StarTextureSetter sts = Scene.Add<StarTextureSetter>("Mark");
		sts.gameObject.AddComponent<Renderer>();
		sts.StarTexture = new Texture[] { null, null, null, new Texture() };
		Engine.Frame();
		Assert.Same(sts.StarTexture[3], sts.renderer.material.mainTexture);
		Assert.False(gm.Star[1].renderer.enabled);
		Object.Destroy(gm.Star[0]);
		Engine.Run(0.05f);
		Assert.True(gm.Star[1].renderer.enabled && gm.Star[1].collider.enabled);
		Assert.True(gm.HelpCross[0].renderer.enabled);
		Assert.False(gm.Star[2].renderer.enabled);
		Engine.Run(3f);
		Assert.True(gm.HelpCross[0] == null);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GoalRatesSavesFreezesInputAndTheClearPopupBlinksAndLoadsNextReplayOrMenu()
	{
		Scene.New(5, "Stage4");
		Scene.Sounds();
		touchPlayer wd = Scene.Player();
		PlayerPrefs.SetInt("OPEN", 3);
		GOAL goal = Scene.Add<GOAL>("Goal", 5);
		StageClear clear = Popup<StageClear>("StageClear");
		PoPUpLightOnOff light = clear.LightOn.gameObject.AddComponent<PoPUpLightOnOff>();
		light.LightOn = new Texture2D();
		light.LightOff = new Texture2D();
		Engine.Frame();
		Assert.False(clear.Next.enabled);
		GOAL.StarCnt = 2;
		Scene.Trigger(goal.gameObject, wd.gameObject);
		Engine.Frame();
		Assert.Equal("Good", Played("AMmanager2"));
		Assert.True(GameObject.Find("WD") == null);
		Assert.Equal(4, PlayerPrefs.GetInt("OPEN"));
		Assert.False(touchPlayer.hold);
		Assert.True(StarCount.isPlay && clear.Next.enabled && clear.popC.enabled);
		Engine.Run(0.8f);
		Assert.Same(light.LightOn, light.guiTexture.texture);
		Engine.Run(0.2f);
		Assert.Same(light.LightOff, light.guiTexture.texture);
		Scene.Tap(clear.Next);
		Assert.Equal<object>(6, Application.requestedLevel);
		Scene.Tap(clear.Replay);
		Assert.Equal<object>("Stage4", Application.requestedLevel);
		Scene.Tap(clear.Menu);
		Assert.Equal<object>("Menu", Application.requestedLevel);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Stage20GoalShowsItsOwnPopupAndSpecialGoalsMarkTheirIntroSeen()
	{
		Scene.New(21, "Stage20");
		Scene.Sounds();
		touchPlayer wd = Scene.Player();
		PlayerPrefs.SetInt("TotalStar", 40);
		GOAL goal = Scene.Add<GOAL>("Goal");
		StageClear204060 last = Popup<StageClear204060>("StageClear");
		Engine.Frame();
		Scene.Trigger(goal.gameObject, wd.gameObject);
		Engine.Frame();
		Assert.True(last.Replay.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("StarPoP"));
		Scene.Tap(last.Menu);
		Assert.Equal<object>(1, Application.requestedLevel);

		foreach (var (type, level, key, open, opened, chapter) in new[] {
			(typeof(StageGoalOne), "SpecialBatMan", "BATMAN", 41, 42, 1),
			(typeof(StageGoalTwo), "SpecialSpider", "SPIDER", 5, 5, 2),
			(typeof(StageGoalThree), "SpecialSuper", "SUPER", 20, 21, 0) })
		{
			Scene.New(62, level);
			Scene.Sounds();
			wd = Scene.Player();
			PlayerPrefs.SetInt(key, 1);
			PlayerPrefs.SetInt("OPEN", open);
			PlayerPrefs.SetInt("MenuChapter", 5);
			GameObject g = Scene.Obj("Goal");
			g.AddComponent(type);
			StageClear clear = Popup<StageClear>("StageClear");
			Engine.Frame();
			Scene.Trigger(g, wd.gameObject);
			Engine.Frame();
			Assert.Equal("excellent", Played("AMmanager2"));
			Assert.Equal(opened, PlayerPrefs.GetInt("OPEN"));
			Assert.Equal(chapter, PlayerPrefs.GetInt("MenuChapter"));
			Assert.True(RabitCount.isPlay && clear.Next.enabled && !touchPlayer.hold);
			Scene.Tap(clear.Next);
			Assert.Equal<object>("Menu", Application.requestedLevel);
			Object.Destroy(g);
			Engine.Frame();
			Assert.Equal(2, PlayerPrefs.GetInt(key));
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void RabbitIsPickedUpItsPopupPlaysAndExitsAndRestartLoadStage11Or12()
	{
		touchPlayer wd = Stage();
		RabitRabit r = Scene.Add<RabitRabit>("Rabit", 1);
		r.StarEffect = Effect();
		RabitCount rc = Scene.Add<RabitCount>("RabitCount");
		rc.PopText = Scene.Button("PopText", 300, 200);
		rc.PopStar = Scene.Button("PopStar", 300, 300);
		rc.PopText.enabled = false;
		PopRabit pr = rc.PopStar.gameObject.AddComponent<PopRabit>();
		pr.starTexture = new Texture[9];
		for (int i = 0; i < 9; i++) pr.starTexture[i] = new Texture();
		RestartTouchHandler rt = Scene.Add<RestartTouchHandler>("Restart");
		rt.reStart = Scene.Button("reStart", 400, 300);
		Stage11Exit e11 = Scene.Add<Stage11Exit>("Exit11");
		Stage12Exit e12 = Scene.Add<Stage12Exit>("Exit12");
		Engine.Frame();
		Scene.Trigger(r.gameObject, wd.gameObject);
		Engine.Frame();
		Assert.True(r == null);
		Assert.Equal(1f, GameObject.Find("Effect(Clone)").transform.position.x);
		RabitCount.isPlay = true;
		Engine.Run(1f);
		Assert.True(rc.PopText.enabled);
		Assert.Same(pr.starTexture[8], pr.guiTexture.texture);
		Assert.Null(Application.requestedLevel);

		Scene.Touch(Scene.At(rt.reStart), TouchPhase.Began);
		Assert.Equal<object>("Stage11", Application.requestedLevel);
		Scene.Trigger(e12.gameObject, wd.gameObject);
		Engine.Frame();
		Assert.Equal<object>("Stage12", Application.requestedLevel);
		Object.Destroy(e12.gameObject);
		Scene.Trigger(e11.gameObject, wd.gameObject);
		Engine.Run(0.05f);
		Assert.Equal<object>("Stage11", Application.requestedLevel);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FallingOutKillsThePlayerAndASecondLaterTheFailPopupReplaysOrGoesToMenu()
	{
		Scene.New(5, "Stage4");
		Scene.Sounds();
		touchPlayer wd = Scene.Player();
		touchFallOut fall = Scene.Add<touchFallOut>("FallOut", 0, -5);
		StageFail fail = Popup<StageFail>("StageFail");
		fail.FailText.enabled = false;
		Engine.Frame();
		touchMenu.Work = true;
		Scene.Trigger(fall.gameObject, wd.gameObject);
		Engine.Frame();
		Assert.True(GameObject.Find("WD") == null);
		Assert.False(touchMenu.Work);
		Engine.Run(0.9f);
		Assert.False(fail.popF.enabled);
		Engine.Run(0.2f);
		Assert.Equal("StageFail", Played("AMmanager2"));
		Assert.Equal(2, PoPUpLightOnOff.OnOff);
		Assert.True(fail.popF.enabled && fail.Replay.enabled && fail.FailText.enabled);
		Assert.False(touchPlayer.hold);
		Scene.Tap(fail.Replay);
		Assert.Equal<object>("Stage4", Application.requestedLevel);
		Scene.Tap(fail.Menu);
		Assert.Equal<object>(1, Application.requestedLevel);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void KillZonesRemoveThePlayerWithEffectAndSoundsThenFailTheStage()
	{
		touchPlayer wd = Stage();
		PlayerKillZone kz = Scene.Add<PlayerKillZone>("Zone");
		kz.destroy = Effect();
		Die(kz, wd, -0.1f, 2f);

		wd = Stage();
		PlayerKillZoneSimple simple = Scene.Add<PlayerKillZoneSimple>("Zone");
		simple.destroy = Effect();
		simple.PlayerObject = wd.gameObject;
		simple.deadPos = 0.2f;
		touchMenu.Work = true;
		Die(simple, wd, 0.2f, 1f);
		Assert.False(touchMenu.Work);
		Assert.Equal("StageFail", Played("AMmanager2"));

		wd = Stage();
		PlayerKillZoneSound sound = Scene.Add<PlayerKillZoneSound>("Zone");
		sound.destroy = Effect();
		sound.PlayerObject = wd.gameObject;
		sound.cnt = 1;
		Die(sound, wd, 0, 1f);
		Assert.Equal(new[] { "DeadArrow", "StageFail" }, GameObject.Find("AMmanager2").audio.played.ConvertAll(c => c.name));
		Assert.Equal(2, PoPUpLightOnOff.OnOff);
		Assert.Empty(Engine.errors);
	}
}
