// Stand-in for Unity's immediate-mode GUI (part of the engine stand-in): no pixels. Each OnGUI pass
// records what it drew in Player.drawn; a button returns true once for a pending Player.Click.
namespace UnityEngine
{
	public class GUISkin : Object { }

	public class GUILayoutOption { }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
		public float fixedWidth, fixedHeight;
		/// <summary>
		/// Any name gives a blank style here, unlike Unity, which looks the name up in the current
		/// GUI skin.
		/// </summary>
		public static implicit operator GUIStyle(string name) { return new GUIStyle(); }
	}

	public static class GUI
	{
		public static int depth;
		public static Matrix4x4 matrix;
		public static GUISkin skin;
		public static void BeginGroup(Rect r) { }
		public static void EndGroup() { }
		public static void DrawTexture(Rect r, Texture2D t) { Draw(t); }

		internal static void Draw(Texture2D t) { if (t) Player.drawn.Add(t.name); }
		internal static void Draw(string text) { if (!string.IsNullOrEmpty(text)) Player.drawn.Add(text); }
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect r) { }
		public static void BeginArea(Rect r, string text, GUIStyle style) { GUI.Draw(text); }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
		public static GUILayoutOption Width(float w) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float h) { return new GUILayoutOption(); }

		public static void Box(string text, params GUILayoutOption[] options) { GUI.Draw(text); }
		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Draw(text); }
		public static void Box(Texture2D image, params GUILayoutOption[] options) { GUI.Draw(image); }
		public static void Box(Texture2D image, GUIStyle style, params GUILayoutOption[] options) { GUI.Draw(image); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Draw(text); }
		public static void Label(Texture2D image, GUIStyle style, params GUILayoutOption[] options) { GUI.Draw(image); }

		public static bool Button(string text, params GUILayoutOption[] options) { return Button(text, new GUIStyle(), options); }

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			Texture2D t = style.normal.background;
			GUI.Draw(text);
			GUI.Draw(t);
			return t && Player.Clicked(t.name);
		}
	}
}
