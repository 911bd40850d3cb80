using System;
using UnityEngine;
using Xunit;

public class BlockTests
{
	static void TapAt(Camera c, float x, float y)
	{
		Scene.Touch(Scene.ScreenOf(c, x, y), TouchPhase.Began);
		Scene.Touch(Scene.ScreenOf(c, x, y), TouchPhase.Ended);
	}

	static GameObject Solid(string name, float x, float y, string tag = "Untagged")
	{
		GameObject go = Scene.Obj(name, x, y, tag);
		go.AddComponent<Collider>();
		return go;
	}

	// A sprite-sheet script on an object with a renderer and its material, at 10 frames a second.
	static MonoBehaviour Sprite(Type t)
	{
		GameObject go = Scene.Obj(t.Name, 5, 5);
		go.AddComponent<Renderer>().sharedMaterial = new Material();
		MonoBehaviour s = (MonoBehaviour)go.AddComponent(t);
		t.GetField("_framePerSec").SetValue(s, 10);
		return s;
	}

	static Type T(string name) { return typeof(touchPlayer).Assembly.GetType(name); }

	static float Row(Component c) { return c.renderer.sharedMaterial.GetTextureOffset("_MainTex").y; }

	static void Set(Type t, bool on) { t.GetField("Moving").SetValue(null, on); }

	static Rigidbody HeldBox(Type t)
	{
		GameObject go = Scene.Obj(t.Name, -3, 3);
		Rigidbody r = go.AddComponent<Rigidbody>();
		r.useGravity = false;
		go.AddComponent(t);
		return r;
	}

	// Job 14
	[Fact]
	public void TapOnTaggedSwitchPlaysItsSpriteThenDropsItsBox()
	{
		Scene.New();
		Camera cam = Scene.MainCamera();
		Scene.Add<FallingSwitch>("Switches").CAM = cam;
		Solid("Switch", 2, 1, "MoveBlock");
		MonoBehaviour sprite = Sprite(typeof(FallingSprite));
		Rigidbody box = HeldBox(typeof(FallingWhiteBox));
		Engine.Frame();

		TapAt(cam, -2, -1);
		Engine.Run(1);
		Assert.Equal(0f, Row(sprite));
		Assert.False(box.useGravity);

		TapAt(cam, 2, 1);
		Assert.False(box.useGravity);
		Engine.Run(0.25f);
		Assert.True(box.useGravity);
		Engine.Run(1);
		Assert.Equal(0.75f, Row(sprite), 3);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void EachSwitchTagStartsOnlyItsOwnPairAndKeyAStartsTheFirst()
	{
		for (int n = 2; n <= 5; n++)
		{
			Scene.New();
			Camera cam = Scene.MainCamera();
			Scene.Add<FallingSwitch>("Switches").CAM = cam;
			Solid("Switch", 2, 1, "MoveBlock" + n);
			Type sprite = T("FallingSprite" + n), white = T("FallingWhiteBox" + n);
			MonoBehaviour s = Sprite(sprite);
			Rigidbody own = HeldBox(white), first = HeldBox(typeof(FallingWhiteBox));
			Engine.Frame();
			TapAt(cam, 2, 1);
			Engine.Run(1);
			Assert.True(own.useGravity);
			Assert.Equal(0.75f, Row(s), 3);
			Assert.False(first.useGravity);
			Input.SetKeys("a");
			Engine.Run(0.5f);
			Assert.True(first.useGravity);
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SpritesStepOneRowPerFrameTimeAndHoldTheThird()
	{
		foreach (string name in new[] { "FallingSprite", "FallingSprite2", "FallingSprite3", "FallingSprite4", "FallingSprite5",
			"touchBlockSprite", "touchBlockSprite2", "touchBlockSprite3", "touchBlockSprite4", "touchBlockSprite5", "touchBlockSprites", "touchBlockSprites2" })
		{
			Scene.New();
			Type t = T(name);
			MonoBehaviour s = Sprite(t);
			Engine.Frame();
			Set(t, true);
			Engine.Run(0.05f);
			Assert.Equal(0f, Row(s));
			Engine.Run(0.1f);
			Assert.Equal(0.25f, Row(s), 3);
			Engine.Run(2);
			Assert.Equal(0.75f, Row(s), 3);
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void WhiteBoxesPlayTheStarSoundOnAStar()
	{
		Scene.New();
		Scene.Sounds();
		Engine.Frame();
		GameObject star = Scene.Obj("Star", 0, 0, "Star");
		foreach (string name in new[] { "FallingWhiteBox", "FallingWhiteBox2", "FallingWhiteBox3", "FallingWhiteBox4", "FallingWhiteBox5" })
		{
			Rigidbody box = HeldBox(T(name));
			Engine.Frame();
			Scene.Trigger(box.gameObject, Scene.Obj("Ground", 0, 0, "ground"));
			Scene.Trigger(box.gameObject, star);
		}
		Assert.Equal(5, AMmanager2.instance.audio.played.Count);
		Assert.All(AMmanager2.instance.audio.played, c => Assert.Equal("Star", c.name));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TapOnMoveBlockSwitchLowersTheBlocksASecondLaterDownToTheirDepth()
	{
		Scene.New();
		Scene.MainCamera();
		Solid("Switch", 2, 1, "MoveBlock");
		MoveBlock block = Scene.Add<MoveBlock>("Block", -2, 2);
		MoveBlocks blocks = Scene.Add<MoveBlocks>("Blocks", -4, 2);
		blocks.speed = 1;
		blocks.PlusMinus = 1.5f;
		MonoBehaviour sprite = Sprite(typeof(touchBlockSprite));
		Rigidbody box = HeldBox(typeof(FallingWhiteBox));
		Engine.Frame();
		TapAt(Camera.main, 2, 1);
		Engine.Run(0.9f);
		Assert.Equal(2f, block.transform.position.y);
		Assert.Equal(0.75f, Row(sprite), 3);
		Assert.True(box.useGravity);
		Engine.Run(0.5f);
		Assert.InRange(block.transform.position.y, 1.3f, 1.99f);
		Engine.Run(3);
		Assert.Equal(1.3f, block.transform.position.y, 3);
		Assert.Equal(0.5f, blocks.transform.position.y, 3);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void NumberedSwitchesLowerOnlyTheirOwnBlocks()
	{
		string[] tags = { "MoveSwitch", "MoveBlock2", "MoveBlock3", "MoveBlock4", "MoveBlock5" };
		string[] blocks = { "MoveBlock2", "MoveBlocks2", "MoveBlocks3", "MoveBlocks4", "MoveBlocks5" };
		string[] sprites = { "touchBlockSprite2", "touchBlockSprites2", "touchBlockSprite3", "touchBlockSprite4", "touchBlockSprite5" };
		for (int i = 0; i < tags.Length; i++)
		{
			Scene.New();
			Scene.MainCamera();
			Solid("Switch", 2, 1, tags[i]);
			Type bt = T(blocks[i]);
			MonoBehaviour b = (MonoBehaviour)Scene.Obj("Block", -2, 2).AddComponent(bt);
			if (i > 0) { bt.GetField("speed").SetValue(b, 2f); bt.GetField("PlusMinus").SetValue(b, 1.6f); }
			MoveBlock first = Scene.Add<MoveBlock>("First", -4, 2);
			Sprite(typeof(touchBlockSprite));
			Sprite(T(sprites[i]));
			Engine.Frame();
			TapAt(Camera.main, 2, 1);
			Engine.Run(4);
			Assert.Equal(0.4f, b.transform.position.y, 3);
			Assert.Equal(2f, first.transform.position.y);
		}
		Assert.Empty(Engine.errors);
	}

	// Job 15
	static void Finger(Camera c, float x, float y, TouchPhase phase) { Scene.Touch(Scene.ScreenOf(c, x, y), phase); }

	static void AssertAt(Component c, float x, float y)
	{
		Assert.Equal(x, c.transform.position.x, 3);
		Assert.Equal(y, c.transform.position.y, 3);
	}

	[Fact]
	public void BlockHitOnMvFollowsTheFingerUntilItLifts()
	{
		Scene.New();
		Camera cam = Scene.MainCamera();
		touchMoveBlock b = Scene.Add<touchMoveBlock>("Block", 1, 1, "MV");
		b.gameObject.AddComponent<Collider>();
		Solid("Other", -3, 0);
		Engine.Frame();

		Finger(cam, -3, 0, TouchPhase.Began);
		Finger(cam, -2, 1, TouchPhase.Moved);
		AssertAt(b, 1, 1);

		Finger(cam, 1.2f, 0.8f, TouchPhase.Began);
		AssertAt(b, 1.2f, 0.8f);
		Finger(cam, 3, -2, TouchPhase.Moved);
		AssertAt(b, 3, -2);
		Assert.Equal(0f, b.transform.position.z, 3);
		Finger(cam, 3, -2, TouchPhase.Ended);
		Finger(cam, -1, 0, TouchPhase.Moved);
		AssertAt(b, 3, -2);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SecondFingerOnMv2CarriesTheBlockAndItsEndDisarms()
	{
		Scene.New();
		Camera cam = Scene.MainCamera();
		touchMoveBlock2 b = Scene.Add<touchMoveBlock2>("Block", 1, 1, "MV2");
		b.gameObject.AddComponent<Collider>();
		touchMoveBlock mv = Scene.Add<touchMoveBlock>("MVBlock", 4, 0);
		Engine.Frame();
		Vector2 rest = Scene.ScreenOf(cam, -3, -3);
		Input.SetTouches(new Touch(rest, TouchPhase.Stationary), new Touch(Scene.ScreenOf(cam, 1, 1), TouchPhase.Began));
		Engine.Frame();
		Input.SetTouches(new Touch(rest, TouchPhase.Stationary), new Touch(Scene.ScreenOf(cam, 2, 2), TouchPhase.Moved));
		Engine.Frame();
		AssertAt(b, 2, 2);
		Input.SetTouches(new Touch(Scene.ScreenOf(cam, 2, 2), TouchPhase.Ended), new Touch(Scene.ScreenOf(cam, -1, -2), TouchPhase.Moved));
		Engine.Frame();
		AssertAt(b, 2, 2);
		AssertAt(mv, 4, 0);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SliderMovesOnlyVerticallyWhileTheFingerStaysOnItsZone()
	{
		Scene.New();
		Camera cam = Scene.MainCamera();
		Camera sub = Scene.Add<Camera>("Sub", 17, 0);
		sub.transform.position = new Vector3(17, 0, -10);
		touchMoveBlock3 main = Scene.Add<touchMoveBlock3>("Slider", 0, 0);
		main.touchZone = Solid("Zone", 0, 0);
		main.touchZone.transform.localScale = new Vector3(1, 4, 1);
		touchMoveBlock4 other = Scene.Add<touchMoveBlock4>("Slider4", 20, 0);
		other.Sub = sub;
		other.touchZone = Solid("Zone4", 20, 0);
		other.touchZone.transform.localScale = new Vector3(1, 4, 1);
		Engine.Frame();

		Finger(cam, 0.3f, 0, TouchPhase.Began);
		Finger(cam, 0.3f, 1.5f, TouchPhase.Moved);
		Finger(cam, -3, -1, TouchPhase.Moved);
		AssertAt(main, 0, 1.5f);
		AssertAt(other, 20, 0);
		Finger(sub, 20.3f, -1.5f, TouchPhase.Began);
		Finger(sub, 20.3f, -1, TouchPhase.Moved);
		AssertAt(other, 20, -1);
		AssertAt(main, 0, 1.5f);

		other.transform.position = new Vector3(21, 0, 0);
		Engine.Frame();
		Assert.False(other.canMove);
		Finger(sub, 20, 1, TouchPhase.Moved);
		AssertAt(other, 21, 1);
		Assert.Empty(Engine.errors);
	}
}
