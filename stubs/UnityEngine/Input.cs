// Stand-in for the Unity engine: Input (keys, buttons, axes and mouse as a host sets them) and KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
		Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		BackQuote = 96,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		LeftShift = 304,
		LeftControl = 306,
		LeftAlt = 308
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly State<string> buttons = new State<string>();
		static readonly State<KeyCode> keys = new State<KeyCode>();
		static readonly State<int> mouse = new State<int>();

		public static string inputString { get; set; } = "";
		public static Vector3 mousePosition { get; set; }

		/// <summary>
		/// An axis that was never set gives 0 here, while Unity throws an ArgumentException for an
		/// axis the Input Manager does not define. The value returned is exactly what SetAxis
		/// stored, with no smoothing.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		/// <summary>
		/// Button names that were never set give false here, while Unity throws for names it does
		/// not define.
		/// </summary>
		public static bool GetButton(string buttonName) { return buttons.held.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return buttons.down.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return buttons.up.Contains(buttonName); }
		public static bool GetKey(KeyCode key) { return keys.held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.down.Contains(key); }
		public static bool GetMouseButton(int button) { return mouse.held.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return mouse.down.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return mouse.up.Contains(button); }

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetButton(string buttonName, bool down) { buttons.Set(buttonName, down); }
		public static void SetKey(KeyCode key, bool down) { keys.Set(key, down); }
		public static void SetMouseButton(int button, bool down) { mouse.Set(button, down); }

		internal static void EndFrame()
		{
			buttons.EndFrame();
			keys.EndFrame();
			mouse.EndFrame();
			inputString = "";
		}

		internal static void Reset()
		{
			axes.Clear();
			buttons.Reset();
			keys.Reset();
			mouse.Reset();
			inputString = "";
			mousePosition = Vector3.zero;
		}

		class State<T>
		{
			public readonly HashSet<T> held = new HashSet<T>(), down = new HashSet<T>(), up = new HashSet<T>();

			public void Set(T id, bool pressed)
			{
				if (pressed && held.Add(id))
					down.Add(id);
				else if (!pressed && held.Remove(id))
					up.Add(id);
			}

			public void EndFrame()
			{
				down.Clear();
				up.Clear();
			}

			public void Reset()
			{
				held.Clear();
				EndFrame();
			}
		}
	}
}
