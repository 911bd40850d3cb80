/*
 * Checks single rules of the stage scripts: a sideways gravity point, Began touches on held
 * buttons, arrow keys, stage-select tile releases and the chapter the goal saves. Each case starts
 * from Scene.New, which clears saved data and the scripts' static fields, so no test leans on
 * another's state.
 */
using UnityEngine;
using Xunit;

// Rules that the gravity stages, the player controllers, stage select and the goal rest on.
public class RuleTests
{
	// The sound banks and a player of controller T, one frame in.
	static T Controller<T>() where T : MonoBehaviour
	{
		// The sound banks are added before the player, and one frame runs before the caller sends
		// any input.
		Scene.Sounds();
		T c = Scene.Player<T>();
		Engine.Frame();
		return c;
	}

	[Fact]
	public void LeftGravityPointTurnsGravitySideways()
	{
		// Index 44 with "Stage43" follows the goal test's pairing, where the scene name is "Stage"
		// plus the index minus one.
		Scene.New(44, "Stage43");
		ReverseGravity wd = Controller<ReverseGravity>();
		GameObject point = Scene.Obj("GravityLeft");
		point.AddComponent<GravityLeftPoint>();
		Scene.Trigger(point, wd.gameObject);
		// Two frames pass before the check, and the expected gravity has magnitude 2, not the 9.81
		// that Scene.New sets.
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(new Vector3(-2, 0, 0), Physics.gravity);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TouchOnAButtonKeepsCrouchAndRunInEveryController()
	{
		Scene.New();
		ReverseGravity reverse = Controller<ReverseGravity>();
		Scene.Touch(Scene.At(reverse.DownBtn), TouchPhase.Began);
		Assert.Equal(1, reverse.upDownState);

		Scene.New();
		JumpGravity jumper = Controller<JumpGravity>();
		Scene.Touch(Scene.At(jumper.DownBtn), TouchPhase.Began);
		Assert.Equal(1, jumper.upDownState);

		// A new touch on the held direction does not stop the run.
		Scene.New();
		PlayerController2 twoWay = Controller<PlayerController2>();
		// The Stationary frame makes Right the held direction, runState 2; the Began frame on the
		// same point must leave it at 2.
		Scene.Touch(Scene.At(twoWay.RightBtn), TouchPhase.Stationary);
		Scene.Touch(Scene.At(twoWay.RightBtn), TouchPhase.Began);
		Assert.Equal(2, twoWay.runState);

		Scene.New();
		GravityPlayer walker = Controller<GravityPlayer>();
		Scene.Touch(Scene.At(walker.RightBtn), TouchPhase.Stationary);
		Scene.Touch(Scene.At(walker.RightBtn), TouchPhase.Began);
		Assert.Equal(2, GravityPlayer.runState);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ArrowKeysRunTheWayTheirTouchButtonsDo()
	{
		Scene.New();
		PlayerController2 wd = Controller<PlayerController2>();
		// Left is expected to give runState 1 and right 2, the same codes the touch test expects.
		Input.SetKeys("left");
		Engine.Frame();
		Assert.Equal(1, wd.runState);
		Input.SetKeys("right");
		Engine.Frame();
		Assert.Equal(2, wd.runState);
	}

	[Fact]
	public void ReleasingAChapterTwoOrThreeTileRecoloursThatTile()
	{
		Scene.New(1, "Menu");
		Scene.Sounds();
		Camera cam = Scene.MainCamera();
		StageTile tiles = Scene.Add<StageTile>("StageTile");
		tiles.StageCount = 1;
		GameObject[] row = new GameObject[3];
		for (int c = 0; c < 3; c++)
		{
			row[c] = Scene.Obj("Tile" + c, -2 + 2 * c, 0);
			row[c].AddComponent<Renderer>();
			row[c].AddComponent<Collider>();
		}
		tiles.Stage = new[] { row[0] };
		tiles.Stage2 = new[] { row[1] };
		tiles.Stage3 = new[] { row[2] };
		tiles.TileColor = new Texture[] { new Texture(), new Texture(), new Texture() };
		tiles.SS = new GameObject[3];
		tiles.LoadObject = new[] { Scene.Obj("Load0"), Scene.Obj("Load1") };
		tiles.TextOff = new[] { Scene.Obj("Text0"), Scene.Obj("Text1"), Scene.Obj("Text2") };
		foreach (GameObject g in tiles.LoadObject) g.AddComponent<Renderer>();
		foreach (GameObject g in tiles.TextOff) g.AddComponent<Renderer>();
		tiles.StarText = Scene.Add<GUIText>("StarText");
		Engine.Frame();

		// ScreenOf(cam, 0, 0) is the screen centre, over row[1], the Stage2 tile at x 0, so it
		// takes TileColor[1] and requests level 22.
		Scene.Touch(Scene.ScreenOf(cam, 0, 0), TouchPhase.Ended);
		Assert.Same(tiles.TileColor[1], row[1].renderer.material.mainTexture);
		Assert.Equal(22, Application.requestedLevel);
		// World x 2 is row[2], the Stage3 tile; row[0] is never released and keeps no texture.
		Scene.Touch(Scene.ScreenOf(cam, 2, 0), TouchPhase.Ended);
		Assert.Same(tiles.TileColor[2], row[2].renderer.material.mainTexture);
		Assert.Equal(42, Application.requestedLevel);
		Assert.Null(row[0].renderer.material.mainTexture);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GoalSavesTheChapterOfTheFirstAndLastStages()
	{
		// Indices 21 and 22 sit one apart yet save chapters 0 and 1, as 41 and 42 save 1 and 2.
		int[] levels = { 21, 22, 41, 42, 61 };
		int[] chapters = { 0, 1, 1, 2, 2 };
		for (int i = 0; i < levels.Length; i++)
		{
			Scene.New(levels[i], "Stage" + (levels[i] - 1));
			Scene.Add<GOAL>("Goal");
			Engine.Frame();
			Assert.Equal(chapters[i], PlayerPrefs.GetInt("MenuChapter"));
		}
	}
}
