// Stand-ins for Unity's runtime services: Time on a simulated clock, Input fed by the host, Screen, Debug
// (to standard error, the device's log), Application, PlayerPrefs (a plain text file in the data folder)
// and Resources (what the scene registered).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0 ? 0 : value; }
		}

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * scale;
			time += deltaTime;
			// This follows the simulated frames, where Unity's realtimeSinceStartup is real
			// elapsed time.
			realtimeSinceStartup += dt;
		}

		internal static void Reset()
		{
			scale = 1f;
			deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0;
			frameCount = 0;
		}
	}

	public enum KeyCode { Escape }

	public sealed class Input
	{
		internal static bool buttonDown, buttonUp, escape;
		internal static Vector3 pointer;
		internal static Vector3 accelerationValue;

		public static Vector3 mousePosition { get { return pointer; } }
		public static Vector3 acceleration { get { return accelerationValue; } }

		/// <summary>
		/// Only button 0 is ever down or up here, where Unity also reports the other mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escape; }

		// Lying flat, face up: gravity along -z.
		internal static void Reset()
		{
			buttonDown = buttonUp = escape = false;
			pointer = Vector3.zero;
			accelerationValue = new Vector3(0, 0, -1);
		}
	}

	public sealed class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public sealed class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }

		public static void LogException(Exception e)
		{
			Host.exceptions.Add(e);
			Console.Error.WriteLine(e);
		}
	}

	public sealed class Application
	{
		public static string persistentDataPath { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// This only prints a line to standard output, where Unity opens the link.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[device] open " + url); }
	}

	public sealed class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		// One key a line: the key, a tab and the value.
		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				int tab = line.IndexOf('\t');
				if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in values) sb.Append(kv.Key).Append('\t').Append(kv.Value).Append('\n');
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, sb.ToString());
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			string v;
			int n;
			return values.TryGetValue(key, out v) && int.TryParse(v, out n) ? n : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value.ToString(); }

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			string v;
			// A stored value that holds a backslash followed by n comes back as a newline here,
			// where Unity returns strings as they were set.
			return values.TryGetValue(key, out v) ? v.Replace("\\n", "\n") : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value.Replace("\n", "\\n"); }
	}

	public class AsyncOperation : YieldInstruction { }

	public sealed class Resources
	{
		static Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();

		internal static void Reset() { assets.Clear(); }

		// The scene registers its assets: a prefab under its name, or the sprites of a sheet under the sheet's
		// path. A registered GameObject is an asset: it leaves the scene and gets no messages.
		public static void Register(string path, params Object[] items)
		{
			List<Object> list;
			if (!assets.TryGetValue(path, out list)) assets[path] = list = new List<Object>();
			foreach (Object o in items)
			{
				list.Add(o);
				GameObject g = o as GameObject;
				if (g == null) continue;
				g.transform.SetParent(null, false);
				foreach (GameObject t in Engine.Tree(g))
				{
					t.isAsset = true;
					Engine.objects.Remove(t);
					foreach (Component c in t.components)
						if (c is MonoBehaviour) Engine.behaviours.Remove((MonoBehaviour)c);
				}
			}
		}

		public static Object Load(string path)
		{
			List<Object> list;
			return assets.TryGetValue(path, out list) ? list[0] : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			List<Object> list;
			if (!assets.TryGetValue(path, out list)) return new T[0];
			return list.FindAll(o => o is T).ConvertAll(o => (T)o).ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
