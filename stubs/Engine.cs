// Stand-in for the Unity 4 engine (no engine): the frame loop the host drives, scene loads,
// saved data, resources and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		// Exceptions thrown by the scripts' callbacks, logged as the engine logs them.
		public static List<Exception> errors = new List<Exception>();

		// Host: leaves the scene as a scene load does (every object destroyed, OnDestroy run), then
		// starts time, input, the log and the recorded requests anew.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			coroutines.Clear();
			destroys.Clear();
			errors.Clear();
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1f;
			Time.frameCount = 0;
			Input.Reset();
			Application.requestedLevel = null;
			Application.quit = false;
			Application.openedURL = null;
		}

		// Host: keeps an object out of the scene as a prefab asset that Instantiate copies.
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			return go;
		}

		// Host: runs one frame of dt unscaled seconds.
		public static void Frame(float dt = 1f / 60f)
		{
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && !c.destroyed) live.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in live)
				if (Runs(b) && !b.started) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in live)
				if (Runs(b)) Call(b, "Update", null);
			foreach (Coroutine co in coroutines.ToArray())
				if (co.Due) co.Step();
			coroutines.RemoveAll(co => co.done);
			foreach (MonoBehaviour b in live)
				if (Runs(b)) Call(b, "LateUpdate", null);
			foreach (MonoBehaviour b in live)
				if (Runs(b)) Call(b, "OnGUI", null);
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
		}

		// Host: runs frames for the given game seconds.
		public static void Run(float seconds, float dt = 1f / 60f)
		{
			for (float t = 0; t < seconds; t += dt) Frame(dt);
		}

		static bool Runs(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			if (obj is MonoBehaviour) Call(obj, "OnDestroy", null);
			obj.destroyed = true;
		}

		// Calls a message method by name, public or not; one that returns IEnumerator runs as a coroutine.
		internal static void Call(Object target, string method, object argument)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != method || m.GetParameters().Length > 1) continue;
					object result;
					try { result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { argument }); }
					catch (TargetInvocationException e) { Log(e.InnerException); return; }
					catch (ArgumentException e) { Log(e); return; }
					IEnumerator routine = result as IEnumerator;
					if (routine != null) ((MonoBehaviour)target).StartCoroutine(routine);
					return;
				}
			}
		}

		internal static void Log(Exception e)
		{
			errors.Add(e);
			Console.WriteLine(e);
		}
	}

	public class AsyncOperation : YieldInstruction { }

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";
		// The scene asked for last (an int index or a string name), whether Quit was asked, the URL opened.
		public static object requestedLevel;
		public static bool quit;
		public static string openedURL;

		public static void LoadLevel(int index) { requestedLevel = index; }
		public static void LoadLevel(string name) { requestedLevel = name; }
		public static AsyncOperation LoadLevelAsync(int index) { requestedLevel = index; return new AsyncOperation(); }
		public static AsyncOperation LoadLevelAsync(string name) { requestedLevel = name; return new AsyncOperation(); }
		public static void Quit() { quit = true; }
		public static void OpenURL(string url) { openedURL = url; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Resources
	{
		// The sound of that name in the Resources folder beside the game, or null.
		public static Object Load(string name)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(folder)) return null;
			foreach (string file in Directory.GetFiles(folder))
				if (Path.GetFileNameWithoutExtension(file) == name) return new AudioClip { name = name };
			return null;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
