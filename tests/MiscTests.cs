/*
 * Checks the game's smaller scripts against a simulated engine: hint triggers, sprite sheets that
 * step a material's vertical texture offset, fitting GUI elements to the screen, the promotion
 * button and a few scripts that only write to the log. Each test calls Scene.New, builds its
 * objects with the Scene helpers, moves time forward with Engine.Frame or Engine.Run, and finishes
 * by asserting that Engine.errors is empty. The private helpers build a sheet object, read its
 * offset, capture console output and set a temporary screen size. Log and OnScreen undo their
 * changes in a finally block, so a failing assertion inside them still leaves later tests with the
 * normal console and the 800 x 480 screen.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MiscTests
{
	// A sprite sheet object: the script on an object whose renderer has the sheet's material, as a scene sets it.
	private static T Sheet<T>(string name, int fps) where T : MonoBehaviour
	{
		// The object gets a Renderer holding a new Material, so OffsetY has a texture offset to
		// read before the script writes one.
		GameObject go = Scene.Obj(name);
		go.AddComponent<Renderer>().sharedMaterial = new Material();
		T s = go.AddComponent<T>();
		// GetField with no binding flags finds only public fields, so each sheet type must expose
		// a public _framePerSec. Without one, GetField returns null and SetValue throws a
		// NullReferenceException.
		typeof(T).GetField("_framePerSec").SetValue(s, fps);
		return s;
	}

	// n frames of a tenth of a second each.
	private static void Tenths(int n)
	{
		// With a sheet at 10 frames a second, each call steps it by exactly one row per frame.
		for (int k = 0; k < n; k++) Engine.Frame(0.1f);
	}

	private static float OffsetY(Component c)
	{
		// Only y is read, because every sheet tested here steps rows and never columns.
		return c.renderer.sharedMaterial.GetTextureOffset("_MainTex").y;
	}

	// What the scripts write to the log while the action runs.
	private static string Log(Action action)
	{
		// The old writer is kept so the finally can put it back even when the action throws, so
		// later output does not keep going into this StringWriter.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(console); }
		// The result is everything written during the action, newlines included, which is why
		// callers split on '\n' to count lines.
		return log.ToString();
	}

	// Runs the action on a screen of w x h pixels and puts back the 800 x 480 screen the other tests use.
	private static void OnScreen(int w, int h, Action action)
	{
		// Scripts read Screen.width and Screen.height, so the size is set before the action builds
		// its scene.
		Screen.width = w;
		Screen.height = h;
		try { action(); }
		finally { Screen.width = 800; Screen.height = 480; }
	}

	// The promotion button with xButton, its panel (option, close, back) hidden and its seven looks, as a scene sets them.
	private static xButton Promo()
	{
		GUITexture main = Scene.Button("PromoBtn", 0, 380);
		xButton x = main.gameObject.AddComponent<xButton>();
		x.MainButton = main;
		// Order matters to the tests: index 0 is the option that opens the page, 1 is the close
		// button and 2 is the panel.
		x.PromoTextures = new[] { Scene.Button("Option", 300, 200), Scene.Button("Close", 450, 200), Scene.Button("Panel", 300, 50) };
		// The panel starts hidden, so a tap that shows it can be seen.
		foreach (GUITexture t in x.PromoTextures) t.enabled = false;
		x.PRimg = new Texture[7];
		// Each look is its own Texture, so Assert.Same can tell which one a button shows.
		for (int k = 0; k < 7; k++) x.PRimg[k] = new Texture();
		return x;
	}

	// ---- 21 Hints

	[Fact]
	public void PlayerEnteringHintTriggersShowsTheirTextsAndRemovesTheTriggers()
	{
		Scene.New();
		GameObject wd = Scene.Obj("WD", 0, 0, "Player");
		// WD has the Player tag and a Collider, which is what is sent into each trigger.
		wd.AddComponent<Collider>();
		GameObject first = Scene.Obj("FirstText"), second = Scene.Obj("SecondText"), wait = Scene.Obj("WaitText");
		first.AddComponent<Renderer>().enabled = false;
		second.AddComponent<Renderer>().enabled = false;
		wait.AddComponent<Renderer>().enabled = false;
		ForTextTrigger t1 = Scene.Add<ForTextTrigger>("Hint1");
		t1.ForText = first;
		SecondTextTrigger t2 = Scene.Add<SecondTextTrigger>("Hint2");
		t2.secondText = second;
		Waitng t3 = Scene.Add<Waitng>("Hint3");
		t3.WaitText = wait;
		Engine.Frame();

		// WD enters all three triggers, and one frame later every text is shown and every trigger
		// object is gone, so GameObject.Find returns null.
		Scene.Trigger(t1.gameObject, wd);
		Scene.Trigger(t2.gameObject, wd);
		Scene.Trigger(t3.gameObject, wd);
		Engine.Frame();

		Assert.True(first.renderer.enabled);
		Assert.True(second.renderer.enabled);
		Assert.True(wait.renderer.enabled);
		Assert.Null(GameObject.Find("Hint1"));
		Assert.Null(GameObject.Find("Hint2"));
		Assert.Null(GameObject.Find("Hint3"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HintTriggersIgnoreAnythingButThePlayer()
	{
		Scene.New();
		// Box has its own tag rather than Player, so every hint trigger must ignore it.
		GameObject box = Scene.Obj("Box", 0, 0, "Box");
		GameObject text = Scene.Obj("Text");
		text.AddComponent<Renderer>().enabled = false;
		Scene.Add<ForTextTrigger>("Hint1").ForText = text;
		Scene.Add<SecondTextTrigger>("Hint2").secondText = text;
		Scene.Add<Waitng>("Hint3").WaitText = text;
		Engine.Frame();

		foreach (string hint in new[] { "Hint1", "Hint2", "Hint3" })
			Scene.Trigger(GameObject.Find(hint), box);
		// A whole second runs, so a delayed show or removal would also have time to appear.
		Engine.Run(1);

		Assert.False(text.renderer.enabled);
		Assert.NotNull(GameObject.Find("Hint1"));
		Assert.NotNull(GameObject.Find("Hint2"));
		Assert.NotNull(GameObject.Find("Hint3"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HelpCrossBlinksBetweenItsTwoRowsAtItsFrameRate()
	{
		Scene.New();
		HelpCrossAni cross = Sheet<HelpCrossAni>("HelpCross", 4);
		// At 4 frames a second a row lasts 0.25 s. After 0.125 s the first row (offset 0) still
		// shows, after 0.25 s in total the second row (0.5) shows, and each further 0.25 s frame
		// swaps between the two.
		Engine.Frame(0.125f);
		Assert.True(HelpCrossAni.Moving);
		Assert.Equal(0f, OffsetY(cross));
		Engine.Frame(0.125f);
		Assert.Equal(0.5f, OffsetY(cross));
		Engine.Frame(0.25f);
		Assert.Equal(0f, OffsetY(cross));
		Engine.Frame(0.25f);
		Assert.Equal(0.5f, OffsetY(cross));

		// Clearing the static Moving stops the blinking, so a second of 0.25 s frames leaves the
		// offset at 0.5.
		HelpCrossAni.Moving = false;
		Engine.Run(1, 0.25f);
		Assert.Equal(0.5f, OffsetY(cross));
		Assert.Empty(Engine.errors);
	}

	// ---- 22 Sprite-sheet animations

	[Fact]
	public void DoorSheetStepsItsRowsAtItsFrameRate()
	{
		Scene.New();
		DoorAnimator door = Sheet<DoorAnimator>("Door", 10);
		// At 10 frames a second a row lasts 0.1 s. Two 0.05 s frames reach that and move to the
		// second row at 0.5, and one more 0.1 s frame wraps back to 0.
		Engine.Frame(0.05f);
		Assert.Equal(0f, OffsetY(door));
		Engine.Frame(0.05f);
		Assert.Equal(0.5f, OffsetY(door));
		Tenths(1);
		Assert.Equal(0f, OffsetY(door));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LoopingSheetsWalkTheirRowsAndWrapOnTheirOwnOrSharedMaterial()
	{
		Scene.New();
		Material shared = new Material();
		CreditSprite credit = Sheet<CreditSprite>("Credit", 8);
		GoalSprite goal = Sheet<GoalSprite>("Goal", 8);
		LoadingSpot spot = Sheet<LoadingSpot>("Spot", 8);
		SpriteJumpPoint jump = Sheet<SpriteJumpPoint>("JumpPoint", 8);
		goal.renderer.sharedMaterial = shared;
		spot.renderer.sharedMaterial = shared;
		float[] c = new float[9], g = new float[9], l = new float[9], j = new float[9];
		for (int k = 0; k < 9; k++)
		{
			// At 8 frames a second, each 0.125 s frame moves every sheet by exactly one row.
			Engine.Frame(0.125f);
			c[k] = OffsetY(credit); g[k] = OffsetY(goal); l[k] = OffsetY(spot); j[k] = OffsetY(jump);
		}

		// Credit has five rows 0.2 apart, so the step after 0.8 wraps to 0. The comparer allows
		// for float error in sums of 0.2.
		Assert.Equal(new[] { 0.2f, 0.4f, 0.6f, 0.8f, 0f, 0.2f, 0.4f, 0.6f, 0.8f }, c, (a, b) => Math.Abs(a - b) < 1e-5f);
		// Goal has two rows of 0.5, Spot four of 0.25 and JumpPoint eight of 0.125, and each wraps
		// to 0 after its last row.
		Assert.Equal(new[] { 0.5f, 0f, 0.5f, 0f, 0.5f, 0f, 0.5f, 0f, 0.5f }, g);
		Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 0f, 0.25f, 0.5f, 0.75f, 0f, 0.25f }, l);
		Assert.Equal(new[] { 0.125f, 0.25f, 0.375f, 0.5f, 0.625f, 0.75f, 0.875f, 0f, 0.125f }, j);
		// GoalSprite and LoadingSpot step their renderer's own copy, not the material they share.
		Assert.Equal(Vector2.zero, shared.GetTextureOffset("_MainTex"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SpriteSheetAnimatorRunsItsTenRowsDownOnceAndStops()
	{
		Scene.New();
		SpriteSheetAnimator s = Sheet<SpriteSheetAnimator>("Sheet", 10);
		// This sheet walks down in negative steps of 0.1, one row per 0.1 s frame, and reaches
		// -0.9 after nine frames. The tenth frame returns it to 0, and ten more frames show that
		// it stays there rather than looping.
		Engine.Frame(0.1f);
		Assert.Equal(-0.1f, OffsetY(s), 5);
		Tenths(8);
		Assert.Equal(-0.9f, OffsetY(s), 5);
		Engine.Frame(0.1f);
		Assert.Equal(0f, OffsetY(s), 5);
		Tenths(10);
		Assert.Equal(0f, OffsetY(s), 5);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SpringPlaysItsFiveRowsOnceWhenOneSideTurnsAtTheEdge()
	{
		Scene.New();
		aniSpring spring = Sheet<aniSpring>("Spring", 10);
		OneSide wd = Scene.Add<OneSide>("WD", 0, 0, "Player");
		wd.gameObject.AddComponent<Animation>();
		// Half a second with WD standing still must not start the spring, so the static
		// IsAnimating stays false and the offset stays at 0.
		Tenths(5);
		Assert.False(aniSpring.IsAnimating);
		Assert.Equal(0f, OffsetY(spring));

		// One frame at x 4.5 and one back at 0 make the turn at the edge. By the end of the second
		// frame the sheet already shows offset 0.2.
		wd.transform.position = new Vector3(4.5f, 0, 0);
		Engine.Frame(0.1f);
		wd.transform.position = Vector3.zero;
		Engine.Frame(0.1f);
		Assert.Equal(0.2f, OffsetY(spring), 5);
		// The sheet has five rows 0.2 apart. Three more tenths reach 0.8 and the next wraps to 0,
		// the frame after that clears IsAnimating, and ten more frames show it does not start
		// again.
		Tenths(3);
		Assert.Equal(0.8f, OffsetY(spring), 5);
		Engine.Frame(0.1f);
		Assert.Equal(0f, OffsetY(spring), 5);
		Engine.Frame(0.1f);
		Assert.False(aniSpring.IsAnimating);
		Tenths(10);
		Assert.Equal(0f, OffsetY(spring), 5);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SuperIconPlaysACycleThenRestsTwoSecondsBeforePlayingAgain()
	{
		Scene.New();
		SuperIconAni icon = Sheet<SuperIconAni>("SuperIcon", 10);
		// Sixty 0.1 s frames cover six seconds at 10 frames a second.
		float[] y = new float[60];
		for (int k = 0; k < y.Length; k++)
		{
			Engine.Frame(0.1f);
			y[k] = OffsetY(icon);
		}

		// Samples 0 to 4 are one cycle (0.2 to 0.8, then 0). Samples 4 to 23 are twenty frames,
		// two seconds, resting at 0. The icon plays again somewhere from sample 24 on, and samples
		// 31 to 50 are the second rest.
		Assert.Equal(new[] { 0.2f, 0.4f, 0.6f, 0.8f, 0f }, y[..5], (a, b) => Math.Abs(a - b) < 1e-5f);
		Assert.All(y[4..24], v => Assert.Equal(0f, v));
		Assert.Contains(0.2f, y[24..]);
		Assert.All(y[31..51], v => Assert.Equal(0f, v));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LoadingViewStaysHiddenUntilLoadIsSet()
	{
		Scene.New();
		// Load is already true before the view exists, yet the first frame leaves the view hidden.
		// Only setting Load again after that frame shows it.
		Loading.Load = true;
		Loading view = Scene.Add<Loading>("Loading");
		view.gameObject.AddComponent<Renderer>();
		Engine.Frame();
		Assert.False(view.renderer.enabled);
		Loading.Load = true;
		Engine.Frame();
		Assert.True(view.renderer.enabled);
		Assert.Empty(Engine.errors);
	}

	// ---- 23 Screen fitting and promotion

	[Fact]
	public void PromoButtonFitsTheScreenShowsItsPanelAndOpensThePage()
	{
		OnScreen(1200, 720, () =>
		{
			Scene.New(0, "Main");
			xButton x = Promo();
			Engine.Frame();
			// 1200 x 720 is 1.5 times the 800 x 480 screen on both axes, so the y of 380 given in
			// Promo becomes 570.
			Assert.Equal(new Rect(0, 570, 150, 150), x.MainButton.pixelInset);

			// The first tap only opens the panel. A page is opened only when the option,
			// PromoTextures[0], is tapped, and the test checks just that some URL was opened.
			Scene.Tap(x.MainButton);
			Assert.All(x.PromoTextures, t => Assert.True(t.enabled));
			Assert.Null(Application.openedURL);

			Scene.Tap(x.PromoTextures[0]);
			Assert.False(string.IsNullOrEmpty(Application.openedURL));
			Assert.Empty(Engine.errors);
		});
	}

	[Fact]
	public void PromoButtonLooksFollowTheFingerAndCloseHidesThePanel()
	{
		Scene.New(0, "Main");
		xButton x = Promo();
		GUITexture main = x.MainButton, option = x.PromoTextures[0];
		Engine.Frame();

		// A touch that begins on the button shows look 1. Moving the finger off it shows look 0
		// and does not open the panel.
		Scene.Touch(Scene.At(main), TouchPhase.Began);
		Assert.Same(x.PRimg[1], main.texture);
		Scene.Touch(new Vector2(400, 100), TouchPhase.Moved);
		Assert.Same(x.PRimg[0], main.texture);
		Assert.False(option.enabled);

		// Pressing l for one frame and releasing it the next also opens the panel.
		Input.SetKeys("l");
		Engine.Frame();
		Input.SetKeys();
		Engine.Frame();
		Assert.All(x.PromoTextures, t => Assert.True(t.enabled));

		// The option shows look 4 when touched, then 6 and 5 on its own texture as the close
		// button is touched and released, and that release hides the whole panel.
		Scene.Touch(Scene.At(option), TouchPhase.Began);
		Assert.Same(x.PRimg[4], option.texture);
		Scene.Touch(Scene.At(x.PromoTextures[1]), TouchPhase.Began);
		Assert.Same(x.PRimg[6], option.texture);
		Scene.Touch(Scene.At(x.PromoTextures[1]), TouchPhase.Ended);
		Assert.Same(x.PRimg[5], option.texture);
		Assert.All(x.PromoTextures, t => Assert.False(t.enabled));
		// With the panel hidden, tapping where the option was opens nothing.
		Scene.Tap(option);
		Assert.Null(Application.openedURL);

		Texture kept = x.PRimg[6];
		UnityEngine.Object.Destroy(x.gameObject);
		Engine.Frame();
		Assert.All(x.PRimg[..6], t => Assert.Null((object)t));
		Assert.Same(kept, x.PRimg[6]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ResizeScriptScalesATextureInsetOrATextOffsetFromTheDesignScreen()
	{
		OnScreen(1600, 720, () =>
		{
			Scene.New(1, "Menu");
			GUITexture button = Scene.Button("Button", 40, 100);
			// isGUIText is set on the GUITexture and left off on the GUIText, and the assertions
			// expect both to be scaled.
			button.gameObject.AddComponent<ResizeScript>().isGUIText = true;
			GUIText label = Scene.Add<GUIText>("Label");
			label.pixelOffset = new Vector2(30, 40);
			label.gameObject.AddComponent<ResizeScript>();
			Engine.Frame();
			Engine.Frame();

			// On 1600 x 720 the factors from 800 x 480 are 2 across and 1.5 up, so the button's
			// 40, 100 becomes 80, 150 and the label's 30, 40 becomes 60, 60.
			Assert.Equal(new Rect(80, 150, 200, 150), button.pixelInset);
			Assert.Equal(new Vector2(60, 60), label.pixelOffset);
			Assert.Empty(Engine.errors);
		});
	}

	[Fact]
	public void SetSolutionKeepsTheScreenAtTheResolutionItStartedWith()
	{
		OnScreen(1280, 720, () =>
		{
			Scene.New(0, "Main");
			SetSolution s = Scene.Add<SetSolution>("Resolution");
			Engine.Frame();
			// Swapping the two sides after the first frame acts as a turn of the screen. One frame
			// later the script has restored the 1280 x 720 it saw first.
			Screen.width = 720;
			Screen.height = 1280;
			Engine.Frame();
			Assert.Equal(1280, Screen.width);
			Assert.Equal(720, Screen.height);
			Assert.Empty(Engine.errors);
		});
	}

	// ---- 24 Test and debug scripts

	[Fact]
	public void TesestLogsWhenAFingerPressesTheJumpButton()
	{
		Scene.New();
		Tesest t = Scene.Add<Tesest>("Tesest");
		t.JumpBtn = Scene.Button("Jump", 650, 0);
		Engine.Frame();
		string pressed = Log(() => Scene.Touch(Scene.At(t.JumpBtn), TouchPhase.Began));
		// Only the presence of some non-blank output is checked, not its wording.
		Assert.NotEqual("", pressed.Trim());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TesestLogsOnlyForBeganTouchesOnTheButtonWhicheverFinger()
	{
		Scene.New();
		Tesest t = Scene.Add<Tesest>("Tesest");
		t.JumpBtn = Scene.Button("Jump", 650, 0);
		Engine.Frame();
		Vector2 on = Scene.At(t.JumpBtn), off = new Vector2(100, 300);
		string log = Log(() =>
		{
			// A moved or ended touch on the button and a began touch elsewhere must all stay
			// silent.
			Scene.Touch(on, TouchPhase.Moved);
			Scene.Touch(on, TouchPhase.Ended);
			Scene.Touch(off, TouchPhase.Began);
		});
		Assert.Equal("", log);
		log = Log(() =>
		{
			// Two fingers begin in the same frame, the first off the button and the second on it.
			// Exactly one line shows that the second finger is checked too.
			Input.SetTouches(new UnityEngine.Touch(off, TouchPhase.Began), new UnityEngine.Touch(on, TouchPhase.Began));
			Engine.Frame();
		});
		Assert.Single(log.Split('\n', StringSplitOptions.RemoveEmptyEntries));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void DrawCallsCountsVisibleRenderersOfTheObjectsThereAtStartEachFrame()
	{
		Scene.New();
		Scene.Obj("Shown1").AddComponent<Renderer>();
		Scene.Obj("Shown2").AddComponent<Renderer>();
		// Of these four objects, only the two enabled renderers count: Hidden is disabled and
		// Empty has no renderer.
		Scene.Obj("Hidden").AddComponent<Renderer>().enabled = false;
		Scene.Obj("Empty");
		Scene.Add<aDrawCalls>("DrawCalls");
		Engine.Frame();
		// Later is made after the first frame, so the expected count of 2 shows the script counts
		// only the objects it found at start.
		Scene.Obj("Later").AddComponent<Renderer>();

		string log = Log(() => { Engine.Frame(); Engine.Frame(); });
		// Each of the two frames logs one line, and TrimEntries strips spaces or carriage returns
		// around each count.
		Assert.Equal(new[] { "2", "2" }, log.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TouchBtnSwapsItsLookAsTheMouseEntersAndLeavesAndLogsAClick()
	{
		Scene.New();
		touchBtn b = Scene.Button("Btn", 0, 0).gameObject.AddComponent<touchBtn>();
		b.click = new Texture2D();
		b.clicked = new Texture2D();
		Engine.Frame();

		// Entering shows the click texture and leaving shows the clicked one, and OnMouseDown
		// writes a line containing clicked.
		b.gameObject.SendMessage("OnMouseEnter");
		Assert.Same(b.click, b.guiTexture.texture);
		b.gameObject.SendMessage("OnMouseExit");
		Assert.Same(b.clicked, b.guiTexture.texture);
		Assert.Contains("clicked", Log(() => b.gameObject.SendMessage("OnMouseDown")));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TouchTestShowsClickOnlyForATouchBeganInsideItsFirstArea()
	{
		Scene.New();
		touchTest t = Scene.Add<GUITexture>("TouchTest").gameObject.AddComponent<touchTest>();
		t.click = new Texture2D();
		Engine.Frame();

		// A touch beginning at 50, 150 and a move at 750, 400 leave the texture unset. Only a
		// began touch at 750, 400 sets click, so both the place and the phase decide.
		Scene.Touch(new Vector2(50, 150), TouchPhase.Began);
		Scene.Touch(new Vector2(750, 400), TouchPhase.Moved);
		Assert.Null(t.guiTexture.texture);
		Scene.Touch(new Vector2(750, 400), TouchPhase.Began);
		Assert.Same(t.click, t.guiTexture.texture);
		Assert.Empty(Engine.errors);
	}
}
