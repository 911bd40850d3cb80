// Stand-in for the Unity 4 engine (no engine): components that store what is set and keep track
// of what was played; no rendering, physics simulation or sound output.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Material() { }
		public Material(Material source) { name = source == null ? null : source.name; CopyPropertiesFromMaterial(source); }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Texture GetTexture(string property) { Texture t; return textures.TryGetValue(property, out t) ? t : null; }
		public void SetTexture(string property, Texture texture) { textures[property] = texture; }
		public Vector2 GetTextureOffset(string property) { Vector2 o; return offsets.TryGetValue(property, out o) ? o : Vector2.zero; }
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public void CopyPropertiesFromMaterial(Material source)
		{
			if (source == null) return;
			foreach (KeyValuePair<string, Texture> t in source.textures) textures[t.Key] = t.Value;
			foreach (KeyValuePair<string, Vector2> o in source.offsets) offsets[o.Key] = o.Value;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		bool ownMaterial;
		/// <summary>
		/// This stub only checks enabled and active; Unity's isVisible is true only while some
		/// camera sees the renderer.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		// The renderer's own copy of its material, made on first use.
		public Material material
		{
			get
			{
				if (!ownMaterial) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = true; }
		}
		internal override void Reset() { ownMaterial = false; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
	}

	public class CharacterController : Collider
	{
		/// <summary>
		/// Moves by the horizontal speed without gravity or collisions and always returns true;
		/// Unity applies gravity and returns whether the controller is grounded.
		/// </summary>
		public bool SimpleMove(Vector3 speed)
		{
			transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
			return true;
		}
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		// The clip playing now, or null.
		public string playing;
		public AnimationState this[string clip]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(clip, out s)) states[clip] = s = new AnimationState();
				return s;
			}
		}
		/// <summary>
		/// Accepts any clip name; Unity returns false when no clip of that name exists.
		/// </summary>
		public bool Play(string clip) { playing = clip; return true; }
		public void CrossFade(string clip) { playing = clip; }
		public void CrossFade(string clip, float fadeLength) { playing = clip; }
		public void Stop() { playing = null; }
		public void Stop(string clip) { if (playing == clip) playing = null; }
		public bool IsPlaying(string clip) { return playing == clip; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying;
		// Every clip that was started, in order.
		public List<AudioClip> played = new List<AudioClip>();
		public void Play() { isPlaying = true; played.Add(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { played.Add(oneShot); }
		internal override void Reset() { played = new List<AudioClip>(); }
	}

	public class GUIElement : Behaviour
	{
		protected virtual Rect ScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width, p.y * Screen.height, 0, 0);
		}
		public bool HitTest(Vector3 screenPosition) { return ScreenRect().Contains(screenPosition); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		protected override Rect ScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text;
		public Vector2 pixelOffset;
	}

	public class Camera : Behaviour
	{
		public float depth;
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType(typeof(Camera)))
					if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		/// <summary>
		/// Treats every camera as orthographic; Unity uses the perspective projection for
		/// perspective cameras.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = orthographicSize / (Screen.height / 2f);
			return transform.position + transform.right * ((p.x - Screen.width / 2f) * unit) + transform.up * ((p.y - Screen.height / 2f) * unit) + transform.forward * p.z;
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward); }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// The nearest enabled collider whose box (position and scale) the ray crosses within distance.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float best = distance;
			// Tests boxes built from position and scale, not the collider shapes, and a ray that
			// starts inside a box hits it at distance 0, whereas Unity misses colliders that
			// contain the ray's origin.
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
			{
				if (!c.enabled) continue;
				Vector3 center = c.transform.position, half = c.transform.lossyScale / 2f;
				float near = 0, far = best;
				bool crosses = Slab(ray.origin.x, ray.direction.x, center.x, half.x, ref near, ref far)
					&& Slab(ray.origin.y, ray.direction.y, center.y, half.y, ref near, ref far)
					&& Slab(ray.origin.z, ray.direction.z, center.z, half.z, ref near, ref far);
				if (crosses && (hit.collider == null || near < best))
				{
					best = near;
					hit.collider = c;
					hit.distance = near;
					hit.point = ray.origin + ray.direction * near;
				}
			}
			return hit.collider != null;
		}

		static bool Slab(float origin, float dir, float center, float half, ref float near, ref float far)
		{
			half = System.Math.Abs(half);
			if (System.Math.Abs(dir) < 1e-6f) return origin >= center - half && origin <= center + half;
			float t1 = (center - half - origin) / dir, t2 = (center + half - origin) / dir;
			if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
			if (t1 > near) near = t1;
			if (t2 < far) far = t2;
			return near <= far;
		}
	}

	public static class GUI
	{
		public static void Box(Rect position, string text) { }
	}
}
