// Plays the engine's part for one stage (build index 2, "Stage1") on the engine stand-in: builds
// the scene from the game's classes, runs frames, touches the buttons, reports the contacts with
// the stars and the goal, taps Next and prints what the game did.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Each object made here carries a Collider, so its collider is not null when it is passed as a
	/// contact.
	/// </summary>
	static GameObject Obj(string name, float x, float y, string tag)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<Collider>();
		return go;
	}

	/// <summary>
	/// The object stays at the origin, so its screen rectangle is the inset alone: Jump covers x
	/// 650 to 750 and y 0 to 100.
	/// </summary>
	static GUITexture Button(string name, float px, float py)
	{
		GUITexture b = new GameObject(name).AddComponent<GUITexture>();
		b.pixelInset = new Rect(px, py, 100, 100);
		return b;
	}

	/// <summary>
	/// Touches last one frame, so the press and the release get a frame each, both at the inset's
	/// centre, which is (700, 50) for Jump.
	/// </summary>
	static void Tap(GUITexture b)
	{
		Vector2 p = new Vector2(b.pixelInset.x + 50, b.pixelInset.y + 50);
		Input.SetTouches(new Touch(p, TouchPhase.Began));
		Engine.Frame();
		Input.SetTouches(new Touch(p, TouchPhase.Ended));
		Engine.Frame();
	}

	static void Main()
	{
		// These are set before any component is added, because AddComponent runs Awake at once.
		Application.loadedLevel = 2;
		Application.loadedLevelName = "Stage1";
		PlayerPrefs.SetInt("OPEN", 1);

		AMmanager am = Obj("AMmanager", 0, 0, "Untagged").AddComponent<AMmanager>();
		am.Sound = new AudioClip[12];
		AudioSource music = am.gameObject.AddComponent<AudioSource>();
		AMmanager2 am2 = Obj("AMmanager2", 0, 0, "Untagged").AddComponent<AMmanager2>();
		am2.Sound = new AudioClip[13];
		AudioSource effects = am2.gameObject.AddComponent<AudioSource>();

		GameObject wd = Obj("WD", 0, 0, "Player");
		// These are added before touchPlayer so that they exist when its Awake runs inside
		// AddComponent.
		wd.AddComponent<Rigidbody>();
		wd.AddComponent<Animation>();
		touchPlayer player = wd.AddComponent<touchPlayer>();
		player.LeftBtn = Button("Left", 0, 0);
		player.RightBtn = Button("Right", 100, 0);
		player.DownBtn = Button("Down", 500, 0);
		player.JumpBtn = Button("Jump", 650, 0);
		player.Joy = Button("Joy", 0, 120);

		// Outside the scene, the template gets no frames and FindObjectsOfType skips it, so only
		// copies made by Instantiate are counted.
		GameObject effect = Engine.Prefab(new GameObject("StarEffect"));
		effect.AddComponent<Renderer>();
		// This is set after Awake but before the first Start, and clones keep it because cloning
		// copies fields.
		effect.AddComponent<StarEffect>()._framePerSec = 10;
		GameObject[] stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			stars[i] = Obj("Star" + i, 1 + i, 0.5f, "Star");
			Star star = stars[i].AddComponent<Star>();
			star.StarEffect = effect;
			star.speed = 0.1f;
		}
		GameObject goal = Obj("Goal", 5, 0, "Untagged");
		goal.AddComponent<GOAL>();

		StarCount count = new GameObject("StarCount").AddComponent<StarCount>();
		count.PopText = Button("PopText", 300, 200);
		count.PopStar = Button("PopStar", 300, 300);
		StageClear clear = new GameObject("StageClear").AddComponent<StageClear>();
		clear.Next = Button("Next", 250, 100);
		clear.Replay = Button("Replay", 350, 100);
		clear.Menu = Button("Menu", 450, 100);
		clear.popC = Button("popC", 200, 80);
		clear.LightOn = Button("LightOn", 200, 380);
		clear.ClearTexture = new Texture[6];

		Engine.Frame();
		Tap(player.JumpBtn);
		Tap(player.JumpBtn);
		// The stub simulates no physics, so contacts exist only as these messages.
		wd.SendMessage("OnCollisionEnter", new Collision(Obj("Ground", 0, -1, "ground")));
		Input.SetKeys("right");
		for (int i = 0; i < 3; i++)
		{
			// Half a second is about 30 frames of holding right, after which both sides are told
			// of the contact with star i.
			Engine.Run(0.5f);
			stars[i].SendMessage("OnTriggerEnter", wd.collider);
			wd.SendMessage("OnTriggerEnter", stars[i].GetComponent<Collider>());
		}
		// Every key is released, so the next frame sees right go up.
		Input.SetKeys();
		Engine.Frame();
		Console.WriteLine("star effects playing: " + UnityEngine.Object.FindObjectsOfType(typeof(StarEffect)).Length);
		goal.SendMessage("OnTriggerEnter", wd.collider);
		// About 120 frames, enough for destroys and waits of up to 2 s to come due.
		Engine.Run(2f);
		Console.WriteLine("player moved to x = " + wd.transform.position.x.ToString("F2"));
		Console.WriteLine("stars counted: " + StarCount.countStar + ", stars left in the stage: " + UnityEngine.Object.FindObjectsOfType(typeof(Star)).Length);
		Console.WriteLine("player WD removed at the goal: " + (GameObject.Find("WD") == null));
		Console.WriteLine("clear popup shown: " + clear.Next.enabled + ", input frozen: " + !touchPlayer.hold);
		Tap(clear.Next);
		Console.WriteLine("saved OPEN = " + PlayerPrefs.GetInt("OPEN") + ", Star0 = " + PlayerPrefs.GetInt("Star0") + ", MenuChapter = " + PlayerPrefs.GetInt("MenuChapter"));
		Console.Write("sounds played:");
		foreach (AudioClip c in music.played) Console.Write(" " + c.name);
		foreach (AudioClip c in effects.played) Console.Write(" " + c.name);
		Console.WriteLine();
		// This is the last LoadLevel argument, an int or a string, or null when no level was asked
		// for.
		Console.WriteLine("scene asked for after Next: " + Application.requestedLevel);
		// Counts the exceptions logged from callbacks and coroutines over the whole run.
		Console.WriteLine(Engine.errors.Count == 0 ? "stage cleared" : Engine.errors.Count + " script errors");
	}
}
