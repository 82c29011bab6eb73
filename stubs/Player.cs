// Stand-in for the host's side of the engine (not Unity API): it runs the frames, the lifecycle
// calls, coroutines and scene loads, and takes the player's clicks, taps and keys.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Player
	{
		public const int FramesPerSecond = 50;
		public static List<string> drawn = new List<string>();
		public static List<string> openedURL = new List<string>();
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> behaviours = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string pendingLevel;
		internal static KeyCode keyUp;
		static string clickName;
		static int clickLeft;
		static int frame;

		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			foreach (Component c in behaviours) c.destroyed = true;
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			scenes.Clear();
			drawn.Clear();
			openedURL.Clear();
			PlayerPrefs.DeleteAll();
			quit = false;
			pendingLevel = clickName = null;
			keyUp = KeyCode.None;
			frame = 0;
			Screen.width = 640;
			Screen.height = 960;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.systemLanguage = (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
			Application.loadedLevelName = "";
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Input.acceleration = new Vector3(0, 0, 0);
		}

		public static void Scene(string name, Action build) { scenes[name] = build; }

		// One frame: Starts due, FixedUpdate, Update, coroutines, one OnGUI pass, then a pending load.
		public static void Frame()
		{
			frame++;
			foreach (Component c in behaviours.ToArray()) {
				if (c.enabledNow && !c.started) { c.started = true; Call(c, "Start"); }
			}
			Each("FixedUpdate");
			Each("Update");
			foreach (Coroutine k in coroutines.ToArray()) {
				if (coroutines.Contains(k) && Ready(k)) Step(k);
			}
			drawn.Clear();
			Each("OnGUI");
			keyUp = KeyCode.None;
			if (pendingLevel != null) Load();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * FramesPerSecond); i++) Frame();
		}

		// Runs one frame in which the nth button drawing the texture named textureName is pressed;
		// true when such a button was drawn.
		public static bool Click(string textureName, int nth = 1)
		{
			clickName = textureName;
			clickLeft = nth;
			Frame();
			bool hit = clickName == null;
			clickName = null;
			return hit;
		}

		internal static bool Clicked(string textureName)
		{
			if (textureName != clickName || --clickLeft > 0) return false;
			clickName = null;
			return true;
		}

		public static void Tap(GameObject g)
		{
			foreach (Component c in g.components.ToArray()) Call(c, "OnMouseDown");
			foreach (Component c in g.components.ToArray()) Call(c, "OnMouseUp");
		}

		public static void KeyUp(KeyCode key)
		{
			keyUp = key;
			Frame();
		}

		// What the inspector fills into [SerializeField] fields.
		public static void Set(object target, string field, object value)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType) {
				FieldInfo f = t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(target, value); return; }
			}
			throw new MissingFieldException(target.GetType().Name, field);
		}

		// Brings the lifecycle of an object and its children in line with activeInHierarchy.
		internal static void Sync(GameObject g)
		{
			foreach (Component c in g.components.ToArray()) {
				if (g.activeInHierarchy && !c.enabledNow) {
					c.enabledNow = true;
					if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
					if (c.enabledNow && g.activeInHierarchy) Call(c, "OnEnable");
				} else if (!g.activeInHierarchy && c.enabledNow) {
					Disable(c);
				}
			}
			foreach (Transform t in g.transform.children.ToArray()) Sync(t.gameObject);
		}

		internal static void Disable(Component c)
		{
			c.enabledNow = false;
			coroutines.RemoveAll(k => k.owner == c);
			Call(c, "OnDisable");
		}

		static void Each(string method)
		{
			foreach (Component c in behaviours.ToArray()) {
				if (c.enabledNow && c.started) Call(c, method);
			}
		}

		static void Call(Component c, string method)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void Step(Coroutine k)
		{
			k.stepped = frame;
			if (!k.routine.MoveNext()) { coroutines.Remove(k); return; }
			k.resumeAt = k.routine.Current is WaitForSeconds w ? (double)frame / FramesPerSecond + w.seconds : 0;
			k.www = k.routine.Current as WWW;
		}

		// A WWW is waited for at the next frame (real time, ten seconds at most), so runs are repeatable.
		static bool Ready(Coroutine k)
		{
			if (k.stepped >= frame || (double)frame / FramesPerSecond < k.resumeAt - 1e-6) return false;
			if (k.www != null) Task.WaitAny(new Task[] { k.www.task }, 10000);
			return k.www == null || k.www.isDone;
		}

		// Destroys every root object not kept by DontDestroyOnLoad, then builds the named scene.
		static void Load()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in objects.ToArray()) {
				if (g.transform.parent == null && !g.keep) Object.Destroy(g);
			}
			Application.loadedLevelName = name;
			Console.WriteLine("LoadLevel " + name);
			scenes[name]();
		}
	}
}
