// Stand-in for the Unity 4 engine (no engine): time, screen and input; the host sets touches and keys.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape, LeftArrow, RightArrow, Q }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
	}

	public static class Input
	{
		static Touch[] touches = new Touch[0];
		static HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		static string Name(KeyCode key)
		{
			if (key == KeyCode.LeftArrow) return "left";
			if (key == KeyCode.RightArrow) return "right";
			return key.ToString().ToLowerInvariant();
		}

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return held.Contains(name) && !heldBefore.Contains(name); }
		public static bool GetKeyUp(string name) { return !held.Contains(name) && heldBefore.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }

		// The "Jump" button is the space key.
		public static bool GetButtonDown(string button) { return button == "Jump" && GetKeyDown("space"); }
		public static bool GetButtonUp(string button) { return button == "Jump" && GetKeyUp("space"); }

		public static float GetAxis(string axis)
		{
			// Returns a raw -1, 0 or 1 at once; Unity's GetAxis eases keyboard input in and out
			// over several frames.
			if (axis == "Horizontal") return (GetKey("right") || GetKey("d") ? 1 : 0) - (GetKey("left") || GetKey("a") ? 1 : 0);
			if (axis == "Vertical") return (GetKey("up") || GetKey("w") ? 1 : 0) - (GetKey("down") || GetKey("s") ? 1 : 0);
			return 0;
		}

		// Host: the touches of the next frame (they last that frame only) and the keys held from now on.
		public static void SetTouches(params Touch[] frameTouches) { touches = frameTouches; }
		public static void SetKeys(params string[] names) { held = new HashSet<string>(names); }

		internal static void EndFrame()
		{
			touches = new Touch[0];
			heldBefore = new HashSet<string>(held);
		}

		internal static void Reset()
		{
			touches = new Touch[0];
			held = new HashSet<string>();
			heldBefore = new HashSet<string>();
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
		public static int frameCount;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}
}
