/*
 * Resets Player, boots on Android and draws one frame, then maps each line onto Player: a click or
 * key runs the frame holding the press plus one more so the printed list shows its effect, wait
 * runs many frames, and empty or unknown lines print no drawn list.
 */
using System;
using System.Globalization;
using UnityEngine;

// Runs the game from its splash on Android and takes typed commands; after each it prints what the
// screen drew.
public static class Program
{
	const string Usage = "commands: click NAME [N], key NAME, wait SECONDS, quit";

	public static void Main()
	{
		Player.Reset();
		Application.platform = RuntimePlatform.Android;
		Scenes.Boot();
		Player.Frame();
		Console.WriteLine(Usage);
		string line;
		while (!Player.quit && (line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			if (w[0] == "quit") break;
			if (w[0] == "click" && w.Length > 1) {
				if (!Player.Click(w[1], w.Length > 2 ? int.Parse(w[2]) : 1)) Console.WriteLine("no button " + w[1]);
				Player.Frame();
			} else if (w[0] == "key" && w.Length > 1) {
				Player.KeyUp(Enum.Parse<KeyCode>(w[1]));
				Player.Frame();
			} else if (w[0] == "wait" && w.Length > 1) {
				// The invariant culture keeps the dot as the decimal mark; at 50 frames per
				// second, 0.5 runs 25 frames.
				Player.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
			} else {
				Console.WriteLine(Usage);
				continue;
			}
			Console.WriteLine("drawn: " + string.Join(", ", Player.drawn));
		}
	}
}
