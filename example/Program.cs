using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Does the host's part, as Unity's player would on a phone: loads the scene, runs its first frame, then
/// turns each typed line into the player's input and prints the screen when asked.
/// </summary>
static class Program
{
	static void Main()
	{
		string data = Environment.GetEnvironmentVariable("GAME_DATA");
		if (string.IsNullOrEmpty(data)) data = "data";
		string seedText = Environment.GetEnvironmentVariable("GAME_SEED");
		int seed = string.IsNullOrEmpty(seedText) ? Environment.TickCount : int.Parse(seedText);
		Host.LoadScene(MainScene.Name, MainScene.Build, Path.GetFullPath(data), 1080, 1920, seed);
		Host.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			if (w[0] == "quit") break;
			if (!Run(w)) Console.WriteLine("unknown command: " + line.Trim());
		}
		Host.Quit();
	}

	static bool Run(string[] w)
	{
		float[] n = new float[w.Length - 1];
		for (int i = 1; i < w.Length; i++)
			if (!float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1]) && w[0] != "tap") return false;
		switch (w[0] + "/" + n.Length)
		{
			case "wait/1": Host.Wait(n[0]); return true;
			case "tap/1":
				if (!Host.Tap(w[1])) Console.WriteLine("no button named " + w[1] + " on the screen");
				return true;
			case "touch/2": Host.Touch(n[0], n[1]); return true;
			case "swipe/4": Host.Swipe(n[0], n[1], n[2], n[3]); return true;
			case "shake/0": Host.Shake(); return true;
			case "back/0": Host.Back(); return true;
			case "pause/0": Host.Pause(true); return true;
			case "resume/0": Host.Pause(false); return true;
			case "show/0":
				foreach (string s in Host.ReadScreen()) Console.WriteLine(s.Replace("\n", " / "));
				return true;
		}
		return false;
	}
}
