using System.Linq;
using UnityEngine;

// Builds the objects that the game's scenes would hold, as the first scene and the editor would.
// Every texture is a blank placeholder named after what it shows.
public static class Scenes
{
	public static Texture2D Texture(string name) { return new Texture2D(100, 50) { name = name }; }

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}

	// Each "field=Texture" gets a bbButton when the field is a button, a bbTexture otherwise.
	public static void Fill(Component target, params string[] fieldTextures)
	{
		foreach (string pair in fieldTextures) {
			string[] p = pair.Split('=');
			Player.Set(target, p[0], p[0].StartsWith("button") ? Button(target.gameObject, p[1]) : Image(target.gameObject, p[1]));
		}
	}

	public static bbButton Button(GameObject g, string texture)
	{
		bbButton b = g.AddComponent<bbButton>();
		Player.Set(b, "textureEn", Texture(texture));
		return b;
	}

	public static bbTexture Image(GameObject g, string texture)
	{
		bbTexture t = g.AddComponent<bbTexture>();
		Player.Set(t, "textureEn", Texture(texture));
		return t;
	}

	// The persistent object, with a sound child for BGM, the title's and header's sounds and any more.
	public static GameObject Persistent(params string[] sounds)
	{
		GameObject g = new GameObject("Singleton");
		g.SetActive(false);
		GameObject loading = Child(g, "NowLoading");
		loading.AddComponent<NowLoading>().txNowLoading = Texture("NowLoading");
		Fill(loading.AddComponent<GUINowLoading>(), "img=NowLoadingText");
		Player.Set(g.AddComponent<Singleton>(), "_nowloading", loading);
		Settings settings = g.AddComponent<Settings>();
		Player.Set(settings, "_appID", "example");
		Player.Set(settings, "appName_ja", "サンプル");
		Player.Set(settings, "appName_en", "Sample");
		g.AddComponent<SoundManager>();
		foreach (string s in new[] { "BGM", "Switch", "Screw", "Tsuzumi" }.Concat(sounds)) Child(g, s).AddComponent<AudioSource>();
		GameObject ad = Child(g, "AdLoading");
		GUIAdLoading adLoading = ad.AddComponent<GUIAdLoading>();
		Player.Set(adLoading, "textureLoading", Enumerable.Range(0, 4).Select(i => Image(ad, "Loading" + i)).ToArray());
		Player.Set(g.AddComponent<AdManager>(), "guiAdLoading", adLoading);
		g.SetActive(true);
		return g;
	}

	public static void Title()
	{
		GameObject title = new GameObject("GUITitle"), info = new GameObject("GUIInfomation");
		title.SetActive(false);
		info.SetActive(false);
		GUITitle t = title.AddComponent<GUITitle>();
		Fill(t, "buttonToGameBB_iOS=Store", "buttonToGameBB_Android=Store", "textureTitle=Title", "buttonInfo=Info", "buttonHowTo=HowTo",
			"buttonNewGame=NewGame", "buttonContinue=Continue", "buttonL=L", "buttonR=R", "txGameBB=GameBB");
		Player.Set(t, "guiInfomation", info);
		GUIInfomation i = info.AddComponent<GUIInfomation>();
		Fill(i, "buttonBack=Back", "textureCredit=Credit", "textureGameBB=GameBB", "buttonHome=Home", "buttonTwitter=Twitter",
			"buttonFacebook=Facebook", "textureWwl=Links");
		Player.Set(i, "guiTitle", title);
		title.SetActive(true);
		info.SetActive(true);
	}

	public static void Header()
	{
		GameObject header = new GameObject("GUIGame");
		header.SetActive(false);
		Fill(header.AddComponent<GUIGame>(), "textureTitle=Title", "buttonHome=Home", "buttonQ=Q");
		header.SetActive(true);
	}

	// What the first scene starts: the persistent object, the splash and the scenes it leads to.
	public static void Boot(params string[] sounds)
	{
		Persistent(sounds);
		new GameObject("Loading").AddComponent<RotationLoading>();
		Register();
	}

	public static void Register()
	{
		Player.Scene("title", Title);
		Player.Scene("main", Header);
	}
}
