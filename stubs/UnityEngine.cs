// Stand-in for the Unity engine (not on any registry, not rebuilt): only the members the game
// calls, behaving as Unity does. Frames, scenes and input are driven by Player (Player.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		// A destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Destroys at once, deactivating first so OnDisable runs and the components' coroutines
		/// are dropped; Unity instead delays destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (!o) return;
			if (o is GameObject g) {
				g.SetActive(false);
				foreach (Transform t in g.transform.children.ToArray()) Destroy(t.gameObject);
				foreach (Component c in g.components.ToArray()) Destroy(c);
				g.transform.parent = null;
				Player.objects.Remove(g);
			} else if (o is Component c) {
				if (c.enabledNow) Player.Disable(c);
				c.gameObject.components.Remove(c);
				Player.behaviours.Remove(c);
			}
			o.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object o) { ((o as Component)?.gameObject ?? (GameObject)o).keep = true; }
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool keep;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			Player.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			Player.Sync(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			Player.behaviours.Add(c);
			Player.Sync(this);
			return c;
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() { return (T)(object)components.Find(c => c is T); }

		public void SendMessage(string methodName) { Send(methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }); }

		void Send(string methodName, object[] args)
		{
			bool received = false;
			foreach (Component c in components.ToArray()) {
				foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
					ParameterInfo[] p = m.GetParameters();
					if (m.Name != methodName || p.Length != args.Length) continue;
					if (p.Length == 1 && args[0] != null && !p[0].ParameterType.IsInstanceOfType(args[0])) continue;
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
					received = true;
					break;
				}
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Only active objects are found.
		public static GameObject Find(string name)
		{
			// Matches the bare name only, unlike Unity, which treats a name containing '/' as a
			// path through the hierarchy.
			return Player.objects.Find(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started, enabledNow;

		public Transform transform { get { return gameObject.transform; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Transform : Component
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 angles;

		public Transform parent
		{
			get { return _parent; }
			set {
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				Player.Sync(gameObject);
			}
		}

		// Children by name, inactive ones included.
		public Transform FindChild(string name) { return children.Find(t => t.gameObject.name == name); }
		/// <summary>
		/// Looks only at direct children by name, unlike Unity's Transform.Find, which also follows
		/// a path such as "a/b".
		/// </summary>
		public Transform Find(string name) { return FindChild(name); }

		public Vector3 eulerAngles { get { return angles; } set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); } }
		static float Wrap(float a) { return (a % 360 + 360) % 360; }
		public void Rotate(Vector3 e) { eulerAngles = new Vector3(angles.x + e.x, angles.y + e.y, angles.z + e.z); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}

	public class MonoBehaviour : Component
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Player.coroutines.Add(c);
			Player.Step(c);
			return c;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int stepped;
		internal double resumeAt;
		internal WWW www;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public enum KeyCode { None, Escape }
	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }
	public enum SystemLanguage { English, Japanese }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Matrix4x4
	{
		public float m00, m11, m22;
		public static Matrix4x4 Scale(Vector3 v) { return new Matrix4x4 { m00 = v.x, m11 = v.y, m22 = v.z }; }
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		public static int width = 640, height = 960;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		public static SystemLanguage systemLanguage;
		public static string loadedLevelName = "";

		// Loaded at the end of the frame, as Unity does.
		public static void LoadLevel(string name) { Player.pendingLevel = name; }

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
			Player.openedURL.Add(url);
		}

		public static void Quit() { Player.quit = true; }
	}

	public static class Input
	{
		public static Vector3 acceleration;
		public static bool GetKeyUp(KeyCode key) { return Player.keyUp == key; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	// In memory only.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		public Color color;
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string prop, Vector2 v) { offsets[prop] = v; }
		public Vector2 GetTextureOffset(string prop) { return offsets.TryGetValue(prop, out Vector2 v) ? v : new Vector2(0, 0); }
		public void SetTextureScale(string prop, Vector2 v) { scales[prop] = v; }
		public Vector2 GetTextureScale(string prop) { return scales.TryGetValue(prop, out Vector2 v) ? v : new Vector2(1, 1); }
		internal Material Copy() { return new Material { color = color, offsets = new Dictionary<string, Vector2>(offsets), scales = new Dictionary<string, Vector2>(scales) }; }
	}

	// As in the engine, reading material gives this renderer's own copy of the one last assigned.
	public class Renderer : Component
	{
		Material assigned = new Material(), own;
		public Material material {
			get { return own ?? (own = assigned.Copy()); }
			set { assigned = value; own = null; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	// State only; a sound prints its object's name.
	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() { Console.WriteLine("Sound " + gameObject.name); isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public float time;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// withChildren is ignored here; Unity also simulates child particle systems when it is
		/// true.
		/// </summary>
		public void Simulate(float t, bool withChildren, bool restart) { time = restart ? t : time + t; }
	}

	// Perspective with a 60 degree vertical field of view, facing +z.
	public class Camera : Component
	{
		/// <summary>
		/// Any enabled camera is taken, unlike Unity, which returns the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return (Camera)Player.behaviours.Find(c => c is Camera && c.enabledNow); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float halfH = p.z * (float)Math.Tan(Math.PI / 6), halfW = halfH * Screen.width / Screen.height;
			Vector3 o = transform.position;
			return new Vector3(o.x + (p.x / Screen.width * 2 - 1) * halfW, o.y + (p.y / Screen.height * 2 - 1) * halfH, o.z + p.z);
		}
	}
}
