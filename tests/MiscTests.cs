using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MiscTests
{
	// A sprite sheet object: the script on an object whose renderer has the sheet's material, as a scene sets it.
	private static T Sheet<T>(string name, int fps) where T : MonoBehaviour
	{
		GameObject go = Scene.Obj(name);
		go.AddComponent<Renderer>().sharedMaterial = new Material();
		T s = go.AddComponent<T>();
		typeof(T).GetField("_framePerSec").SetValue(s, fps);
		return s;
	}

	// n frames of a tenth of a second each.
	private static void Tenths(int n)
	{
		for (int k = 0; k < n; k++) Engine.Frame(0.1f);
	}

	private static float OffsetY(Component c)
	{
		return c.renderer.sharedMaterial.GetTextureOffset("_MainTex").y;
	}

	// What the scripts write to the log while the action runs.
	private static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}

	// ---- 21 Hints

	[Fact]
	public void PlayerEnteringHintTriggersShowsTheirTextsAndRemovesTheTriggers()
	{
		Scene.New();
		GameObject wd = Scene.Obj("WD", 0, 0, "Player");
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
		GameObject box = Scene.Obj("Box", 0, 0, "Box");
		GameObject text = Scene.Obj("Text");
		text.AddComponent<Renderer>().enabled = false;
		Scene.Add<ForTextTrigger>("Hint1").ForText = text;
		Scene.Add<SecondTextTrigger>("Hint2").secondText = text;
		Scene.Add<Waitng>("Hint3").WaitText = text;
		Engine.Frame();

		foreach (string hint in new[] { "Hint1", "Hint2", "Hint3" })
			Scene.Trigger(GameObject.Find(hint), box);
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
		Engine.Frame(0.125f);
		Assert.True(HelpCrossAni.Moving);
		Assert.Equal(0f, OffsetY(cross));
		Engine.Frame(0.125f);
		Assert.Equal(0.5f, OffsetY(cross));
		Engine.Frame(0.25f);
		Assert.Equal(0f, OffsetY(cross));
		Engine.Frame(0.25f);
		Assert.Equal(0.5f, OffsetY(cross));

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
			Engine.Frame(0.125f);
			c[k] = OffsetY(credit); g[k] = OffsetY(goal); l[k] = OffsetY(spot); j[k] = OffsetY(jump);
		}

		Assert.Equal(new[] { 0.2f, 0.4f, 0.6f, 0.8f, 0f, 0.2f, 0.4f, 0.6f, 0.8f }, c, (a, b) => Math.Abs(a - b) < 1e-5f);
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
		Tenths(5);
		Assert.False(aniSpring.IsAnimating);
		Assert.Equal(0f, OffsetY(spring));

		wd.transform.position = new Vector3(4.5f, 0, 0);
		Engine.Frame(0.1f);
		wd.transform.position = Vector3.zero;
		Engine.Frame(0.1f);
		Assert.Equal(0.2f, OffsetY(spring), 5);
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
		float[] y = new float[30];
		for (int k = 0; k < y.Length; k++)
		{
			Engine.Frame(0.1f);
			y[k] = OffsetY(icon);
		}

		Assert.Equal(new[] { 0.2f, 0.4f, 0.6f, 0.8f, 0f }, y[..5], (a, b) => Math.Abs(a - b) < 1e-5f);
		Assert.All(y[4..24], v => Assert.Equal(0f, v));
		Assert.Contains(0.2f, y[24..]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LoadingViewStaysHiddenUntilLoadIsSet()
	{
		Scene.New();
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
}
