using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the game's scene as the example does, on a fresh data folder, and plays it with the same
/// kind of input; reads what a person would see.
/// </summary>
static class Play
{
	public static string Load(int seed = 1, string data = null)
	{
		data = data ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Host.LoadScene(MainScene.Name, MainScene.Build, data, 1080, 1920, seed);
		Host.Frame();
		return data;
	}

	public static string Screen { get { return string.Join("\n", Host.ReadScreen()); } }
}
