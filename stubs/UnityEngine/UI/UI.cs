// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): Text, Image, Button with its
// onClick (the persistent listeners that the scene adds and SetPersistentListenerState switches), Graphic,
// Selectable and SpriteState. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public enum UnityEventCallState { Off, EditorAndRuntime, RuntimeOnly }

	public abstract class UnityEventBase
	{
		List<UnityAction> persistent = new List<UnityAction>();
		List<UnityEventCallState> states = new List<UnityEventCallState>();

		// What the scene sets in the inspector; the stand-in's scene adds them in code.
		public void AddPersistentListener(UnityAction call)
		{
			persistent.Add(call);
			states.Add(UnityEventCallState.RuntimeOnly);
		}

		public void SetPersistentListenerState(int index, UnityEventCallState state) { states[index] = state; }

		public void Invoke()
		{
			for (int i = 0; i < persistent.Count; i++)
				if (states[i] != UnityEventCallState.Off) Call(persistent[i]);
		}

		static void Call(UnityAction a)
		{
			try
			{
				a();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}

	public class UnityEvent : UnityEventBase { }
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public Material material;

		public void SetNativeSize() { }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
		public TextAnchor alignment;
	}

	public struct SpriteState
	{
		public Sprite pressedSprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public SpriteState spriteState;

		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
