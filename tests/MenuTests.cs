/*
 * Tests for the title, intro, stage select, back key, pause popup and sound scripts. Each test
 * builds a scene, fills the script's public fields with grids of hittable boxes, textures or
 * GUITexture buttons, and then taps, touches or presses keys. It then checks the requested level,
 * what is shown, Time.timeScale, the three volumes and PlayerPrefs. Menu sets the static cam, am
 * and music that Tap and Volumes read, so it must run before those in each test. Some tests read
 * PlayerPrefs after Engine.Reset and expect the saved value to still be there.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static Camera cam;
	static AMmanager am;
	static aSoundControl music;
	/// <summary>
	/// On is the volume triple for sound on: first bank 0.6, second bank and music 1. Off mutes all
	/// three.
	/// </summary>
	static readonly float[] On = { 0.6f, 1f, 1f }, Off = { 0f, 0f, 0f };

	// A scene with its camera, the two sound banks and the music source.
	static void Menu(int level, string name)
	{
		Scene.New(level, name);
		cam = Scene.MainCamera();
		am = Scene.Sounds();
		// The music is a separate BGM object with its own AudioSource, the third value Volumes
		// reads.
		music = Scene.Add<aSoundControl>("BGM");
		music.gameObject.AddComponent<AudioSource>();
	}

	// n buttons (renderer and collider) ten to a row from (x, y), or only hidden renderers.
	static GameObject[] Grid(int n, float x, float y, float z = 0, bool hit = true)
	{
		GameObject[] g = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			g[i] = new GameObject("B" + i);
			// Ten to a row at 0.7 spacing, so button 13 sits at (x + 2.1, y + 0.7); each is half
			// size.
			g[i].transform.position = new Vector3(x + i % 10 * 0.7f, y + i / 10 * 0.7f, z);
			g[i].transform.localScale = Vector3.one * 0.5f;
			// With hit false the renderer starts off and there is no collider, so these are
			// overlays a script is expected to show.
			g[i].AddComponent<Renderer>().enabled = hit;
			if (hit) g[i].AddComponent<Collider>();
		}
		return g;
	}

	static GameObject Box(float x, float y, string tag = "Untagged")
	{
		// A single grid cell, so a visible, hittable button at (x, y).
		GameObject b = Grid(1, x, y)[0];
		b.tag = tag;
		return b;
	}

	/// <summary>
	/// Taps the object's x and y through the shared camera, which Menu must have set.
	/// </summary>
	static void Tap(GameObject o) => Scene.TapAt(cam, o.transform.position.x, o.transform.position.y);

	static void Hide(GameObject o)
	{
		o.renderer.enabled = false;
		o.collider.enabled = false;
	}

	/// <summary>
	/// Order: first bank, second bank, music, matching On and Off.
	/// </summary>
	static float[] Volumes() => new[] { am.audio.volume, AMmanager2.instance.audio.volume, music.audio.volume };

	// 1. Title screen

	static MainBtn Title(int introCount = 0, int super = 0, int bat = 0, int spider = 0)
	{
		// The saved IntroCount and the three intro flags decide where Start goes and how far the
		// replay slider reaches.
		Menu(0, "Main");
		PlayerPrefs.SetInt("IntroCount", introCount);
		PlayerPrefs.SetInt("SUPER", super);
		PlayerPrefs.SetInt("BATMAN", bat);
		PlayerPrefs.SetInt("SPIDER", spider);
		MainBtn m = Scene.Add<MainBtn>("MainBtn");
		m.StartBtn = Box(-6, -2, "Start");
		m.OptionBtn = Box(-4, -2, "Option");
		m.OptionPrefab = Grid(10, -6, 3);
		m.ResetObject = Grid(3, -6, 0);
		// The three reset answers start hidden and untappable until the reset button shows them.
		foreach (GameObject r in m.ResetObject) Hide(r);
		m.LoadingView = Grid(2, 0, -4, 0, false);
		// The slider's shown image is later checked against the entries of Test.
		m.OptionTexture = Scene.Textures(26);
		m.Test = Scene.Textures(4);
		Engine.Frame();
		return m;
	}

	[Fact]
	public void TitleStartOnFirstLaunchShowsLoadingAndGoesToIntro()
	{
		MainBtn m = Title();
		// On first launch (IntroCount 0), Start shows both loading overlays, requests Intro and
		// plays Button on the first bank. With IntroCount 1 it requests Menu.
		Tap(m.StartBtn);
		Assert.True(m.LoadingView[0].renderer.enabled && m.LoadingView[1].renderer.enabled);
		Assert.Equal("Intro", Application.requestedLevel);
		Assert.Equal("Button", am.audio.played[0].name);
		Assert.Empty(Engine.errors);

		m = Title(1);
		Tap(m.StartBtn);
		Assert.Equal("Menu", Application.requestedLevel);
	}

	[Fact]
	public void TitleOptionsSwitchTheThreeSoundsSaveSdAndClose()
	{
		MainBtn m = Title();
		// Before the options are opened their buttons do nothing, so the volumes stay on.
		Tap(m.OptionPrefab[2]);
		Assert.Equal(On, Volumes());

		Tap(m.OptionBtn);
		Assert.True(m.OptionPrefab[2].collider.enabled && m.OptionPrefab[9].renderer.enabled);
		// In the options, button 2 mutes all three sources and button 1 restores them. The last
		// tap on 2 leaves sound off.
		Tap(m.OptionPrefab[2]);
		Assert.Equal(Off, Volumes());
		Tap(m.OptionPrefab[1]);
		Assert.Equal(On, Volumes());
		Tap(m.OptionPrefab[2]);

		// Button 4 closes the options, hiding button 1 and the slider image at 9.
		Tap(m.OptionPrefab[4]);
		Assert.False(m.OptionPrefab[1].renderer.enabled || m.OptionPrefab[1].collider.enabled || m.OptionPrefab[9].renderer.enabled);
		Assert.Empty(Engine.errors);
		Engine.Reset();
		// Sound was left off, so SD is expected saved as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("SD"));
	}

	[Fact]
	public void TitleResetAsksAndOnlyYesClearsSavedData()
	{
		MainBtn m = Title();
		// Button 3 opens the reset question.
		PlayerPrefs.SetInt("OPEN", 5);
		Tap(m.OptionBtn);
		Tap(m.OptionPrefab[3]);
		Assert.True(m.ResetObject[2].renderer.enabled && m.ResetObject[2].collider.enabled);
		// The third answer closes the question and keeps OPEN. Asking again and taking the second
		// answer clears OPEN to 0.
		Tap(m.ResetObject[2]);
		Assert.False(m.ResetObject[1].renderer.enabled || m.ResetObject[1].collider.enabled);
		Assert.Equal(5, PlayerPrefs.GetInt("OPEN"));

		Tap(m.OptionPrefab[3]);
		Tap(m.ResetObject[1]);
		Assert.False(m.ResetObject[0].renderer.enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("OPEN"));
		Assert.Empty(Engine.errors);
	}

	/// <summary>
	/// Sets the seen flags, opens the options, taps button 7 next times and button 8 prev times,
	/// and checks that slot 9 shows Test[SliteCnt]. It then taps button 6 and returns the requested
	/// level.
	/// </summary>
	static object Replay(int super, int bat, int spider, int next, int prev = 0)
	{
		MainBtn m = Title(1, super, bat, spider);
		Tap(m.OptionBtn);
		for (int i = 0; i < next; i++) Tap(m.OptionPrefab[7]);
		for (int i = 0; i < prev; i++) Tap(m.OptionPrefab[8]);
		Assert.Same(m.Test[m.SliteCnt], m.OptionPrefab[9].renderer.material.mainTexture);
		Tap(m.OptionPrefab[6]);
		Assert.Empty(Engine.errors);
		return Application.requestedLevel;
	}

	[Fact]
	public void TitleReplaySliderIsGatedBySeenIntros()
	{
		// The cases expect the slider to stop at the last intro whose flag is set. With only SUPER
		// set, three steps end on SuperIntro. With all three set, four steps end on SpiderIntro,
		// and three steps then one back give BatIntro. Stepping back from the start stays on
		// Intro.
		Assert.Equal("Intro", Replay(0, 0, 0, 2));
		Assert.Equal("SuperIntro", Replay(1, 0, 0, 3));
		Assert.Equal("BatIntro", Replay(1, 1, 0, 3));
		Assert.Equal("SpiderIntro", Replay(1, 1, 1, 4));
		Assert.Equal("BatIntro", Replay(1, 1, 1, 3, 1));
		Assert.Equal("Intro", Replay(0, 0, 0, 0, 1));
	}

	[Fact]
	public void TitleDecorationsAnimateAndTheBackgroundWraps()
	{
		Menu(0, "Main");
		MainSprite s = Scene.Add<MainSprite>("Sprite");
		s.gameObject.AddComponent<Renderer>();
		s.mainTexture = Scene.Textures(16);
		s.speed = 10;
		MaingBg bg = Scene.Add<MaingBg>("Bg", 5.9f, 1.2f);
		// The background starts at x 5.9, turned by (90, 180, 0). A quarter second later it must
		// lie between -6 and -5.7.
		bg.transform.rotation = Quaternion.Euler(90, 180, 0);
		Animation idle = Scene.Add<Animation>("Idle"), run = Scene.Add<Animation>("Run");
		idle.gameObject.AddComponent<IdleAnimation>();
		run.gameObject.AddComponent<RunAnimation>();
		// After 0.25 s at speed 10 the title sprite shows texture 1, idle plays rest at speed 0.3
		// and run plays run.
		Engine.Run(0.25f);
		Assert.Same(s.mainTexture[1], s.renderer.material.mainTexture);
		Assert.InRange(bg.transform.position.x, -6f, -5.7f);
		Assert.Equal("rest run 0.3", idle.playing + " " + run.playing + " " + idle["rest"].speed);
		Engine.Run(1);
		// True once the sprite component has been destroyed, which is expected within the next
		// second.
		Assert.True(s == null);
		Assert.Empty(Engine.errors);
	}

	// 2. Intro cut-scenes

	static T Intro<T>(int frames, string key, int saved) where T : MonoBehaviour
	{
		Menu(0, "Intro");
		PlayerPrefs.SetInt(key, saved);
		T t = Scene.Add<T>("Movie");
		t.gameObject.AddComponent<Renderer>();
		// dynamic lets one helper fill the same-named fields of IntroMovie and the three special
		// intro scripts, which share no shown base type.
		dynamic d = t;
		d.mainTexture = Scene.Textures(frames);
		d.speed = 10f;
		d.BG = Box(0, 0);
		d.skip = Box(6, -4);
		d.Load = Grid(2, -6, -4, 0, false);
		Engine.Frame();
		return t;
	}

	[Fact]
	public void IntroPlaysSkipJumpsToTheEndAndATapLeavesForTheMenu()
	{
		IntroMovie m = Intro<IntroMovie>(70, "IntroCnt", 0);
		// At 10 frames a second, 0.3 s after the first frame shows frame 2. Skip jumps to the last
		// frame, 69, within 0.09 s but does not leave. Only a tap on BG leaves, showing both Load
		// overlays and requesting Menu.
		Engine.Run(0.3f);
		Assert.Same(m.mainTexture[2], m.renderer.material.mainTexture);
		Tap(m.skip);
		Engine.Run(0.09f);
		Assert.Same(m.mainTexture[69], m.renderer.material.mainTexture);
		Assert.Null(Application.requestedLevel);
		Tap(m.BG);
		Assert.True(m.Load[0].renderer.enabled && m.Load[1].renderer.enabled);
		Assert.Equal("Menu", Application.requestedLevel);
		Assert.Empty(Engine.errors);
		Engine.Reset();
		// Playing the intro to the end saves IntroCount 1.
		Assert.Equal(1, PlayerPrefs.GetInt("IntroCount"));
	}

	static void Special<T>(int frames, string key, string stage) where T : MonoBehaviour
	{
		// With the flag at 0, a tap on BG before the end must not leave. Once skipped to the last
		// frame, a tap loads the special stage and saves the flag as 1.
		dynamic m = Intro<T>(frames, key, 0);
		Engine.Run(0.3f);
		Tap(m.BG);
		Assert.Null(Application.requestedLevel);
		Tap(m.skip);
		Engine.Run(0.09f);
		Assert.Same(m.mainTexture[frames - 1], m.renderer.material.mainTexture);
		Tap(m.BG);
		Assert.Equal(stage, Application.requestedLevel);
		Engine.Reset();
		Assert.Equal(1, PlayerPrefs.GetInt(key));

		// With the flag already at 2, two taps on skip go back to Main and leave the flag at 2.
		m = Intro<T>(frames, key, 2);
		Tap(m.skip);
		Tap(m.skip);
		Assert.Equal("Main", Application.requestedLevel);
		Engine.Reset();
		Assert.Equal(2, PlayerPrefs.GetInt(key));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SpecialIntrosLeaveOnlyFromTheEndForTheirStageUntilItIsCleared()
	{
		Special<IntroSuper>(23, "SUPER", "SpecialSuper");
		Special<IntroBat>(27, "BATMAN", "SpecialBatMan");
		Special<IntroSpider>(30, "SPIDER", "SpecialSpider");
	}

	[Fact]
	public void IntroSkipButtonCyclesItsFourFrames()
	{
		Menu(0, "Intro");
		IntroSkip s = Scene.Add<IntroSkip>("Skip");
		s.gameObject.AddComponent<Renderer>().sharedMaterial = new Material();
		// At 4 frames a second each step is 0.25 s. At 0.26 s the offset is 0.25, and at 1.01 s it
		// has wrapped to 0 after the fourth step.
		s._framePerSec = 4;
		Engine.Run(0.26f);
		Assert.Equal(0.25f, s.renderer.sharedMaterial.GetTextureOffset("_MainTex").y);
		Engine.Run(0.75f);
		Assert.Equal(0f, s.renderer.sharedMaterial.GetTextureOffset("_MainTex").y);
		Assert.Empty(Engine.errors);
	}

	// 3. Stage select

	// The stage select with open stages each saved with the given stars; locks lie in front of the tiles.
	static StageTile Select(int open, int[] stars = null, int starPop = 0, int super = 0)
	{
		Menu(1, "Menu");
		PlayerPrefs.SetInt("OPEN", open);
		PlayerPrefs.SetInt("SUPER", super);
		PlayerPrefs.SetInt("StarPoP", starPop);
		// The last given count repeats, so { 3 } saves three stars for every open stage. With open
		// 0 the loop never runs, so stars may be null.
		for (int i = 0; i < open; i++) PlayerPrefs.SetInt("Star" + i, stars[System.Math.Min(i, stars.Length - 1)]);
		SavedData d = Scene.Add<SavedData>("SavedData");
		d.TotalStarText = Scene.Add<GUIText>("Total");
		d.StarTexture = Scene.Textures(4);
		d.MarkStar = Grid(60, 0, 0, 0, false);
		StageTile t = Scene.Add<StageTile>("StageTile");
		t.StageCount = 20;
		t.Stage = Grid(20, -7, 2);
		t.Stage2 = Grid(20, -7, 0);
		t.Stage3 = Grid(20, -7, -2);
		// Three grids of locks at z -1, in the order Stage, Stage2, Stage3. Lock 0 is hidden and
		// untappable.
		d.LockedStage = Grid(20, -7, 2, -1).Concat(Grid(20, -7, 0, -1)).Concat(Grid(20, -7, -2, -1)).ToArray();
		Hide(d.LockedStage[0]);
		t.BackBtn = Box(6, -4);
		t.StageSelect = Box(6, 4);
		t.SS = Grid(3, 1, -4);
		t.NS = Box(4, 4);
		Hide(t.NS);
		t.StarText = Scene.Add<GUIText>("StarText");
		t.LoadObject = Grid(2, 0, 0, 0, false);
		t.TextOff = Grid(3, 0, 0, 0, false);
		// The three text overlays start shown, so a stage tap can be seen turning its own one off.
		foreach (GameObject o in t.TextOff) o.renderer.enabled = true;
		t.Began = new Texture();
		t.TileColor = Scene.Textures(3);
		t.NSColor = Scene.Textures(3);
		t.SSColor = Scene.Textures(6);
		Engine.Frame();
		return t;
	}

	[Fact]
	public void StageSelectTapOnAnOpenTileLoadsItsStage()
	{
		StageTile t = Select(1, new[] { 2 });
		// With OPEN 1, tile 2 does nothing and tile 1 requests level 3. Together with the chapter
		// test below, the levels fit chapter × 20 + tile + 2: Stage2[0] → 22 and Stage3[19] → 61.
		Tap(t.Stage[2]);
		Assert.Null(Application.requestedLevel);
		Tap(t.Stage[1]);
		Assert.Equal(3, Application.requestedLevel);
		Assert.True(t.LoadObject[0].renderer.enabled && t.LoadObject[1].renderer.enabled);
		Assert.False(t.StarText.enabled || t.TextOff[0].renderer.enabled);
		Assert.Same(t.TileColor[0], t.Stage[1].renderer.material.mainTexture);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StageSelectShowsSavedStarsAndSavesTheirTotal()
	{
		// Two open stages with 3 and 1 stars: marks 0 and 1 show those star textures and mark 2
		// none. The total 4 is shown and saved as TotalStar.
		Select(2, new[] { 3, 1 });
		SavedData d = (SavedData)Object.FindObjectOfType(typeof(SavedData));
		Assert.Same(d.StarTexture[3], d.MarkStar[0].renderer.material.mainTexture);
		Assert.Same(d.StarTexture[1], d.MarkStar[1].renderer.material.mainTexture);
		Assert.Null(d.MarkStar[2].renderer.material.mainTexture);
		Assert.Equal("4", d.TotalStarText.text);
		Assert.Equal(4, PlayerPrefs.GetInt("TotalStar"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StageSelectOtherChaptersLoadTheirOwnStages()
	{
		StageTile t = Select(59, new[] { 0 });
		Tap(t.Stage2[0]);
		Assert.Equal(22, Application.requestedLevel);
		Assert.False(t.TextOff[1].renderer.enabled);
		// Each chapter's tap turns off its own text overlay (1 for Stage2, 2 for Stage3), and Back
		// requests Main.
		Tap(t.Stage3[19]);
		Assert.Equal(61, Application.requestedLevel);
		Assert.False(t.TextOff[2].renderer.enabled);
		Tap(t.BackBtn);
		Assert.Equal("Main", Application.requestedLevel);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SpecialStagesNeedStarsAndGoToTheirIntroFirst()
	{
		// With 16 open stages at three stars (48 in all), SS[0] only shows the notice, in colour
		// 0. With 17 (51 stars) it requests SuperIntro, or SpecialSuper once SUPER is set. At 17,
		// SS[1] shows the notice in colour 1.
		StageTile t = Select(16, new[] { 3 });
		Tap(t.SS[0]);
		Assert.Null(Application.requestedLevel);
		Assert.True(t.NS.renderer.enabled);
		Assert.Same(t.NSColor[0], t.NS.renderer.material.mainTexture);

		t = Select(17, new[] { 3 });
		Tap(t.SS[1]);
		Assert.Same(t.NSColor[1], t.NS.renderer.material.mainTexture);
		Tap(t.SS[0]);
		Assert.Equal("SuperIntro", Application.requestedLevel);
		t = Select(17, new[] { 3 }, 0, 1);
		Tap(t.SS[0]);
		Assert.Equal("SpecialSuper", Application.requestedLevel);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StageSelectShowsTheStarNoticeUntilItIsTapped()
	{
		// StarPoP 2 shows the notice at once in colour 1; a tap hides it and saves StarPoP 0.
		StageTile t = Select(0, null, 2);
		Assert.True(t.NS.renderer.enabled && t.NS.collider.enabled);
		Assert.Same(t.NSColor[1], t.NS.renderer.material.mainTexture);
		Tap(t.NS);
		Assert.False(t.NS.renderer.enabled || t.NS.collider.enabled);
		Engine.Reset();
		Assert.Equal(0, PlayerPrefs.GetInt("StarPoP"));
	}

	/// <summary>
	/// Each swipe is one touch begun and ended at screen y 200: 600 → 300 goes to the next chapter
	/// and 300 → 600 goes back.
	/// </summary>
	static void Swipe(int times, float from, float to)
	{
		for (int i = 0; i < times; i++)
		{
			Scene.Touch(new Vector2(from, 200), TouchPhase.Began);
			Scene.Touch(new Vector2(to, 200), TouchPhase.Ended);
		}
	}

	[Fact]
	public void SwipePagesTheChaptersAndLightsTheirDot()
	{
		Menu(1, "Menu");
		PlayerPrefs.SetInt("MenuChapter", 1);
		MenuDrag m = Scene.Add<MenuDrag>("Stages");
		m.StageSpot = Grid(5, 0, 0, 0, false);
		m.ComingSoon = Grid(1, 0, 0, 0, false)[0];
		// MenuChapter 1 puts the pages at x -5, so chapters are 5 units apart. Two swipes reach
		// chapter 3 at -15, lighting dot 3 and ComingSoon. Four back swipes stop at chapter 0, x
		// 0.
		m.moveFloat = 0.5f;
		Engine.Run(0.5f);
		Assert.Equal(-5f, m.transform.position.x, 2);
		Assert.True(m.StageSpot[1].renderer.enabled && !m.StageSpot[0].renderer.enabled);
		Swipe(2, 600, 300);
		Engine.Run(0.5f);
		Assert.Equal(-15f, m.transform.position.x, 2);
		Assert.True(m.StageSpot[3].renderer.enabled && m.ComingSoon.renderer.enabled);
		Assert.Equal("MenuDrag", am.audio.played[0].name);
		Swipe(4, 300, 600);
		Engine.Run(0.5f);
		Assert.Equal(0f, m.transform.position.x, 2);
		Assert.True(m.StageSpot[0].renderer.enabled && !m.StageSpot[3].renderer.enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StageNumberTextShowsTheStage()
	{
		// Level 13 in the scene named Stage12 must show 12.
		Scene.New(13, "Stage12");
		StageNText s = Scene.Add<StageNText>("Number");
		s.gameObject.AddComponent<GUIText>();
		Engine.Frame();
		Assert.Equal("12", s.guiText.text);
	}

	// 4. Back key

	static void Escape(int cnt)
	{
		// Escape is held for one frame, which must not load yet, then released for one more frame
		// in which the action happens.
		Scene.New(1, "Menu");
		Scene.Add<BackKeyHandler>("Back").cnt = cnt;
		Input.SetKeys("escape");
		Engine.Frame();
		Assert.Null(Application.requestedLevel);
		Input.SetKeys();
		Engine.Frame();
	}

	[Fact]
	public void EscapeLoadsTheTitleOrQuits()
	{
		// With cnt 0 the key requests level 0; with cnt 1 it quits instead of loading.
		Escape(0);
		Assert.Equal(0, Application.requestedLevel);
		Assert.False(Application.quit);
		Escape(1);
		Assert.True(Application.quit);
		Assert.Null(Application.requestedLevel);
	}

	// 5. Pause menu

	static touchMenu Pause(int sd = 0)
	{
		Menu(2, "Stage1");
		PlayerPrefs.SetInt("SD", sd);
		touchMenu m = Scene.Add<touchMenu>("Menu");
		// Buttons are placed in screen pixels. The popup inset covers 560 × 120 from (140, 140),
		// and every popup button's position falls inside it.
		m.Pause = Scene.Button("Pause", 700, 380);
		PopUpTexture p = m.Pause.gameObject.AddComponent<PopUpTexture>();
		p.normal = new Texture();
		p.press = new Texture();
		m.SoundKeyNormal = new Texture2D();
		m.SoundKeyPress = new Texture2D();
		m.PopUp = Scene.Button("PopUp", 140, 140);
		m.PopUp.pixelInset = new Rect(140, 140, 560, 120);
		GUITexture[] b = { m.PopUp, m.HomeKey = Scene.Button("Home", 150, 150), m.StageSelect = Scene.Button("Select", 260, 150),
			m.SoundKey = Scene.Button("Sound", 370, 150), m.BackKey = Scene.Button("Back", 480, 150), m.Replay = Scene.Button("Replay", 590, 150) };
		// The popup and its buttons start disabled until the pause button opens them.
		foreach (GUITexture g in b) g.enabled = false;
		// These play controls are expected hidden while the popup is open.
		m.ExtraButtons = new[] { Scene.Button("Jump", 0, 0), Scene.Button("Left", 700, 0) };
		Engine.Frame();
		return m;
	}

	[Fact]
	public void PauseOpensThePopupAndStopsTimeAndHomeLoadsTheTitle()
	{
		touchMenu m = Pause();
		// Pressing shows the press texture. Releasing shows the normal one and opens the popup
		// with timeScale 0. Home restores timeScale 1 and requests level 0.
		Scene.Touch(Scene.At(m.Pause), TouchPhase.Began);
		Assert.Same(m.Pause.GetComponent<PopUpTexture>().press, m.Pause.texture);
		Scene.Touch(Scene.At(m.Pause), TouchPhase.Ended);
		Assert.Same(m.Pause.GetComponent<PopUpTexture>().normal, m.Pause.texture);
		Assert.True(m.PopUp.enabled && m.HomeKey.enabled && m.Replay.enabled);
		Assert.False(m.ExtraButtons[0].enabled);
		Assert.Equal(0f, Time.timeScale);
		Scene.Tap(m.HomeKey);
		Assert.Equal(0, Application.requestedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PopupButtonsWorkOnlyOnceTheMenuIsOpenAndNotAfterTheGoal()
	{
		touchMenu m = Pause();
		// Before the popup opens, Home and Sound do nothing. With the static touchMenu.Work set
		// false, the pause button no longer opens the popup or stops time.
		Scene.Tap(m.HomeKey);
		Scene.Tap(m.SoundKey);
		Assert.Null(Application.requestedLevel);
		Assert.Equal(On, Volumes());
		touchMenu.Work = false;
		Scene.Tap(m.Pause);
		Assert.False(m.PopUp.enabled);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PopupBackResumesAndOtherButtonsLoadTheirScenes()
	{
		touchMenu m = Pause();
		Scene.Tap(m.Pause);
		// Back closes everything, clears PopStart, shows the play controls again and resumes time.
		// Home then does nothing until the next pause.
		Scene.Tap(m.BackKey);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(m.PopUp.enabled || m.HomeKey.enabled || m.PopStart);
		Assert.True(m.ExtraButtons[0].enabled && m.ExtraButtons[1].enabled);
		Scene.Tap(m.HomeKey);
		Assert.Null(Application.requestedLevel);

		Scene.Tap(m.Pause);
		// Select requests level 1 and Replay the current scene by name, both with time resumed.
		Scene.Tap(m.StageSelect);
		Assert.Equal(1, Application.requestedLevel);
		Assert.Equal(1f, Time.timeScale);
		Scene.Tap(m.Pause);
		Scene.Tap(m.Replay);
		Assert.Equal("Stage1", Application.requestedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PopupSoundKeyMutesAndUnmutesAndSavesSd()
	{
		touchMenu m = Pause();
		Scene.Tap(m.Pause);
		// Sound mutes all three and shows the pressed texture, and a second tap restores On. The
		// third tap leaves it off, saved as SD 1.
		Scene.Tap(m.SoundKey);
		Assert.Equal(Off, Volumes());
		Assert.Same(m.SoundKeyPress, m.SoundKey.texture);
		Scene.Tap(m.SoundKey);
		Assert.Equal(On, Volumes());
		Scene.Tap(m.SoundKey);
		Engine.Reset();
		Assert.Equal(1, PlayerPrefs.GetInt("SD"));

		// Starting with SD 1 the key already shows pressed, and one tap turns all three back on.
		m = Pause(1);
		Assert.Same(m.SoundKeyPress, m.SoundKey.texture);
		Scene.Tap(m.Pause);
		Scene.Tap(m.SoundKey);
		Assert.Equal(On, Volumes());
		Assert.Empty(Engine.errors);
	}

	// 6. Sound

	[Fact]
	public void SoundBanksLoadTheirClipsPlayAndFollowSd()
	{
		Menu(0, "Main");
		// After one frame the first bank holds Jump at 0, the second holds StageFail at 12, and
		// the volumes follow SD 0.
		Engine.Frame();
		AMmanager2 am2 = AMmanager2.instance;
		Assert.Equal("Jump StageFail", am.Sound[0].name + " " + am2.Sound[12].name);
		Assert.Equal(On, Volumes());

		// SoundPlay plays one clip and SoundLoopPlay a looping one on the bank's source; both show
		// up in played, in order.
		am.SoundPlay(1);
		am.SoundLoopPlay(5);
		Assert.Equal(new[] { "Djump", "sRun" }, am.audio.played.Select(c => c.name));
		Assert.True(am.audio.loop && am.audio.isPlaying);
		am2.SoundPlay(2);
		am2.SoundLoopPlay(7);
		Assert.Equal(new[] { "Star", "Crain" }, am2.audio.played.Select(c => c.name));
		am2.SoundStop();
		Assert.False(am2.audio.isPlaying);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SavedSoundOffMutesAllAndMusicSavesItsSetting()
	{
		Menu(0, "Main");
		PlayerPrefs.SetInt("SD", 1);
		// With SD 1 saved, the music (cnt 1) and a loop keep playing but every volume is 0.
		// SoundOn then saves SD 0.
		music.cnt = 1;
		music.audio.Play();
		Engine.Frame();
		am.SoundLoopPlay(5);
		Engine.Frame();
		Assert.Equal(Off, Volumes());
		Assert.True(music.audio.isPlaying && am.audio.isPlaying);
		music.SoundOn();
		Engine.Reset();
		Assert.Equal(0, PlayerPrefs.GetInt("SD"));
	}

	[Fact]
	public void StageSoundsStopOnceTheMainPlayerIsGone()
	{
		Menu(2, "Stage1");
		GameObject wd = Scene.Obj("WD");
		music.audio.Play();
		Engine.Frame();
		am.SoundLoopPlay(5);
		Engine.Frame();
		Assert.True(am.audio.isPlaying && music.audio.isPlaying);
		// Two frames after WD is destroyed, the loop and the music must both have stopped.
		Object.Destroy(wd);
		Engine.Frame();
		Engine.Frame();
		Assert.False(am.audio.isPlaying || music.audio.isPlaying);
	}

	[Fact]
	public void AudioManagerPlaysAndStopsItsThreeSources()
	{
		Scene.New();
		AudioManager a = Scene.Add<AudioManager>("Audio");
		// Three sources and three clips. After one frame only source 0 loops, Play(i) plays clip i
		// on source i, and Stop(i) stops it.
		a.AudioSound = Enumerable.Range(0, 3).Select(i => a.gameObject.AddComponent<AudioSource>()).ToArray();
		a.AudioClips = Enumerable.Range(0, 3).Select(i => new AudioClip()).ToArray();
		Engine.Frame();
		Assert.True(a.AudioSound[0].loop && !a.AudioSound[1].loop);
		a.Play(0);
		a.Play(2);
		Assert.Same(a.AudioClips[2], a.AudioSound[2].played[0]);
		a.Stop(0);
		Assert.False(a.AudioSound[0].isPlaying);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void BgmOffSavesTheChapterOfTheStage()
	{
		// Levels 21, 22 and 42 must save chapters 0, 1 and 2; the default -1 would show that
		// nothing was saved.
		int[] levels = { 21, 22, 42 }, chapters = { 0, 1, 2 };
		for (int i = 0; i < 3; i++)
		{
			Scene.New(levels[i], "Stage");
			Scene.Add<BGMOff>("BGM");
			Engine.Frame();
			Assert.Equal(chapters[i], PlayerPrefs.GetInt("CH", -1));
		}
	}

	[Fact]
	public void GoalSoundAndLightOffPlayTheirSounds()
	{
		Menu(2, "Stage1");
		Scene.Obj("WD");
		// Sound 8 gets its own clip so the goal's sound can be matched by reference.
		am.Sound[8] = new AudioClip();
		GOALSOUND g = Scene.Add<GOALSOUND>("Goal");
		SoundAndHide h = Scene.Add<SoundAndHide>("Light");
		h.gameObject.AddComponent<Renderer>();
		Engine.Frame();
		// A plain Box entering the goal plays nothing. The Player tag plays sound 8 and shows the
		// light, which is off again by 1.1 s with LightOff on the second bank.
		Scene.Trigger(g.gameObject, Scene.Obj("Box"));
		Assert.Empty(am.audio.played);
		Scene.Trigger(g.gameObject, Scene.Obj("WD2", 0, 0, "Player"));
		Assert.Same(am.Sound[8], am.audio.played[0]);
		Assert.True(h.renderer.enabled);
		Engine.Run(1.1f);
		Assert.False(h.renderer.enabled);
		Assert.Equal("LightOff", AMmanager2.instance.audio.played[0].name);
		Assert.Empty(Engine.errors);
	}
}
