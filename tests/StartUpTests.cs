/*
 * Checks what Scenes.Persistent sets up at start: language-based names and addresses, screen
 * scale, the single persistent object, save round trips, stored flags, sounds and the loading
 * overlay. Fresh.Engine resets the game statics so that a second Persistent starts over.
 */
using UnityEngine;
using Xunit;

public class StartUpTests
{
	[Fact]
	public void NamesAndAddressesFollowTheLanguage()
	{
		Fresh.Engine();
		Application.systemLanguage = SystemLanguage.Japanese;
		Scenes.Persistent();
		Assert.Equal("ja", Singleton.lang);
		Assert.Equal(("サンプル", "http://www.puzzlegames.example/i/", Settings.appsURL_ja), (Settings.appName, Settings.homeURL, Settings.appsURL));
		Fresh.Engine();
		Application.systemLanguage = SystemLanguage.English;
		Scenes.Persistent();
		Assert.Equal("en", Singleton.lang);
		Assert.Equal(("Sample", "http://www.puzzlegames.example/index_en.html", Settings.appsURL_en), (Settings.appName, Settings.pcURL, Settings.appsURL));
	}

	[Fact]
	public void ScreenFitsTheSmallerScale()
	{
		Fresh.Engine();
		Screen.SetResolution(1080, 1920, true);
		Scenes.Persistent();
		// 1080 / 640 gives a scale of 1.6875, so width reads 640 and height reads 1920 / 1.6875,
		// about 1137.8.
		Assert.Equal(1.6875f, Singleton.GetScreenScale());
		Assert.Equal(640f, Singleton.GetScreenWidth());
		Assert.Equal(1137.8f, Singleton.GetScreenHeight(), 0.1f);
	}

	[Fact]
	public void SecondCopiesDestroyThemselves()
	{
		GameObject first = Fresh.Persistent();
		// Each extra Singleton, Settings or SoundManager destroys its own object, and all three
		// instances stay on the first persistent object.
		Component[] copies = { new GameObject("S").AddComponent<Singleton>(), new GameObject("T").AddComponent<Settings>(), new GameObject("M").AddComponent<SoundManager>() };
		foreach (Component c in copies) Assert.False(c.gameObject);
		Assert.Same(first, Singleton.instance);
		Assert.Same(first, Settings.instance);
		Assert.Same(first, SoundManager.instance);
	}

	[Fact]
	public void PartStateSavesLoadsAndDeletes()
	{
		Fresh.Persistent();
		PartsSaveData a = Settings.data["A"];
		a.isCleared = true;
		a.num[2] = 7;
		a.Screw_isDetached[1] = true;
		PartsSaveData bomb = Settings.data["Bomb"];
		bomb.isCleared = bomb.Screw_isDetached[0] = true;
		Settings.bombNum = 3;
		Settings.Save();
		a.PartsData();
		bomb.PartsData();
		a.isCleared = bomb.isCleared = false;
		// The flags cleared by hand after saving must come back from Load. After Delete, the same
		// Load gives false and zero.
		Settings.Load();
		Assert.True(Settings.isSaved && a.isCleared && a.Screw_isDetached[1] && bomb.isCleared && bomb.Screw_isDetached[0]);
		Assert.Equal((7, 3), (a.num[2], Settings.bombNum));
		Settings.Delete();
		Settings.Load();
		Assert.False(Settings.isSaved || a.isCleared || a.Screw_isDetached[1]);
		Assert.Equal((0, 0), (a.num[2], Settings.bombNum));
	}

	[Fact]
	public void StoredBoolOtherThanOneReadsFalse()
	{
		Fresh.Persistent();
		// Only a stored 1 reads true: 2 gives false for isCleared, while 1 gives true for
		// isDetached.
		PlayerPrefs.SetInt("isA_Cleared", 2);
		PlayerPrefs.SetInt("isA_Detached", 1);
		Settings.Load();
		Assert.False(Settings.data["A"].isCleared);
		Assert.True(Settings.data["A"].isDetached);
	}

	[Fact]
	public void SoundsPlayStopAndBgmDoesNotRestart()
	{
		Fresh.Persistent();
		SoundManager.PlaySound("Switch");
		Assert.True(Fresh.Sound("Switch").isPlaying);
		SoundManager.StopSound("Switch");
		Assert.False(Fresh.Sound("Switch").isPlaying);
		// Output captures the console. Two PlayBGM calls print one line, so the second call does
		// not start the music again.
		Assert.Equal("Sound BGM\n", Fresh.Output(() => { SoundManager.PlayBGM(); SoundManager.PlayBGM(); }));
		SoundManager.StopBGM();
		Assert.False(Fresh.Sound("BGM").isPlaying);
	}

	[Fact]
	public void LoadingOverlayShowsAndHides()
	{
		Fresh.Persistent();
		Player.Frame();
		Assert.DoesNotContain("NowLoading", Player.drawn);
		Singleton.ShowNowLoading();
		Player.Frame();
		Assert.Equal(new[] { "NowLoading", "NowLoadingText" }, Player.drawn);
		Singleton.HideNowLoading();
		Player.Frame();
		Assert.Empty(Player.drawn);
	}
}
