// The host's side of the stand-in engine, for the example and the tests (Unity's player does this on a
// device): load a scene built by code, run frames, feed the player's input, send the app to the background
// and back, and read the screen.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<Exception> exceptions = new List<Exception>();

		// Exceptions that scripts threw since the scene loaded; Unity logs them and goes on.
		public static List<Exception> Exceptions { get { return exceptions; } }

		public static void LoadScene(string sceneName, Action build, string dataPath, int width, int height, int seed)
		{
			Engine.Reset();
			exceptions.Clear();
			Random.Seed(seed);
			Screen.width = width;
			Screen.height = height;
			Application.persistentDataPath = dataPath;
			Application.loadedLevelName = sceneName;
			PlayerPrefs.Load();
			Engine.loading = true;
			try
			{
				build();
			}
			finally
			{
				Engine.FinishLoading();
			}
		}

		public static void Frame() { Engine.Frame(); }

		public static void Wait(float seconds)
		{
			int frames = (int)Math.Round(seconds / Engine.FrameTime);
			for (int i = 0; i < frames; i++) Engine.Frame();
		}

		// A finger goes down at the first point for one frame and comes up at the second the next frame.
		public static void Swipe(float x1, float y1, float x2, float y2)
		{
			ScrollRect.Drag(new Vector3(x1, y1, 0), new Vector3(x2, y2, 0));
			Input.pointer = new Vector3(x1, y1, 0);
			Input.buttonDown = true;
			Engine.Frame();
			Input.buttonDown = false;
			Input.pointer = new Vector3(x2, y2, 0);
			Input.buttonUp = true;
			Engine.Frame();
			Input.buttonUp = false;
		}

		public static void Touch(float x, float y) { Swipe(x, y, x, y); }

		public static void Shake()
		{
			Input.accelerationValue = new Vector3(3f, 3f, -1f);
			Engine.Frame();
			Input.accelerationValue = new Vector3(0, 0, -1f);
		}

		public static void Back()
		{
			Input.escape = true;
			Engine.Frame();
			Input.escape = false;
		}

		// Unity saves PlayerPrefs when the app goes to the background or quits.
		public static void Pause(bool paused)
		{
			Engine.SendToAll("OnApplicationPause", paused);
			if (paused) PlayerPrefs.Save();
		}

		public static void Quit() { PlayerPrefs.Save(); }

		// Clicks the Button on the first active object of that name, then runs a frame; false if there is none.
		public static bool Tap(string objectName)
		{
			foreach (GameObject g in Engine.SceneOrder())
			{
				if (g.name != objectName || !g.activeInHierarchy) continue;
				Button b = g.GetComponent<Button>();
				if (b == null || !b.enabled) continue;
				if (b.interactable) b.onClick.Invoke();
				Engine.Frame();
				return true;
			}
			return false;
		}

		// Every active Text and TextMesh, and the GUI labels of the last frame, as "path: text".
		public static List<string> ReadScreen()
		{
			List<string> lines = new List<string>();
			foreach (GameObject g in Engine.SceneOrder())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components)
				{
					string text = null;
					if (c is Text && ((Text)c).enabled) text = ((Text)c).text;
					else if (c is TextMesh) text = ((TextMesh)c).text;
					if (!string.IsNullOrEmpty(text)) lines.Add(PathOf(g) + ": " + text);
				}
				foreach (KeyValuePair<MonoBehaviour, string> label in GUI.labels)
					if (label.Key.gameObject == g) lines.Add(PathOf(g) + ": " + label.Value);
			}
			return lines;
		}

		static string PathOf(GameObject g)
		{
			Transform p = g.transform.parentTransform;
			return p == null ? g.name : PathOf(p.gameObject) + "/" + g.name;
		}
	}
}
