/*
 * Builds small scenes of traps, switches and gates, drives them frame by frame through Engine, and
 * checks positions, static flags, played sound names and that Engine.errors stays empty. Each test
 * first calls Stage, which starts a scene with Scene.New and adds the sound banks and the player
 * before anything else is added. The helpers near the top sample the lowest and highest value of a
 * transform axis over simulated seconds, compare floats within a tolerance, and set a component's
 * speed field by reflection. Static fields such as StageFail.Fail, touchMenu.Work,
 * PoPUpLightOnOff.OnOff, GATEOPENS.Open and UpAndDown.lastY are set or read directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TrapTests
{
	// A stage with its two sound banks and the player WD.
	static touchPlayer Stage()
	{
		Scene.New();
		Scene.Sounds();
		return Scene.Player(0, 0.5f);
	}

	/// <summary>
	/// Assigns every button field and a four-slot texture array so that a fail raised after a death
	/// finds these StageFail fields set.
	/// </summary>
	static StageFail FailPopup()
	{
		StageFail f = Scene.Add<StageFail>("StageFail");
		f.Replay = Scene.Button("Replay", 200, 200);
		f.Menu = Scene.Button("FailMenu", 400, 200);
		f.popF = Scene.Button("popF", 0, 300);
		f.LightOn = Scene.Button("FailLight", 0, 400);
		f.FailText = Scene.Button("FailText", 300, 300);
		f.FailTexture = new Texture[4];
		return f;
	}

	static List<string> Sounds2()
	{
		// Lists the names of the clips played on AMmanager2 in order, keeping a null clip as a
		// null entry so every play is still counted.
		return GameObject.Find("AMmanager2").audio.played.ConvertAll(c => c == null ? null : c.name);
	}

	// The lowest and highest value of one axis of each transform over some seconds of frames.
	static Vector2[] Spans(float seconds, int axis, params Transform[] ts)
	{
		// Each span starts as (MaxValue, MinValue), so the first sample replaces both ends; x ends
		// as the minimum and y as the maximum.
		Vector2[] s = Array.ConvertAll(ts, t => new Vector2(float.MaxValue, float.MinValue));
		// One frame per 1/60 s of simulated time, so 2 seconds is about 120 frames.
		for (float e = 0; e < seconds; e += 1f / 60f)
		{
			Engine.Frame();
			for (int i = 0; i < ts.Length; i++)
			{
				// Axis 0 samples x; any other value samples y.
				float v = axis == 0 ? ts[i].position.x : ts[i].position.y;
				s[i] = new Vector2(Math.Min(s[i].x, v), Math.Max(s[i].y, v));
			}
		}
		return s;
	}

	static Vector2 Span(Transform t, float seconds, int axis)
	{
		return Spans(seconds, axis, t)[0];
	}

	static void Near(float expected, float actual, float tolerance = 0.05f)
	{
		// The range is inclusive at both ends; the default tolerance is 0.05.
		Assert.InRange(actual, expected - tolerance, expected + tolerance);
	}

	static T Plate<T>(string name, float y, float speed = 0.1f) where T : Component
	{
		T p = Scene.Add<T>(name, 0, y);
		// T is only constrained to Component, so speed is set by reflection; a type without a
		// public field named speed makes GetField return null and this line throw.
		p.GetType().GetField("speed").SetValue(p, speed);
		return p;
	}

	[Fact]
	public void NiddleRisesTurnsAndKillsThePlayerSoTheStageFails()
	{
		touchPlayer wd = Stage();
		StageFail fail = FailPopup();
		GameObject effect = Scene.Obj("DeadEffect", 50, 50);
		Niddle n = Scene.Add<Niddle>("Niddle");
		n.speed = 2;
		n.LastPos = 1;
		n.destroy = effect;
		// With speed 2 and LastPos 1, over 2 seconds the needle's y runs from its start at 0 up to
		// 1.
		Vector2 span = Span(n.transform, 2, 1);
		Near(0, span.x);
		Near(1, span.y);

		// The first half checks the motion, this half the kill: the needle touches the player.
		Scene.Trigger(n.gameObject, wd.gameObject);
		Engine.Frame();
		Assert.Null(GameObject.Find("WD"));
		// The effect clone is placed at y 0.4, while the player stood at y 0.5.
		Near(0.4f, GameObject.Find("DeadEffect(Clone)").transform.position.y, 0.001f);
		// The popup is not shown right after the death; it is shown only after 1.1 more seconds.
		Assert.False(fail.popF.enabled);
		Engine.Run(1.1f);
		Assert.True(StageFail.Fail);
		Assert.True(fail.popF.enabled);
		Assert.Equal(new[] { "DeadArrow", "StageFail" }, Sounds2());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void NiddlesRunTheirPathsBothWays()
	{
		Stage();
		// Niddle2 starts at y 3 with a negative speed and LastPos 1, so it first travels down to 1
		// and then back.
		Niddle2 n2 = Scene.Add<Niddle2>("Niddle2", 0, 3);
		n2.speed = -1;
		n2.LastPos = 1;
		NiddleAttack a = Scene.Add<NiddleAttack>("NiddleAttack", 5, 0);
		a.speed = 0.5f;
		Vector2 span = Span(n2.transform, 5, 1);
		Near(1, span.x);
		Near(3, span.y);
		// NiddleAttack rises from 0 at 0.5 per second, giving 0.5 × 5 = 2.5 after the 5 seconds of
		// sampling.
		Near(2.5f, a.transform.position.y);
		// A further 4 seconds stays within 1 to 3, so Niddle2 keeps reversing rather than leaving
		// its path.
		span = Span(n2.transform, 4, 1);
		Near(1, span.x);
		Near(3, span.y);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ComplexNiddleRisesOnlyWhileThePlayerIsBetweenItsPoints()
	{
		touchPlayer wd = Stage();
		ComplexNiddle c = Scene.Add<ComplexNiddle>("ComplexNiddle", 3, -1);
		c.speed = 1;
		c.StartPoint = 1;
		c.FinalPonit = 4;
		// The player stands at x 0, outside the points 1 to 4, so the needle stays at y -1.
		Engine.Run(0.5f);
		Assert.Equal(-1f, c.transform.position.y);
		wd.transform.position = new Vector3(2, 0.5f, 0);
		Engine.Run(0.5f);
		// At x 2 it rises by speed 1 × 0.5 s = 0.5, from -1 to -0.5.
		Near(-0.5f, c.transform.position.y);
		// x 4 and x 1 both drop the needle back to -1 within one frame, so standing exactly on
		// either point counts as outside.
		foreach (float x in new[] { 4f, 1f })
		{
			wd.transform.position = new Vector3(x, 0.5f, 0);
			Engine.Frame();
			Assert.Equal(-1f, c.transform.position.y);
			wd.transform.position = new Vector3(2, 0.5f, 0);
			Engine.Run(0.5f);
			Near(-0.5f, c.transform.position.y);
		}
		// Once the player is gone the needle freezes where it is.
		UnityEngine.Object.Destroy(wd.gameObject);
		Engine.Frame();
		float y = c.transform.position.y;
		Engine.Run(0.5f);
		Assert.Equal(y, c.transform.position.y);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void EveryKillingTrapKillsThePlayerAndNothingElse()
	{
		// Each kind gets its own fresh stage, so one kind's kill does not affect the next.
		foreach (string kind in new[] { "Niddle2", "Arrow", "VerticalPlatform", "FollowNiddle" })
		{
			touchPlayer wd = Stage();
			GameObject effect = Scene.Obj("DeadEffect", 50, 50);
			GameObject trap = Scene.Obj(kind, 3, 3);
			trap.AddComponent<Renderer>();
			if (kind == "Niddle2") trap.AddComponent<Niddle2>().destroy = effect;
			if (kind == "Arrow") trap.AddComponent<Arrow>().destroy = effect;
			if (kind == "VerticalPlatform") trap.AddComponent<VerticalPlatform>().destroy = effect;
			if (kind == "FollowNiddle") { FollowNiddle f = trap.AddComponent<FollowNiddle>(); f.Die = effect; f.WD = wd.gameObject; }
			// Set beforehand so the check after the kill can show which kinds clear it: Niddle2
			// and VerticalPlatform set it false, Arrow and FollowNiddle leave it true.
			touchMenu.Work = true;
			Engine.Frame();
			// Touching an object tagged box neither kills nor fails the stage, even after 1.5
			// seconds.
			Scene.Trigger(trap, Scene.Obj("box", 3, 3, "box"));
			Engine.Run(1.5f);
			Assert.NotNull(GameObject.Find("WD"));
			Assert.False(StageFail.Fail);

			Scene.Trigger(trap, wd.gameObject);
			Engine.Frame();
			Assert.Null(GameObject.Find("WD"));
			Assert.NotNull(GameObject.Find("DeadEffect(Clone)"));
			Assert.Equal(kind != "Arrow" && kind != "FollowNiddle", touchMenu.Work);
			Engine.Run(2.1f);
			Assert.True(StageFail.Fail, kind);
			// OnOff ends as 0 after a Niddle2 kill and as 2 after each of the other three kinds.
			Assert.Equal(kind == "Niddle2" ? 0 : 2, PoPUpLightOnOff.OnOff);
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void ArrowsFlyWrapAndGoBackWhenAMovedBlockHitsThem()
	{
		Stage();
		// ArrowR starts at x -2 with LeftSide set and flies right to OutPos 2; ArrowL starts at 2
		// and flies left to -2.
		Arrow right = Scene.Add<Arrow>("ArrowR", -2, 1);
		right.gameObject.AddComponent<Renderer>();
		right.LeftSide = true;
		right.speed = 3;
		right.OutPos = 2;
		Arrow left = Scene.Add<Arrow>("ArrowL", 2, 2);
		left.gameObject.AddComponent<Renderer>();
		left.speed = 3;
		left.OutPos = -2;
		Vector2[] s = Spans(2, 0, right.transform, left.transform);
		Near(-2, s[0].x);
		Near(2, s[0].y);
		Near(-2, s[1].x);
		Near(2, s[1].y);
		// Both speeds end between 1 and 2, below the 3 they were given.
		Assert.InRange(right.speed, 1f, 2f);
		Assert.InRange(left.speed, 1f, 2f);

		right.transform.position = new Vector3(0, 0, 0);
		// A hit by an MV-tagged object puts the arrow back at its start (-2, 1, 0) and leaves its
		// speed between 0.8 and 1.2.
		Scene.Trigger(right.gameObject, Scene.Obj("MV", 0, 0, "MV"));
		Assert.Equal(new Vector3(-2, 1, 0), right.transform.position);
		Assert.InRange(right.speed, 0.8f, 1.2f);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void VerticalPlatformsRiseOrSinkAndWrap()
	{
		Stage();
		VerticalPlatform up = Scene.Add<VerticalPlatform>("Up", 0, 0);
		up.LeftSide = true;
		up.speed = 2;
		up.OutPos = 1;
		VerticalPlatform down = Scene.Add<VerticalPlatform>("Down", 1, 0);
		down.speed = 2;
		down.OutPos = -1;
		// Over 3 seconds the LeftSide platform stays between its start 0 and OutPos 1, and the
		// other stays between OutPos -1 and 0.
		Vector2[] s = Spans(3, 1, up.transform, down.transform);
		Near(0, s[0].x);
		Near(1, s[0].y);
		Near(-1, s[1].x);
		Near(0, s[1].y);
		Assert.Empty(Engine.errors);
	}

	static CloseNiddle2 Closing(string name, int ncase, float x, float limit)
	{
		// Both spikes start at y 1 with speed 4; Ncase 1 is the left one and 2 the right one, each
		// with its own LimitPos.
		CloseNiddle2 c = Scene.Add<CloseNiddle2>(name, x, 1);
		c.Ncase = ncase;
		c.LimitPos = limit;
		c.speed = 4;
		return c;
	}

	[Fact]
	public void NiddleSwitchWidensTheClosingSpikesTravelAndSinksWhilePressed()
	{
		touchPlayer wd = Stage();
		CloseNiddle2 l = Closing("Left", 1, 0, -3.7f), r = Closing("Right", 2, 3, 6.705f);
		NiddleSwitch sw = Plate<NiddleSwitch>("NiddleSwitch", 1);
		sw.LeftNiddle = l.gameObject;
		sw.RightNiddle = r.gameObject;
		// With no press, the left spike travels -3.7 to 0.275 and the right spike 2.73 to 6.705.
		Vector2[] s = Spans(4, 0, l.transform, r.transform);
		Near(-3.7f, s[0].x, 0.1f);
		Near(0.275f, s[0].y, 0.1f);
		Near(2.73f, s[1].x, 0.1f);
		Near(6.705f, s[1].y, 0.1f);

		Scene.Trigger(sw.gameObject, wd.gameObject);
		Engine.Run(1);
		// While held, the plate sinks by 0.045, from 1 to 0.955.
		Near(0.955f, sw.transform.position.y, 0.0001f);
		Scene.Trigger(sw.gameObject, wd.gameObject, "OnTriggerExit");
		s = Spans(4, 0, l.transform, r.transform);
		// After the press the outer ends move 0.5 further out: -3.7 becomes -4.2 and 6.705 becomes
		// 7.205.
		Near(-4.2f, s[0].x, 0.1f);
		Near(7.205f, s[1].y, 0.1f);
		Assert.Equal(1f, sw.transform.position.y);
		Assert.Equal(new[] { "switch" }, Sounds2());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void NiddleSwitch2NarrowsTheClosingSpikesOnOddPressesOnly()
	{
		touchPlayer wd = Stage();
		CloseNiddle2 l = Closing("Left", 1, 0, -3.7f), r = Closing("Right", 2, 3, 6.705f);
		NiddleSwitch2 sw = Plate<NiddleSwitch2>("NiddleSwitch2", 2);
		sw.LeftNiddle = l.gameObject;
		sw.RightNiddle = r.gameObject;
		// cnt starts at 1, and the first frame runs before any press.
		sw.cnt = 1;
		Engine.Frame();
		for (int press = 1; press <= 3; press++)
		{
			Scene.Trigger(sw.gameObject, wd.gameObject);
			Engine.Run(1);
			Near(1.955f, sw.transform.position.y, 0.0001f);
			Vector2[] s = Spans(4, 0, l.transform, r.transform);
			// Presses 1 and 3 keep the spikes apart, left reaching only 1.3 and right only 1.7;
			// press 2 restores the unpressed ends 0.275 and 2.73.
			Near(press == 2 ? 0.275f : 1.3f, s[0].y, 0.1f);
			Near(press == 2 ? 2.73f : 1.7f, s[1].x, 0.1f);
			Scene.Trigger(sw.gameObject, wd.gameObject, "OnTriggerExit");
			Engine.Run(1);
			Assert.Equal(2f, sw.transform.position.y);
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CloseNiddleTravelsBetweenItsEnds()
	{
		Stage();
		CloseNiddle l = Scene.Add<CloseNiddle>("Left", 0, 1), r = Scene.Add<CloseNiddle>("Right", 3, 1);
		l.Ncase = 1;
		l.LimitPos = -3.7f;
		r.Ncase = 2;
		r.LimitPos = 6.705f;
		l.speed = r.speed = 4;
		// CloseNiddle covers the same ranges as CloseNiddle2 when no switch is pressed.
		Vector2[] s = Spans(4, 0, l.transform, r.transform);
		Near(-3.7f, s[0].x, 0.1f);
		Near(0.275f, s[0].y, 0.1f);
		Near(2.73f, s[1].x, 0.1f);
		Near(6.705f, s[1].y, 0.1f);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StopSwitchHaltsTheFollowingCeilingForTwoSeconds()
	{
		touchPlayer wd = Stage();
		FollowNiddle f = Scene.Add<FollowNiddle>("Ceiling", 0, 5);
		f.WD = wd.gameObject;
		StopSwitch s = Plate<StopSwitch>("StopSwitch", 0.2f);
		Engine.Run(1);
		// The ceiling falls 0.6 per second: from 5 to 4.4 after one second.
		Near(4.4f, f.transform.position.y);
		Scene.Trigger(s.gameObject, wd.gameObject);
		float y = f.transform.position.y;
		Engine.Run(1.9f);
		// It does not move during 1.9 seconds of the halt.
		Assert.Equal(y, f.transform.position.y);
		Near(0.155f, s.transform.position.y, 0.0001f);
		Engine.Run(1.1f);
		// After 3 seconds in all, y has dropped by 0.6, which is 2 seconds halted and 1 second
		// falling at 0.6 per second.
		Near(y - 0.6f, f.transform.position.y);
		// No exit is sent, so the plate stays sunk at 0.155.
		Assert.Equal(0.155f, s.transform.position.y, 4);
		// With the player gone the ceiling stops following.
		UnityEngine.Object.Destroy(wd.gameObject);
		Engine.Frame();
		y = f.transform.position.y;
		Engine.Run(1);
		Assert.Equal(y, f.transform.position.y);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheFiveFlamesTakeTurns()
	{
		Stage();
		List<GameObject> flames = new List<GameObject>();
		foreach (Type t in new[] { typeof(FireOff1), typeof(FireOff2), typeof(FireOff3), typeof(FireOff4), typeof(FireOff5) })
		{
			GameObject g = Scene.Obj(t.Name, flames.Count, 0);
			g.AddComponent<Renderer>();
			g.AddComponent<Collider>();
			g.AddComponent(t);
			flames.Add(g);
		}
		// The first check is taken 0.25 s in, and each later check 0.5 s after it, so every check
		// lands mid-turn.
		Engine.Run(0.25f);
		for (int turn = 0; turn < 7; turn++)
		{
			for (int i = 0; i < 5; i++)
			{
				// Exactly one flame is lit per turn, index turn % 5; seven turns wrap back to the
				// first two.
				bool on = i == turn % 5;
				Assert.Equal(on, flames[i].renderer.enabled);
				Assert.Equal(on, flames[i].collider.enabled);
				// The lit flame sits at z 0.23 and the others at 0.3.
				Assert.Equal(on ? 0.23f : 0.3f, flames[i].transform.position.z);
			}
			Engine.Run(0.5f);
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FireWallFlipsItsSharedTextureAtItsFrameRate()
	{
		Stage();
		FireWall w = Scene.Add<FireWall>("FireWall");
		Material m = w.gameObject.AddComponent<Renderer>().sharedMaterial = new Material();
		w._framePerSec = 10;
		// At 10 frames per second a frame lasts 0.1 s, so after 0.12 s the offset y has flipped to
		// 0.5 and after 0.24 s back to 0.
		Engine.Run(0.12f);
		Assert.Equal(0.5f, m.GetTextureOffset("_MainTex").y);
		Engine.Run(0.12f);
		Assert.Equal(0f, m.GetTextureOffset("_MainTex").y);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void IllustrationNeedlesLoopThroughTheirPlaces()
	{
		Stage();
		NiddleIllust il = Scene.Add<NiddleIllust>("NiddleIllust");
		il.speed = 2;
		NiddleManager nm = Scene.Add<NiddleManager>("NiddleManager");
		nm.speed = 2;
		List<float> xs = new List<float>();
		List<int> strokes = new List<int>();
		for (int f = 0; f < 6 * 60; f++)
		{
			int cnt = nm.cnt;
			Engine.Frame();
			// Only a change of x is recorded, so xs holds the sequence of places the illustration
			// needle visits.
			if (xs.Count == 0 || xs[xs.Count - 1] != il.transform.position.x) xs.Add(il.transform.position.x);
			// Each time cnt changes, the manager sits exactly on Location[cnt].
			if (nm.cnt != cnt)
			{
				strokes.Add(nm.cnt);
				Assert.Equal((Vector3)nm.Location[nm.cnt], nm.transform.position);
			}
			Assert.InRange(nm.transform.position.x, -3.5f, -1.2f);
		}
		// Five places, then the cycle repeats from 10.35 and 11.73.
		Assert.Equal(new[] { 10.35f, 11.73f, 11.05f, 13.05f, 12.4f, 10.35f, 11.73f }, xs.GetRange(0, 7));
		// cnt runs 1 to 6 and wraps to 0, so at least seven Location entries are visited.
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 0, 1 }, strokes.GetRange(0, 8));
		Assert.Empty(Engine.errors);
	}

	// Switches and gates.

	[Fact]
	public void DestroySwitchRemovesTheGateAndSinksWhilePressed()
	{
		touchPlayer wd = Stage();
		GameObject gate = Scene.Obj("Gate", 2, 1);
		DestroySwitch sw = Plate<DestroySwitch>("DestroySwitch", 0.5f);
		sw.Gate = gate;
		Engine.Frame();
		Scene.Trigger(sw.gameObject, wd.gameObject);
		Engine.Run(1);
		// The gate is gone within a second of the press, and the plate sinks 0.045 from 0.5.
		Assert.Null(GameObject.Find("Gate"));
		Near(0.455f, sw.transform.position.y, 0.0001f);
		Scene.Trigger(sw.gameObject, wd.gameObject, "OnTriggerExit");
		Engine.Run(1);
		Assert.Equal(0.5f, sw.transform.position.y);
		Assert.Equal(new[] { "switch" }, Sounds2());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GateOpensOnTheSecondPressByBoxOrPlayer()
	{
		touchPlayer wd = Stage();
		GameObject gate = Scene.Obj("Gate", 2, 1);
		GATEOPENS a = Scene.Add<GATEOPENS>("PlateA", 0, 1), b = Scene.Add<GATEOPENS>("PlateB", 1, 1);
		a.gateObject = b.gateObject = gate;
		GATEOPENS.Open = 5;
		Engine.Frame();
		// An untagged object does not press the plate; only the player's press moves it.
		Scene.Trigger(a.gameObject, Scene.Obj("ball", 0, 1, "Untagged"));
		Scene.Trigger(a.gameObject, wd.gameObject);
		for (int f = 0; f < 8; f++) Engine.Frame();
		// The plate sinks 0.005 per frame: 0.04 after 8 frames and 0.045 after 9, where it stops
		// at 0.955.
		Near(0.96f, a.transform.position.y, 0.0001f);
		Engine.Frame();
		Assert.Equal(0.955f, a.transform.position.y, 4);
		Assert.Equal(1f, b.transform.position.y);
		Assert.NotNull(GameObject.Find("Gate"));
		// Pressing the second plate with a box-tagged object removes the gate within one frame.
		Scene.Trigger(b.gameObject, Scene.Obj("box", 1, 1, "box"));
		Engine.Frame();
		Assert.Null(GameObject.Find("Gate"));
		Assert.Equal(new[] { "switch", "switch", "Gate" }, Sounds2());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GateOnOffRaisesTheGateWhileHeldAndGateOpenLowersIt()
	{
		touchPlayer wd = Stage();
		GameObject mid = Scene.Obj("Mid", 2, 1), bottom = Scene.Obj("Bottom", 2, 0), low = Scene.Obj("Low", 4, 0);
		GateOnOff on = Plate<GateOnOff>("GateOnOff", 0.5f);
		on.GateMid = mid;
		on.GateBottom = bottom;
		GateOpen open = Plate<GateOpen>("GateOpen", 0.5f);
		open.GateBottom = low;
		Engine.Frame();
		// An object with the default tag does not raise the gate.
		Scene.Trigger(on.gameObject, Scene.Obj("ball", 0, 1));
		Engine.Run(1);
		Assert.Equal(1f, mid.transform.position.y);
		Scene.Trigger(on.gameObject, wd.gameObject);
		Scene.Trigger(open.gameObject, Scene.Obj("box", 0, 1, "box"));
		Scene.Trigger(on.gameObject, GameObject.Find("box"));
		Scene.Trigger(open.gameObject, wd.gameObject);
		// With both plates held, mid rises from 1 to 2, bottom from 0 to 1.8, and low sinks from 0
		// to -1.3.
		Engine.Run(2);
		Assert.Equal(2f, mid.transform.position.y, 4);
		Assert.Equal(1.8f, bottom.transform.position.y, 4);
		Assert.Equal(-1.3f, low.transform.position.y, 4);
		Assert.Equal(0.455f, on.transform.position.y, 4);
		Assert.Equal(0.455f, open.transform.position.y, 4);
		// Each plate loses one of its two pressers, and the gate parts stay where they are.
		Scene.Trigger(on.gameObject, wd.gameObject, "OnTriggerExit");
		Scene.Trigger(open.gameObject, GameObject.Find("box"), "OnTriggerExit");
		Engine.Run(2);
		Assert.Equal(2f, mid.transform.position.y, 4);
		Assert.Equal(-1.3f, low.transform.position.y, 4);
		Scene.Trigger(on.gameObject, GameObject.Find("box"), "OnTriggerExit");
		Scene.Trigger(open.gameObject, wd.gameObject, "OnTriggerExit");
		// Once both pressers have left, every part returns to its start.
		Engine.Run(2);
		Assert.Equal(1f, mid.transform.position.y);
		Assert.Equal(0f, bottom.transform.position.y);
		Assert.Equal(0f, low.transform.position.y);
		Assert.Equal(0.5f, on.transform.position.y);
		Assert.Equal(0.5f, open.transform.position.y);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SlyOpensTheGateOnlyAfterFiveSecondsOfStanding()
	{
		touchPlayer wd = Stage();
		GameObject gate = Scene.Obj("Gate", 2, 0);
		Sly s = Scene.Add<Sly>("Sly");
		s.Gate = gate;
		s.speed = 1;
		s.WFS = new Texture[6];
		for (int i = 0; i < 6; i++) s.WFS[i] = new Texture();
		s.WaitingFor5Seconds = new GameObject[3];
		for (int i = 0; i < 3; i++) (s.WaitingFor5Seconds[i] = Scene.Obj("Wait" + i)).AddComponent<Renderer>();
		Engine.Frame();
		Scene.Trigger(s.gameObject, wd.gameObject);
		// Entering and staying shows WFS[3] on the middle indicator; leaving after 4 seconds shows
		// WFS[2], and the gate has still not moved.
		Scene.Trigger(s.gameObject, wd.gameObject, "OnTriggerStay");
		Assert.Same(s.WFS[3], s.WaitingFor5Seconds[1].renderer.material.mainTexture);
		Engine.Run(4);
		Scene.Trigger(s.gameObject, wd.gameObject, "OnTriggerExit");
		Assert.Same(s.WFS[2], s.WaitingFor5Seconds[1].renderer.material.mainTexture);
		Engine.Run(2);
		Assert.Equal(0f, gate.transform.position.y);

		Scene.Trigger(s.gameObject, wd.gameObject, "OnTriggerStay");
		// A single stay followed by 4.9 seconds is not enough; 2 more seconds raise the gate to
		// about 0.8.
		Engine.Run(4.9f);
		Assert.Equal(0f, gate.transform.position.y);
		Engine.Run(2);
		Near(0.8f, gate.transform.position.y, 0.02f);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SwitchSinksThePushAndShowsTheOtherCross()
	{
		touchPlayer wd = Stage();
		GameObject push = Scene.Obj("push", 0, 1);
		Switch s = Scene.Add<Switch>("Switch");
		(s.crossL = Scene.Obj("crossL")).AddComponent<Renderer>();
		(s.crossR = Scene.Obj("crossR")).AddComponent<Renderer>().enabled = false;
		// Without a press the push object does not move.
		Engine.Run(0.5f);
		Assert.Equal(1f, push.transform.position.y);
		// A box-tagged touch sets OnOff to 1.
		Scene.Trigger(s.gameObject, Scene.Obj("box", 0, 1, "box"));
		Engine.Frame();
		Assert.Equal(1, s.OnOff);
		Scene.Trigger(s.gameObject, wd.gameObject);
		Scene.Trigger(s.gameObject, wd.gameObject, "OnTriggerExit");
		Engine.Run(1);
		// After the player's touch the push sinks 0.045 and the visible cross swaps from left to
		// right.
		Assert.Equal(0.955f, push.transform.position.y, 4);
		Assert.False(s.crossL.renderer.enabled);
		Assert.True(s.crossR.renderer.enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void UpAndDownSwitchLowersTheBlocksPathOnFirstPressOnly()
	{
		touchPlayer wd = Stage();
		UpAndDown block = Scene.Add<UpAndDown>("Block", 3, 2);
		UpAndDownSwitch sw = Plate<UpAndDownSwitch>("UpAndDownSwitch", 0.5f);
		sw.SecondBlock = Scene.Obj("Second", 4, 1);
		sw.SwitchBlock = Scene.Obj("SwitchBlock", 5, 1);
		sw.SecondBlock.transform.position = sw.SwitchBlock.transform.position = new Vector3(4, 1, 2);
		Engine.Frame();
		Scene.Trigger(sw.gameObject, wd.gameObject);
		// The first press sets lastY to 1 and moves both blocks from z 2 to z 0 at once.
		Assert.Equal(1f, UpAndDown.lastY);
		Assert.Equal(0f, sw.SecondBlock.transform.position.z);
		Assert.Equal(0f, sw.SwitchBlock.transform.position.z);
		Scene.Trigger(sw.gameObject, wd.gameObject, "OnTriggerExit");
		// A second press after leaving leaves lastY at 1 and plays no further sound; only one
		// "switch" is heard.
		Scene.Trigger(sw.gameObject, wd.gameObject);
		Assert.Equal(1f, UpAndDown.lastY);
		Engine.Run(1);
		Assert.Equal(0.455f, sw.transform.position.y, 4);
		Assert.Equal(new[] { "switch" }, Sounds2());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TouchTriggerPressesPlatesAndWrapsAtTheMapEdges()
	{
		Stage();
		touchTrigger ball = Scene.Add<touchTrigger>("Ball", 0, 1);
		Renderer trail = Scene.Obj("trail").AddComponent<Renderer>();
		GameObject plate = Scene.Obj("plate", 0, 0.5f, "sNull");
		Engine.Frame();
		Scene.Trigger(ball.gameObject, plate);
		// A plate tagged sNull sinks 0.035 under the ball and returns to 0.5 when it leaves.
		Assert.Equal(0.465f, plate.transform.position.y, 4);
		Scene.Trigger(ball.gameObject, plate, "OnTriggerExit");
		Assert.Equal(0.5f, plate.transform.position.y, 4);

		foreach (string edge in new[] { "outmapL", "outmapR" })
		{
			GameObject wall = Scene.Obj(edge, 9, 0, edge);
			Scene.Trigger(ball.gameObject, wall);
			// outmapL moves the ball to x 3.1 and outmapR to -3.1, and the trail is hidden at
			// once.
			Assert.Equal(edge == "outmapL" ? 3.1f : -3.1f, ball.transform.position.x);
			Assert.False(trail.enabled);
			Scene.Trigger(ball.gameObject, wall, "OnTriggerExit");
			// The trail is still hidden 1.4 s after leaving and shown again by 1.6 s.
			Engine.Run(1.4f);
			Assert.False(trail.enabled);
			Engine.Run(0.2f);
			Assert.True(trail.enabled);
		}
		Assert.Empty(Engine.errors);
	}
}
