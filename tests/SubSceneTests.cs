/*
 * Tests Osub3's SubManager frame switching inside a built main scene. It then tests tilt gravity,
 * soy routes, fireworks and the turning asari, each on its own root with a fresh persistent
 * object.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;

public class SubSceneTests
{
	[Fact]
	public void SubManagerSwitchesFramesAndReturnsToTheCaller()
	{
		Build();
		GameObject f1 = Find("Osub3/frame1"), f2 = Find("Osub3/frame2");
		foreach (var (frame, name, function) in new[] { (f1, "Button1", "OnFrame1Button1Click"), (f1, "NoSound", "OnFrame1Button1ClickNoSound"),
			(f1, "ButtonBack", "OnFrame1ButtonBackClick"), (f2, "ButtonClose", "OnFrame2ButtonCloseClick"), (f2, "NoSound", "OnFrame2Button1ClickNoSound") }) {
			Button(frame, name, function);
		}
		Find("Osub3").SendMessage("Show");
		Tap("Osub3/frame1/Button1");
		// Button1 opens frame2 with FutaOpen, and the NoSound variants switch frames silently.
		// ButtonClose returns to frame1 with the sound.
		Assert.True(Shown("Osub3/frame2") && Fresh.Sound("FutaOpen").isPlaying);
		Fresh.Sound("FutaOpen").Stop();
		Tap("Osub3/frame2/NoSound");
		Tap("Osub3/frame1/NoSound");
		Assert.True(Shown("Osub3/frame2") && !Fresh.Sound("FutaOpen").isPlaying);
		Tap("Osub3/frame2/ButtonClose");
		Assert.True(Shown("Osub3/frame1") && Fresh.Sound("FutaOpen").isPlaying);
		Tap("Osub3/frame1/ButtonBack");
		// ButtonBack hides both frames and hands back to OManager frame1, the callBackObj set by
		// Build.
		Assert.True(!Shown("Osub3/frame1") && !Shown("Osub3/frame2") && Shown("OManager/frame1"));
	}

	[Fact]
	public void GravityFollowsTheTiltWithinLimitsAndIsRestored()
	{
		Fresh.Persistent();
		GameObject g = new GameObject("Osub1");
		g.AddComponent<OSub1_GravityController>();
		Assert.Equal((0f, 0f, 9.8f), (Physics.gravity.x, Physics.gravity.y, Physics.gravity.z));
		Input.acceleration = new Vector3(0.5f, -2f, 0);
		Player.Frame();
		// A tilt of (0.5, -2) gives gravity x 4, while y stops at the -9.8 limit. Disabling sets y
		// to -9.81.
		Assert.Equal((4f, -9.8f, 9.8f), (Physics.gravity.x, Physics.gravity.y, Physics.gravity.z));
		g.SetActive(false);
		Assert.Equal(-9.81f, Physics.gravity.y);
	}

	[Fact]
	public void SoysShowInTheRoutesOrderAndIgnorePressesWhileRunning()
	{
		Fresh.Persistent(Sounds);
		GameObject g = Root("Osub3");
		GameObject[] soys = Children(g, "s1", "s2", "s3");
		OSub3_Soys s = g.AddComponent<OSub3_Soys>();
		Player.Set(s, "soys", soys);
		Player.Set(s, "routes", new[] { "3,1,2", "2" });
		GameObject buttons = Scenes.Child(g, "Buttons");
		Button(buttons, "Route1", "OnSoysButtonClick", "1");
		Button(buttons, "Route2", "OnSoysButtonClick", "2");
		g.SetActive(true);
		Tap("Osub3/Buttons/Route1");
		Assert.True(Fresh.Sound("Pi").isPlaying);
		List<string> shown = new List<string>();
		// Sampling every 15 frames, route 1 ("3,1,2") shows s3, then s1, then s2, then nothing.
		// The route 2 tap at frame 20 falls while the route runs and changes nothing.
		for (int f = 0; f < 80; f++) {
			if (f == 20) Player.Tap(Find("Osub3/Buttons/Route2"));
			string now = string.Join("", soys.Where(o => o.activeInHierarchy).Select(o => o.name));
			if (f % 15 == 0) shown.Add(now);
			Player.Frame();
		}
		Assert.Equal(new[] { "s3", "s1", "s2", "", "", "" }, shown);
	}

	[Fact]
	public void FireworksFireInTurnAndStopWhenDisabled()
	{
		Fresh.Persistent(Sounds);
		GameObject g = Root("Osub4");
		GameObject[] fws = Children(g, "fw0", "fw1", "fw2");
		foreach (GameObject f in fws) f.AddComponent<ParticleSystem>();
		Player.Set(g.AddComponent<OSub4_Fireworks>(), "fws", fws);
		// Each activation fires the next firework in the order 0, 1, 2, 0, together with the fw
		// sound, 0.4 s after activation. Disabling stops it.
		foreach (int i in new[] { 0, 1, 2, 0 }) {
			g.SetActive(true);
			Player.Run(0.38f);
			Assert.False(fws[i].GetComponent<ParticleSystem>().isPlaying || Fresh.Sound("fw").isPlaying);
			Player.Run(0.02f);
			Assert.True(fws[i].GetComponent<ParticleSystem>().isPlaying && Fresh.Sound("fw").isPlaying);
			Fresh.Sound("fw").Stop();
			g.SetActive(false);
			Assert.False(fws[i].GetComponent<ParticleSystem>().isPlaying);
		}
	}

	[Fact]
	public void AsariTurnsEachFrame()
	{
		Fresh.Persistent();
		GameObject g = Root("Osub5");
		Player.Set(g.AddComponent<OSub5_AsariRotate>(), "d", 3f);
		g.SetActive(true);
		Player.Run(0.04f);
		// With d = 3, the expected 6 degrees after 0.04 s is two turns of d.
		Assert.Equal(6f, g.transform.eulerAngles.z);
	}
}
