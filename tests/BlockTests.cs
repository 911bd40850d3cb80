/*
 * Tests for the block, switch, sprite, drag and platform scripts. Each test builds a small scene
 * with Scene.New and attaches the game's scripts, often picking numbered variants by name and
 * setting their fields by reflection. It then drives time with Engine.Frame and Engine.Run, and
 * input with taps, touches, keys and simulated collisions or triggers. Finally it checks
 * positions, texture rows, renderer and collider flags, gravity and played sounds. Helpers build
 * hittable solids, sprite sheets and held boxes (rigidbodies with gravity off, read as released
 * once gravity turns on). Every test ends by asserting that Engine.errors is empty.
 */
using System;
using UnityEngine;
using Xunit;

public class BlockTests
{
	/// <summary>
	/// Gives the named, tagged object a Collider so taps and finger hits can land on it, as
	/// switches, zones and blocks need.
	/// </summary>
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
		// Set by reflection because the script is known only as a Type. The row timings asserted
		// below follow from this value: one 0.25 step every 0.1 seconds.
		t.GetField("_framePerSec").SetValue(s, 10);
		return s;
	}

	/// <summary>
	/// Looks a game type up by name in the assembly holding touchPlayer, so loops can pick numbered
	/// variants such as FallingSprite3. An unknown name gives null.
	/// </summary>
	static Type T(string name) { return typeof(touchPlayer).Assembly.GetType(name); }

	/// <summary>
	/// Reads the vertical offset of the main texture, which the sprite tests treat as the current
	/// sheet row: 0, 0.25, 0.5 or 0.75.
	/// </summary>
	static float Row(Component c) { return c.renderer.sharedMaterial.GetTextureOffset("_MainTex").y; }

	static Rigidbody HeldBox(Type t)
	{
		GameObject go = Scene.Obj(t.Name, -3, 3);
		Rigidbody r = go.AddComponent<Rigidbody>();
		// Gravity off stands for a box that is still held; the tests read useGravity turning true
		// as the script releasing it.
		r.useGravity = false;
		go.AddComponent(t);
		return r;
	}

	// Tap switches and falling boxes.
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
		// A tap at (-2, -1), away from the switch at (2, 1), must change nothing for a whole
		// second: the row stays 0 and the box stays held.
		Scene.TapAt(cam, -2, -1);
		Engine.Run(1);
		Assert.Equal(0f, Row(sprite));
		Assert.False(box.useGravity);
		Scene.TapAt(cam, 2, 1);
		// Right after the hit the box is still held. Its release is expected within the next
		// quarter second, and the sprite's last row 0.75 within the second after that.
		Assert.False(box.useGravity);
		Engine.Run(0.25f);
		Assert.True(box.useGravity);
		Engine.Run(1);
		Assert.Equal(0.75f, Row(sprite), 3);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void EachSwitchTagStartsOnlyItsOwnPairKeyAStartsTheFirstAndBoxesRingOnStars()
	{
		// Each n pairs the tag MoveBlock{n} with FallingSprite{n} and FallingWhiteBox{n}. The
		// plain FallingWhiteBox beside them must stay held until the key a is pressed.
		for (int n = 2; n <= 5; n++)
		{
			Scene.New();
			Scene.Sounds();
			Camera cam = Scene.MainCamera();
			Scene.Add<FallingSwitch>("Switches").CAM = cam;
			Solid("Switch", 2, 1, "MoveBlock" + n);
			MonoBehaviour s = Sprite(T("FallingSprite" + n));
			Rigidbody own = HeldBox(T("FallingWhiteBox" + n)), first = HeldBox(typeof(FallingWhiteBox));
			Engine.Frame();
			Scene.TapAt(cam, 2, 1);
			Engine.Run(1);
			Assert.True(own.useGravity);
			Assert.Equal(0.75f, Row(s), 3);
			Assert.False(first.useGravity);
			Input.SetKeys("a");
			Engine.Run(0.5f);
			Assert.True(first.useGravity);
			// Both released boxes meet a Star trigger, so the second sound bank must hold exactly
			// two clips named Star.
			Scene.Trigger(own.gameObject, Scene.Obj("Star", 0, 0, "Star"));
			Scene.Trigger(first.gameObject, Scene.Obj("Star", 0, 0, "Star"));
			Assert.Equal(2, AMmanager2.instance.audio.played.FindAll(c => c.name == "Star").Count);
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SpritesStepOneRowPerFrameTimeAndHoldTheThird()
	{
		// Twelve sprite types, all held to the same timing.
		foreach (string name in ("FallingSprite FallingSprite2 FallingSprite3 FallingSprite4 FallingSprite5 touchBlockSprite touchBlockSprite2"
			+ " touchBlockSprite3 touchBlockSprite4 touchBlockSprite5 touchBlockSprites touchBlockSprites2").Split(' '))
		{
			Scene.New();
			Type t = T(name);
			MonoBehaviour s = Sprite(t);
			Engine.Frame();
			// Moving is a static field, so SetValue takes null as its target. It is set only after
			// one frame has run.
			t.GetField("Moving").SetValue(null, true);
			// At 10 frames a second, 0.05 s is inside the first step (row 0) and 0.15 s is past
			// one step (0.25). 2.15 s is far past three steps yet must read 0.75, so the sheet is
			// expected to hold and not wrap.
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
	public void TapOnMoveBlockSwitchLowersTheBlocksASecondLaterDownToTheirDepth()
	{
		Scene.New();
		Scene.MainCamera();
		Solid("Switch", 2, 1, "MoveBlock");
		// The MoveBlock keeps its own settings. MoveBlocks gets speed 1 and travel 1.5, so from y
		// 2 it is expected to settle at 2 − 1.5 = 0.5.
		MoveBlock block = Scene.Add<MoveBlock>("Block", -2, 2);
		MoveBlocks blocks = Scene.Add<MoveBlocks>("Blocks", -4, 2);
		blocks.speed = 1; blocks.PlusMinus = 1.5f;
		MonoBehaviour sprite = Sprite(typeof(touchBlockSprite));
		Rigidbody box = HeldBox(typeof(FallingWhiteBox));
		Engine.Frame();
		Scene.TapAt(Camera.main, 2, 1);
		// At 0.9 s after the tap the blocks have not moved, while the sprite and the box have
		// already reacted. By 1.4 s the MoveBlock is on its way down, and after 4.4 s it rests at
		// 1.3.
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
		// Column i of the three lists belongs together: the switch tag, the block type it should
		// lower and the sprite type it should play. The first case pairs MoveSwitch with
		// MoveBlock2.
		string[] tags = "MoveSwitch MoveBlock2 MoveBlock3 MoveBlock4 MoveBlock5".Split(' ');
		string[] blocks = "MoveBlock2 MoveBlocks2 MoveBlocks3 MoveBlocks4 MoveBlocks5".Split(' ');
		string[] sprites = "touchBlockSprite2 touchBlockSprites2 touchBlockSprite3 touchBlockSprite4 touchBlockSprite5".Split(' ');
		for (int i = 0; i < tags.Length; i++)
		{
			Scene.New();
			Scene.MainCamera();
			Solid("Switch", 2, 1, tags[i]);
			Type bt = T(blocks[i]);
			MonoBehaviour b = (MonoBehaviour)Scene.Obj("Block", -2, 2).AddComponent(bt);
			// From the second case on, the block gets speed 2 and travel 1.6, so from y 2 it must
			// end at 2 − 1.6 = 0.4. The first case keeps the MoveBlock2 defaults and is held to
			// the same 0.4.
			if (i > 0) { Put(b, "speed", 2f); Put(b, "PlusMinus", 1.6f); }
			MoveBlock first = Scene.Add<MoveBlock>("First", -4, 2);
			// The plain touchBlockSprite is added in every case, and the MoveBlock named First
			// must stay at y 2, so only the tagged pair may react.
			Sprite(typeof(touchBlockSprite));
			Sprite(T(sprites[i]));
			Engine.Frame();
			Scene.TapAt(Camera.main, 2, 1);
			Engine.Run(4);
			Assert.Equal(0.4f, b.transform.position.y, 3);
			Assert.Equal(2f, first.transform.position.y);
		}
		Assert.Empty(Engine.errors);
	}

	// Drag puzzles.
	static void Finger(Camera c, float x, float y, TouchPhase phase) { Scene.Touch(Scene.ScreenOf(c, x, y), phase); }

	/// <summary>
	/// Sets every touch for one frame at once and runs that frame, for the two-finger case.
	/// </summary>
	static void Fingers(params Touch[] t) { Input.SetTouches(t); Engine.Frame(); }

	/// <summary>
	/// Compares only x and y, each rounded to three decimals; any z check is left to the test.
	/// </summary>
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
		// A touch beginning on the other collider at (-3, 0) must not grab the block, even when it
		// then moves.
		Finger(cam, -3, 0, TouchPhase.Began);
		Finger(cam, -2, 1, TouchPhase.Moved);
		AssertAt(b, 1, 1);
		// A touch beginning on the block moves its x and y exactly onto the finger at (1.2, 0.8),
		// with no grab offset kept, and z stays 0 while dragging.
		Finger(cam, 1.2f, 0.8f, TouchPhase.Began);
		AssertAt(b, 1.2f, 0.8f);
		Finger(cam, 3, -2, TouchPhase.Moved);
		AssertAt(b, 3, -2);
		Assert.Equal(0f, b.transform.position.z, 3);
		// Once the finger has ended, later moves leave the block where it was dropped.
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
		// The first finger rests still at (-3, -3) while the second one begins on the MV2 block,
		// which then follows that second touch.
		Touch rest = new Touch(Scene.ScreenOf(cam, -3, -3), TouchPhase.Stationary);
		Fingers(rest, new Touch(Scene.ScreenOf(cam, 1, 1), TouchPhase.Began));
		Fingers(rest, new Touch(Scene.ScreenOf(cam, 2, 2), TouchPhase.Moved));
		AssertAt(b, 2, 2);
		// When the grabbing touch ends in the same frame as the other finger moves, the block must
		// stay at (2, 2). The touchMoveBlock on the MVBlock object, which has no MV tag, never
		// moves.
		Fingers(new Touch(Scene.ScreenOf(cam, 2, 2), TouchPhase.Ended), new Touch(Scene.ScreenOf(cam, -1, -2), TouchPhase.Moved));
		AssertAt(b, 2, 2);
		AssertAt(mv, 4, 0);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SliderMovesOnlyVerticallyWhileTheFingerStaysOnItsZone()
	{
		Scene.New();
		Camera cam = Scene.MainCamera();
		// A second camera at x 17, z -10 is handed to touchMoveBlock4 as Sub, and that slider's
		// touches are mapped through it.
		Camera sub = Scene.Add<Camera>("Sub", 17, 0);
		sub.transform.position = new Vector3(17, 0, -10);
		touchMoveBlock3 main = Scene.Add<touchMoveBlock3>("Slider", 0, 0);
		main.touchZone = Solid("Zone", 0, 0);
		// The zones are scaled four times taller, so the finger's vertical path stays on them.
		main.touchZone.transform.localScale = new Vector3(1, 4, 1);
		touchMoveBlock4 other = Scene.Add<touchMoveBlock4>("Slider4", 20, 0);
		other.Sub = sub;
		other.touchZone = Solid("Zone4", 20, 0);
		other.touchZone.transform.localScale = new Vector3(1, 4, 1);
		Engine.Frame();
		Finger(cam, 0.3f, 0, TouchPhase.Began);
		Finger(cam, 0.3f, 1.5f, TouchPhase.Moved);
		// Moving off the zone to (-3, -1) leaves the slider at y 1.5. Its x stays 0 even though
		// the finger was at 0.3, so only y follows.
		Finger(cam, -3, -1, TouchPhase.Moved);
		AssertAt(main, 0, 1.5f);
		AssertAt(other, 20, 0);
		Finger(sub, 20.3f, -1.5f, TouchPhase.Began);
		Finger(sub, 20.3f, -1, TouchPhase.Moved);
		AssertAt(other, 20, -1);
		AssertAt(main, 0, 1.5f);
		// Shifting the second slider to x 21 must clear canMove after one frame. The next move is
		// still expected to set its y to 1, with x kept at 21.
		other.transform.position = new Vector3(21, 0, 0);
		Engine.Frame();
		Assert.False(other.canMove);
		Finger(sub, 20, 1, TouchPhase.Moved);
		AssertAt(other, 21, 1);
		Assert.Empty(Engine.errors);
	}

	// Platforms and blocks.
	// Hidden, and a trigger if asked.
	static GameObject Shown(string name, bool trigger = false)
	{
		GameObject go = Scene.Obj(name);
		go.AddComponent<Renderer>().enabled = false;
		// The trigger lets the break tests check that a replacement block later turns solid, with
		// isTrigger false.
		if (trigger) go.AddComponent<Collider>().isTrigger = true;
		return go;
	}

	/// <summary>
	/// Sets a public instance field by name for scripts known only as a Type. A missing field makes
	/// GetField return null, and the call then throws.
	/// </summary>
	static void Put(MonoBehaviour b, string name, object value) { b.GetType().GetField(name).SetValue(b, value); }

	[Fact]
	public void MovingBlocksCarryThePlayerAndHideTheirTrail()
	{
		// Both directions of moving block are checked the same way, with speed 1 and travel 2.
		foreach (Type t in new[] { typeof(blockLR), typeof(blockRL) })
		{
			Scene.New();
			MonoBehaviour block = (MonoBehaviour)Scene.Obj("Block").AddComponent(t);
			Put(block, "speed", 1f); Put(block, "PlusMinus", 2f);
			GameObject trail = Shown("Trail");
			trail.renderer.enabled = true;
			Put(block, "Trail", trail);
			GameObject wd = Scene.Obj("WD", 0, 0.6f, "Player");
			// The player stands on the block at y 0.6, and touching it must hide the trail at
			// once.
			Scene.Collide(block.gameObject, wd);
			Assert.False(trail.renderer.enabled);
			Engine.Run(1);
			// After one second the player's x matches the block's and lies near -1.
			Assert.Equal(block.transform.position.x, wd.transform.position.x, 3);
			Assert.InRange(wd.transform.position.x, -1.1f, -0.9f);
			// After the contact ends, the trail is shown again within a second, the player has no
			// parent and it stays near x -1.
			Scene.Collide(block.gameObject, wd, "OnCollisionExit");
			Engine.Run(1);
			Assert.True(trail.renderer.enabled);
			Assert.Null(wd.transform.parent);
			Assert.InRange(wd.transform.position.x, -1.1f, -0.9f);
		}
		Assert.Empty(Engine.errors);
	}

	// Runs the seconds and checks the sign of the first step and the lowest and highest x (axis 0) or y.
	static void Swing(Component c, int axis, float seconds, int dir, float min, float max)
	{
		Func<float> at = () => axis == 0 ? c.transform.position.x : c.transform.position.y;
		// lo and hi start at the start point, so a block that never leaves it reports lo = hi =
		// start.
		float start = at(), lo = start, hi = start;
		Engine.Frame();
		// The first frame's direction must match dir, so dir 0 means that frame must not move it
		// at all.
		Assert.Equal(dir, Math.Sign(at() - start));
		// Frames step by 1/60 s, so six seconds is about 360 frames after the first.
		for (float t = 0; t < seconds; t += 1f / 60)
		{
			Engine.Frame();
			lo = Math.Min(lo, at()); hi = Math.Max(hi, at());
		}
		// Each bound must be reached to within 0.001 and may be overshot by at most 0.05. For min
		// 1, a lowest value from 0.95 to 1.001 passes.
		Assert.InRange(lo, min - 0.05f, min + 0.001f);
		Assert.InRange(hi, max - 0.001f, max + 0.05f);
	}

	[Fact]
	public void BackAndForthBlocksTurnAtTheirBounds()
	{
		string[] names = { "blockLR", "blockRL", "blockUpDown", "blockDownUp", "UpDown" };
		// Read the arrays column by column. blockLR starts at x 2 with travel 1, first moves left
		// and must span 1..3. blockUpDown starts at y 0, first rises and spans -1..1. UpDown first
		// rises and spans 0..1.
		int[] axis = { 0, 0, 1, 1, 1 }, dir = { -1, -1, 1, -1, 1 }, min = { 1, 1, -1, -1, 0 }, max = { 3, 3, 1, 1, 1 };
		for (int i = 0; i < names.Length; i++)
		{
			Scene.New();
			MonoBehaviour b = (MonoBehaviour)Scene.Obj(names[i], 2, 0).AddComponent(T(names[i]));
			Put(b, "speed", 1f); Put(b, "PlusMinus", 1f);
			Swing(b, axis[i], 6, dir[i], min[i], max[i]);
		}
		for (int bcase = 0; bcase < 2; bcase++)
		{
			Scene.New();
			UpAndDown u = Scene.Add<UpAndDown>("Lift", 0, 2);
			// UpAndDown starts at y 2 and first goes down to 1. Its top is 3 with Bcase 0 and only
			// 2 with Bcase 1.
			u.speed = 1; u.PlusMinus = 1; u.Bcase = bcase;
			Swing(u, 1, 6, -1, 1, bcase == 0 ? 3 : 2);
		}
		foreach (Type t in new[] { typeof(Crain1), typeof(Crain3) })
		{
			Scene.New();
			MonoBehaviour c = (MonoBehaviour)Scene.Obj("Crane", 0, 2).AddComponent(t);
			// The cranes start at y 2, go down to LastPoint 0.5 and come back up to 2.
			Put(c, "speed", 1f); Put(c, "LastPoint", 0.5f);
			Swing(c, 1, 6, -1, 0.5f, 2);
		}
		Scene.New();
		MovingWalker w = Scene.Add<MovingWalker>("Walker", 0, 0);
		w.speed = 1; w.StartPoint = -1; w.TurnPoint = 1; w.trail = Shown("Trail");
		GameObject wd = Scene.Obj("WD", 0, 0.6f, "Player");
		// The player stays in contact with the walker for the whole run and must end at the
		// walker's x.
		Scene.Collide(w.gameObject, wd, "OnCollisionStay");
		Swing(w, 0, 6, 1, -1, 1);
		Assert.Equal(w.transform.position.x, wd.transform.position.x, 3);
		for (int cnt = 0; cnt < 4; cnt++)
		{
			Scene.New();
			// Even cnt starts at 3.6 and must span 3.3..3.67; odd cnt starts at 2.4 and must span
			// 2.3..2.67. In the first frame cnt 0 moves left, cnt 1 moves right, and cnt 2 and 3
			// stay put.
			One one = Scene.Add<One>("One", cnt % 2 == 0 ? 3.6f : 2.4f, 0);
			one.gameObject.AddComponent<Renderer>();
			one.cnt = cnt; one.speed = 0.3f;
			Swing(one, 0, 8, cnt == 0 ? -1 : cnt == 1 ? 1 : 0, cnt % 2 == 0 ? 3.3f : 2.3f, cnt % 2 == 0 ? 3.67f : 2.67f);
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PlatformsWaitThenRunAndWrapBackToTheirStart()
	{
		Scene.New();
		MovingPlatform p = Scene.Add<MovingPlatform>("Platform", -2, 0);
		// The platform starts at x -2 on the left side with OutPos 2. It must wait through 4.9 s
		// and be between 1 and 1.9 by 7.4 s, while the waypoint platform is still at -2.
		p.LeftSide = true; p.OutPos = 2;
		WaypointPlatform w = Scene.Add<WaypointPlatform>("Waypoint", -2, 1);
		BUILDING b = Scene.Add<BUILDING>("Building", 4, 1);
		w.OutPos = 2; b.speed = 1;
		Engine.Run(4.9f);
		Assert.Equal(-2f, p.transform.position.x);
		Engine.Run(2.5f);
		Assert.InRange(p.transform.position.x, 1, 1.9f);
		Assert.Equal(-2f, w.transform.position.x);
		// A box tagged MV2 entering the platform's trigger sends it back to -2 at once, with a
		// speed near 1.
		Scene.Trigger(p.gameObject, Scene.Obj("Box", 0, 0, "MV2"));
		Assert.Equal(-2f, p.transform.position.x);
		Assert.InRange(p.speed, 0.8f, 1.2f);
		Engine.Run(4);
		Assert.InRange(p.transform.position.x, -2, 2);
		Assert.InRange(w.transform.position.x, -2, 2);
		// With speed 1, the building is expected at z 3.5 after 11.4 s.
		Assert.Equal(3.5f, b.transform.position.z);
		Engine.Run(3);
		Assert.True(w.speed == 1 || w.speed == 2);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ElevatorFollowsItsPathAndStopsAtTheEnd()
	{
		Scene.New();
		Elevator e = Scene.Add<Elevator>("Elevator", -3, 0);
		e.speed = 2;
		Engine.Run(1);
		// Precision 1 rounds both sides to one decimal. This check passes for y of about -1.05 to
		// -0.95, and the later -1.12 is compared as -1.1.
		Assert.Equal(-1f, e.transform.position.y, 1);
		// The elevator is in state Right after 1 s, in Up after 2.5 s, and after 7.5 s its
		// direction reads 5.
		Assert.Equal(Elevator35.Right, e.currentState);
		Engine.Run(1.5f);
		Assert.Equal(-1.7f, e.transform.position.x, 1);
		Assert.Equal(Elevator35.Up, e.currentState);
		Engine.Run(5);
		Assert.Equal(0.3f, e.transform.position.x, 1);
		Assert.Equal(-1.12f, e.transform.position.y, 1);
		Assert.Equal(5, e.direction);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CraneLowersOpensThePadsThenRisesAndComesBack()
	{
		Scene.New();
		touchSprite p1 = Scene.Add<touchSprite>("P1"), p2 = Scene.Add<touchSprite>("P2");
		p1.enabled = p2.enabled = false;
		// CrainUp starts disabled. The crane must reach 0.45 within a second with both pads on, be
		// back at 1.7 with the pads off by 2.5 s, and be going down again by 4.5 s. At 5.5 s it
		// must be at 0.45 again with P1 on.
		GameObject crane = Scene.Obj("Crane", 0, 1.7f);
		crane.AddComponent<CrainDown>();
		crane.AddComponent<CrainUp>().enabled = false;
		Engine.Run(1);
		Assert.Equal(0.45f, crane.transform.position.y);
		Assert.True(p1.enabled && p2.enabled);
		Engine.Run(1.5f);
		Assert.False(p1.enabled || p2.enabled);
		Assert.Equal(1.7f, crane.transform.position.y);
		Engine.Run(2);
		Assert.True(crane.transform.position.y < 1.7f);
		Engine.Run(1);
		Assert.Equal(0.45f, crane.transform.position.y);
		Assert.True(p1.enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FallingBlocksSinkUnderThePlayerAndRiseBackToTheirStart()
	{
		for (int n = 1; n <= 5; n++)
		{
			Scene.New();
			MonoBehaviour b = (MonoBehaviour)Scene.Obj("Block", 0, 1).AddComponent(T("FallingBlock" + n));
			// Falling at 1 unit a second under the player takes y from 1 to 0 in the first second.
			// After the exit, rising at 2 gives 0.5 after 0.25 s, and one second later y must be
			// exactly 1, with no overshoot.
			Put(b, "fallingSpeed", 1f); Put(b, "risingSpeed", 2f);
			GameObject wd = Scene.Obj("WD", 0, 1.5f, "Player");
			Engine.Frame();
			Scene.Collide(b.gameObject, wd);
			Engine.Run(1);
			Assert.Equal(0f, b.transform.position.y, 1);
			Scene.Collide(b.gameObject, wd, "OnCollisionExit");
			Engine.Run(0.25f);
			Assert.Equal(0.5f, b.transform.position.y, 1);
			Engine.Run(1);
			Assert.Equal(1f, b.transform.position.y);
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void BlocksBreakOrAppearOnlyWhenThePlayerIsHighEnough()
	{
		Scene.New();
		GameObject wd = Scene.Obj("WD", 0, 0.5f, "Player"), ground = Scene.Obj("Ground", 0, 0, "ground");
		DBlock d = Scene.Add<DBlock>("D");
		d.WD = wd; d.tTime = 1; d.PlusMinus = 0.4f;
		DestroyBlock k = Scene.Add<DestroyBlock>("K");
		k.tTime = 1; k.PlusMinus = 0.6f;
		CloakBlock c = Scene.Add<CloakBlock>("C", 0, 0.2f);
		c.WD = wd; c.alpha = 0.4f; c.DestroyBlock = Scene.Obj("Old"); c.NextBlock = Shown("New", true);
		JumpCountCheck j = Scene.Add<JumpCountCheck>("J");
		j.DestroyBlock = Scene.Obj("Old2"); j.NextBlock = Shown("New2", true);
		Engine.Frame();
		Scene.Collide(d.gameObject, wd);
		Scene.Collide(k.gameObject, wd);
		Scene.Collide(c.gameObject, wd, "OnCollisionExit");
		// Before a full second passes nothing is gone: the DBlock and the CloakBlock's old block
		// still exist, tested with the objects' bool conversion.
		Engine.Run(0.9f);
		Assert.True(d && c.DestroyBlock);
		// Raising the player to 0.7 and leaving the CloakBlock again should remove its old block.
		// By the end the DBlock is gone too, while the DestroyBlock with travel 0.6 stays.
		wd.transform.position = new Vector3(0, 0.7f, 0);
		Scene.Collide(c.gameObject, wd, "OnCollisionExit");
		// Three times the player leaves the ground and presses space, and JumpCountCheck keeps its
		// old block each time. The fourth leave is expected to remove it within 0.2 s.
		for (int i = 0; i < 3; i++)
		{
			Scene.Collide(j.gameObject, ground, "OnCollisionExit");
			Engine.Frame();
			Assert.True(j.DestroyBlock);
			Input.SetKeys("space");
			Engine.Frame();
			Input.SetKeys();
		}
		Scene.Collide(j.gameObject, ground, "OnCollisionExit");
		Engine.Run(0.2f);
		Assert.False(d || c.DestroyBlock || j.DestroyBlock);
		Assert.True(k);
		// Each replacement block must end visible and solid.
		foreach (GameObject n in new[] { c.NextBlock, j.NextBlock })
			Assert.True(n.renderer.enabled && !n.collider.isTrigger);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CloakedBlocksShowForTheirTimeThenGo()
	{
		Scene.New();
		GameObject wd = Scene.Obj("WD", 0, 1, "Player");
		CloakingBlock a = Scene.Add<CloakingBlock>("A");
		CloakingBlock2 b = Scene.Add<CloakingBlock2>("B");
		a.CloakPartA = Shown("A1"); a.CloakPartB = Shown("A2"); a.Block = Solid("A3", 0, 0);
		b.CloakPartA = Shown("B1"); b.CloakPartB = Shown("B2"); b.Block = Solid("B3", 0, 0);
		FallingCloakBlock f = Scene.Add<FallingCloakBlock>("F");
		DestroyMe m = Shown("Me").AddComponent<DestroyMe>();
		Engine.Frame();
		// After the first frame both block colliders are off until the player touches.
		Assert.False(a.Block.collider.enabled || b.Block.collider.enabled);
		foreach (Component c in new Component[] { a, b, f }) Scene.Collide(c.gameObject, wd);
		// At 0.1 s after the touch, the parts and B's collider are on. The FallingCloakBlock must
		// go from z 0 to 2 by 0.3 s, still be at 2 at 2.3 s and be back at 0 by 5.3 s. DestroyMe
		// is shown by 2.3 s and destroyed by 5.3 s.
		Engine.Run(0.1f);
		Assert.True(a.CloakPartA.renderer.enabled && b.CloakPartB.renderer.enabled && b.Block.collider.enabled);
		Assert.Equal(0f, f.transform.position.z);
		Engine.Run(0.2f);
		Assert.Equal(2f, f.transform.position.z);
		Engine.Run(2);
		Assert.False(a.CloakPartB.renderer.enabled || b.CloakPartA.renderer.enabled || a.Block.collider.enabled);
		Assert.Equal(2f, f.transform.position.z);
		Assert.True(m.renderer.enabled);
		Engine.Run(3);
		Assert.Equal(0f, f.transform.position.z);
		Assert.False(m);

		// A second touch must bring the FallingCloakBlock back to z 2 within 2.5 s.
		Scene.Collide(f.gameObject, wd);
		Engine.Run(2.5f);
		Assert.Equal(2f, f.transform.position.z);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CollidersTurnSolidByHeight()
	{
		Scene.New();
		// WD and GOAL move together to each height, while Box2 is mirrored to 2.1 minus that
		// height.
		GameObject wd = Scene.Obj("WD", 0, 0), goal = Scene.Obj("GOAL", 0, 0), box2 = Scene.Obj("Box2", 0, 0);
		Collider[] c = new Collider[5];
		string[] names = "BlockTrigger BlockTrigger2 BlockTrigger3 BlockGoalTrigger IsHandTrigger".Split(' ');
		for (int i = 0; i < 5; i++)
		{
			c[i] = Solid(names[i], 0, 1).collider;
			MonoBehaviour b = (MonoBehaviour)c[i].gameObject.AddComponent(T(names[i]));
			// Only BlockTrigger2, BlockTrigger3 and BlockGoalTrigger get travel 0.5; BlockTrigger
			// and IsHandTrigger keep their defaults.
			if (i > 0 && i < 4) Put(b, "PlusMinus", 0.5f);
		}
		Stage14Block s = Scene.Add<Stage14Block>("Pusher");
		s.Block = Scene.Obj("Wall14");
		float[] heights = { 0.3f, 0.8f, 1.2f, 1.7f, 0.8f };
		// Entry h lists, for the five colliders in the order of names, whether each must be a
		// trigger (T) or solid (F) at heights[h]. At 0.3 the first four are triggers and
		// IsHandTrigger is solid.
		string[] trigger = "TTTTF TFTFF FFTFT FFFFT TFFFF".Split(' ');
		for (int h = 0; h < heights.Length; h++)
		{
			wd.transform.position = goal.transform.position = new Vector3(0, heights[h], 0);
			box2.transform.position = new Vector3(0, 2.1f - heights[h], 0);
			Engine.Frame();
			for (int i = 0; i < 5; i++) Assert.Equal(trigger[h][i] == 'T', c[i].isTrigger);
		}
		Assert.True(s.Block);
		// Moving the pusher to x 0.4 must remove Wall14 within one frame.
		s.transform.position = new Vector3(0.4f, 0, 0);
		Engine.Frame();
		Assert.False(s.Block);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HeldBoxesFallWhenReleasedAndTheWallStopsThePlayer()
	{
		Scene.New();
		Scene.Sounds();
		GameObject wd = Scene.Obj("WD", 0, 0, "Player"), box = Scene.Obj("Box", 0, 0, "box"), ground = Scene.Obj("Ground", 0, 0, "ground"), sw = Scene.Obj("Switch", 0, 0, "switch");
		// Four held boxes, each with its own script; a starts kinematic, and c is given the player
		// to watch.
		Rigidbody a = HeldBox(typeof(touchBox)), b = HeldBox(typeof(touchBox2)), c = HeldBox(typeof(touchBox3)), f = HeldBox(typeof(BoxFalling));
		a.isKinematic = true;
		c.GetComponent<touchBox3>().WD = wd;
		Wall w = Scene.Add<Wall>("Wall", 2, 0);
		Engine.Frame();
		// Touching the ground leaves touchBox kinematic. The switch trigger entering and leaving
		// must leave touchBox2 kinematic, without gravity and with on false.
		Scene.Collide(a.gameObject, ground);
		Assert.True(a.isKinematic);
		Scene.Collide(a.gameObject, ground, "OnCollisionExit");
		Scene.Trigger(b.gameObject, sw);
		Scene.Trigger(b.gameObject, sw, "OnTriggerExit");
		Assert.True(b.isKinematic && !b.useGravity && !b.GetComponent<touchBox2>().on);
		Scene.Collide(b.gameObject, box);
		Assert.True(c.isKinematic && !f.useGravity);
		wd.transform.position = new Vector3(0, 3, 0);
		// The player at y 3, staying in contact with the wall at x 2, is set to x 2.
		Scene.Collide(w.gameObject, wd, "OnCollisionStay");
		Assert.Equal(2f, wd.transform.position.x);
		// After 2 s all four boxes must fall freely, and the first clip on the second bank must be
		// LightOn.
		Engine.Run(2);
		foreach (Rigidbody r in new[] { a, b, c, f }) Assert.True(r.useGravity && !r.isKinematic);
		Assert.Equal("LightOn", AMmanager2.instance.audio.played[0].name);
		Assert.Empty(Engine.errors);
	}
}
