// Stand-in for the engine's immediate-mode GUI (not Unity itself): GUI, GUIUtility, Event and the
// GUIText/GUITexture components. GUIHost runs the OnGUI passes of a frame (Layout, then each queued
// input event after its own Layout pass, then Repaint; an input event reaches a script's windows before
// its OnGUI) and records the controls drawn in Repaint, in screen GUI coordinates, so a host can read
// and click the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public enum EventType
	{
		MouseDown = 0,
		MouseUp = 1,
		MouseMove = 2,
		MouseDrag = 3,
		KeyDown = 4,
		KeyUp = 5,
		ScrollWheel = 6,
		Repaint = 7,
		Layout = 8,
		Used = 12
	}

	[Flags]
	public enum EventModifiers
	{
		None = 0,
		Shift = 1,
		Control = 2,
		Alt = 4
	}

	public enum FocusType
	{
		Keyboard = 1,
		Passive = 2
	}

	public class Event
	{
		public static Event current { get; set; }

		public EventType type { get; set; }
		public Vector2 mousePosition { get; set; }
		public int button { get; set; }
		public KeyCode keyCode { get; set; }
		public char character { get; set; }
		public EventModifiers modifiers { get; set; }

		/// <summary>Marks the event as handled; later controls see EventType.Used.</summary>
		public void Use()
		{
			if (type != EventType.Repaint && type != EventType.Layout)
				type = EventType.Used;
		}
	}

	/// <summary>What a mouse event did to the control that tracks it (not an engine type).</summary>
	internal enum MouseStep { None, Press, Release }

	/// <summary>A control drawn in the last Repaint pass (not an engine type).</summary>
	public class GUIControl
	{
		public string Kind;
		public Rect Rect;
		public string Text;
	}

	public static class GUIUtility
	{
		/// <summary>The control that holds the mouse (0: none).</summary>
		public static int hotControl { get; set; }

		/// <summary>The control that takes typed keys (0: none).</summary>
		public static int keyboardControl { get; set; }

		/// <summary>Ids follow drawing order within each OnGUI, so a control keeps its id from pass to pass.</summary>
		public static int GetControlID(FocusType focus) { return ++GUIHost.s_NextId; }

		public static Vector2 GUIToScreenPoint(Vector2 guiPoint) { return GUIHost.GUIToScreen(guiPoint); }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin s_Skin;
		static GUISkin s_DefaultSkin;
		static Matrix4x4 s_Matrix;
		static string s_Tooltip;

		static GUI() { ResetState(); }

		/// <summary>The skin in use; null sets the default skin back.</summary>
		public static GUISkin skin
		{
			get
			{
				if (s_Skin != null)
					return s_Skin;
				if ((object)s_DefaultSkin == null)
					s_DefaultSkin = new GUISkin();
				return s_DefaultSkin;
			}
			set { s_Skin = value; }
		}

		public static Color color { get; set; }
		public static Color backgroundColor { get; set; }
		public static Color contentColor { get; set; }
		public static bool enabled { get; set; }
		public static bool changed { get; set; }
		public static int depth { get; set; }

		/// <summary>The tooltip of the control under the mouse drawn so far in this OnGUI.</summary>
		public static string tooltip { get { return s_Tooltip; } set { s_Tooltip = value ?? string.Empty; } }

		public static Matrix4x4 matrix
		{
			get { return s_Matrix; }
			set
			{
				s_Matrix = value;
				GUIHost.MatrixChanged();
			}
		}

		/// <summary>What the engine sets at the start of every OnGUI.</summary>
		internal static void ResetState()
		{
			s_Skin = null;
			color = Color.white;
			backgroundColor = Color.white;
			contentColor = Color.white;
			enabled = true;
			changed = false;
			s_Tooltip = string.Empty;
			s_Matrix = Matrix4x4.identity;
		}

		internal static void ResetAll()
		{
			s_DefaultSkin = null;
			ResetState();
		}

		static void Tooltip(Rect position, GUIContent content)
		{
			if (content.tooltip.Length > 0 && GUIHost.Hit(position))
				s_Tooltip = content.tooltip;
		}

		// ---- labels, boxes, textures ----

		public static void Label(Rect position, string text) { Label(position, GUIContent.Temp(text), skin.label); }
		public static void Label(Rect position, Texture image) { Label(position, GUIContent.Temp(image), skin.label); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, GUIContent.Temp(text), style); }
		public static void Label(Rect position, Texture image, GUIStyle style) { Label(position, GUIContent.Temp(image), style); }

		/// <summary>Records a "Label"; one with neither text nor image shows nothing and is left out.</summary>
		public static void Label(Rect position, GUIContent content, GUIStyle style)
		{
			Tooltip(position, content);
			if (content.text.Length > 0 || content.image != null)
				GUIHost.Record("Label", position, content.text);
		}

		public static void Box(Rect position, string text) { Box(position, GUIContent.Temp(text), skin.box); }
		public static void Box(Rect position, string text, GUIStyle style) { Box(position, GUIContent.Temp(text), style); }

		public static void Box(Rect position, GUIContent content, GUIStyle style)
		{
			GUIUtility.GetControlID(FocusType.Passive);
			Tooltip(position, content);
			GUIHost.Record("Box", position, content.text);
		}

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill, true, 0f); }

		/// <summary>Records a "Texture" control; a missing texture draws nothing.</summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			if (image != null)
				GUIHost.Record("Texture", position, string.Empty);
		}

		// ---- buttons and toggles ----

		public static bool Button(Rect position, string text) { return Button(position, GUIContent.Temp(text), skin.button); }
		public static bool Button(Rect position, Texture image) { return Button(position, GUIContent.Temp(image), skin.button); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, GUIContent.Temp(text), style); }

		/// <summary>True on the mouse up over the button after a mouse down on it.</summary>
		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			return DoButton(GUIUtility.GetControlID(FocusType.Passive), position, content, false, "Button");
		}

		public static bool RepeatButton(Rect position, string text, GUIStyle style) { return RepeatButton(position, GUIContent.Temp(text), style); }

		/// <summary>True in every Repaint while the button is held with the mouse over it, and on the release.</summary>
		public static bool RepeatButton(Rect position, GUIContent content, GUIStyle style)
		{
			return DoButton(GUIUtility.GetControlID(FocusType.Passive), position, content, true, "RepeatButton");
		}

		static bool DoButton(int id, Rect position, GUIContent content, bool repeat, string kind)
		{
			Tooltip(position, content);
			bool over = GUIHost.Hit(position);
			if (GUIHost.TrackMouse(id, enabled && over) == MouseStep.Release)
				return over;
			if (Event.current.type != EventType.Repaint)
				return false;
			GUIHost.Record(kind, position, content.text);
			return repeat && GUIUtility.hotControl == id && over;
		}

		public static bool Toggle(Rect position, bool value, string text) { return Toggle(position, value, GUIContent.Temp(text), skin.toggle); }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Toggle(position, value, GUIContent.Temp(text), style); }

		/// <summary>Flips the value on a click, as a button clicks.</summary>
		public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style)
		{
			if (DoButton(GUIUtility.GetControlID(FocusType.Passive), position, content, false, "Toggle"))
			{
				value = !value;
				changed = true;
			}
			return value;
		}

		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) { return SelectionGrid(position, selected, Contents(texts), xCount, skin.button); }

		/// <summary>
		/// Cells xCount to a row; a click on a cell selects it. Repaint records one "Button" a cell, then the
		/// grid with the selected cell's text.
		/// </summary>
		public static int SelectionGrid(Rect position, int selected, GUIContent[] contents, int xCount, GUIStyle style)
		{
			int id = GUIUtility.GetControlID(FocusType.Passive);
			int count = contents.Length;
			if (count == 0)
				return selected;
			if (xCount <= 0)
				xCount = count;
			int rows = (count + xCount - 1) / xCount;
			float hSpace = Math.Max(style.margin.left, style.margin.right);
			float vSpace = Math.Max(style.margin.top, style.margin.bottom);
			float w = (position.width - hSpace * (xCount - 1)) / xCount;
			float h = (position.height - vSpace * (rows - 1)) / rows;
			var cells = new Rect[count];
			for (int i = 0; i < count; i++)
				cells[i] = new Rect(position.x + (i % xCount) * (w + hSpace), position.y + (i / xCount) * (h + vSpace), w, h);

			int cell = CellAt(cells);
			if (GUIHost.TrackMouse(id, enabled && cell >= 0) == MouseStep.Release && cell >= 0 && cell != selected)
			{
				selected = cell;
				changed = true;
			}
			if (Event.current.type == EventType.Repaint)
			{
				for (int i = 0; i < count; i++)
					GUIHost.Record("Button", cells[i], contents[i].text);
				GUIHost.Record("SelectionGrid", position, selected >= 0 && selected < count ? contents[selected].text : string.Empty);
			}
			return selected;
		}

		static int CellAt(Rect[] cells)
		{
			for (int i = 0; i < cells.Length; i++)
				if (GUIHost.Hit(cells[i]))
					return i;
			return -1;
		}

		internal static GUIContent[] Contents(string[] texts)
		{
			var contents = new GUIContent[texts.Length];
			for (int i = 0; i < texts.Length; i++)
				contents[i] = new GUIContent(texts[i]);
			return contents;
		}

		// ---- text fields ----

		public static string TextField(Rect position, string text) { return DoTextField(position, text, false, '\0', "TextField"); }
		public static string TextField(Rect position, string text, GUIStyle style) { return DoTextField(position, text, false, '\0', "TextField"); }

		public static string PasswordField(Rect position, string password, char maskChar) { return DoTextField(position, password, false, maskChar, "PasswordField"); }

		public static string TextArea(Rect position, string text) { return DoTextField(position, text, true, '\0', "TextArea"); }
		public static string TextArea(Rect position, string text, GUIStyle style) { return DoTextField(position, text, true, '\0', "TextArea"); }

		/// <summary>
		/// A mouse down takes keyboard focus; key downs then type their characters at the end, Backspace
		/// deletes the last one. Return and other keys are left to the scripts.
		/// </summary>
		internal static string DoTextField(Rect position, string text, bool multiline, char maskChar, string kind)
		{
			int id = GUIUtility.GetControlID(FocusType.Keyboard);
			if (text == null)
				text = string.Empty;
			if (GUIHost.TrackMouse(id, enabled && GUIHost.Hit(position)) == MouseStep.Press)
				GUIUtility.keyboardControl = id;
			Event e = Event.current;
			switch (e.type)
			{
				case EventType.KeyDown:
					if (!enabled || GUIUtility.keyboardControl != id)
						break;
					string edited;
					char c = e.character;
					if (e.keyCode == KeyCode.Backspace || c == '\b')
						edited = text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
					else if (c == '\n' || c == '\r')
					{
						if (!multiline)
							break;
						edited = text + "\n";
					}
					else if (c != '\0' && !char.IsControl(c))
						edited = text + c;
					else
						break;
					e.Use();
					if (edited != text)
					{
						text = edited;
						changed = true;
					}
					break;
				case EventType.Repaint:
					GUIHost.Record(kind, position, maskChar != '\0' ? new string(maskChar, text.Length) : text);
					break;
			}
			return text;
		}

		/// <summary>Names the next control for keyboard focus by name, which the game never asks for.</summary>
		public static void SetNextControlName(string name) { }

		// ---- sliders ----

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			return HorizontalSlider(position, value, leftValue, rightValue, skin.horizontalSlider, skin.horizontalSliderThumb);
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			return DoSlider(position, value, leftValue, rightValue, true);
		}

		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb)
		{
			return DoSlider(position, value, topValue, bottomValue, false);
		}

		/// <summary>A mouse down on the slider sets the value under the mouse.</summary>
		static float DoSlider(Rect position, float value, float start, float end, bool horizontal)
		{
			int id = GUIUtility.GetControlID(FocusType.Passive);
			if (GUIHost.TrackMouse(id, enabled && GUIHost.Hit(position)) == MouseStep.Press)
				value = SliderValue(position, start, end, horizontal, value);
			value = Mathf.Clamp(value, Math.Min(start, end), Math.Max(start, end));
			if (Event.current.type == EventType.Repaint)
				GUIHost.Record("Slider", position, value.ToString(CultureInfo.InvariantCulture));
			return value;
		}

		static float SliderValue(Rect position, float start, float end, bool horizontal, float old)
		{
			Vector2 p = Event.current.mousePosition;
			float t = horizontal ? (p.x - position.x) / position.width : (p.y - position.y) / position.height;
			float value = start + (end - start) * Mathf.Clamp01(t);
			if (value != old)
				changed = true;
			return value;
		}

		// ---- groups and scroll views ----

		public static void BeginGroup(Rect position, GUIStyle style) { BeginGroup(position, GUIContent.none, style); }

		/// <summary>Later controls are placed relative to the group and cut to it.</summary>
		public static void BeginGroup(Rect position, GUIContent content, GUIStyle style)
		{
			GUIUtility.GetControlID(FocusType.Passive);
			if (content.text.Length > 0)
				GUIHost.Record("Box", position, content.text);
			GUIHost.PushClip(position, Vector2.zero);
		}

		public static void EndGroup() { GUIHost.PopClip(); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			return BeginScrollView(position, scrollPosition, viewRect, false, false, skin.horizontalScrollbar, skin.verticalScrollbar);
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			return BeginScrollView(position, scrollPosition, viewRect, alwaysShowHorizontal, alwaysShowVertical, skin.horizontalScrollbar, skin.verticalScrollbar);
		}

		/// <summary>
		/// Shows viewRect through position, scrolled by scrollPosition. Scrollbars appear when the view is
		/// larger (or always when asked); a mouse down on a bar scrolls to that point.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical,
			GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar)
		{
			GUIUtility.GetControlID(FocusType.Passive); // the view's own, so later ids stay as they were
			int hBarId = GUIUtility.GetControlID(FocusType.Passive);
			int vBarId = GUIUtility.GetControlID(FocusType.Passive);
			float barWidth = ScrollbarWidth(verticalScrollbar);
			float barHeight = horizontalScrollbar.fixedHeight > 0f ? horizontalScrollbar.fixedHeight : 15f;
			bool needV = alwaysShowVertical || viewRect.height > position.height;
			bool needH = alwaysShowHorizontal || viewRect.width > position.width - (needV ? barWidth : 0f);
			if (needH && !needV)
				needV = viewRect.height > position.height - barHeight;
			var clip = new Rect(position.x, position.y, position.width - (needV ? barWidth : 0f), position.height - (needH ? barHeight : 0f));
			var max = new Vector2(Math.Max(0f, viewRect.width - clip.width), Math.Max(0f, viewRect.height - clip.height));
			if (needV)
				scrollPosition.y = Scrollbar(vBarId, new Rect(clip.xMax, position.y, barWidth, clip.height), scrollPosition.y, max.y, false);
			if (needH)
				scrollPosition.x = Scrollbar(hBarId, new Rect(position.x, clip.yMax, clip.width, barHeight), scrollPosition.x, max.x, true);
			// The Layout pass has no sizes yet (layout scroll views), so it leaves the position alone.
			if (Event.current.type != EventType.Layout)
			{
				scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0f, max.x);
				scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0f, max.y);
			}
			GUIHost.Record("Scroll", position, string.Empty);
			GUIHost.PushClip(clip, new Vector2(-scrollPosition.x - viewRect.x, -scrollPosition.y - viewRect.y));
			return scrollPosition;
		}

		internal static float ScrollbarWidth(GUIStyle verticalScrollbar)
		{
			return verticalScrollbar.fixedWidth > 0f ? verticalScrollbar.fixedWidth : 15f;
		}

		static float Scrollbar(int id, Rect bar, float value, float max, bool horizontal)
		{
			if (GUIHost.TrackMouse(id, enabled && GUIHost.Hit(bar)) == MouseStep.Press)
				value = SliderValue(bar, 0f, max, horizontal, value);
			return value;
		}

		public static void EndScrollView() { GUIHost.PopClip(); }

		// ---- windows ----

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return GUIHost.DoWindow(id, clientRect, func, GUIContent.Temp(text), skin.window, false, null); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return GUIHost.DoWindow(id, clientRect, func, GUIContent.Temp(text), style, false, null); }

		public static void DragWindow() { DragWindow(new Rect(0f, 0f, 10000f, 10000f)); }

		/// <summary>Takes a mouse down in position (window coordinates); the host sends no drags, so the window stays put.</summary>
		public static void DragWindow(Rect position) { GUIHost.DragWindow(position); }

		public static void FocusWindow(int windowID) { GUIHost.ToFront(windowID); }
		public static void BringWindowToFront(int windowID) { GUIHost.ToFront(windowID); }
		public static void BringWindowToBack(int windowID) { GUIHost.ToBack(windowID); }

		/// <summary>Keyboard focus goes back to the main GUI; windows keep their order.</summary>
		public static void UnfocusWindow() { }
	}

	/// <summary>Runs the OnGUI passes for the frame loop and keeps the GUI's state between them.</summary>
	internal static class GUIHost
	{
		class Clip
		{
			public Vector2 Origin;
			public Rect Visible;
			public int Window;
		}

		/// <summary>A GUI.Window call of a script's last pass, with the GUI state it was called in.</summary>
		class WindowCall
		{
			public int Id;
			public Rect Rect;
			public GUI.WindowFunction Func;
			public string Title;
			public GUIStyle Style;
			public bool Layout;
			public GUILayoutOption[] Options;
			public GUISkin Skin;
			public Matrix4x4 Matrix;
			public Color Color, BackgroundColor, ContentColor;
			public bool Enabled;
		}

		const int NoWindow = int.MinValue;

		static readonly List<Event> s_Queue = new List<Event>();
		static List<GUIControl> s_Controls = new List<GUIControl>();
		static List<GUIControl> s_Recording;
		static Vector2 s_Mouse;
		static Matrix4x4 s_Inverse = Matrix4x4.identity;
		static List<Clip> s_Clips = new List<Clip>();
		internal static int s_NextId;
		internal static bool s_Layout;

		static readonly Dictionary<int, int> s_Z = new Dictionary<int, int>();
		static int s_ZTop;
		static int s_ZBottom;
		static List<KeyValuePair<int, Rect>> s_Windows = new List<KeyValuePair<int, Rect>>();
		static List<KeyValuePair<int, Rect>> s_WindowsDrawn = new List<KeyValuePair<int, Rect>>();
		static readonly Dictionary<int, List<WindowCall>> s_ScriptWindows = new Dictionary<int, List<WindowCall>>();
		static List<WindowCall> s_LastWindows;
		static List<WindowCall> s_NewWindows = new List<WindowCall>();
		static bool s_WindowsFirst;
		static readonly Dictionary<int, int> s_WindowIds = new Dictionary<int, int>();

		/// <summary>The controls of the last Repaint pass.</summary>
		internal static List<GUIControl> Controls { get { return s_Controls; } }

		internal static void Enqueue(Event e) { s_Queue.Add(e); }

		/// <summary>Forgets queued events, focus, hot control, window order and the skin's changes.</summary>
		internal static void Reset()
		{
			s_Queue.Clear();
			s_Controls = new List<GUIControl>();
			GUIUtility.hotControl = 0;
			GUIUtility.keyboardControl = 0;
			s_Z.Clear();
			s_ZTop = 0;
			s_ZBottom = 0;
			s_Windows.Clear();
			s_ScriptWindows.Clear();
			s_WindowIds.Clear();
			GUILayoutUtility.ResetAll();
			GUI.ResetAll();
		}

		/// <summary>One frame's GUI: each queued event after a Layout pass, then Layout and Repaint.</summary>
		internal static void RunOnGUI(List<Action> onGUICalls)
		{
			s_Mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			var events = new List<Event>(s_Queue);
			s_Queue.Clear();
			foreach (Event e in events)
			{
				EventType raw = e.type;
				if (raw == EventType.MouseDown || raw == EventType.MouseUp)
					s_Mouse = e.mousePosition;
				RunPass(onGUICalls, new Event { type = EventType.Layout, modifiers = e.modifiers });
				RunPass(onGUICalls, e);
				if (raw == EventType.MouseUp)
					GUIUtility.hotControl = 0;
			}
			RunPass(onGUICalls, new Event { type = EventType.Layout });
			s_Recording = new List<GUIControl>();
			try
			{
				RunPass(onGUICalls, new Event { type = EventType.Repaint });
				// Each shown GUIText is drawn at the pixel of its viewport position, moved by its pixel offset.
				foreach (GUIText t in Engine.FindObjects(typeof(GUIText)))
					if (t.enabled && t.text.Length > 0)
						s_Recording.Add(new GUIControl { Kind = "GUIText", Text = t.text, Rect = new Rect(Mathf.Round(t.transform.position.x * Screen.width + t.pixelOffset.x),
							Mathf.Round(Screen.height - t.transform.position.y * Screen.height - t.pixelOffset.y), 0f, 0f) });
				s_Controls = s_Recording;
			}
			finally
			{
				s_Recording = null;
				Event.current = null;
			}
		}

		static void RunPass(List<Action> calls, Event e)
		{
			Event.current = e;
			s_Layout = e.type == EventType.Layout;
			bool input = !s_Layout && e.type != EventType.Repaint;
			GUILayoutUtility.BeginPass(s_Layout);
			s_WindowsDrawn = new List<KeyValuePair<int, Rect>>();
			for (int i = 0; i < calls.Count; i++)
			{
				BeginScript(i, e);
				GUILayoutUtility.BeginOnGUI(i);
				s_ScriptWindows.TryGetValue(i, out s_LastWindows);
				s_NewWindows = new List<WindowCall>();
				try
				{
					if (input && s_LastWindows != null)
					{
						RunWindowsFirst(s_LastWindows);
						BeginScript(i, e);
					}
					s_WindowsFirst = input;
					calls[i]();
				}
				finally
				{
					s_WindowsFirst = false;
					s_ScriptWindows[i] = s_NewWindows;
					GUILayoutUtility.EndOnGUI();
				}
			}
			GUILayoutUtility.EndPass(s_Layout);
			s_Windows = s_WindowsDrawn;
		}

		/// <summary>The state the engine sets before a script's OnGUI.</summary>
		static void BeginScript(int index, Event e)
		{
			GUI.ResetState();
			s_Inverse = Matrix4x4.identity;
			s_NextId = (index + 1) * 100000;
			s_Clips = new List<Clip> { new Clip { Origin = Vector2.zero, Visible = new Rect(-1e6f, -1e6f, 2e6f, 2e6f), Window = NoWindow } };
			Event.current = e;
			UpdateMouse();
		}

		/// <summary>
		/// Windows lie over their script's GUI, so an input event reaches the windows of its last pass
		/// first, front to back, until one uses it; each runs in the GUI state it was called in.
		/// </summary>
		static void RunWindowsFirst(List<WindowCall> windows)
		{
			foreach (WindowCall w in windows.OrderByDescending(w => Z(w.Id)))
			{
				if (Event.current.type == EventType.Used)
					break;
				GUI.skin = w.Skin;
				GUI.color = w.Color;
				GUI.backgroundColor = w.BackgroundColor;
				GUI.contentColor = w.ContentColor;
				GUI.enabled = w.Enabled;
				GUI.matrix = w.Matrix;
				int cursor = GUILayoutUtility.RootCursor;
				CallWindow(w.Id, w.Rect, w.Func, GUIContent.Temp(w.Title), w.Style, w.Layout, w.Options);
				GUILayoutUtility.RootCursor = cursor;
			}
		}

		static Clip Top { get { return s_Clips[s_Clips.Count - 1]; } }

		static Vector2 GUIMouse { get { return s_Inverse.MultiplyPoint3x4(new Vector3(s_Mouse.x, s_Mouse.y, 0f)); } }

		/// <summary>Event.current.mousePosition in the coordinates of the current group or window.</summary>
		static void UpdateMouse()
		{
			if (Event.current != null)
				Event.current.mousePosition = GUIMouse - Top.Origin;
		}

		internal static void MatrixChanged()
		{
			s_Inverse = GUI.matrix.inverse;
			UpdateMouse();
		}

		internal static void PushClip(Rect position, Vector2 contentOffset)
		{
			Clip top = Top;
			var rect = new Rect(position.x + top.Origin.x, position.y + top.Origin.y, position.width, position.height);
			s_Clips.Add(new Clip
			{
				Origin = new Vector2(rect.x + contentOffset.x, rect.y + contentOffset.y),
				Visible = Intersect(top.Visible, rect),
				Window = top.Window
			});
			UpdateMouse();
		}

		internal static void PopClip()
		{
			if (s_Clips.Count > 1)
				s_Clips.RemoveAt(s_Clips.Count - 1);
			UpdateMouse();
		}

		static Rect Intersect(Rect a, Rect b)
		{
			float x = Math.Max(a.x, b.x), y = Math.Max(a.y, b.y);
			return new Rect(x, y, Math.Max(0f, Math.Min(a.xMax, b.xMax) - x), Math.Max(0f, Math.Min(a.yMax, b.yMax) - y));
		}

		static Rect ToScreen(Rect gui)
		{
			Matrix4x4 m = GUI.matrix;
			Vector3 a = m.MultiplyPoint3x4(new Vector3(gui.xMin, gui.yMin, 0f));
			Vector3 b = m.MultiplyPoint3x4(new Vector3(gui.xMax, gui.yMax, 0f));
			return Rect.MinMaxRect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Max(a.x, b.x), Math.Max(a.y, b.y));
		}

		internal static Vector2 GUIToScreen(Vector2 p)
		{
			return GUI.matrix.MultiplyPoint3x4(new Vector3(p.x + Top.Origin.x, p.y + Top.Origin.y, 0f));
		}

		/// <summary>
		/// The mouse is over the rect (current coordinates), inside the visible part of the current group,
		/// and no window above the current one covers it.
		/// </summary>
		internal static bool Hit(Rect position)
		{
			Vector2 p = Event.current.mousePosition;
			if (!position.Contains(p))
				return false;
			Clip c = Top;
			if (!c.Visible.Contains(new Vector2(p.x + c.Origin.x, p.y + c.Origin.y)))
				return false;
			foreach (var w in s_Windows)
				if (w.Key != c.Window && w.Value.Contains(s_Mouse) && (c.Window == NoWindow || Z(w.Key) > Z(c.Window)))
					return false;
			return true;
		}

		/// <summary>Adds a control to the Repaint pass's list, cut to its group and to the screen.</summary>
		internal static void Record(string kind, Rect position, string text)
		{
			if (s_Recording == null || Event.current.type != EventType.Repaint)
				return;
			Clip c = Top;
			Rect rect = Intersect(c.Visible, new Rect(position.x + c.Origin.x, position.y + c.Origin.y, position.width, position.height));
			if (rect.width <= 0f || rect.height <= 0f)
				return;
			rect = Intersect(ToScreen(rect), new Rect(0f, 0f, Screen.width, Screen.height));
			if (rect.width <= 0f || rect.height <= 0f)
				return;
			s_Recording.Add(new GUIControl { Kind = kind, Rect = rect, Text = text ?? string.Empty });
		}

		// ---- windows ----

		static int Z(int id)
		{
			int z;
			return s_Z.TryGetValue(id, out z) ? z : 0;
		}

		internal static void ToFront(int id) { s_Z[id] = ++s_ZTop; }
		internal static void ToBack(int id) { s_Z[id] = --s_ZBottom; }

		/// <summary>
		/// Registers the window for the script's next input event; in Layout and Repaint runs its function
		/// at once, in the window's coordinates (rect is in screen GUI coordinates). An input event has
		/// already been through it, so it only places the window. A layout window takes the size its
		/// contents need.
		/// </summary>
		internal static Rect DoWindow(int id, Rect rect, GUI.WindowFunction func, GUIContent content, GUIStyle style, bool layout, GUILayoutOption[] options)
		{
			if (!s_Z.ContainsKey(id))
				ToFront(id);
			var call = new WindowCall
			{
				Id = id, Func = func, Title = content.text, Style = style, Layout = layout, Options = options, Skin = GUI.skin, Matrix = GUI.matrix,
				Color = GUI.color, BackgroundColor = GUI.backgroundColor, ContentColor = GUI.contentColor, Enabled = GUI.enabled
			};
			try
			{
				if (!s_WindowsFirst)
					rect = CallWindow(id, rect, func, content, style, layout, options);
				else if (layout && s_LastWindows != null)
				{
					WindowCall last = s_LastWindows.Find(w => w.Id == id);
					if (last != null)
					{
						rect.width = last.Rect.width;
						rect.height = last.Rect.height;
					}
				}
			}
			finally
			{
				call.Rect = rect;
				s_NewWindows.Add(call);
				s_WindowsDrawn.Add(new KeyValuePair<int, Rect>(id, ToScreen(rect)));
			}
			return rect;
		}

		/// <summary>Runs a window's function; its controls take ids of the window's own.</summary>
		static Rect CallWindow(int id, Rect rect, GUI.WindowFunction func, GUIContent content, GUIStyle style, bool layout, GUILayoutOption[] options)
		{
			int bodyId = s_NextId;
			int slot;
			if (!s_WindowIds.TryGetValue(id, out slot))
				s_WindowIds[id] = slot = s_WindowIds.Count + 1;
			s_NextId = -slot * 100000;
			LayoutGroup root = GUILayoutUtility.BeginWindow(id, rect, style, layout, options);
			if (layout && !s_Layout)
			{
				rect.width = root.rect.width;
				rect.height = root.rect.height;
			}
			List<Clip> saved = s_Clips;
			s_Clips = new List<Clip> { new Clip { Origin = new Vector2(rect.x, rect.y), Visible = rect, Window = id } };
			UpdateMouse();
			var whole = new Rect(0f, 0f, rect.width, rect.height);
			bool down = Event.current.type == EventType.MouseDown && Hit(whole);
			Record("Window", whole, content.text);
			try
			{
				if (func != null)
					func(id);
			}
			catch (Exception e)
			{
				// Logged as the engine logs a script's exception; the frame goes on.
				Debug.LogException(e, func.Target as Object);
			}
			finally
			{
				if (down)
					ToFront(id);
				s_Clips = saved;
				s_NextId = bodyId;
				UpdateMouse();
				Vector2 size = GUILayoutUtility.EndWindow(root, layout, rect);
				if (layout && s_Layout)
				{
					rect.width = size.x;
					rect.height = size.y;
				}
			}
			return rect;
		}

		internal static void DragWindow(Rect position)
		{
			int id = GUIUtility.GetControlID(FocusType.Passive);
			if (Top.Window != NoWindow)
				TrackMouse(id, Hit(position));
		}

		/// <summary>
		/// A control that holds the mouse: a mouse down over it makes it hot (Press), and the mouse up
		/// lets it go (Release); each of these uses the event.
		/// </summary>
		internal static MouseStep TrackMouse(int id, bool over)
		{
			Event e = Event.current;
			MouseStep step = MouseStep.None;
			if (e.type == EventType.MouseDown && over)
			{
				GUIUtility.hotControl = id;
				step = MouseStep.Press;
			}
			else if (e.type == EventType.MouseUp && GUIUtility.hotControl == id)
			{
				GUIUtility.hotControl = 0;
				step = MouseStep.Release;
			}
			if (step != MouseStep.None)
				e.Use();
			return step;
		}
	}

	public class GUIElement : Behaviour
	{
	}

	/// <summary>Screen text placed by the object's position; the host's screen lists it, nothing is drawn.</summary>
	public class GUIText : GUIElement
	{
		Material m_Material;

		public string text { get; set; } = string.Empty;
		public Vector2 pixelOffset { get; set; }

		/// <summary>The text's material; one is made on first use, as the engine gives the font's.</summary>
		public Material material
		{
			get { return m_Material != null ? m_Material : (m_Material = new Material()); }
			set { m_Material = value; }
		}
	}

	/// <summary>A screen texture placed by the object's position; nothing is drawn.</summary>
	public class GUITexture : GUIElement
	{
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
	}
}
