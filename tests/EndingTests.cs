/*
 * Checks the bomb scene's finish and the screen after it through the engine of this program,
 * judging only by active objects, playing sounds, drawn labels, opened URLs and stored counts. The
 * first test drives BombManager with SendMessage and taps; the others build the follow-on screen
 * with Ending, which routes HttpClient through a loopback ScoreServer so the clear number comes
 * from its in-memory counter. Stopping a server before the screen runs makes its request fail.
 * Timing checks count frames at 50 per second.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;
using static MainScene;

public class EndingTests
{
	[Fact]
	public void WrongCodeExplodesRightCodeClearsThenScrewLeadsToEnding()
	{
		Build();
		Find("BombManager").SendMessage("Show");
		Tap("BombManager/frame1/Button1");
		Assert.True(Shown("BombManager/frame2") && Fresh.Sound("Gear").isPlaying);
		Tap("BombManager/frame2/Button1");
		Assert.True(Shown("BombManager/frame_Bomb") && Fresh.Sound("Bomb_Long").isPlaying);
		// The explosion count must be raised both in memory and in PlayerPrefs.
		Assert.Equal((1, 1), (Settings.bombNum, PlayerPrefs.GetInt("bombNum", 0)));
		// Reading material gives the renderer's own copy, which later reads return too, so white
		// follows colour changes made through that property.
		Material white = Find("BombManager/frame_Bomb/WhiteOut").GetComponent<Renderer>().material;
		// 295 frames pass here; with the next 0.1 s the explosion frame must give way to frame1,
		// pinning its length between 5.9 and 6 seconds.
		Player.Run(5.9f);
		Assert.True(white.color.a > 0.99f && Shown("BombManager/frame_Bomb"));
		Player.Run(0.1f);
		Assert.True(Shown("BombManager/frame1") && !Shown("BombManager/frame_Bomb"));
		Tap("BombManager/frame1/Button1");
		EnterBombCode();
		Assert.False(Settings.data["Bomb"].isCleared);
		Tap("BombManager/frame2/Button1");
		Assert.True(Shown("BombManager/frame_Clear1") && Settings.data["Bomb"].isCleared && Fresh.Sound("Piii").isPlaying);
		Tap("BombManager/frame2/Button1");
		Assert.True(Shown("BombManager/frame_Clear1") && Settings.bombNum == 1);
		Tap("BombManager/frame_Clear1/Button1");
		Tap("BombManager/frame_Clear2/Button1");
		// GameObject.Find sees only active objects, so these checks expect the object named ed to
		// become active only once Screw0 is tapped before the button.
		Assert.True(Shown("BombManager/frame_Clear2") && !GameObject.Find("ed"));
		Tap("BombManager/frame_Clear2/Screw0");
		Tap("BombManager/frame_Clear2/Button1");
		Assert.True(!Shown("BombManager/frame_Clear2") && GameObject.Find("ed"));
	}

	[Fact]
	public void EndingPlaysItsSequenceAndGetsTheNextClearNumber()
	{
		ScoreServer server = new ScoreServer();
		GameObject g = Ending(server);
		SpriteRenderer sr = g.transform.Find("Image").GetComponent<SpriteRenderer>();
		GameObject[] texts = Enumerable.Range(0, 5).Select(i => g.transform.Find("en" + i).gameObject).ToArray();
		GameObject[] bursts = Enumerable.Range(0, 5).Select(i => g.transform.Find("Fireworks").Find("fw" + i).gameObject).ToArray();
		List<string> images = new List<string>();
		List<int> shownTexts = new List<int>(), burstFrames = new List<int>();
		string output = Fresh.Output(() => {
			g.SetActive(true);
			// 750 frames are 15 seconds, the span the other tests give with Player.Run(15).
			for (int f = 0; f < 750; f++) {
				Player.Frame();
				// Only changes are recorded, so the equality below means image0 to image10 each
				// appear once, in order, with none coming back.
				if (images.LastOrDefault() != sr.sprite.name) images.Add(sr.sprite.name);
				shownTexts.AddRange(Enumerable.Range(0, 5).Where(i => texts[i].activeInHierarchy && !shownTexts.Contains(i)));
				// Watches only the next burst not yet seen and records the frame it first becomes
				// active; gaps of 10 frames below mean one burst every 0.2 s.
				if (burstFrames.Count < 5 && bursts[burstFrames.Count].activeInHierarchy) burstFrames.Add(f);
			}
		});
		Assert.Equal(Enumerable.Range(0, 11).Select(i => "image" + i), images);
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, shownTexts);
		Assert.Equal(new[] { "Bomb", "Bomb", "Bomb", "Bomb", "Bell", "Tsuzumi", "Clap_Long" }, output.Split('\n').Where(l => l.StartsWith("Sound ")).Select(l => l.Substring(6)));
		Assert.Equal(new[] { 10, 10, 10, 10 }, burstFrames.Skip(1).Zip(burstFrames, (b, a) => b - a));
		Assert.True(bursts[4].GetComponent<ParticleSystem>().isPlaying);
		// drawn holds only the last OnGUI pass; the fresh server's counter starts at 0 and rises
		// only on update=1, so 1 here means the request asked it to count up.
		Assert.Equal(new[] { "Close", "Congratulations!", "You completed dismantlement.", "Clear no. : 1", "Explosion : 0", "Tweet", "Facebook", "LINE" }, Player.drawn);
		Assert.All(texts, t => Assert.False(t.activeInHierarchy));
		Player.Click("Tweet");
		Assert.Equal("http://twitter.com/intent/tweet?text=APP+DISMANTLEMENT+Sample+COMPLETED!!+Bomb+%3a+0times+No.1+%23Dismantlement_Sample&url=http%3a%2f%2fwww.puzzlegames.example%2fien%2f&via=zenberex", Player.openedURL.Single());
		// Turning the root off and on drops its components' coroutines and reruns any OnEnable, so
		// the sequence and the server request start again and the counter answers 2.
		g.SetActive(false);
		g.SetActive(true);
		Player.Run(15);
		server.Stop();
		Assert.Contains("Clear no. : 2", Player.drawn);
	}

	[Fact]
	public void NoScoreServerLogsAnErrorAndDrawsNoClearNumber()
	{
		ScoreServer server = new ScoreServer();
		// Stopped before use, so the connection is refused and the WWW task faults.
		server.Stop();
		GameObject g = Ending(server);
		string output = Fresh.Output(() => {
			g.SetActive(true);
			Player.Run(15);
		});
		Assert.Contains("get no. error.", output);
		Assert.Contains("Explosion : 0", Player.drawn);
		Assert.DoesNotContain(Player.drawn, d => d.StartsWith("Clear no."));
	}

	[Fact]
	public void ResultBoardSharesInJapaneseAndHidesForTheTexts()
	{
		ScoreServer server = new ScoreServer();
		GameObject g = Ending(server, SystemLanguage.Japanese);
		g.SetActive(true);
		// Set after activation but before any frame runs; the board below still shows 2
		// explosions.
		Settings.bombNum = 2;
		Player.Run(15);
		server.Stop();
		Assert.Equal(new[] { "Close", "おめでとうございます!", "サンプルを解体完了です", "クリアNo.：1", "爆発：2回", "Tweet", "Facebook", "LINE" }, Player.drawn);
		foreach (string button in new[] { "Tweet", "Facebook", "LINE" }) Player.Click(button);
		string text = WWW.EscapeURL("アプリ【解体 サンプル編】を解体完了!! 爆発回数：2回 No.1"), home = WWW.EscapeURL("http://www.puzzlegames.example/i/");
		Assert.Equal(new[] {
			"http://twitter.com/intent/tweet?text=" + text + WWW.EscapeURL(" #解体_サンプル") + "&url=" + home + "&via=zenberex",
			"http://www.facebook.com/sharer/sharer.php?u=" + home,
			"http://line.naver.jp/R/msg/text/?" + text + "%20" + home }, Player.openedURL);
		GameObject[] texts = Enumerable.Range(0, 5).Select(i => g.transform.Find("ja" + i).gameObject).ToArray();
		// Click's own frame drew before the press took effect, so one more frame shows what
		// follows: only the ResultBoard button.
		Player.Click("Close");
		Player.Frame();
		Assert.Equal(new[] { "ResultBoard" }, Player.drawn);
		Assert.All(texts, t => Assert.True(t.activeInHierarchy));
		Player.Click("ResultBoard");
		Player.Frame();
		Assert.Contains("Tweet", Player.drawn);
		Assert.All(texts, t => Assert.False(t.activeInHierarchy));
	}

	// The ending with its image, five texts per language, fireworks and result board, pointed at
	// a score server on this machine.
	static GameObject Ending(ScoreServer server, SystemLanguage language = SystemLanguage.English)
	{
		// DefaultProxy is static and process-wide, so every HttpClient that WWW creates sends its
		// request to this loopback server whatever host the URL names.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.port);
		Fresh.Engine();
		Application.systemLanguage = language;
		// Persistent sets the app names Sample and サンプル that appear in the expected share texts.
		Scenes.Persistent(Sounds);
		GameObject g = Root("ed"), fw = Scenes.Child(g, "Fireworks"), board = Scenes.Child(g, "ResultBoard"), image = Scenes.Child(g, "Image");
		image.AddComponent<SpriteRenderer>();
		ed e = g.AddComponent<ed>();
		Player.Set(e, "imgObject", image);
		Player.Set(e, "image", Enumerable.Range(0, 11).Select(i => new Sprite { name = "image" + i }).ToArray());
		Player.Set(e, "text_en", Children(g, "en0", "en1", "en2", "en3", "en4"));
		Player.Set(e, "text_ja", Children(g, "ja0", "ja1", "ja2", "ja3", "ja4"));
		GUIResultBoard rb = board.AddComponent<GUIResultBoard>();
		Scenes.Fill(rb, "buttonTweet=Tweet", "buttonFacebook=Facebook", "buttonLINE=LINE", "buttonClose=Close", "buttonResultBoard=ResultBoard");
		Player.Set(rb, "ed", g);
		Player.Set(e, "resultBoard", board);
		GameObject[] bursts = Children(fw, "fw0", "fw1", "fw2", "fw3", "fw4");
		foreach (GameObject b in bursts) b.AddComponent<ParticleSystem>();
		Player.Set(fw.AddComponent<ed_Fireworks>(), "fws", bursts);
		Player.Set(e, "fw", fw);
		return g;
	}
}
