// Stand-in for the Unity engine: immediate-mode GUI (GUI, GUILayout, styles, skin, content) that records what is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class GUI
	{
		static List<string> current = new List<string>();
		static List<string> pendingClicks = new List<string>(), clicks = new List<string>();
		static List<KeyValuePair<string, float>> pendingSlides = new List<KeyValuePair<string, float>>(), slides = new List<KeyValuePair<string, float>>();

		public static Color color { get; set; } = Color.white;
		public static GUISkin skin { get; set; } = new GUISkin();
		public static IReadOnlyList<string> drawn { get; private set; } = new List<string>();

		public static void Click(string name) { pendingClicks.Add(name); }
		public static void Slide(string name, float value) { pendingSlides.Add(new KeyValuePair<string, float>(name, value)); }

		public static void DrawTexture(Rect position, Texture image) { Record("texture", null, null, image, true); }
		public static void Label(Rect position, Texture image) { Record("label", null, null, image, true); }

		internal static void BeginFrame()
		{
			current = new List<string>();
			clicks = pendingClicks;
			slides = pendingSlides;
			pendingClicks = new List<string>();
			pendingSlides = new List<KeyValuePair<string, float>>();
		}

		internal static void EndFrame()
		{
			drawn = current;
			current = new List<string>();
			clicks.Clear();
			slides.Clear();
		}

		internal static void Reset()
		{
			current = new List<string>();
			drawn = new List<string>();
			pendingClicks = new List<string>();
			clicks = new List<string>();
			pendingSlides = new List<KeyValuePair<string, float>>();
			slides = new List<KeyValuePair<string, float>>();
			color = Color.white;
			skin = new GUISkin();
		}

		// One line: kind, the style's name when it has one, the text in quotes, the texture's name.
		internal static void Record(string kind, GUIStyle style, string text, Texture image, bool hasImage)
		{
			string line = kind;
			if (style != null && !string.IsNullOrEmpty(style.name))
				line += " " + style.name;
			if (text != null)
				line += " \"" + text + "\"";
			if (hasImage)
				line += " " + (image == null ? "null" : image.name);
			current.Add(line);
		}

		/// <summary>
		/// This returns true only when the host called Click with this button's text or style name
		/// before the frame, and the rectangle plays no part. Unity returns true when the mouse is
		/// released over the button's rectangle.
		/// </summary>
		internal static bool Button(GUIStyle style, string text)
		{
			Record("button", style, text ?? "", null, false);
			for (int i = 0; i < clicks.Count; i++)
			{
				string name = clicks[i];
				if ((style != null && !string.IsNullOrEmpty(style.name) && style.name == name) || text == name)
				{
					clicks.RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The value changes only through a Slide from the host that names this style, clamped to
		/// the range. In Unity it changes as the user drags the thumb.
		/// </summary>
		internal static float HorizontalSlider(float value, float leftValue, float rightValue, GUIStyle slider)
		{
			string name = slider == null ? null : slider.name;
			for (int i = 0; i < slides.Count; i++)
			{
				if (!string.IsNullOrEmpty(name) && slides[i].Key == name)
				{
					value = Mathf.Clamp(slides[i].Value, Math.Min(leftValue, rightValue), Math.Max(leftValue, rightValue));
					slides.RemoveAt(i);
					break;
				}
			}
			string line = "slider";
			if (!string.IsNullOrEmpty(name))
				line += " " + name;
			current.Add(line + " " + value.ToString(CultureInfo.InvariantCulture));
			return value;
		}
	}

	public static class GUILayout
	{
		/// <summary>
		/// These layout calls and their options do nothing here, so no position or size is
		/// computed, while Unity arranges the controls inside such groups.
		/// </summary>
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }

		public static void Label(Texture image, params GUILayoutOption[] options) { GUI.Record("label", null, null, image, true); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Record("label", style, text ?? "", null, false); }

		public static void Label(GUIContent content, params GUILayoutOption[] options)
		{
			GUI.Record("label", null, content == null ? "" : content.text ?? "", content == null ? null : content.image, content != null && content.image != null);
		}

		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(null, text); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Button(style, text); }

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			return GUI.HorizontalSlider(value, leftValue, rightValue, GUI.skin.horizontalSlider);
		}

		public static string TextField(string text, int maxLength, params GUILayoutOption[] options)
		{
			text = text ?? "";
			if (maxLength >= 0 && text.Length > maxLength)
				text = text.Substring(0, maxLength);
			GUI.Record("textfield", null, text, null, false);
			return text;
		}
	}

	public sealed class GUILayoutOption
	{
		internal GUILayoutOption()
		{
		}
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background { get; set; }
	}

	[Serializable]
	public class GUIStyle
	{
		public string name { get; set; } = "";
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public float fixedWidth { get; set; }
		public float fixedHeight { get; set; }

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			name = other.name;
			normal = new GUIStyleState { background = other.normal.background };
			fixedWidth = other.fixedWidth;
			fixedHeight = other.fixedHeight;
		}
	}

	public sealed class GUISkin
	{
		public GUIStyle horizontalSlider { get; set; } = new GUIStyle { name = "horizontalslider" };
		public GUIStyle horizontalSliderThumb { get; set; } = new GUIStyle { name = "horizontalsliderthumb" };
	}

	[Serializable]
	public class GUIContent
	{
		public string text { get; set; } = "";
		public Texture image { get; set; }

		public GUIContent()
		{
		}

		public GUIContent(string text)
		{
			this.text = text;
		}

		public GUIContent(Texture image)
		{
			this.image = image;
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}
}
