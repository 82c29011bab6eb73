/*
 * Drives the scene from MainScene.Build by taps and messages. It checks which frames are shown,
 * which sounds play and what lands in Settings.data and PlayerPrefs. OpenPartA and Press share
 * part A's dial: OpenPartA opens AManager to its second frame and returns part A's save data,
 * which later asserts read directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;

public class MainSceneTests
{
	[Fact]
	public void ComplaintBoardShowsOnceWhileUnsaved()
	{
		OManager o = Build();
		// A fresh build has no save, so the complaint board draws. After Close its object is gone,
		// and Show does not bring it back.
		Assert.Contains("Complain", Player.drawn);
		Assert.True(Player.Click("Close"));
		Assert.False(GameObject.Find("GUIComplain"));
		o.Show();
		Assert.False(GameObject.Find("GUIComplain"));
	}

	[Fact]
	public void LidOpensFutaManagerUntilClearedThenDetaches()
	{
		Build();
		Tap("OManager/frame1/Button1");
		Assert.False(Shown("OManager/frame1"));
		Assert.True(Shown("FutaManager/frame1"));
		Tap("FutaManager/frame1/ButtonBack");
		Assert.True(Shown("OManager/frame1"));
		// While Futa is not cleared, the lid button only opens FutaManager. Once it is cleared,
		// the same tap moves OManager to frame2, detaches the lid and stores index 1.
		Settings.data["Futa"].isCleared = true;
		Tap("OManager/frame1/Button1");
		Assert.True(Shown("OManager/frame2") && Settings.data["Futa"].isDetached && Fresh.Sound("Detach").isPlaying);
		Assert.Equal((1, 1), (Settings.idxOManager, PlayerPrefs.GetInt("idxOManager", 0)));
	}

	[Fact]
	public void PartButtonsOpenPartsUntilAllDetachedThenBombAndSub()
	{
		Build();
		Find("OManager").GetComponent<OManager>().ChangeFrame(1);
		// The extra frame lets the next tap land on the frame that is now shown.
		Player.Frame();
		Tap("OManager/frame2/C");
		Assert.True(Shown("CManager/frame1"));
		Assert.False(Shown("OManager/frame2"));
		// With all five parts detached, the same C tap no longer opens CManager but moves OManager
		// to frame3 with index 2.
		foreach (string n in new[] { "A", "B", "C", "D", "E" }) Settings.data[n].isDetached = true;
		Tap("CManager/frame1/ButtonBack");
		Tap("OManager/frame2/C");
		Assert.True(Shown("OManager/frame3"));
		Assert.Equal(2, PlayerPrefs.GetInt("idxOManager", 0));
		Tap("OManager/frame3/Button1");
		Assert.True(Shown("BombManager/frame1"));
		Tap("OManager/frame1/Sub3");
		Assert.True(Shown("Osub3/frame1"));
	}

	[Fact]
	public void TapsAreRoutedAsMessages()
	{
		Build();
		GameObject lid = Find("FutaManager");
		GameObject plain = Scenes.Child(lid, "Frame1ButtonBack");
		// A bare OnMouseUp of kind Parent with no callFunction. The test expects its tap to close
		// FutaManager just as the ButtonBack button does.
		Player.Set(plain.AddComponent<OnMouseUp>(), "kind", eOnMouseUpKind.Parent);
		lid.SendMessage("Show");
		Player.Frame();
		Player.Tap(plain);
		Assert.False(Shown("FutaManager/frame1"));
		Assert.True(Shown("OManager/frame1"));

		GameObject gui = Scenes.Child(Find("OManager/frame1"), "Sub");
		// It is kept inactive while fields are filled, so the text objects are in place when it
		// wakes.
		gui.SetActive(false);
		GameObject[] texts = Children(gui, "txEn", "txEn_p", "txJa", "txJa_p");
		OnMouseUpGUI m = gui.AddComponent<OnMouseUpGUI>();
		foreach (GameObject t in texts) Player.Set(m, t.name, t);
		Player.Set(m, "callFunction", "OnSubButtonClick");
		Player.Set(m, "useVariable", true);
		Player.Set(m, "callVariable", "3");
		gui.SetActive(true);
		Assert.True(texts[0].activeInHierarchy && !texts[2].activeInHierarchy);
		// A press scales the button to 1.05 without calling anything. Release returns it to 1, and
		// only then opens Osub3 with variable 3.
		m.OnMouseDown();
		Assert.Equal(1.05f, gui.transform.localScale.x);
		Assert.False(Shown("Osub3/frame1"));
		m.OnMouseUp();
		Assert.Equal(1f, gui.transform.localScale.x);
		Assert.True(Shown("Osub3/frame1"));
	}

	[Fact]
	public void ButtonPositionFollowsTheTopRightCorner()
	{
		Fresh.Persistent();
		GameObject cam = new GameObject("Camera");
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		GameObject b = new GameObject("Button");
		b.AddComponent<ButtonPositionJustification>();
		Player.Frame();
		Vector3 p = b.transform.position;
		// Expected position for a camera at z -10 with the component's fields left unset; z stays
		// 0.
		Assert.Equal(2.8868f, p.x, 0.001f);
		Assert.Equal(3.3679f, p.y, 0.001f);
		Assert.Equal(0f, p.z, 0.001f);
	}

	static PartsSaveData OpenPartA()
	{
		Build();
		Find("AManager").SendMessage("Show");
		Player.Frame();
		Tap("AManager/frame1/Button1");
		return Settings.data["A"];
	}

	static void Press(string button, int times)
	{
		for (int i = 0; i < times; i++) Tap("AManager/frame2/Panel/Buttons/" + button);
	}

	[Fact]
	public void ScrewsUnderCoversUntilClearedThenDetach()
	{
		PartsSaveData a = OpenPartA();
		Assert.True(Shown("AManager/frame2") && Fresh.Sound("FutaOpen").isPlaying);
		Assert.True(Shown("AManager/frame2/Cover1") && !Shown("AManager/frame2/Screw1"));
		// Cover1 hides Screw1 until the dial is cleared. The swap is checked right after
		// PanelCleared and isCleared, with no frame run in between.
		Find("AManager").SendMessage("PanelCleared");
		a.isCleared = true;
		Assert.True(!Shown("AManager/frame2/Cover1") && Shown("AManager/frame2/Screw1"));
		Tap("AManager/frame2/Screw0");
		Assert.True(a.Screw_isDetached[0] && !Shown("AManager/frame2/Screw0"));
		Tap("AManager/frame2/ButtonClose");
		Tap("AManager/frame1/ButtonBack");
		Assert.True(!Shown("AManager/frame1") && Shown("OManager/frame1"));
		// Reopening shows the state kept in part A's save data: Screw0 stays gone and, since the
		// part is cleared, Cover0 stays hidden.
		Find("AManager").SendMessage("Show");
		Tap("AManager/frame1/Button1");
		Assert.True(!Shown("AManager/frame2/Screw0") && Shown("AManager/frame2/Screw1") && !Shown("AManager/frame2/Cover0"));
		Tap("AManager/frame2/Screw1");
		Tap("AManager/frame2/ButtonClose");
		// Body appears only once both screws are off. Button1 then detaches the part and stores
		// isA_Detached as 1.
		Assert.True(Shown("AManager/frame1/Body"));
		Tap("AManager/frame1/Button1");
		Assert.True(a.isDetached && !Shown("AManager/frame1/Body") && Fresh.Sound("Detach").isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("isA_Detached", 0));
		// DetachParts hides a root whose name is a detached part, so A goes and B stays.
		GameObject[] parts = { MainScene.Root("A"), MainScene.Root("B") };
		foreach (GameObject p in parts) {
			Player.Set(p.AddComponent<DetachParts>(), "nm", p.name);
			p.SetActive(true);
		}
		Assert.True(!parts[0].activeInHierarchy && parts[1].activeInHierarchy);
	}

	[Fact]
	public void DialWrapsShowsTilesAndClears()
	{
		PartsSaveData a = OpenPartA();
		// Down0 from 0 wraps to 9 and Up0 brings it back to 0. Five Up1 taps give 5, so num is 0,
		// 5, 0, 0, and text1 shows tile 5 at offset (0.25, 0.5) with scale 0.25.
		Press("Down0", 1);
		Assert.Equal(9, a.num[0]);
		Press("Up0", 1);
		Press("Up1", 5);
		Assert.Equal(new[] { 0, 5, 0, 0 }, a.num);
		Material m = Find("AManager/frame2/Panel/text1").GetComponent<Renderer>().material;
		Assert.Equal((0.25f, 0.5f, 0.25f, 0.25f), (m.GetTextureOffset("_MainTex").x, m.GetTextureOffset("_MainTex").y, m.GetTextureScale("_MainTex").x, m.GetTextureScale("_MainTex").y));
		// Up0 gives 1, and three Down1 taps take 5 to 2. Three taps each on Up2 and Up3 give 3,
		// which leaves digit 3 one short of the answer 4.
		Press("Up0", 1);
		Press("Down1", 3);
		Press("Up2", 3);
		Press("Up3", 3);
		Assert.False(a.isCleared || Fresh.Sound("KeyOpen").isPlaying);
		Press("Up3", 1);
		Assert.True(a.isCleared && Fresh.Sound("KeyOpen").isPlaying && Shown("AManager/frame2/Screw0"));
		Assert.Equal(1, PlayerPrefs.GetInt("isA_Cleared", 0));
		// Once the dial is cleared, further taps leave num at 1, 2, 3, 4.
		Press("Up0", 1);
		Assert.Equal(new[] { 1, 2, 3, 4 }, a.num);
	}

	[Fact]
	public void InputKindsFillSlotsAndInputFixShowsItsDigits()
	{
		Build();
		GameObject lid = Find("FutaManager");
		PanelManager alpha = Panel<PanelManager>(Find("FutaManager/frame1"), lid, eInput.AlphaInput);
		PanelManager number = Panel<PanelManager>(Find("FutaManager/frame1"), lid, eInput.NumberInput);
		PanelManager original = Find("FutaManager/frame2/Panel").GetComponent<PanelManager>();
		InputPanelData[] own = original.inputPaneldata.ToArray();
		lid.SendMessage("Show");
		Tap("FutaManager/frame1/Button1");
		// The alpha and number kinds fill every slot with one shared set, while the original kind
		// keeps its own four.
		Assert.All(alpha.inputPaneldata, d => Assert.Same(alpha.alphaInput, d));
		Assert.All(number.inputPaneldata, d => Assert.Same(number.numInput, d));
		Assert.Equal(own, original.inputPaneldata);
		Find("BombManager").SendMessage("Show");
		Tap("BombManager/frame1/Button1");
		EnterBombCode();
		Vector2[] tiles = Enumerable.Range(0, 4).Select(i => Find("BombManager/frame2/Panel/text" + i).GetComponent<Renderer>().material.GetTextureOffset("_MainTex")).ToArray();
		// Entered digits 1 to 3 sit in the top row at x 0.25, 0.5 and 0.75. Digit 4 starts the
		// next row at (0, 0.5).
		Assert.Equal(new[] { (0.25f, 0.75f), (0.5f, 0.75f), (0.75f, 0.75f), (0f, 0.5f) }, tiles.Select(t => (t.x, t.y)));

		GameObject fixedDial = MainScene.Root("Fixed");
		GameObject[] inputs = Children(fixedDial, "d0", "d1");
		foreach (GameObject d in inputs) {
			d.AddComponent<Renderer>();
			d.AddComponent<pInput>().SetUVTile(4, 4);
		}
		InputFix fix = fixedDial.AddComponent<InputFix>();
		Player.Set(fix, "inputs", inputs);
		// v gives each input a fixed digit: 5 shows at (0.25, 0.5), and 0 sits in the top row at y
		// 0.75.
		Player.Set(fix, "v", new[] { 5, 0 });
		fixedDial.SetActive(true);
		Assert.Equal((0.25f, 0.5f), (inputs[0].GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, inputs[0].GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y));
		Assert.Equal(0.75f, inputs[1].GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y);
	}
}
