using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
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
		FreshStatics();
		Host.LoadScene(MainScene.Name, MainScene.Build, data, 1080, 1920, 1);
		Host.Frame();
	}

	/// The tutorial is done (its saved state is AllComplete).
	public const string TutorialDone = "CurrentTutorialState=1";

	/// <summary>
	/// A new launch of the app: the game's statics as they were before any scene ran. All tests run in
	/// one process, and scripts keep statics from one scene to the next (Batsman's links to the HUD and
	/// the wickets, BatsmanInput's switches, GUIControl's sprite list...).
	/// </summary>
	static void FreshStatics()
	{
		foreach (KeyValuePair<FieldInfo, object> f in Launch)
		{
			IList list = f.Value as IList;
			if (list != null && !list.IsReadOnly) list.Clear();
			f.Key.SetValue(null, f.Value);
		}
	}

	/// The game's statics when the test assembly loads, before any test: lists are empty then.
	static readonly List<KeyValuePair<FieldInfo, object>> Launch = new List<KeyValuePair<FieldInfo, object>>();

	[ModuleInitializer]
	internal static void NoteTheLaunch()
	{
		foreach (Type t in typeof(GST).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) Launch.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
		}
	}

	public static string Screen { get { return string.Join("\n", Host.ReadScreen()); } }

	/// The text shown at that path ("Canvas/HUD/Score"), or at a path ending in that name; null when
	/// nothing shows there.
	public static string Text(string path)
	{
		foreach (string line in Host.ReadScreen())
		{
			int colon = line.IndexOf(": ");
			string at = line.Substring(0, colon);
			if (at == path || at.EndsWith("/" + path)) return line.Substring(colon + 2);
		}
		return null;
	}

	/// An active object of that name is on the screen.
	public static bool Showing(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static void Tap(string name)
	{
		Assert.True(Host.Tap(name), "no button named " + name + " on the screen");
	}

	public static Vector3 Where(string tag)
	{
		return GameObject.FindGameObjectWithTag(tag).transform.position;
	}
}
