// Stand-ins for Unity's renderers, materials, sprites, textures, text meshes, fonts and cameras: they keep
// what is set and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		bool enabledValue = true;
		Material materialValue;

		public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
		public bool receiveShadows;

		// Each renderer has its own material instance, as Renderer.material gives in Unity.
		public Material material
		{
			get { return materialValue ?? (materialValue = new Material()); }
			set { materialValue = value; }
		}
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class TrailRenderer : Renderer { }

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public Color GetColor(string name)
		{
			Color c;
			return colors.TryGetValue(name, out c) ? c : Color.white;
		}

		public void SetColor(string name, Color value) { colors[name] = value; }

		public void SetFloat(string name, float value) { floats[name] = value; }
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture.name, texture = texture };
		}
	}

	public enum TextureFormat { ARGB32 }

	public class Texture2D : Object
	{
		public int width;
		public int height;
		internal byte[] data;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

		// Keeps the bytes; no image is decoded here.
		public bool LoadImage(byte[] bytes)
		{
			data = bytes;
			return bytes != null && bytes.Length > 0;
		}

		// The screen holds no pixels here: the texture keeps its size.
		public void ReadPixels(Rect source, int destX, int destY) { }

		public void Apply() { }
	}

	public class TextAsset : Object
	{
		public byte[] bytes;
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	public class Font : Object { }

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
	}

	public enum TextAnchor { UpperLeft, MiddleCenter }
}
