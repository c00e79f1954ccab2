// Stand-in for the engine's Input and KeyCode (not Unity itself): the host's click and key steps set
// the state for one frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Plus = 43,
		Minus = 45,
		A = 97,
		B = 98,
		C = 99,
		D = 100,
		E = 101,
		F = 102,
		H = 104,
		I = 105,
		L = 108,
		M = 109,
		N = 110,
		O = 111,
		Q = 113,
		R = 114,
		S = 115,
		V = 118,
		W = 119,
		X = 120,
		Y = 121,
		Z = 122,
		Delete = 127,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		F1 = 282,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		RightAlt = 307,
		LeftAlt = 308,
	}

	public static class Input
	{
		static readonly Dictionary<string, KeyCode> s_Names = new Dictionary<string, KeyCode>
		{
			{ "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow },
			{ "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow }, { "tab", KeyCode.Tab },
			{ "left shift", KeyCode.LeftShift }, { "right shift", KeyCode.RightShift },
			{ "left ctrl", KeyCode.LeftControl }, { "right ctrl", KeyCode.RightControl },
		};

		internal static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		internal static readonly bool[] s_MouseHeld = new bool[3];
		internal static readonly bool[] s_MouseDown = new bool[3];
		internal static readonly bool[] s_MouseUp = new bool[3];

		/// <summary>Screen coordinates, y up from the bottom.</summary>
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton(int button) { return s_MouseHeld[button]; }
		public static bool GetMouseButtonDown(int button) { return s_MouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return s_MouseUp[button]; }

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Key(name)); }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }

		static KeyCode Key(string name)
		{
			KeyCode key;
			if (!s_Names.TryGetValue(name, out key))
				throw new ArgumentException("Input Key named: " + name + " is unknown");
			return key;
		}

		/// <summary>"Horizontal" and "Vertical" read -1, 0 or 1 from the arrow keys and A/D, S/W; other axes read 0.</summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal")
				return Pair(KeyCode.RightArrow, KeyCode.D) - Pair(KeyCode.LeftArrow, KeyCode.A);
			if (axisName == "Vertical")
				return Pair(KeyCode.UpArrow, KeyCode.W) - Pair(KeyCode.DownArrow, KeyCode.S);
			return 0f;
		}

		static float Pair(KeyCode a, KeyCode b) { return GetKey(a) || GetKey(b) ? 1f : 0f; }

		/// <summary>Clears the keys and buttons for the rest of the frame.</summary>
		public static void ResetInputAxes()
		{
			s_Held.Clear();
			ClearFrame();
			Array.Clear(s_MouseHeld, 0, 3);
		}

		/// <summary>Forgets the presses and releases of the previous frame.</summary>
		internal static void ClearFrame()
		{
			s_Down.Clear();
			Array.Clear(s_MouseDown, 0, 3);
			Array.Clear(s_MouseUp, 0, 3);
		}
	}
}
