// Stand-ins for Unity's immediate-mode GUI (GUI.Label and GUI.TextArea record what was drawn this frame for
// the screen), the web request WWW (no network here: it completes at once with empty text and an error),
// the Android Java bridge and Handheld (each prints what was asked), and the attributes scripts carry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUI
	{
		internal static List<KeyValuePair<MonoBehaviour, string>> labels = new List<KeyValuePair<MonoBehaviour, string>>();
		internal static MonoBehaviour drawing;

		public static GUISkin skin = new GUISkin();

		public static void Label(Rect position, string text)
		{
			labels.Add(new KeyValuePair<MonoBehaviour, string>(drawing, text));
		}

		public static string TextArea(Rect position, string text, GUIStyle style)
		{
			Label(position, text);
			return text;
		}
	}

	public sealed class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle();
		public GUIStyle textArea = new GUIStyle();
	}

	public sealed class GUIStyle
	{
		public int fontSize = 14;

		// A plain measure: six tenths of the font size a character, one font size a line.
		public Vector2 CalcSize(GUIContent content)
		{
			return new Vector2(content.text.Length * fontSize * 0.6f, fontSize);
		}
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text) { this.text = text; }
	}

	public sealed class WWW : YieldInstruction
	{
		public WWW(string url)
		{
			Console.WriteLine("[device] download " + url + ": no network");
		}

		public string text { get { return ""; } }
	}

	public class AndroidJavaObject
	{
		readonly string name;

		internal AndroidJavaObject(string name) { this.name = name; }

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			return (FieldType)(object)new AndroidJavaObject(name + "." + fieldName);
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Console.WriteLine("[device] " + name + "." + methodName + "(" + string.Join(", ", args) + ")");
			return default(ReturnType);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public sealed class Handheld
	{
		public static void StopActivityIndicator() { Console.WriteLine("[device] activity indicator stopped"); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILeaderboard { }

	public interface IUserProfile { }
}

// Namespaces the scripts only name in using lines; C# needs a type in each for the line to compile.
namespace UnityEngine.EventSystems
{
	static class NamespaceMarker { }
}

namespace UnityEngine.Assertions.Must
{
	static class NamespaceMarker { }
}
