/*
 * Scenario tests for the stage scripts. Each builds a stage through Stage, Player, Popup and
 * Effect, drives it with held touches, taps, keys, triggers and collisions, moves time with
 * Engine.Frame or Engine.Run, then asserts positions, gravity, animations, played clips,
 * PlayerPrefs and requested levels. Buttons are filled in by reflection over a script's public
 * GUITexture fields, reusing any object already in the scene under the field's name. Scripts share
 * static fields, which each Scene.New clears, and the assembly turns off parallel test runs.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class StageTests
{
	// Fingers held on the buttons for the given frames.
	static void Hold(int frames, params GUIElement[] bs)
	{
		for (int i = 0; i < frames; i++)
		{
			// Each frame sends one Stationary touch per button again, so several buttons stay held
			// at once, as crouch-running needs.
			Input.SetTouches(System.Array.ConvertAll(bs, b => new Touch(Scene.At(b), TouchPhase.Stationary)));
			Engine.Frame();
		}
	}

	static void Up(GUIElement b) { Scene.Touch(Scene.At(b), TouchPhase.Ended); }

	/// <summary>
	/// Taking object lets a caller pass either a build index or a scene name.
	/// </summary>
	static void Loads(object level) { Assert.Equal(level, Application.requestedLevel); }

	static void Keys(int frames, params string[] keys)
	{
		// The keys stay down through every frame of the call; Keys(n) with no names releases all
		// of them.
		Input.SetKeys(keys);
		for (int i = 0; i < frames; i++) Engine.Frame();
	}

	// The clip the named sound bank played last.
	static string Played(string bank)
	{
		AudioSource a = GameObject.Find(bank).audio;
		// With nothing played yet the index is -1 and the lookup throws.
		return a.played[a.played.Count - 1].name;
	}

	static GUITexture Btn(string name) { return GameObject.Find(name).guiTexture; }

	// A button for each GUITexture field of p: found by name or made in a row at height y.
	static T Buttons<T>(T p, float y) where T : MonoBehaviour
	{
		float x = 0;
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			// A field whose name matches a scene object reuses that object's GUITexture; otherwise
			// x grows by 100 first, so the first new button sits at pixel x 100, the next at 200,
			// in field order.
			if (f.FieldType == typeof(GUITexture)) f.SetValue(p, GameObject.Find(f.Name) ? Btn(f.Name) : Scene.Button(f.Name, x += 100, y));
			// Texture[] fields get six slots, all null.
			if (f.FieldType == typeof(Texture[])) f.SetValue(p, new Texture[6]);
		}
		return p;
	}

	/// <summary>
	/// Popup buttons go at pixel height 300, above the player's row at 0.
	/// </summary>
	static T Popup<T>(string name) where T : MonoBehaviour { return Buttons(Scene.Add<T>(name), 300); }

	// A player T with rigidbody, animation, collider and its buttons.
	static T Player<T>(float x = 0, string name = "WD") where T : MonoBehaviour
	{
		T p = Scene.Add<T>(name, x, 0, "Player");
		p.gameObject.AddComponent<Rigidbody>();
		p.gameObject.AddComponent<Animation>();
		p.gameObject.AddComponent<Collider>();
		// These buttons come from Buttons, not from Scene.Player's fixed layout.
		return Buttons(p, 0);
	}

	// A stage with its sound banks and the player T, one frame in.
	static T Stage<T>(float x = 0, int level = 2, string levelName = "Stage1") where T : MonoBehaviour
	{
		Scene.New(level, levelName);
		Scene.Sounds();
		T p = Player<T>(x);
		Engine.Frame();
		return p;
	}

	// An effect prefab, kept out of the scene: only its clones run.
	static GameObject Effect()
	{
		// Tests find the running copies under the name "Effect(Clone)".
		GameObject fx = Engine.Prefab(Scene.Obj("Effect"));
		fx.AddComponent<Renderer>();
		fx.AddComponent<StarEffect>()._framePerSec = 10;
		return fx;
	}

	static GameObject[] Objs(int n)
	{
		GameObject[] objs = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			objs[i] = Scene.Obj("O" + i);
			// The chained assignment turns off the collider and, with its false result, the
			// renderer, so a test can see a script turn both on.
			objs[i].AddComponent<Renderer>().enabled = objs[i].AddComponent<Collider>().enabled = false;
		}
		return objs;
	}

	// The player dies in the zone, its death effect at y dy; the stage fails failAfter seconds later.
	static void Die(MonoBehaviour zone, touchPlayer wd, float dy, float failAfter)
	{
		Engine.Frame();
		Scene.Trigger(zone.gameObject, wd.gameObject);
		Engine.Frame();
		Assert.True(GameObject.Find("WD") == null);
		// The death effect's y is compared to 3 decimal places.
		Assert.Equal(dy, GameObject.Find("Effect(Clone)").transform.position.y, 3);
		// Fail must still be false 0.1 s before failAfter and true 0.1 s after; for failAfter 2
		// the checks fall at 1.9 s and 2.1 s.
		Engine.Run(failAfter - 0.1f);
		Assert.False(StageFail.Fail);
		Engine.Run(0.2f);
		Assert.True(StageFail.Fail);
	}

	[Fact]
	public void PadRunsAndCrouchRunsSlowly()
	{
		touchPlayer wd = Stage<touchPlayer>();
		AudioSource music = GameObject.Find("AMmanager").audio;
		// A Began touch on Right is expected to start the "Move" clip on the first bank.
		Scene.Touch(Scene.At(wd.RightBtn), TouchPhase.Began);
		Assert.Equal("Move", music.clip.name);
		Hold(31, wd.RightBtn);
		Assert.Equal(0.6f, wd.transform.position.x, 2);
		Up(wd.RightBtn);
		Assert.False(music.isPlaying);

		Scene.Touch(Scene.At(wd.DownBtn), TouchPhase.Began);
		Assert.Equal("sit", wd.animation.playing);
		// Holding Down and Right together should crouch-run: x goes from 0.6 to 0.96, a gain of
		// 0.36 in 60 frames, against 0.6 in the 32 frames of the plain run.
		Hold(60, wd.DownBtn, wd.RightBtn);
		Assert.Equal("sRun", wd.animation.playing);
		Assert.Equal(0.96f, wd.transform.position.x, 2);
		Up(wd.DownBtn);
		// Releasing Down ends the crouch, so upDownState returns to 0.
		Assert.Equal(0, wd.upDownState);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PlayerPushesBoxSlowlyAndStopsAtWallUntilItTurns()
	{
		touchPlayer wd = Stage<touchPlayer>();
		GameObject box = Scene.Obj("Box", 0.5f, 0, "box");
		// The box sits at x 0.5, just right of the player, before the first contact.
		Scene.Collide(wd.gameObject, box);
		Hold(2, wd.RightBtn);
		Scene.Collide(wd.gameObject, box, "OnCollisionStay");
		// After the stay contact the box is expected 0.3/60 below its start.
		Assert.Equal(-0.3f / 60, box.transform.position.y, 4);
		Hold(60, wd.RightBtn);
		// Pushing, the player reaches only 0.41 after 60 more frames, well short of a free run.
		Assert.Equal(0.41f, wd.transform.position.x, 2);
		Assert.Equal("push", wd.animation.playing);
		Scene.Collide(wd.gameObject, box, "OnCollisionExit");

		GameObject wall = Scene.Obj("Wall", 1, 0, "wall");
		Scene.Collide(wd.gameObject, wall);
		// Against the wall at x 1, thirty held frames leave x at 0.41.
		Hold(30, wd.RightBtn);
		Assert.Equal(0.41f, wd.transform.position.x, 2);
		Hold(1, wd.LeftBtn);
		Scene.Collide(wd.gameObject, wall, "OnCollisionStay");
		Hold(30, wd.LeftBtn);
		// After one frame turning left and a stay contact, the wall no longer holds it: x passes
		// -0.1.
		Assert.True(wd.transform.position.x < -0.1f);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void KeysMirrorThePadAndJumpButton()
	{
		touchPlayer wd = Stage<touchPlayer>();
		Keys(31, "right");
		Assert.Equal("Move", GameObject.Find("AMmanager").audio.clip.name);
		Assert.Equal(0.6f, wd.transform.position.x, 2);
		Keys(31, "left");
		// Thirty-one frames right then thirty-one left leave x at 0.02, not back at 0.
		Assert.Equal(0.02f, wd.transform.position.x, 2);
		Keys(1);
		Assert.False(GameObject.Find("AMmanager").audio.isPlaying);

		// Six frames alternate space and no key, three presses each released the next frame;
		// jumpCount is expected to end at 2 with "Djump" last.
		for (int i = 0; i < 6; i++) Keys(1, i % 2 == 0 ? "space" : "none");
		Assert.Equal(2, wd.jumpCount);
		Assert.Equal("Djump", Played("AMmanager"));
		// "q" is expected to crouch and releasing it to reset upDownState.
		Keys(1, "q");
		Assert.Equal("sit", wd.animation.playing);
		Keys(1);
		Assert.Equal(0, wd.upDownState);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GravityNineThenSixAfterDelayAndHoldFreezesButtons()
	{
		touchPlayer wd = Stage<touchPlayer>();
		Scene.Add<GravityDelay>("GravityDelay");
		Engine.Run(0.9f);
		Assert.Equal(-9f, Physics.gravity.y);
		// Gravity is -9 at 0.9 s and -6 at 1.1 s, so the change lands between them.
		Engine.Run(0.2f);
		Assert.Equal(-6f, Physics.gravity.y);

		touchPlayer.hold = false;
		Scene.Tap(wd.JumpBtn);
		Scene.Tap(wd.DownBtn);
		// With hold false, taps on Jump and Down are expected to change neither counter, so their
		// sum stays 0.
		Assert.Equal(0, wd.jumpCount + wd.upDownState);
	}

	[Fact]
	public void ControllersRunAndUnlimitJumpJumpsOnWhileRunning()
	{
		PlayerController pc = Stage<PlayerController>();
		// PlayerController moves right with no input: x 0.6 after 0.5 s, compared to one decimal.
		Engine.Run(0.5f);
		Assert.Equal(0.6f, pc.transform.position.x, 1);
		// Holding Left for 31 frames brings it back to 0; after release it runs right again.
		Hold(31, Btn("LeftBtn"));
		Assert.Equal(0f, pc.transform.position.x, 1);
		Up(Btn("LeftBtn"));
		Engine.Run(0.5f);
		Assert.Equal(0.6f, pc.transform.position.x, 1);

		PlayerController2 pc2 = Stage<PlayerController2>();
		// PlayerController2 gives the same 0.6 and 0.02 as touchPlayer's keys.
		Hold(31, Btn("RightBtn"));
		Assert.Equal(0.6f, pc2.transform.position.x, 2);
		Hold(31, Btn("LeftBtn"));
		Assert.Equal(0.02f, pc2.transform.position.x, 2);

		UnlimitJump uj = Stage<UnlimitJump>();
		Scene.Tap(Btn("JumpBtn"));
		Assert.Equal("jump", uj.animation.playing);
		Assert.Equal("Jump", Played("AMmanager"));
		Scene.Tap(Btn("JumpBtn"));
		Assert.Equal("djump", uj.animation.playing);
		// Zeroing velocity before the third tap makes 2.8 the jump's own speed; the count reaching
		// 3 shows jumps are not capped at two.
		uj.rigidbody.velocity = Vector3.zero;
		Scene.Tap(Btn("JumpBtn"));
		Assert.Equal(3, uj.jumpCount);
		Assert.Equal(2.8f, uj.rigidbody.velocity.y, 3);
		Hold(2, Btn("RightBtn"));
		// One frame carries both a held Right and a new Jump touch; runState must stay 2 while
		// jumpCount rises to 4.
		Input.SetTouches(new Touch(Scene.At(Btn("RightBtn")), TouchPhase.Stationary), new Touch(Scene.At(Btn("JumpBtn")), TouchPhase.Began));
		Engine.Frame();
		Assert.Equal(2, uj.runState);
		Assert.Equal(4, uj.jumpCount);
		// Ground contact resets the jump, so space then gives jumpState 1 and the first "jump"
		// animation.
		Scene.Collide(uj.gameObject, Scene.Obj("Ground", 0, -1, "ground"));
		Keys(1, "space");
		Assert.Equal(1, uj.jumpState);
		Assert.Equal("jump", uj.animation.playing);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void OneSideRunsTurnsAtTheEdgeAndSpringsTheSpring()
	{
		// OneSide starts at x 4.3 with speed 1.2.
		OneSide os = Stage<OneSide>(4.3f);
		os.speed = 1.2f;
		aniSpring spring = Scene.Add<aniSpring>("Spring");
		spring.gameObject.AddComponent<Renderer>().sharedMaterial = new Material();
		spring._framePerSec = 10;
		Engine.Run(0.2f);
		Assert.True(aniSpring.IsAnimating && !os.Turn);
		Engine.Run(0.25f);
		Assert.NotEqual(0f, spring.renderer.sharedMaterial.GetTextureOffset("_MainTex").y);
		float x = os.transform.position.x;
		// Over the next second the spring stops and x drops by 1.2, the speed for that second.
		Engine.Run(1f);
		Assert.False(aniSpring.IsAnimating);
		Assert.Equal(x - 1.2f, os.transform.position.x, 1);

		Scene.Tap(Btn("JumpBtn"));
		Scene.Tap(Btn("DownBtn"));
		Scene.Collide(os.gameObject, Scene.Obj("Ground", 0, -1, "ground"));
		Scene.Tap(Btn("JumpBtn"));
		Assert.Equal(1, os.jumpCount);
		// After jump, crouch, ground contact and a second jump, jumpCount is 1 and speed is still
		// 1.2.
		Assert.Equal(1.2f, os.speed);
	}

	[Fact]
	public void GravityPlayerWalksUnderFiveJumpGravityFlips()
	{
		GravityPlayer gp = Stage<GravityPlayer>();
		Hold(31, Btn("RightBtn"));
		// Holding Right is expected to set gravity to -5 while the player runs to 0.6.
		Assert.Equal(-5f, Physics.gravity.y);
		Assert.Equal(0.6f, gp.transform.position.x, 2);

		JumpGravity jg = Stage<JumpGravity>();
		Scene.Tap(Btn("JumpBtn"));
		Assert.Equal(-9f, Physics.gravity.y);
		Scene.Tap(Btn("JumpBtn"));
		Engine.Run(1f);
		// The second tap flips gravity to +9 and turns the player upside down, up.y -1, within a
		// second.
		Assert.Equal(9f, Physics.gravity.y);
		Assert.Equal(-1f, jg.transform.up.y, 2);
		// A ceiling tagged "ground" at y 1 counts as a landing, so two more taps flip back to -9
		// and upright.
		Scene.Collide(jg.gameObject, Scene.Obj("Ceiling", 0, 1, "ground"));
		Scene.Tap(Btn("JumpBtn"));
		Scene.Tap(Btn("JumpBtn"));
		Engine.Run(1f);
		Assert.Equal(-9f, Physics.gravity.y);
		Assert.Equal(1f, jg.transform.up.y, 2);
	}

	[Fact]
	public void GravityPointsTurnReverseGravityAndItsFacing()
	{
		ReverseGravity rg = Stage<ReverseGravity>();
		GravityUpPoint up = Scene.Add<GravityUpPoint>("Up");
		// The up and down points carry speeds 9 and -9; the left and right points keep their
		// defaults.
		up.speed = 9;
		GravityDownPoint down = Scene.Add<GravityDownPoint>("Down");
		down.speed = -9;
		GravityLeftPoint left = Scene.Add<GravityLeftPoint>("Left");
		GravityRightPoint right = Scene.Add<GravityRightPoint>("Right");
		Scene.Trigger(up.gameObject, rg.gameObject);
		Engine.Run(0.6f);
		Assert.Equal(new Vector3(0, 9, 0), Physics.gravity);
		Hold(2, Btn("RightBtn"));
		// Under upward gravity, running right is expected to face the player down, up.y -1.
		Assert.Equal(-1f, rg.transform.up.y, 3);
		Up(Btn("RightBtn"));

		Scene.Trigger(right.gameObject, rg.gameObject);
		Engine.Run(0.9f);
		Assert.Equal(new Vector3(2, 0, 0), Physics.gravity);
		// Side gravity is magnitude 2, and the facing turns against it: up.x -1 for right, 1 for
		// left.
		Assert.Equal(-1f, rg.transform.up.x, 3);
		Scene.Trigger(left.gameObject, rg.gameObject);
		Engine.Run(0.7f);
		Assert.Equal(new Vector3(-2, 0, 0), Physics.gravity);
		Assert.Equal(1f, rg.transform.up.x, 3);
		Scene.Trigger(down.gameObject, rg.gameObject);
		Engine.Run(0.6f);
		Assert.Equal(new Vector3(0, -9, 0), Physics.gravity);
		Hold(2, Btn("LeftBtn"));
		Assert.Equal(1f, rg.transform.up.y, 3);
		Up(Btn("LeftBtn"));

		Scene.Trigger(right.gameObject, rg.gameObject);
		Engine.Run(0.9f);
		// Scene.New, which clears the scripts' static fields, is not called; a fresh
		// ReverseGravity must still come up under (0, -9, 0) after the right point made gravity
		// (2, 0, 0).
		Engine.Reset();
		Scene.Sounds();
		Player<ReverseGravity>();
		Engine.Frame();
		Assert.Equal(new Vector3(0, -9, 0), Physics.gravity);
	}

	[Fact]
	public void CamSwitchHandsControlToSecondCharacterAndBack()
	{
		touchPlayer wd = Stage<touchPlayer>();
		// The second character GOAL starts at x 2, tagged "Finish" and disabled until the switch.
		GoalMoving gm = Player<GoalMoving>(2, "GOAL");
		gm.tag = "Finish";
		gm.enabled = false;
		SubCamWork sub = Scene.Add<SubCamWork>("SubCam");
		sub.MaxX = 10;
		sub.MinY = -1;
		sub.MaxY = 1;
		sub.CamSpeed = 1;
		// JumpCountReset listens to the same jump button the player uses.
		Scene.Add<JumpCountReset>("Reset").JumpBtn = wd.JumpBtn;
		CamSwitch cs = Scene.Add<CamSwitch>("Switch");
		cs.SubCam = sub.gameObject.AddComponent<Camera>();
		cs.BlankW = Objs(2);
		cs.BlackF = Objs(2);
		Engine.Frame();
		Scene.Trigger(cs.gameObject, wd.gameObject);
		// The first trigger, with no jump tapped before it, leaves the player in control.
		Assert.True(wd.enabled);

		Scene.Tap(wd.JumpBtn);
		Scene.Trigger(cs.gameObject, wd.gameObject);
		// After a jump tap the switch disables WD, shows the black fade, raises the sub camera to
		// depth 2 and plays "switch".
		Assert.True(!wd.enabled && cs.BlackF[1].renderer.enabled);
		Assert.Equal(2f, cs.SubCam.depth);
		Assert.Equal("switch", Played("AMmanager2"));
		CamSwitch.Jump = 0;
		Scene.Tap(wd.JumpBtn);
		Assert.Equal(1, CamSwitch.Jump);
		Engine.Run(1f);
		Assert.True(gm.enabled);
		Hold(30, wd.RightBtn);
		// WD's Right button now moves GOAL: 30 frames take it from 2 to 2.58, the camera follows
		// in x, and y stays 0, between MinY -1 and MaxY 1.
		Assert.Equal(2.58f, gm.transform.position.x, 2);
		Assert.Equal(2.58f, sub.transform.position.x, 2);
		Assert.Equal(0f, sub.transform.position.y, 2);

		Scene.Tap(wd.JumpBtn);
		Scene.Trigger(cs.gameObject, gm.gameObject);
		Assert.False(gm.enabled);
		// GOAL's trigger hands back: the sub camera drops to depth -1 and WD is enabled again a
		// second later.
		Assert.Equal(-1f, cs.SubCam.depth);
		Engine.Run(1f);
		Assert.True(wd.enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TouchDragCarriesPlayerAndTestWalksItsController()
	{
		touchPlayer wd = Stage<touchPlayer>();
		Camera cam = Scene.MainCamera();
		wd.gameObject.AddComponent<touchDrag>();
		Scene.Touch(Scene.ScreenOf(cam, 0, 0), TouchPhase.Began);
		// A Began touch on the player's screen point disables its controller and gravity and plays
		// "drag".
		Assert.False(wd.enabled || wd.rigidbody.useGravity);
		Assert.Equal("drag", wd.animation.playing);
		Scene.Touch(Scene.ScreenOf(cam, 1, 2), TouchPhase.Moved);
		Assert.Equal(2f, wd.transform.position.y, 3);
		Scene.Touch(Scene.ScreenOf(cam, 1, 2), TouchPhase.Ended);
		Engine.Frame();
		// The Ended touch plus one more frame restores both.
		Assert.True(wd.enabled && wd.rigidbody.useGravity);

		Test t = Scene.Add<Test>("Demo");
		t.gameObject.AddComponent<CharacterController>();
		t.speed = 2;
		t.rotateSpeed = 90;
		t.bullet = Scene.Obj("Bullet");
		// The object named "respwan" at (3, 4) must exist under that exact name for the Test
		// script; its y is where the bullet clone is expected.
		Scene.Obj("respwan", 3, 4);
		Keys(1, "right");
		Keys(60, "up");
		// One frame of right, then 60 of up, should bring x to 2.
		Assert.Equal(2f, t.transform.position.x, 1);
		Keys(1, "space");
		Assert.Equal(4f, GameObject.Find("Bullet(Clone)").transform.position.y);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StarTouchedCountsSpawnsItsEffectAndGoes()
	{
		touchPlayer wd = Stage<touchPlayer>();
		Star[] stars = new Star[3];
		for (int i = 0; i < 3; i++)
		{
			stars[i] = Scene.Add<Star>("Star" + i, i + 1, 0.5f, "Star");
			stars[i].StarEffect = Effect();
		}
		Engine.Frame();
		Scene.Trigger(stars[0].gameObject, wd.gameObject);
		// The trigger is sent both ways, to the star and to the player.
		Scene.Trigger(wd.gameObject, stars[0].gameObject);
		Engine.Frame();
		Assert.True(stars[0] == null);
		// However the three stars split across the three counters, their sum must stay 3.
		Assert.Equal(3, StarCount.countStar + StarCount.remainStar + GOAL.StarCnt);
		Assert.Equal("Star", Played("AMmanager2"));
		StarEffect fx = (StarEffect)Object.FindObjectOfType(typeof(StarEffect));
		Engine.Run(0.5f);
		// The effect's texture offset has moved by 0.5 s, and the effect is gone by 1.1 s.
		Assert.NotEqual(0f, fx.renderer.material.GetTextureOffset("_MainTex").x);
		Engine.Run(0.6f);
		Assert.True(fx == null);

		GameObject box = Scene.Obj("Box", 0, 0, "box");
		Scene.Trigger(stars[1].gameObject, box);
		Engine.Frame();
		// A single box trigger leaves the star; with cnt set to 1 the next one removes it.
		Assert.False(stars[1] == null);
		stars[1].cnt = 1;
		Scene.Trigger(stars[1].gameObject, box);
		// A "Finish"-tagged object also removes a star, and GOAL.StarCnt reaches 3.
		Scene.Trigger(stars[2].gameObject, Scene.Obj("Finish", 0, 0, "Finish"));
		Engine.Frame();
		Assert.True(stars[1] == null && stars[2] == null);
		Assert.Equal(3, GOAL.StarCnt);
	}

	[Fact]
	public void StarCountSavesBestPerStageAndPopupsShowTheCount()
	{
		Scene.New(5, "Stage4");
		// The best count saved for this stage is kept under "Star3", preset to 2.
		PlayerPrefs.SetInt("Star3", 2);
		StarCount sc = Popup<StarCount>("StarCount");
		sc.PopStar.enabled = false;
		PopTextScript pt = sc.PopText.gameObject.AddComponent<PopTextScript>();
		pt.text1 = new Texture2D();
		pt.text3 = new Texture2D();
		PopStarScript ps = sc.PopStar.gameObject.AddComponent<PopStarScript>();
		ps.starTexture = Scene.Textures(13);
		Engine.Frame();
		StarCount.remainStar = 1;
		StarCount.isPlay = true;
		Engine.Run(0.1f);
		// A run of 1 star leaves the saved 2 unchanged but shows text1 and the star popup.
		Assert.Equal(2, PlayerPrefs.GetInt("Star3"));
		Assert.Same(pt.text1, pt.guiTexture.texture);
		Assert.True(sc.PopStar.enabled);

		StarCount.remainStar = 3;
		PopStarScript.Moving = true;
		Engine.Run(1.5f);
		// A run of 3 replaces the best, shows text3 and ends on the last of the 13 star textures.
		Assert.Equal(3, PlayerPrefs.GetInt("Star3"));
		Assert.Same(pt.text3, pt.guiTexture.texture);
		Assert.Same(ps.starTexture[12], ps.guiTexture.texture);
	}

	[Fact]
	public void GoalManagerRevealsNextStarTextureSetterFourth()
	{
		Scene.New();
		GoalManager gm = Scene.Add<GoalManager>("GoalManager");
		gm.Star = Objs(4);
		gm.HelpCross = Objs(2);
		StarTextureSetter sts = Scene.Add<StarTextureSetter>("Mark");
		sts.gameObject.AddComponent<Renderer>();
		sts.StarTexture = Scene.Textures(4);
		Engine.Frame();
		// The setter is expected to show its fourth texture.
		Assert.Same(sts.StarTexture[3], sts.renderer.material.mainTexture);
		Object.Destroy(gm.Star[0]);
		Engine.Run(0.05f);
		// Destroying the first star reveals the second, with its collider, and the first help
		// cross within 0.05 s; that cross is gone 3 s later.
		Assert.True(gm.Star[1].renderer.enabled && gm.Star[1].collider.enabled && gm.HelpCross[0].renderer.enabled);
		Engine.Run(3f);
		Assert.True(gm.HelpCross[0] == null);
	}

	[Fact]
	public void GoalRatesSavesFreezesAndClearPopupLoadsScenes()
	{
		touchPlayer wd = Stage<touchPlayer>(0, 5, "Stage4");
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
		// Clearing index 5 with OPEN 3 raises it to 4.
		Assert.Equal(4, PlayerPrefs.GetInt("OPEN"));
		Assert.True(GameObject.Find("WD") == null && !touchPlayer.hold && StarCount.isPlay && clear.Next.enabled && clear.popC.enabled);
		Engine.Run(0.8f);
		// The light texture shows LightOn at 0.8 s and LightOff at 1.0 s.
		Assert.Same(light.LightOn, light.guiTexture.texture);
		Engine.Run(0.2f);
		Assert.Same(light.LightOff, light.guiTexture.texture);
		Scene.Tap(clear.Next);
		// Next asks for the index after the current 5, Replay reloads "Stage4" and Menu loads
		// "Menu".
		Loads(6);
		Scene.Tap(clear.Replay);
		Loads("Stage4");
		Scene.Tap(clear.Menu);
		Loads("Menu");
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GoalOpensOneStageOnTheFirstClearOnly()
	{
		// Each tuple is the build index, OPEN before the goal and OPEN expected after; for example
		// (3, 1, 2) raises OPEN, while (2, 1, 1) keeps it. With OPEN one below the index, 21 keeps
		// 20 but 22 moves from 21 to 22.
		foreach (var (level, open, opened) in new[] { (2, 0, 1), (2, 1, 1), (3, 1, 2), (21, 19, 20), (21, 20, 20), (22, 21, 22), (22, 22, 22) })
		{
			touchPlayer wd = Stage<touchPlayer>(0, level, "Stage");
			PlayerPrefs.SetInt("OPEN", open);
			GOAL goal = Scene.Add<GOAL>("Goal", 5);
			Popup<StageClear>("StageClear");
			Engine.Frame();
			Scene.Trigger(goal.gameObject, wd.gameObject);
			Assert.Equal(opened, PlayerPrefs.GetInt("OPEN"));
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void Stage20AndSpecialGoalsShowPopupAndSave()
	{
		touchPlayer wd = Stage<touchPlayer>(0, 21, "Stage20");
		PlayerPrefs.SetInt("TotalStar", 40);
		GOAL goal = Scene.Add<GOAL>("Goal");
		StageClear204060 last = Popup<StageClear204060>("StageClear");
		Engine.Frame();
		Scene.Trigger(goal.gameObject, wd.gameObject);
		Engine.Frame();
		Assert.True(last.Replay.enabled);
		// With TotalStar 40 at "Stage20", the last-stage popup shows Replay and sets StarPoP to 1;
		// its Menu loads index 1.
		Assert.Equal(1, PlayerPrefs.GetInt("StarPoP"));
		Scene.Tap(last.Menu);
		Loads(1);

		// Each tuple is goal script, scene name, its saved key, OPEN before and after, and the
		// chapter saved; MenuChapter is preset to 5 so every overwrite shows.
		foreach (var (type, level, key, open, opened, chapter) in new[] {
			(typeof(StageGoalOne), "SpecialBatMan", "BATMAN", 41, 42, 1),
			(typeof(StageGoalTwo), "SpecialSpider", "SPIDER", 5, 5, 2),
			(typeof(StageGoalThree), "SpecialSuper", "SUPER", 20, 21, 0) })
		{
			wd = Stage<touchPlayer>(0, 62, level);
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
			Loads("Menu");
			Object.Destroy(g);
			Engine.Frame();
			// The key goes from 1 to 2 only after the goal object is destroyed and a frame runs.
			Assert.Equal(2, PlayerPrefs.GetInt(key));
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void RabbitPopupPlaysAndExitsAndRestartLoadStage11Or12()
	{
		touchPlayer wd = Stage<touchPlayer>();
		RabitRabit r = Scene.Add<RabitRabit>("Rabit", 1);
		r.StarEffect = Effect();
		RabitCount rc = Popup<RabitCount>("RabitCount");
		rc.PopText.enabled = false;
		PopRabit pr = rc.PopStar.gameObject.AddComponent<PopRabit>();
		pr.starTexture = Scene.Textures(9);
		RestartTouchHandler rt = Popup<RestartTouchHandler>("Restart");
		Stage11Exit e11 = Scene.Add<Stage11Exit>("Exit11");
		Stage12Exit e12 = Scene.Add<Stage12Exit>("Exit12");
		Engine.Frame();
		Scene.Trigger(r.gameObject, wd.gameObject);
		Engine.Frame();
		Assert.True(r == null);
		// The rabbit's effect clone appears at the rabbit's x of 1.
		Assert.Equal(1f, GameObject.Find("Effect(Clone)").transform.position.x);
		RabitCount.isPlay = true;
		Engine.Run(1f);
		Assert.True(rc.PopText.enabled);
		// A second of play shows the text and ends on the last of the 9 textures.
		Assert.Same(pr.starTexture[8], pr.guiTexture.texture);

		Scene.Touch(Scene.At(rt.reStart), TouchPhase.Began);
		Loads("Stage11");
		// Exit12's trigger requests "Stage12"; exit11 is tested only after exit12 is destroyed,
		// over two frames.
		Scene.Trigger(e12.gameObject, wd.gameObject);
		Engine.Frame();
		Loads("Stage12");
		Object.Destroy(e12.gameObject);
		Scene.Trigger(e11.gameObject, wd.gameObject);
		Engine.Frame();
		Engine.Frame();
		Loads("Stage11");
	}

	[Fact]
	public void FallOutKillsAndFailPopupComesASecondLater()
	{
		touchPlayer wd = Stage<touchPlayer>(0, 5, "Stage4");
		touchFallOut fall = Scene.Add<touchFallOut>("FallOut", 0, -5);
		StageFail fail = Popup<StageFail>("StageFail");
		fail.FailText.enabled = false;
		Engine.Frame();
		touchMenu.Work = true;
		Scene.Trigger(fall.gameObject, wd.gameObject);
		Engine.Frame();
		// The fall removes WD and turns touchMenu.Work off.
		Assert.True(GameObject.Find("WD") == null && !touchMenu.Work);
		Engine.Run(0.9f);
		Assert.False(fail.popF.enabled);
		Engine.Run(0.2f);
		Assert.Equal("StageFail", Played("AMmanager2"));
		Assert.Equal(2, PoPUpLightOnOff.OnOff);
		// Between 0.9 and 1.1 s the fail popup shows, plays "StageFail", sets OnOff to 2 and
		// clears hold.
		Assert.True(fail.popF.enabled && fail.Replay.enabled && fail.FailText.enabled && !touchPlayer.hold);
		Scene.Tap(fail.Replay);
		Loads("Stage4");
		Scene.Tap(fail.Menu);
		Loads(1);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void KillZonesKillWithEffectAndSoundThenFail()
	{
		touchPlayer wd = Stage<touchPlayer>();
		PlayerKillZone kz = Scene.Add<PlayerKillZone>("Zone");
		kz.destroy = Effect();
		// The plain zone places its effect at y -0.1 and fails after 2 s.
		Die(kz, wd, -0.1f, 2f);

		wd = Stage<touchPlayer>();
		PlayerKillZoneSimple simple = Scene.Add<PlayerKillZoneSimple>("Zone");
		simple.destroy = Effect();
		simple.PlayerObject = wd.gameObject;
		simple.deadPos = 0.2f;
		// The simple zone places its effect at deadPos 0.2 and fails after 1 s.
		Die(simple, wd, 0.2f, 1f);
		Assert.Equal("StageFail", Played("AMmanager2"));

		wd = Stage<touchPlayer>();
		PlayerKillZoneSound sound = Scene.Add<PlayerKillZoneSound>("Zone");
		sound.destroy = Effect();
		sound.PlayerObject = wd.gameObject;
		sound.cnt = 1;
		Die(sound, wd, 0, 1f);
		// With cnt 1 the sound zone plays exactly "DeadArrow" then "StageFail" on the second bank.
		Assert.Equal(new[] { "DeadArrow", "StageFail" }, GameObject.Find("AMmanager2").audio.played.ConvertAll(c => c.name));
		Assert.Empty(Engine.errors);
	}
}
