// Stand-in for Unity's GUI, GUIStyle, TextAsset, AudioSource, WaitForSeconds and the HideInInspector
// and ExecuteInEditMode attributes. Nothing is drawn: GUI.Label prints its text when it differs from
// the last text printed.
using System;

namespace UnityEngine
{
	public static class GUI
	{
		internal static string strLastLabel;

		public static void Box(Rect position, string text)
		{
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (text != strLastLabel)
			{
				strLastLabel = text;
				EngineHost.Print(text);
			}
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public class AudioSource : Component
	{
	}

	public class WaitForSeconds
	{
		internal readonly float fSeconds;

		public WaitForSeconds(float seconds)
		{
			fSeconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}
