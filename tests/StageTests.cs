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
}
