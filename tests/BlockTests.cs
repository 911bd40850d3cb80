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
}
