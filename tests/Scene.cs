// The host's side for the tests: builds a scene from the game's classes, feeds touches and
// contacts, runs frames.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
	// A new scene for the given build index and name: empty objects, saved data and the scripts' static fields.
	public static void New(int level = 2, string levelName = "Stage1")
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Physics.gravity = new Vector3(0, -9.81f, 0);
		Application.loadedLevel = level;
		Application.loadedLevelName = levelName;
		foreach (Type t in typeof(touchPlayer).Assembly.GetTypes())
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
		}
	}

	public static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	public static T Add<T>(string name, float x = 0, float y = 0, string tag = "Untagged") where T : Component
	{
		return Obj(name, x, y, tag).AddComponent<T>();
	}

	// A 100 x 100 pixel button whose lower left corner is at screen pixel (px, py).
	public static GUITexture Button(string name, float px, float py)
	{
		GUITexture b = Add<GUITexture>(name);
		b.pixelInset = new Rect(px, py, 100, 100);
		return b;
	}

	public static Vector2 At(GUIElement b)
	{
		GUITexture t = b as GUITexture;
		return t == null ? new Vector2(b.transform.position.x * Screen.width, b.transform.position.y * Screen.height)
			: new Vector2(t.transform.position.x * Screen.width + t.pixelInset.x + 50, t.transform.position.y * Screen.height + t.pixelInset.y + 50);
	}

	// One frame with one touch.
	public static void Touch(Vector2 p, TouchPhase phase)
	{
		Input.SetTouches(new UnityEngine.Touch(p, phase));
		Engine.Frame();
	}

	// A finger down on the button and up again, a frame each.
	public static void Tap(GUIElement b)
	{
		Touch(At(b), TouchPhase.Began);
		Touch(At(b), TouchPhase.Ended);
	}

	// The main camera, looking along +z from z = -10, as a scene sets it.
	public static Camera MainCamera(float x = 0, float y = 0)
	{
		Camera c = Add<Camera>("Main Camera", x, y, "MainCamera");
		c.transform.position = new Vector3(x, y, -10);
		return c;
	}

	// The screen pixel that a camera shows the world point (x, y) at.
	public static Vector2 ScreenOf(Camera c, float x, float y)
	{
		float unit = c.orthographicSize / (Screen.height / 2f);
		return new Vector2(Screen.width / 2f + (x - c.transform.position.x) / unit, Screen.height / 2f + (y - c.transform.position.y) / unit);
	}

	// A finger down and up on the world point (x, y) as camera c shows it, a frame each.
	public static void TapAt(Camera c, float x, float y)
	{
		Touch(ScreenOf(c, x, y), TouchPhase.Began);
		Touch(ScreenOf(c, x, y), TouchPhase.Ended);
	}

	public static Texture[] Textures(int n)
	{
		Texture[] t = new Texture[n];
		for (int i = 0; i < n; i++) t[i] = new Texture();
		return t;
	}

	// The physics engine's reports: a trigger or a collision between receiver and other.
	public static void Trigger(GameObject receiver, GameObject other, string message = "OnTriggerEnter")
	{
		receiver.SendMessage(message, other.collider ?? other.AddComponent<Collider>());
	}

	public static void Collide(GameObject receiver, GameObject other, string message = "OnCollisionEnter")
	{
		receiver.SendMessage(message, new Collision(other));
	}

	// The two sound banks of a stage, with their audio sources.
	public static AMmanager Sounds()
	{
		AMmanager am = Add<AMmanager>("AMmanager");
		am.gameObject.AddComponent<AudioSource>();
		am.Sound = new AudioClip[12];
		AMmanager2 am2 = Add<AMmanager2>("AMmanager2");
		am2.gameObject.AddComponent<AudioSource>();
		am2.Sound = new AudioClip[13];
		return am;
	}

	// The main player WD with touchPlayer, its rigidbody and animation, and its four on-screen buttons.
	public static touchPlayer Player(float x = 0, float y = 0)
	{
		return Player<touchPlayer>(x, y);
	}

	// A player WD of controller T, with the on-screen buttons (Left, Right, Down, Jump, Joy) that T has.
	public static T Player<T>(float x = 0, float y = 0) where T : MonoBehaviour
	{
		T p = Add<T>("WD", x, y, "Player");
		p.gameObject.AddComponent<Rigidbody>();
		p.gameObject.AddComponent<Animation>();
		p.gameObject.AddComponent<Collider>();
		string[] fields = { "LeftBtn", "RightBtn", "DownBtn", "JumpBtn", "Joy" };
		float[] px = { 0, 100, 500, 650, 0 }, py = { 0, 0, 0, 0, 120 };
		for (int i = 0; i < fields.Length; i++)
		{
			FieldInfo f = typeof(T).GetField(fields[i]);
			if (f != null) f.SetValue(p, Button(fields[i].Replace("Btn", ""), px[i], py[i]));
		}
		return p;
	}
}
