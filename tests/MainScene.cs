/*
 * Builds the main scene's object tree in code for the tests. Roots start inactive, get named
 * children and components, and have private fields filled by name through Player.Set. All roots
 * are then activated at once and one frame is run, so they wake together. Part and Bomb each give
 * a manager its frames, buttons and a four-digit dial, and Panel and Dial supply that dial. Find,
 * Shown and Tap address objects by slash paths such as "AManager/frame2/Screw0".
 */
using System.Linq;
using UnityEngine;

// The main scene's objects, named as the code looks them up, with their fields filled as the
// inspector would. Roots are built inactive and woken together, as a scene load does.
public static class MainScene
{
	/// <summary>
	/// Each name becomes a sound on the persistent object through Fresh.Persistent, so tests can
	/// check Fresh.Sound(name).isPlaying.
	/// </summary>
	public static readonly string[] Sounds = { "Detach", "FutaOpen", "KeyOpen", "Gear", "Piii", "Bomb_Long", "Bomb", "Bell", "Clap_Long", "Pi", "fw" };

	public static GameObject Root(string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	public static GameObject[] Children(GameObject parent, params string[] names) { return names.Select(n => Scenes.Child(parent, n)).ToArray(); }

	// A tap target calling function on its grandparent (with variable when given).
	public static GameObject Button(GameObject parent, string name, string function, string variable = null)
	{
		GameObject b = Scenes.Child(parent, name);
		OnMouseUp m = b.AddComponent<OnMouseUp>();
		Player.Set(m, "callFunction", function);
		// useVariable is true only when a variable is given, so callVariable is null exactly when
		// it is off.
		Player.Set(m, "useVariable", variable != null);
		Player.Set(m, "callVariable", variable);
		return b;
	}

	// OManager, the complaint board, the lid, parts A-E, Osub3 and the bomb, woken on a fresh engine.
	public static OManager Build()
	{
		Fresh.Persistent(Sounds);
		GameObject om = Root("OManager");
		GameObject[] frames = Children(om, "frame1", "frame2", "frame3");
		OManager o = om.AddComponent<OManager>();
		Player.Set(o, "frames", frames);
		GameObject board = Root("GUIComplain");
		Scenes.Fill(board.AddComponent<GUIComplain>(), "buttonClose=Close", "textureComplain=Complain");
		Player.Set(o, "boardComplain", board);
		Button(frames[0], "Button1", "OnFrame1Button1Click");
		Button(frames[0], "Sub3", "OnSubButtonClick", "3");
		foreach (char n in "ABCDE") Button(frames[1], n.ToString(), "OnFrame2ButtonClick", n.ToString());
		Button(frames[2], "Button1", "OnFrame3Button1Click");
		GameObject sub = Root("Osub3");
		Children(sub, "frame1", "frame2");
		Player.Set(sub.AddComponent<SubManager>(), "callBackObj", om);
		// Part names become root names with "Manager" appended, so "Futa" yields FutaManager, the
		// lid reached from OManager frame1.
		GameObject[] roots = new[] { om, sub, Bomb(om, Root("ed")).gameObject }.Concat("Futa,A,B,C,D,E".Split(',').Select(n => Part(n, om).gameObject)).ToArray();
		foreach (GameObject r in roots) r.SetActive(true);
		Player.Frame();
		return o;
	}

	public static PartsManager Part(string nm, GameObject callBack)
	{
		GameObject g = Root(nm + "Manager");
		GameObject f1 = Scenes.Child(g, "frame1"), f2 = Scenes.Child(g, "frame2");
		PartsManager p = g.AddComponent<PartsManager>();
		p.nm = nm;
		Player.Set(p, "callBackObj", callBack);
		Player.Set(p, "objDetach", Children(f1, "Body"));
		Player.Set(p, "cover", Children(f2, "Cover0", "Cover1"));
		Player.Set(p, "screw", new[] { Button(f2, "Screw0", "OnFrame2ScrewClick", "0"), Button(f2, "Screw1", "OnFrame2ScrewClick", "1") });
		Button(f1, "Button1", "OnFrame1Button1Click");
		Button(f1, "ButtonBack", "OnFrame1ButtonBackClick");
		Button(f2, "ButtonClose", "OnFrame2ButtonCloseClick");
		// Each part's dial expects 1, 2, 3, 4 and uses the original input kind, which keeps its
		// own per-digit tile sets.
		Panel<PanelManager>(f2, g, eInput.OrginalInput, 1, 2, 3, 4);
		return p;
	}

	// A dial with text0-text3 (4x4 tiles) and Up/Down buttons for each digit.
	public static T Panel<T>(GameObject parent, GameObject part, eInput kind, params int[] ans) where T : PanelManager, new()
	{
		GameObject g = Scenes.Child(parent, "Panel"), buttons = Scenes.Child(g, "Buttons");
		for (int i = 0; i < 4; i++) {
			GameObject t = Scenes.Child(g, "text" + i);
			t.AddComponent<Renderer>();
			t.AddComponent<pInput>();
			Button(buttons, "Up" + i, "OnUpClick", i.ToString());
			Button(buttons, "Down" + i, "OnDownClick", i.ToString());
		}
		T p = g.AddComponent<T>();
		Player.Set(p, "parentObject", part);
		Player.Set(p, "inputKind", kind);
		Player.Set(p, "ans", ans);
		// Four slots of ten tiles, one per digit. alphaInput (26 tiles) and numInput (10 tiles)
		// are the shared sets that the alpha and number kinds put into every slot.
		p.inputPaneldata = Enumerable.Range(0, 4).Select(i => Dial(10)).ToArray();
		p.alphaInput = Dial(26);
		p.numInput = Dial(10);
		return p;
	}

	/// <summary>
	/// An x and y of 4 cut the texture into a 4 by 4 grid, so each tile is 0.25 wide and high.
	/// Digit 5 lands in column 1 of row 1 counted from the top, at offset (0.25, 0.5).
	/// </summary>
	static InputPanelData Dial(int inum) { return new InputPanelData { inum = inum, img = new Material(), x = 4, y = 4 }; }

	public static BombManager Bomb(GameObject callBack, GameObject ed)
	{
		GameObject g = Root("BombManager");
		// Indexes used below: 0 is frame1, 1 is frame2 with the dial, 2 is frame_Bomb with
		// WhiteOut, and 3 and 4 are the clear frames, with the screws on frame_Clear2.
		GameObject[] f = Children(g, "frame1", "frame2", "frame_Bomb", "frame_Clear1", "frame_Clear2");
		BombManager b = g.AddComponent<BombManager>();
		Player.Set(b, "callBackObj", callBack);
		Player.Set(b, "objDetach", new GameObject[0]);
		Player.Set(b, "ed", ed);
		Player.Set(b, "screw", new[] { Button(f[4], "Screw0", "OnFrameC2ScrewClick", "0"), Button(f[4], "Screw1", "OnFrameC2ScrewClick", "1") });
		foreach (var (frame, function) in new[] { (0, "OnFrame1Button1Click"), (1, "OnFrame2Button1Click"), (3, "OnFrameC1Button1Click"), (4, "OnFrameC2Button1Click") }) {
			Button(f[frame], "Button1", function);
		}
		// The bomb's number dial expects 1, 2, 3, 4, which is the code EnterBombCode types.
		Panel<BombPanelManager>(f[1], g, eInput.NumberInput, 1, 2, 3, 4);
		GameObject white = Scenes.Child(f[2], "WhiteOut");
		white.AddComponent<Renderer>();
		Player.Set(white.AddComponent<WhiteOut>(), "bombManager", b);
		return b;
	}

	// Enters 1, 2, 3, 4 on the bomb's dial, from 0, 0, 0, 0.
	public static void EnterBombCode()
	{
		for (int i = 0; i < 4; i++) {
			// Digit i gets i + 1 Up taps: 1, 2, 3 and 4 taps, ten in all, each with a frame on
			// both sides.
			for (int n = 0; n <= i; n++) Tap("BombManager/frame2/Panel/Buttons/Up" + i);
		}
	}

	public static bool Shown(string path) { return Find(path).activeInHierarchy; }

	// A tap on what the last frame showed, then the frame after it.
	public static void Tap(string path)
	{
		Player.Frame();
		Player.Tap(Find(path));
		Player.Frame();
	}

	public static GameObject Find(string path)
	{
		string[] p = path.Split('/');
		Transform t = GameObject.Find(p[0]).transform;
		// Only the first segment is looked up globally. Each later segment is a direct child of
		// the one before, so every level must be named.
		foreach (string n in p.Skip(1)) t = t.Find(n);
		return t.gameObject;
	}
}
