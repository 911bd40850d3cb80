/*
 * Checks the stage scripts: light and colour switches that swap materials and hide or move blocks,
 * camera changes and follow cameras, warps, x clamps and fall-out handling. Materials carry a
 * named texture, and Tex reads that name back from a renderer, so each assertion can tell which
 * material an object shows. Tests build objects with Scene.Obj or Shown, link them through public
 * fields (some set by reflection), move time with Engine.Frame and Engine.Run, and end with no
 * entries in Engine.errors. Static members such as RenderBlockOff.Off, WarpTrail.trail and
 * WDoutDead15.Moving are read or set directly, so they hold state shared by every instance of
 * their type.
 */
using System;
using UnityEngine;
using Xunit;

public class PuzzleTests
{
	// A material whose main texture carries the given name, so a copy of it can be told apart.
	static Material Mat(string name)
	{
		Material m = new Material();
		m.name = name;
		m.mainTexture = new Texture2D { name = name };
		return m;
	}

	static GameObject Shown(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		// Scene.Obj takes no z, so the position is set again with z included. The Renderer is what
		// Tex and the hide checks read.
		GameObject go = Scene.Obj(name, x, y, tag);
		go.transform.position = new Vector3(x, y, z);
		go.AddComponent<Renderer>();
		return go;
	}

	static string Tex(GameObject go)
	{
		// Reads through renderer.material. A renderer never given a material has no main texture,
		// which the tests check with Assert.Null.
		return go.renderer.material.mainTexture.name;
	}

	// The player on the light switch hides the white blocks, darkens the changing ones and brings the hidden ones forward; the second switch undoes it.
	[Fact]
	public void LightSwitchesHideShowAndRecolourTheBlocks()
	{
		Scene.New();
		Scene.Sounds();
		GameObject wd = Scene.Obj("WD", 0, 0, "Player");
		GameObject sw = Scene.Add<MaterialSwitch>("Switch").gameObject;
		GameObject sw2 = Scene.Add<MaterialSwitch2>("Switch2").gameObject;
		RenderOff hide = Shown("White").AddComponent<RenderOff>();
		RenderOff keep = Shown("Kept").AddComponent<RenderOff>();
		// With Case 1 this RenderOff is one the switch leaves shown.
		keep.Case = 1;
		ChangeMat mat = Shown("Block").AddComponent<ChangeMat>();
		mat.Original = Mat("orig");
		mat.OffMaterial = Mat("off");
		// Back starts at z 1.5 with Case 1 and Away at 0.5 with the default case. The switch sends
		// Back to 0.4819307 and Away to 2.
		RenderBlockOff back = Shown("Back", 0, 0, 1.5f).AddComponent<RenderBlockOff>();
		back.Case = 1;
		RenderBlockOff away = Shown("Away", 0, 0, 0.5f).AddComponent<RenderBlockOff>();
		// Second, at z 0.3, is already at 2 after the first frame and moves to 0.4819307 only when
		// the second switch is pressed.
		RenderBlockOff2 second = Shown("Second", 0, 0, 0.3f).AddComponent<RenderBlockOff2>();
		Engine.Frame();
		Assert.True(hide.renderer.enabled);
		Assert.Equal("orig", Tex(mat.gameObject));
		Assert.Equal(1.5f, back.transform.position.z);
		Assert.Equal(2f, second.transform.position.z);

		Scene.Trigger(sw, wd);
		Engine.Frame();
		// The first clip played by AMmanager2 is named switch.
		Assert.Equal("switch", AMmanager2.instance.audio.played[0].name);
		Assert.False(hide.renderer.enabled);
		Assert.True(keep.renderer.enabled);
		Assert.Equal("off", Tex(mat.gameObject));
		Assert.Equal(0.4819307f, back.transform.position.z);
		Assert.Equal(2f, away.transform.position.z);

		// The second switch shows the white block again, restores orig and puts Back at 1.5.
		Scene.Trigger(sw2, wd);
		Engine.Frame();
		Assert.True(hide.renderer.enabled);
		Assert.Equal("orig", Tex(mat.gameObject));
		Assert.Equal(1.5f, back.transform.position.z);
		Assert.Equal(0.4819307f, second.transform.position.z);
		Assert.Empty(Engine.errors);
	}

	// The colour switch is dark (white and black materials) until the player or a box stands on it; then it sinks and colours come on.
	[Fact]
	public void ColorSwitcherShowsColoursWhilePressedAndSinks()
	{
		Scene.New();
		Scene.Sounds();
		ColorSwitcher cs = Scene.Add<ColorSwitcher>("ColorSwitch", 0, 1);
		cs.speed = 0.1f;
		// Each name must be a public field of ColorSwitcher, as GetField without binding flags
		// sees no other. Each material is named after its field, so Tex tells which field an
		// object now shows.
		foreach (string f in new[] { "whiteMaterial", "woodenDollMaterial", "WDNeck", "blackMaterial", "Map", "WDHead", "GateM", "BoxM", "SwitchBody", "Switch", "GoalW", "trailMat", "GoalO", "trailColor" })
			typeof(ColorSwitcher).GetField(f).SetValue(cs, Mat(f));
		// Each object field likewise gets a shown object named after it.
		foreach (string f in new[] { "WDmesh", "push", "Tube", "Box", "woodenDollScarf", "Tube1", "push1", "Goal", "trail", "Gate", "PlaneMap", "PlaneMap2", "Head" })
			typeof(ColorSwitcher).GetField(f).SetValue(cs, Shown(f));
		RenderBlack black = Shown("Wall").AddComponent<RenderBlack>();
		black.matB = Mat("matB");
		black.Block = Mat("block");
		RenderOff lamp = Shown("Lamp").AddComponent<RenderOff>();
		// After the first frame the switch's objects show the dark set, while the wall and lamp
		// are checked only after a second frame.
		Engine.Frame();
		Assert.Equal("whiteMaterial", Tex(cs.Box));
		Assert.Equal("blackMaterial", Tex(cs.PlaneMap));
		Assert.Equal("GoalW", Tex(cs.Goal));
		Engine.Frame();
		Assert.Equal("matB", Tex(black.gameObject));
		Assert.False(lamp.renderer.enabled);

		foreach (string tag in new[] { "Player", "box" })
		{
			// The presser is named after its tag, so GameObject.Find(tag) gets it back for the
			// exit and for the overlap check below.
			Scene.Trigger(cs.gameObject, Scene.Obj(tag, 0, 0, tag));
			Engine.Run(1);
			Assert.Equal("BoxM", Tex(cs.Box));
			Assert.Equal("Map", Tex(cs.PlaneMap2));
			Assert.Equal("woodenDollMaterial", Tex(cs.WDmesh));
			Assert.Equal("block", Tex(black.gameObject));
			Assert.True(lamp.renderer.enabled);
			// The switch starts at y 1, sinks by 0.045 while pressed and returns to 1 on exit.
			Assert.Equal(1 - 0.045f, cs.transform.position.y, 4);

			Scene.Trigger(cs.gameObject, GameObject.Find(tag), "OnTriggerExit");
			Engine.Run(1);
			Assert.Equal("whiteMaterial", Tex(cs.Box));
			Assert.Equal(1f, cs.transform.position.y, 4);
		}
		// Two presses and two releases produce one clip in all.
		Assert.Single(AMmanager2.instance.audio.played);

		// With both pressers on and then one leaving, the colours stay. They go only when the last
		// one leaves, and that shows after a single frame.
		GameObject player = GameObject.Find("Player"), box = GameObject.Find("box");
		Scene.Trigger(cs.gameObject, player);
		Scene.Trigger(cs.gameObject, box);
		Scene.Trigger(cs.gameObject, player, "OnTriggerExit");
		Engine.Run(1);
		Assert.Equal("BoxM", Tex(cs.Box));
		Scene.Trigger(cs.gameObject, box, "OnTriggerExit");
		Engine.Frame();
		Assert.Equal("whiteMaterial", Tex(cs.Box));
		Assert.Empty(Engine.errors);
	}

	// Three cameras take turns along the stage; the last one turns the changing blocks dark.
	[Fact]
	public void ChangeCameraPicksTheCameraOfWdsSectionAndDarkensTheLast()
	{
		Scene.New();
		GameObject wd = Scene.Obj("WD", 0, 0, "Player");
		ChangeCamera cc = Scene.Add<ChangeCamera>("Cams");
		cc.WD = wd;
		cc.Cam1 = Scene.Add<Camera>("C1");
		cc.Cam2 = Scene.Add<Camera>("C2");
		cc.Cam3 = Scene.Add<Camera>("C3");
		// Stage2 and Stage3 split WD's x into three sections. The probes at 1, 4 and 7 fall in one
		// each, and 5 and 2 walk back through them.
		cc.Stage2 = 3;
		cc.Stage3 = 6;
		ChangeMat mat = Shown("Block").AddComponent<ChangeMat>();
		mat.Original = Mat("orig");
		mat.OffMaterial = Mat("off");
		foreach (var step in new[] { Tuple.Create(1f, 1, "orig"), Tuple.Create(4f, 2, "orig"), Tuple.Create(7f, 3, "off"), Tuple.Create(5f, 2, "orig"), Tuple.Create(2f, 1, "orig") })
		{
			wd.transform.position = new Vector3(step.Item1, 0, 0);
			Engine.Frame();
			Engine.Frame();
			Assert.Equal(new[] { step.Item2 == 1, step.Item2 == 2, step.Item2 == 3 }, new[] { cc.Cam1.enabled, cc.Cam2.enabled, cc.Cam3.enabled });
			// Only Cam3's section turns the block to off, and leaving it brings orig back.
			Assert.Equal(step.Item3, Tex(mat.gameObject));
		}
		Assert.Empty(Engine.errors);
	}

	// ChangeMaterial whitens the block, neck and trail once the player touched it, and only while Sphere05 is there; the timed ones change after a second.
	[Fact]
	public void ChangeMaterialWaitsForThePlayerAndTimedSwapsWaitASecond()
	{
		Scene.New();
		GameObject wd = Scene.Obj("WD", 0, 0, "Player");
		ChangeMaterial cm = Scene.Add<ChangeMaterial>("Trigger");
		cm.White = Mat("white");
		GameObject sphere = Shown("Sphere05");
		GameObject neck = Shown("Neck");
		GameObject trail = Shown("trail");
		RenderOff lamp = Shown("Lamp").AddComponent<RenderOff>();
		// A box-tagged object entering must change nothing, so the neck keeps a renderer with no
		// texture.
		Scene.Trigger(cm.gameObject, Scene.Obj("Box", 0, 0, "box"));
		Engine.Frame();
		Assert.Null(neck.renderer.material.mainTexture);
		// cm is handed only the White material, yet after WD enters and two frames pass, the
		// objects named Sphere05, Neck and trail all show white and the static RenderBlockOff.Off
		// is set.
		Scene.Trigger(cm.gameObject, wd);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("white", Tex(sphere));
		Assert.Equal("white", Tex(neck));
		Assert.Equal("white", Tex(trail));
		Assert.True(RenderBlockOff.Off);
		Assert.False(lamp.renderer.enabled);

		// A second scene for the timed swaps.
		Scene.New();
		MaterialSwapper ms = Scene.Add<MaterialSwapper>("Swapper");
		ms.matW = Mat("matW"); ms.matB = Mat("matB"); ms.trailMat = Mat("trailMat"); ms.goal_B = Mat("goal_B");
		ms.WDmesh = Shown("mesh"); ms.WDscf = Shown("scarf"); ms.trail = Shown("trail"); ms.PlaneMap = Shown("map");
		ms.PlaneMap2 = Shown("map2"); ms.txt = Shown("txt"); ms.GoalG = Shown("goal"); ms.Head = Shown("head");
		ms.txt.renderer.enabled = false;
		BoxMaterial box = Shown("Box").AddComponent<BoxMaterial>();
		box.TrueWhite = Mat("trueWhite");
		// 0.9 s is short of the one-second wait, and 1.1 s in total is past it.
		Engine.Run(0.9f);
		Assert.Null(ms.WDmesh.renderer.material.mainTexture);
		Assert.Null(box.renderer.material.mainTexture);
		Engine.Run(0.2f);
		Assert.Equal("matW", Tex(ms.WDscf));
		Assert.Equal("trailMat", Tex(ms.trail));
		Assert.Equal("matB", Tex(ms.PlaneMap2));
		Assert.Equal("goal_B", Tex(ms.GoalG));
		Assert.True(ms.txt.renderer.enabled);
		// Head is the one linked object left without a texture.
		Assert.Null(ms.Head.renderer.material.mainTexture);
		Assert.Equal("trueWhite", Tex(box.gameObject));
		Assert.Empty(Engine.errors);
	}

	// The player in the warp trigger is moved to the far point half a second later, turned to face the stage; its trail hides and shows again; the goal warps to its own point.
	[Fact]
	public void WarpTriggerMovesWdAndTheGoalAfterHalfASecond()
	{
		Scene.New();
		GameObject wd = Scene.Obj("WD", 0, 0, "Player");
		GameObject goal = Scene.Obj("GOAL", 1, 0, "Finish");
		WarpTrigger wt = Scene.Add<WarpTrigger>("Warp");
		wt.WrapX = 4; wt.WrapY = 2; wt.WrapZ = 0;
		wt.WrapGX = -3; wt.WrapGY = 1; wt.WrapGZ = 0;
		WarpTrail trail = Shown("Trail").AddComponent<WarpTrail>();
		Engine.Frame();
		Scene.Trigger(wt.gameObject, wd);
		Scene.Trigger(wt.gameObject, goal);
		// After 0.45 s WD has not moved and the trail is still shown.
		Engine.Run(0.45f);
		Assert.Equal(Vector3.zero, wd.transform.position);
		Assert.True(trail.renderer.enabled);
		// Up to ten frames are allowed for the static WarpTrail.trail to drop. WD is still at the
		// origin then, and the move comes on the next frame.
		for (int i = 0; i < 10 && WarpTrail.trail; i++) Engine.Frame();
		Assert.False(WarpTrail.trail);
		Assert.Equal(Vector3.zero, wd.transform.position);
		Engine.Frame();
		Assert.Equal(new Vector3(4, 2, 0), wd.transform.position);
		// A forward.x of 1 means WD faces along +x after the warp, while the goal lands on its own
		// point.
		Assert.Equal(1f, wd.transform.forward.x, 4);
		Assert.Equal(new Vector3(-3, 1, 0), goal.transform.position);
		Engine.Frame();
		// One frame after the move, the trail renderer is shown again.
		Assert.True(trail.renderer.enabled);
		Assert.Empty(Engine.errors);
	}

	// NEWwarp warps only after a full second in the gate, with the warp sound; leaving earlier starts the second again.
	[Fact]
	public void NewWarpWaitsOneSecondInTheGateAndRestartsOnLeaving()
	{
		Scene.New();
		Scene.Sounds();
		GameObject wd = Scene.Obj("WD", 0, 0, "Player");
		NEWwarp nw = Scene.Add<NEWwarp>("Gate");
		nw.WrapX = 5; nw.WrapY = 1; nw.WrapZ = 0;
		nw.trail = Shown("trail");
		Engine.Frame();
		// Each frame gets its own OnTriggerStay, as if WD stays inside, and 45 frames must fall
		// short of the second.
		for (int i = 0; i < 45; i++) { Scene.Trigger(nw.gameObject, wd, "OnTriggerStay"); Engine.Frame(); }
		nw.trail.renderer.enabled = false;
		// Leaving shows the trail at once, which is why it is hidden just before, and starts the
		// count over.
		Scene.Trigger(nw.gameObject, wd, "OnTriggerExit");
		Assert.True(nw.trail.renderer.enabled);
		Engine.Frame();
		for (int i = 0; i < 45; i++) { Scene.Trigger(nw.gameObject, wd, "OnTriggerStay"); Engine.Frame(); }
		Assert.Equal(Vector3.zero, wd.transform.position);
		// Another 45 frames fall short again, so the first 45 were not kept. Twenty more pass the
		// second, WD moves to 5, 1, 0 and AMmanager plays the Warp clip.
		for (int i = 0; i < 20; i++) { Scene.Trigger(nw.gameObject, wd, "OnTriggerStay"); Engine.Frame(); }
		Assert.Equal(new Vector3(5, 1, 0), wd.transform.position);
		Assert.Equal("Warp", AMmanager.instance.audio.played[0].name);
		Assert.Empty(Engine.errors);
	}

	// The start point hides the trail and moves WD on the next frame, facing the stage, and the trail shows again; edges wrap; the warp sheet steps a frame per period.
	[Fact]
	public void WarpStartPointEdgeWarpAndWarpEffect()
	{
		Scene.New();
		GameObject wd = Scene.Obj("WD", 0, 0, "Player");
		WarpStartPoint sp = Scene.Add<WarpStartPoint>("Start");
		sp.WrapX = 2; sp.WrapY = 1;
		sp.Trail = Shown("Trail");
		Engine.Frame();
		Scene.Trigger(sp.gameObject, wd);
		// The trail hides inside the trigger call itself, before any frame runs.
		Assert.False(sp.Trail.renderer.enabled);
		Engine.Frame();
		Assert.Equal(new Vector3(2, 1, 0), wd.transform.position);
		Assert.Equal(1f, wd.transform.forward.x, 4);
		// Within 0.35 s the trail is shown again.
		Engine.Run(0.35f);
		Assert.True(sp.Trail.renderer.enabled);

		EdgeWarp ew = Scene.Add<EdgeWarp>("Box", -3.5f, 1);
		Scene.Trigger(ew.gameObject, Scene.Obj("L", 0, 0, "outmapL"));
		// When outmapL hits it, the box at -3.5 goes to x 3.1 and y 0.0674229. When outmapR hits
		// it, the box goes to x -3.1.
		Assert.Equal(new Vector3(3.1f, 0.0674229f, 0), ew.transform.position);
		Scene.Trigger(ew.gameObject, Scene.Obj("R", 0, 0, "outmapR"));
		Assert.Equal(-3.1f, ew.transform.position.x);

		GameObject fx = Shown("WarpFx");
		fx.renderer.sharedMaterial = Mat("sheet");
		WarpEffect we = fx.AddComponent<WarpEffect>();
		we._framePerSec = 10;
		// At 10 frames a second a row lasts 0.1 s. 0.08 s leaves the first row, and 0.11 s moves
		// to the next at 0.125, so this sheet steps in eighths.
		Engine.Frame(0.04f);
		Engine.Frame(0.04f);
		Assert.Equal(0f, fx.renderer.sharedMaterial.GetTextureOffset("_MainTex").y);
		Engine.Frame(0.03f);
		Assert.Equal(0.125f, fx.renderer.sharedMaterial.GetTextureOffset("_MainTex").y);
		Assert.Empty(Engine.errors);
	}

	// The camera follows WD's x while WD is in its section, at height 1 and z -1, and stays put outside.
	[Fact]
	public void CameraFollowsWdInsideItsSectionOnly()
	{
		Scene.New();
		GameObject wd = Scene.Obj("WD", 1, 0, "Player");
		CameraFollow3 cam = Scene.MainCamera().gameObject.AddComponent<CameraFollow3>();
		// Eleven seconds let the camera settle on WD's x of 1, at y 1 and z -1.
		Engine.Run(11);
		Assert.Equal(new Vector3(1, 1, -1), cam.transform.position);
		// x 3 is outside this camera's section, so the camera stays at 1.
		wd.transform.position = new Vector3(3, 0, 0);
		Engine.Run(1);
		Assert.Equal(1f, cam.transform.position.x);
		Assert.Empty(Engine.errors);
	}

	// Each section camera follows only while WD's x lies in its own open range.
	[Fact]
	public void SectionCamerasFollowWithinTheirOwnRanges()
	{
		var ranges = new[] {
			Tuple.Create(typeof(CameraFollow3), 0f, 2.5f), Tuple.Create(typeof(CameraFollowConditional), -0.1f, 2f),
			Tuple.Create(typeof(CameraFollowGated), 0f, 3.5f), Tuple.Create(typeof(WdProximityFlag), 0f, 1.3f),
			Tuple.Create(typeof(WdRangeFlag), 0.8f, 2.4f), Tuple.Create(typeof(CameraFollowLerp), -2.51f, 2.51f) };
		foreach (var r in ranges)
		{
			// Each bound is probed 0.05 inside and 0.05 outside it.
			foreach (float x in new[] { r.Item2 - 0.05f, r.Item2 + 0.05f, r.Item3 - 0.05f, r.Item3 + 0.05f })
			{
				// A new scene per probe keeps one camera from carrying over the position of the
				// last.
				Scene.New();
				GameObject wd = Scene.Obj("WD", x, 0, "Player");
				GameObject cam = Scene.Obj("Cam", 9, 9);
				cam.AddComponent(r.Item1);
				Engine.Run(0.5f);
				bool inside = x > r.Item2 && x < r.Item3;
				// The camera starts at x 9 and counts as following exactly when its x has moved
				// off 9 after half a second.
				Assert.True(inside == (cam.transform.position.x != 9), r.Item1.Name + " at " + x);
				if (inside) Assert.Equal(new Vector2(1, -1), new Vector2(cam.transform.position.y, cam.transform.position.z));
				Assert.Empty(Engine.errors);
			}
		}
	}

	// CameraFollow follows WD left of 0 and, once WD has been past x -2, anywhere up to 2.4.
	[Fact]
	public void CameraFollowWidensItsRangeOnceWdWentFarLeft()
	{
		Scene.New();
		GameObject wd = Scene.Obj("WD", 1, 0, "Player");
		CameraFollow cam = Scene.Add<CameraFollow>("Cam", 0, 1);
		// WD at 1 is right of 0, so it is not followed yet.
		Engine.Run(0.5f);
		Assert.Equal(0f, cam.transform.position.x);
		wd.transform.position = new Vector3(-1, 0, 0);
		Engine.Run(0.5f);
		Assert.True(cam.transform.position.x < 0);
		// One frame past -2 is enough to widen the range, and WD back at 1 is then followed to x 1
		// within 11 s.
		wd.transform.position = new Vector3(-2.1f, 0, 0);
		Engine.Frame();
		wd.transform.position = new Vector3(1, 0, 0);
		Engine.Run(11);
		Assert.Equal(1f, cam.transform.position.x, 4);
		Assert.Empty(Engine.errors);
	}

	// CameraFollow2 starts following x once WD leaves the start area and keeps inside MinX..MaxX; y follows past lastY and keeps inside MinY..MaxY; the simple camera and FollowTransform track always.
	[Fact]
	public void FreeCamerasFollowWithinBoundsAndFollowTransformCopiesTarget()
	{
		Scene.New();
		GameObject wd = Scene.Obj("WD", 0, 0, "Player");
		CameraFollow2 c2 = Scene.Add<CameraFollow2>("Cam2", 0, 1);
		// The assertions below show c2's x held to MinX -2 and MaxX 4, and its y to MinY 1 and
		// MaxY 5.
		c2.CamSpeed = 1; c2.startX = 1; c2.lastX = -1; c2.startY = -1; c2.lastY = 3;
		c2.MinX = -2; c2.MaxX = 4; c2.MinY = 1; c2.MaxY = 5;
		CameraFollowSimple cs = Scene.Add<CameraFollowSimple>("Cam", 0, 0);
		cs.moveFloat = 0.5f;
		FollowTransform ft = Scene.Add<FollowTransform>("Shadow");
		ft.targetTransform = wd.transform;
		Engine.Frame();
		Assert.Equal(new Vector3(0, 1, 0), c2.transform.position);
		wd.transform.position = new Vector3(6, 0, 0);
		wd.transform.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Frame();
		// WD at 6 sends c2 to MaxX 4 in one frame, moves the simple camera to 3 (half of 6, with
		// moveFloat 0.5) and puts the shadow on WD's position.
		Assert.Equal(new Vector3(4, 1, 0), c2.transform.position);
		Assert.Equal(new Vector3(3, 0, 0), cs.transform.position);
		Assert.Equal(wd.transform.position, ft.transform.position);
		// With faceForward off, the shadow keeps its own forward even though WD is turned 90
		// degrees. Once it is on, the shadow takes WD's +x facing.
		Assert.Equal(Vector3.forward, ft.transform.forward);
		ft.faceForward = true;
		wd.transform.position = new Vector3(-3, 0, 0);
		Engine.Frame();
		Assert.Equal(new Vector3(-2, 1, 0), c2.transform.position);
		Assert.Equal(1f, ft.transform.forward.x, 4);
		wd.transform.position = new Vector3(0, 4, 0);
		Engine.Frame();
		// y 4 is past lastY 3 and inside 1 to 5, so it is followed as is. 9 is held at MaxY 5 and
		// -3 ends at MinY 1.
		Assert.Equal(new Vector3(0, 4, 0), c2.transform.position);
		wd.transform.position = new Vector3(0, 9, 0);
		Engine.Frame();
		Assert.Equal(5f, c2.transform.position.y);
		wd.transform.position = new Vector3(0, -3, 0);
		Engine.Frame();
		Assert.Equal(1f, c2.transform.position.y);
		Assert.Empty(Engine.errors);
	}

	// WD walking off the side of the stage is held at its edge, y and z as they were.
	[Fact]
	public void PlayerIsHeldAtTheStageEdge()
	{
		Scene.New();
		Scene.Sounds();
		touchPlayer wd = Scene.Player(2, 0.5f);
		wd.gameObject.AddComponent<PlayerXBounds>();
		Engine.Frame();
		wd.transform.position = new Vector3(3, 0.5f, 0.25f);
		Engine.Frame();
		// x 3 is held at 2.3, while y 0.5 and z 0.25 are kept.
		Assert.Equal(new Vector3(2.3f, 0.5f, 0.25f), wd.transform.position);
		Assert.Empty(Engine.errors);
	}

	// Every clamp keeps x inside its own bounds and leaves y, z and an x inside alone.
	[Fact]
	public void EveryClampHoldsXInsideItsBounds()
	{
		var clamps = new[] {
			Tuple.Create(typeof(PlayerXBounds), -2.3f, 2.3f), Tuple.Create(typeof(PlayerXClamp), -2.3f, 2.3f),
			Tuple.Create(typeof(PositionClamp), -1f, 6f), Tuple.Create(typeof(PositionClamp2), -2.3f, 7.5f),
			Tuple.Create(typeof(PositionClampX), -2.3f, 2.3f), Tuple.Create(typeof(PositionClampXAsym), -2.3f, 4.5f),
			Tuple.Create(typeof(PositionClampXSecond), -2.3f, 2.3f), Tuple.Create(typeof(PositionClampXThird), -2.3f, 2.3f),
			Tuple.Create(typeof(RangeClamp), -2.3f, 2.3f), Tuple.Create(typeof(SlideClamp), -1.4f, 1.4f),
			Tuple.Create(typeof(TrackClamp), -2.3f, 3.3f), Tuple.Create(typeof(XClampRange5To3), -3f, 5f),
			Tuple.Create(typeof(IntegerXClamp5), -5f, 5f), Tuple.Create(typeof(LeftRightClamp), -2.3f, 3.4f),
			Tuple.Create(typeof(touchOutDead11), -2.3f, 2.3f), Tuple.Create(typeof(FalloutClampX), -2.3f, 2.3f),
			Tuple.Create(typeof(DestroyOnFallout), -2.3f, 2.3f), Tuple.Create(typeof(FallingBlock), -2.3f, 4.5f),
			Tuple.Create(typeof(RespawnOnFallout), -2.3f, 6f) };
		// One scene serves every type, so objects from earlier entries keep running in later
		// frames.
		Scene.New();
		foreach (var c in clamps)
		{
			Component low = Scene.Obj("Low").AddComponent(c.Item1), high = Scene.Obj("High").AddComponent(c.Item1), mid = Scene.Obj("Mid").AddComponent(c.Item1);
			// Only PositionClamp and types derived from it get startX -1 and lastX 6, which match
			// the -1 to 6 listed for it.
			PositionClamp pc = low as PositionClamp;
			if (pc != null) { pc.startX = -1; pc.lastX = 6; ((PositionClamp)high).startX = -1; ((PositionClamp)high).lastX = 6; ((PositionClamp)mid).startX = -1; ((PositionClamp)mid).lastX = 6; }
			// Low starts 1 below the lower bound and High 1 above the upper one, each with its own
			// y and z so any change would show. Mid sits 0.01 inside the upper bound and must not
			// move.
			low.transform.position = new Vector3(c.Item2 - 1, 2, 3);
			high.transform.position = new Vector3(c.Item3 + 1, -2, -3);
			mid.transform.position = new Vector3(c.Item3 - 0.01f, 1, 1);
			Engine.Frame();
			Assert.Equal(new Vector3(c.Item2, 2, 3), low.transform.position);
			Assert.Equal(new Vector3(c.Item3, -2, -3), high.transform.position);
			Assert.Equal(new Vector3(c.Item3 - 0.01f, 1, 1), mid.transform.position);
		}
		Assert.Empty(Engine.errors);
	}

	// WDoutDead15 holds only the right edge at 2.3 until Moving opens the stage to 5.5 either way.
	[Fact]
	public void WdOutDead15WidensItsBoundsWhenMoving()
	{
		Scene.New();
		WDoutDead15 wd = Scene.Add<WDoutDead15>("WD", 3);
		Engine.Frame();
		// Starting at x 3, the first frame holds it at 2.3.
		Assert.Equal(2.3f, wd.transform.position.x);
		// Moving is static, so setting it widens the bounds of every WDoutDead15 at once.
		WDoutDead15.Moving = true;
		wd.transform.position = new Vector3(6, 0, 0);
		Engine.Frame();
		Assert.Equal(5.5f, wd.transform.position.x);
		wd.transform.position = new Vector3(-6, 0, 0);
		Engine.Frame();
		Assert.Equal(-5.5f, wd.transform.position.x);
		Assert.Empty(Engine.errors);
	}

	// A fall-out hit removes the box, respawns the player at the start with the camera back, and other hits do nothing.
	[Fact]
	public void FalloutDestroysOrRespawnsOnlyOnTheFalloutTag()
	{
		Scene.New();
		GameObject fallout = Scene.Obj("Floor", 0, -5, "fallout");
		GameObject ground = Scene.Obj("Ground", 0, -1, "Ground");
		Camera cam = Scene.MainCamera(2, 1);
		Component[] boxes = { Scene.Add<FalloutClampX>("B1"), Scene.Add<DestroyOnFallout>("B2"), Scene.Add<FallingBlock>("B3") };
		RespawnOnFallout wd = Scene.Add<RespawnOnFallout>("WD", 1, -6);
		// Touching Ground destroys nothing and leaves WD where it was, at 1, -6.
		foreach (Component b in boxes) Scene.Collide(b.gameObject, ground);
		Scene.Collide(wd.gameObject, ground);
		Engine.Frame();
		Assert.All(boxes, b => Assert.True(b.gameObject != null));
		Assert.Equal(new Vector3(1, -6, 0), wd.transform.position);
		// After the fallout hits, B1 and B2 are gone and B3 stays. WD is at -2, 1.25, 0, and the
		// main camera is back at 0, 1, -1.
		foreach (Component b in boxes) Scene.Collide(b.gameObject, fallout);
		Scene.Collide(wd.gameObject, fallout);
		Engine.Frame();
		Assert.True(boxes[0].gameObject == null);
		Assert.True(boxes[1].gameObject == null);
		Assert.True(boxes[2].gameObject != null);
		Assert.Equal(new Vector3(-2, 1.25f, 0), wd.transform.position);
		Assert.Equal(new Vector3(0, 1, -1), cam.transform.position);
		Assert.Empty(Engine.errors);
	}
}
