using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's one scene, built in code: every object with its tag, name, children and scripts, the
/// references between them, the tuning values, the prefabs Resources.Load hands out and blank
/// placeholder sprites, clips and fonts. Unity would load this from the scene file; here the host
/// calls Build while loading, so every Awake runs after it, before any Start.
/// </summary>
public static partial class MainScene
{
	public const string Name = "Main";

	/// Objects in creation order, inactive ones too, for the links between the parts of the scene.
	static List<GameObject> created = new List<GameObject>();
	static Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
	static Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	/// The roots of the singletons (first, so their Awake runs before any other) and of the UI.
	static Transform managers, canvas;

	public static void Build()
	{
		created.Clear();
		sprites.Clear();
		clips.Clear();
		managers = Obj("Managers").transform;
		canvas = Ui("Canvas", null).transform;
		BuildSystems();
		BuildField();
		BuildGUI();
		BuildStore();
		LinkField();
		LinkGUI();
		LinkStore();
		LinkSystems();
	}

	/// A plain object under parent (or at the root), with its tag.
	static GameObject Obj(string name, Transform parent = null, string tag = null)
	{
		GameObject g = new GameObject(name);
		Place(g, parent, tag);
		return g;
	}

	/// An object of the UI, at x, y given as fractions of the screen.
	static GameObject Ui(string name, Transform parent, float x = 0.5f, float y = 0.5f)
	{
		GameObject g = new GameObject(name, typeof(RectTransform));
		Place(g, parent, null);
		g.transform.position = new Vector3(Screen.width * x, Screen.height * y, 0);
		return g;
	}

	static void Place(GameObject g, Transform parent, string tag)
	{
		if (parent != null) g.transform.SetParent(parent, false);
		if (tag != null) g.tag = tag;
		created.Add(g);
	}

	static Text Label(Transform parent, string name, string text = "", float x = 0.5f, float y = 0.5f)
	{
		Text t = Ui(name, parent, x, y).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Image Picture(Transform parent, string name, string sprite = null, float x = 0.5f, float y = 0.5f)
	{
		Image i = Ui(name, parent, x, y).AddComponent<Image>();
		if (sprite != null) i.sprite = Blank(sprite);
		return i;
	}

	/// A button whose onClick calls call, as the scene's inspector entry would.
	static Button Click(Transform parent, string name, UnityAction call, float x = 0.5f, float y = 0.5f)
	{
		GameObject g = Ui(name, parent, x, y);
		g.AddComponent<Image>().sprite = Blank(name);
		Button b = g.AddComponent<Button>();
		if (call != null) b.onClick.AddPersistentListener(call);
		return b;
	}

	/// A blank placeholder sprite of that name; one sprite a name.
	static Sprite Blank(string name)
	{
		Sprite s;
		if (!sprites.TryGetValue(name, out s)) sprites[name] = s = new Sprite { name = name };
		return s;
	}

	/// A blank placeholder clip of that name.
	static AudioClip Clip(string name)
	{
		AudioClip c;
		if (!clips.TryGetValue(name, out c)) clips[name] = c = new AudioClip { name = name };
		return c;
	}

	/// A prefab: built like any object, then handed to Resources under its path, out of the scene.
	static GameObject Prefab(string path, GameObject g)
	{
		Resources.Register(path, g);
		created.Remove(g);
		return g;
	}

	/// The first object made with that name, for links between the parts of the scene.
	static GameObject Named(string name)
	{
		GameObject g = created.Find(o => o.name == name);
		if (g == null) Debug.LogError("The scene has no object named " + name);
		return g;
	}

	/// The first script of that type in the scene, inactive objects too.
	static T Comp<T>() where T : Component
	{
		foreach (GameObject g in created)
		{
			T c = g.GetComponent<T>();
			if (c != null) return c;
		}
		Debug.LogError("The scene has no " + typeof(T).Name);
		return null;
	}
}
