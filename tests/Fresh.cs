using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is global state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Fresh
{
	// A fresh engine and fresh game statics, then the persistent object with these sounds too.
	public static GameObject Persistent(params string[] sounds)
	{
		Engine();
		return Scenes.Persistent(sounds);
	}

	public static void Engine()
	{
		Player.Reset();
		AdManager.isTitleFirstLaunch = true;
	}

	public static AudioSource Sound(string name) { return Singleton.instance.transform.FindChild(name).GetComponent<AudioSource>(); }

	// What the engine printed while run ran.
	public static string Output(Action run)
	{
		TextWriter old = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { run(); } finally { Console.SetOut(old); }
		return w.ToString();
	}
}
