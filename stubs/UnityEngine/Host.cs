// Not part of the Unity engine: the stand-in's entry point for a host program or a test. It registers
// scenes, loads them, runs frames and feeds clicks and keys to the game the way a player would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		static readonly Queue<Action> s_InputSteps = new Queue<Action>();

		/// <summary>Adds a scene; its index is the order of registration.</summary>
		public static void RegisterScene(string name, Action build) { Engine.RegisterScene(name, build); }

		public static void ClearScenes() { Engine.ClearScenes(); }

		/// <summary>Destroys every object, clears queued input and sets time back to 0.</summary>
		public static void Reset()
		{
			Engine.Reset();
			s_InputSteps.Clear();
			Input.ResetInputAxes();
			Input.mousePosition = Vector3.zero;
			QuitRequested = false;
			GUIHost.Reset();
		}

		/// <summary>Loads the scene now.</summary>
		public static void LoadLevel(string name) { Engine.LoadScene(Engine.SceneIndex(name), name); }

		public static void LoadLevel(int index) { Engine.LoadScene(index, null); }

		/// <summary>Runs n frames; each takes the next queued input step.</summary>
		public static void Frame(int n = 1)
		{
			for (int i = 0; i < n; i++)
			{
				Input.ClearFrame();
				if (s_InputSteps.Count > 0)
					s_InputSteps.Dequeue()();
				Engine.RunFrame();
			}
		}

		/// <summary>Clicks the centre of the last screen's control with that text; false if there is none.</summary>
		public static bool Click(string text, int button = 0)
		{
			GUIControl found = null;
			foreach (var c in Controls)
				if (c.Text == text && (found == null || (IsPassive(found) && !IsPassive(c))))
					found = c;
			if (found == null)
				return false;
			ClickAt(found.Rect.center.x, found.Rect.center.y, button);
			return true;
		}

		static bool IsPassive(GUIControl c) { return c.Kind == "Label" || c.Kind == "Box" || c.Kind == "Window"; }

		/// <summary>The pointer over that GUI point for the next frame, the button down in the frame after it, up in the third.</summary>
		public static void ClickAt(float x, float y, int button = 0)
		{
			s_InputSteps.Enqueue(() => MoveMouse(x, y));
			s_InputSteps.Enqueue(() =>
			{
				MoveMouse(x, y);
				Input.s_MouseHeld[button] = true;
				Input.s_MouseDown[button] = true;
				GUIHost.Enqueue(new Event { type = EventType.MouseDown, mousePosition = new Vector2(x, y), button = button });
			});
			s_InputSteps.Enqueue(() =>
			{
				MoveMouse(x, y);
				Input.s_MouseHeld[button] = false;
				Input.s_MouseUp[button] = true;
				GUIHost.Enqueue(new Event { type = EventType.MouseUp, mousePosition = new Vector2(x, y), button = button });
			});
		}

		// A mouse's screen position is in whole pixels.
		static void MoveMouse(float x, float y) { Input.mousePosition = new Vector3(Mathf.Round(x), Screen.height - Mathf.Round(y), 0f); }

		/// <summary>One frame of KeyDown events carrying the characters.</summary>
		public static void TypeText(string text)
		{
			s_InputSteps.Enqueue(() =>
			{
				foreach (char c in text)
					GUIHost.Enqueue(new Event { type = EventType.KeyDown, character = c });
			});
		}

		/// <summary>The key (with the modifier keys held) goes down in the next frame and up in the frame after.</summary>
		public static void PressKey(KeyCode key, EventModifiers modifiers = EventModifiers.None)
		{
			var keys = new List<KeyCode> { key };
			if ((modifiers & EventModifiers.Control) != 0)
				keys.Add(KeyCode.LeftControl);
			if ((modifiers & EventModifiers.Shift) != 0)
				keys.Add(KeyCode.LeftShift);
			if ((modifiers & EventModifiers.Alt) != 0)
				keys.Add(KeyCode.LeftAlt);
			s_InputSteps.Enqueue(() =>
			{
				Input.s_Held.UnionWith(keys);
				Input.s_Down.Add(key);
				GUIHost.Enqueue(new Event { type = EventType.KeyDown, keyCode = key, modifiers = modifiers });
			});
			s_InputSteps.Enqueue(() =>
			{
				Input.s_Held.ExceptWith(keys);
				GUIHost.Enqueue(new Event { type = EventType.KeyUp, keyCode = key, modifiers = modifiers });
			});
		}

		/// <summary>The controls drawn in the last frame's Repaint pass.</summary>
		public static List<GUIControl> Controls { get { return GUIHost.Controls; } }

		/// <summary>One line a control: Kind "Text" (x, y, w, h).</summary>
		public static string DescribeScreen()
		{
			var sb = new StringBuilder();
			foreach (var c in Controls)
			{
				string text = (c.Text ?? string.Empty).Replace("\r", "\\r").Replace("\n", "\\n");
				sb.AppendFormat(CultureInfo.InvariantCulture, "{0} \"{1}\" ({2}, {3}, {4}, {5})", c.Kind, text,
					c.Rect.x, c.Rect.y, c.Rect.width, c.Rect.height).Append('\n');
			}
			return sb.ToString();
		}

		/// <summary>Application.Quit was called.</summary>
		public static bool QuitRequested { get; internal set; }

		public static string LoadedScene { get { return Engine.LoadedName; } }
	}
}
