/*
 * Drives the splash, title, info and header screens through Scenes. It checks the GUI labels in
 * Player.drawn, clicks, opened URLs, loaded levels and sounds. Title builds a fresh persistent
 * object and runs a frame before building the title scene, and passing saved writes a save first.
 */
using UnityEngine;
using Xunit;

public class ScreenTests
{
	static void Title(bool saved = false)
	{
		Fresh.Persistent();
		Player.Frame();
		// Saving before the title is built is what makes Continue appear instead of NewGame.
		if (saved) Settings.Save();
		Scenes.Register();
		Scenes.Title();
		Player.Frame();
	}

	[Fact]
	public void SplashSpinsThenLoadsTitleAfterFiveSeconds()
	{
		Fresh.Engine();
		Scenes.Boot();
		Transform loader = GameObject.Find("Loading").transform;
		// At five seconds nothing is loaded yet and the loader has turned to 110 degrees. The next
		// frame loads title and destroys the loader.
		Player.Run(5);
		Assert.Equal("", Application.loadedLevelName);
		Assert.Equal(110f, loader.eulerAngles.z, 0.01f);
		Player.Frame();
		Assert.Equal("title", Application.loadedLevelName);
		Assert.False(loader.gameObject);
	}

	[Fact]
	public void NewGameDeletesSavesShowsOverlayAndLoadsMain()
	{
		Title();
		Assert.Contains("NewGame", Player.drawn);
		Assert.DoesNotContain("Continue", Player.drawn);
		// A stored bombNum of 4 reads 0 after NewGame, which shows the saves were deleted. main is
		// given an empty scene body so it can load.
		PlayerPrefs.SetInt("bombNum", 4);
		Player.Scene("main", () => { });
		Assert.True(Player.Click("NewGame"));
		Assert.Equal(("main", 0), (Application.loadedLevelName, PlayerPrefs.GetInt("bombNum", 0)));
		Player.Frame();
		Assert.Equal(new[] { "NowLoading", "NowLoadingText" }, Player.drawn);
	}

	[Fact]
	public void ContinueWhenSavedAndArrowsSwapTheSlot()
	{
		Title(saved: true);
		Assert.Equal(new[] { "Store", "HowTo", "Info", "Title", "L", "Continue", "R", "GameBB" }, Player.drawn);
		// L swaps the centre slot to NewGame, and R swaps it back so Continue can be clicked.
		Player.Click("L");
		Player.Frame();
		Assert.Contains("NewGame", Player.drawn);
		Assert.DoesNotContain("Continue", Player.drawn);
		Player.Click("R");
		Assert.True(Player.Click("Continue"));
		Assert.Equal("main", Application.loadedLevelName);
		Assert.True(Settings.isSaved);
	}

	[Fact]
	public void LinksInfoAndBack()
	{
		Title();
		Player.Click("HowTo");
		Player.Click("Store");
		Assert.Equal(new[] { Settings.HowToURL, Settings.appsURL_en }, Player.openedURL);
		Player.Click("Info");
		Player.Frame();
		Assert.Equal(new[] { "Back", "Credit", "GameBB", "Home", "Twitter", "Facebook", "Links", "Home" }, Player.drawn);
		Player.openedURL.Clear();
		// The second argument picks among labels with the same text, so the first and second Home
		// open different addresses.
		foreach (var (name, nth) in new[] { ("Home", 1), ("Twitter", 1), ("Facebook", 1), ("Home", 2) }) Player.Click(name, nth);
		Assert.Equal(new[] { Settings.pcURL, Settings.twitterURL, Settings.facebookURL, Settings.wwlURL }, Player.openedURL);
		Player.Click("Back");
		Player.Frame();
		Assert.Contains("Title", Player.drawn);
	}

	[Fact]
	public void OpeningSoundPlaysAfterAFifthOfASecond()
	{
		Title();
		// The sound is silent at 0.18 s and playing at 0.2 s.
		Player.Run(0.18f);
		Assert.False(Fresh.Sound("Tsuzumi").isPlaying);
		Player.Run(0.02f);
		Assert.True(Fresh.Sound("Tsuzumi").isPlaying);
	}

	[Fact]
	public void BackKeyQuitsOnAndroidOnly()
	{
		Title();
		Player.KeyUp(KeyCode.Escape);
		Assert.False(Player.quit);
		// Escape is ignored until the platform is Android.
		Application.platform = RuntimePlatform.Android;
		Player.KeyUp(KeyCode.Escape);
		Assert.True(Player.quit);
	}

	[Fact]
	public void InterstitialOnEveryReturnButTheFirst()
	{
		Title();
		GameObject ad = Singleton.instance.transform.FindChild("AdLoading").gameObject;
		Assert.False(ad.activeInHierarchy);
		// Only a return to the title shows AdLoading. It stays through 0.98 s and is gone one
		// frame later.
		Application.LoadLevel("title");
		Player.Frame();
		Assert.True(ad.activeInHierarchy);
		Player.Run(0.98f);
		Assert.True(ad.activeInHierarchy);
		Player.Frame();
		Assert.False(ad.activeInHierarchy);
	}

	[Fact]
	public void HeaderHidesOverlayAndHomeOrBackReturnsToTitle()
	{
		Fresh.Persistent();
		Singleton.ShowNowLoading();
		Scenes.Header();
		Assert.False(Singleton.nowloading.activeInHierarchy);
		Player.Scene("title", () => { });
		Assert.True(Player.Click("Home"));
		Assert.Equal("title", Application.loadedLevelName);
		Assert.True(Singleton.nowloading.activeInHierarchy);
		Application.platform = RuntimePlatform.Android;
		Scenes.Header();
		// Clearing the level name shows that the title load comes from the Escape key, not from
		// the earlier Home click.
		Application.loadedLevelName = "";
		Player.KeyUp(KeyCode.Escape);
		Assert.Equal("title", Application.loadedLevelName);
		Assert.True(Singleton.nowloading.activeInHierarchy);
	}
}
