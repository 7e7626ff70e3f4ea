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
	/// <summary>
	/// A fresh install, or one whose saved prefs hold the given "key=value" pairs, as a phone keeps them.
	/// </summary>
	public static string Load(params string[] prefs)
	{
		string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		File.WriteAllLines(Path.Combine(data, "PlayerPrefs.txt"), Array.ConvertAll(prefs, p => p.Replace('=', '\t')));
		Reload(data);
		return data;
	}

	/// The app started again on the same data folder.
	public static void Reload(string data)
	{
		Host.LoadScene(MainScene.Name, MainScene.Build, data, 1080, 1920, 1);
		Host.Frame();
	}

	/// The tutorial is done (its saved state is AllComplete).
	public const string TutorialDone = "CurrentTutorialState=1";

	public static string Screen { get { return string.Join("\n", Host.ReadScreen()); } }

	public static void Tap(string name)
	{
		Assert.True(Host.Tap(name), "no button named " + name + " on the screen");
	}

	public static Vector3 Where(string tag)
	{
		return GameObject.FindGameObjectWithTag(tag).transform.position;
	}
}
