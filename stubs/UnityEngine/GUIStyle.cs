// Stand-in for the engine's GUI styling types (not Unity itself): GUIStyle, GUIStyleState, RectOffset,
// GUIContent, GUISkin, GUISettings, Font and the GUI enums. Text is measured at about 7 pixels a
// character and 20 pixels a line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8
	}

	public enum ScaleMode
	{
		StretchToFill = 0,
		ScaleAndCrop = 1,
		ScaleToFit = 2
	}

	/// <summary>
	/// Font is empty here, with no members, unlike Unity's Font, which carries its size, material
	/// and character data.
	/// </summary>
	public class Font : Object
	{
	}

	[Serializable]
	public class RectOffset
	{
		public RectOffset() { }

		public RectOffset(int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}

		public int left { get; set; }
		public int right { get; set; }
		public int top { get; set; }
		public int bottom { get; set; }
		public int horizontal { get { return left + right; } }
		public int vertical { get { return top + bottom; } }

		internal RectOffset Copy() { return new RectOffset(left, right, top, bottom); }

		public override string ToString()
		{
			return string.Format("RectOffset (l:{0} r:{1} t:{2} b:{3})", left, right, top, bottom);
		}
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background { get; set; }
		public Color textColor { get; set; }

		internal GUIStyleState Copy() { return new GUIStyleState { background = background, textColor = textColor }; }
	}

	[Serializable]
	public class GUIContent
	{
		static readonly GUIContent s_None = new GUIContent(string.Empty);

		string m_Text = string.Empty;
		string m_Tooltip = string.Empty;

		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
		public GUIContent(Texture image, string tooltip) { this.image = image; this.tooltip = tooltip; }
		public GUIContent(string text, Texture image, string tooltip) { this.text = text; this.image = image; this.tooltip = tooltip; }
		public GUIContent(GUIContent src) { text = src.text; image = src.image; tooltip = src.tooltip; }

		/// <summary>The shared empty content.</summary>
		public static GUIContent none { get { return s_None; } }

		public string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
		public Texture image { get; set; }
		public string tooltip { get { return m_Tooltip; } set { m_Tooltip = value ?? string.Empty; } }

		internal static GUIContent Temp(string text) { return new GUIContent(text); }
		internal static GUIContent Temp(Texture image) { return new GUIContent(image); }
	}

	[Serializable]
	public class GUIStyle
	{
		internal const float CharWidth = 7f;
		internal const float LineHeight = 20f;

		static GUIStyle s_None;

		public GUIStyle()
		{
			name = string.Empty;
			normal = new GUIStyleState();
			hover = new GUIStyleState();
			active = new GUIStyleState();
			focused = new GUIStyleState();
			onNormal = new GUIStyleState();
			onHover = new GUIStyleState();
			onActive = new GUIStyleState();
			onFocused = new GUIStyleState();
			border = new RectOffset();
			margin = new RectOffset();
			padding = new RectOffset();
			overflow = new RectOffset();
			stretchWidth = true;
		}

		public GUIStyle(GUIStyle other)
		{
			name = other.name;
			normal = other.normal.Copy();
			hover = other.hover.Copy();
			active = other.active.Copy();
			focused = other.focused.Copy();
			onNormal = other.onNormal.Copy();
			onHover = other.onHover.Copy();
			onActive = other.onActive.Copy();
			onFocused = other.onFocused.Copy();
			border = other.border.Copy();
			margin = other.margin.Copy();
			padding = other.padding.Copy();
			overflow = other.overflow.Copy();
			font = other.font;
			alignment = other.alignment;
			wordWrap = other.wordWrap;
			contentOffset = other.contentOffset;
			fixedWidth = other.fixedWidth;
			fixedHeight = other.fixedHeight;
			stretchWidth = other.stretchWidth;
			stretchHeight = other.stretchHeight;
		}

		/// <summary>The shared style that draws nothing and has no spacing.</summary>
		public static GUIStyle none { get { return s_None ?? (s_None = new GUIStyle()); } }

		/// <summary>A style name such as "button" stands for that style of the current skin.</summary>
		public static implicit operator GUIStyle(string str)
		{
			// A name that no style of the skin has gives the shared none style here, with no
			// message, where Unity logs a warning that the style cannot be found.
			return GUI.skin.Find(str) ?? none;
		}

		public string name { get; set; }
		public GUIStyleState normal { get; set; }
		public GUIStyleState hover { get; set; }
		public GUIStyleState active { get; set; }
		public GUIStyleState focused { get; set; }
		public GUIStyleState onNormal { get; set; }
		public GUIStyleState onHover { get; set; }
		public GUIStyleState onActive { get; set; }
		public GUIStyleState onFocused { get; set; }
		public RectOffset border { get; set; }
		public RectOffset margin { get; set; }
		public RectOffset padding { get; set; }
		public RectOffset overflow { get; set; }
		public Font font { get; set; }
		public TextAnchor alignment { get; set; }
		public bool wordWrap { get; set; }
		public Vector2 contentOffset { get; set; }
		public float fixedWidth { get; set; }
		public float fixedHeight { get; set; }
		public bool stretchWidth { get; set; }
		public bool stretchHeight { get; set; }

		/// <summary>The size the content takes in this style, padding included; an image goes left of the text.</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			// Unlike Unity, which measures each glyph of the style's font, the width here is the
			// longest line's character count times CharWidth and the height is the line count
			// times LineHeight, so "ab\ncde" gives 3 × 7 = 21 by 2 × 20 = 40 before padding, and
			// the font and alignment play no part.
			string text = content != null ? content.text : string.Empty;
			Texture image = content != null ? content.image : null;
			string[] lines = text.Split('\n');
			int longest = 0;
			foreach (string line in lines)
				longest = Math.Max(longest, line.Length);
			float w = longest * CharWidth;
			float h = lines.Length * LineHeight;
			if (image != null && text.Length == 0)
			{
				w = image.width;
				h = image.height;
			}
			else if (image != null)
			{
				w += image.width;
				h = Math.Max(h, image.height);
			}
			w += padding.horizontal;
			h += padding.vertical;
			if (fixedWidth > 0f)
				w = fixedWidth;
			if (fixedHeight > 0f)
				h = fixedHeight;
			return new Vector2(w, h);
		}

		/// <summary>The height of the content at that width; wrapped styles break lines to fit.</summary>
		public float CalcHeight(GUIContent content, float width)
		{
			if (fixedHeight > 0f)
				return fixedHeight;
			if (!wordWrap || content == null || (content.image != null && content.text.Length == 0))
				return CalcSize(content).y;
			// Wrapping here breaks lines by character count, not at spaces as Unity does: at width
			// 100 with 4 pixels of horizontal padding, (100 − 4) / 7 gives 13 characters a line,
			// so a 30-character line counts as 3 lines, or 60 pixels plus the vertical padding.
			int perLine = Math.Max(1, (int)((width - padding.horizontal) / CharWidth));
			int count = 0;
			foreach (string line in content.text.Split('\n'))
				count += Math.Max(1, (line.Length + perLine - 1) / perLine);
			return count * LineHeight + padding.vertical;
		}

		/// <summary>The least width of content whose CalcSize width is width: a wrapped style's longest word, else width.</summary>
		internal float CalcMinWidth(GUIContent content, float width)
		{
			if (!wordWrap || fixedWidth > 0f || content == null || content.text.Length == 0)
				return width;
			int word = 0;
			foreach (string w in content.text.Split(' ', '\n'))
				word = Math.Max(word, w.Length);
			return Math.Min(width, word * CharWidth + padding.horizontal);
		}

		public override string ToString() { return "GUIStyle '" + name + "'"; }
	}

	[Serializable]
	public class GUISettings
	{
		public Color selectionColor { get; set; } = new Color(0.239f, 0.502f, 0.875f, 0.65f);
	}

	public class GUISkin : ScriptableObject
	{
		public GUISkin()
		{
			box = Make("box", TextAnchor.UpperCenter, 4, 4, 4, 4, 4, 4, 4, 4);
			button = Make("button", TextAnchor.MiddleCenter, 6, 6, 0, 0, 4, 4, 2, 2);
			toggle = Make("toggle", TextAnchor.UpperLeft, 20, 0, 0, 0, 4, 4, 2, 2);
			label = Make("label", TextAnchor.UpperLeft, 2, 2, 0, 0, 4, 4, 2, 2);
			label.wordWrap = true;
			textField = Make("textfield", TextAnchor.UpperLeft, 3, 3, 0, 0, 4, 4, 2, 2);
			textArea = Make("textarea", TextAnchor.UpperLeft, 3, 3, 0, 0, 4, 4, 2, 2);
			textArea.wordWrap = true;
			window = Make("window", TextAnchor.UpperCenter, 8, 8, 20, 8, 0, 0, 0, 0);
			horizontalSlider = Make("horizontalslider", TextAnchor.UpperLeft, 0, 0, 0, 0, 4, 4, 4, 4);
			horizontalSlider.fixedHeight = 12f;
			horizontalSliderThumb = Make("horizontalsliderthumb", TextAnchor.UpperLeft, 0, 0, 0, 0, 0, 0, 0, 0);
			horizontalSliderThumb.fixedWidth = 10f;
			horizontalSliderThumb.fixedHeight = 12f;
			verticalSlider = Make("verticalslider", TextAnchor.UpperLeft, 0, 0, 0, 0, 4, 4, 4, 4);
			verticalSlider.fixedWidth = 12f;
			verticalSlider.stretchWidth = false;
			verticalSlider.stretchHeight = true;
			verticalSliderThumb = Make("verticalsliderthumb", TextAnchor.UpperLeft, 0, 0, 0, 0, 0, 0, 0, 0);
			verticalSliderThumb.fixedWidth = 12f;
			verticalSliderThumb.fixedHeight = 10f;
			horizontalScrollbar = Make("horizontalscrollbar", TextAnchor.UpperLeft, 0, 0, 0, 0, 0, 0, 0, 0);
			horizontalScrollbar.fixedHeight = 15f;
			horizontalScrollbarThumb = Make("horizontalscrollbarthumb", TextAnchor.UpperLeft, 0, 0, 0, 0, 0, 0, 0, 0);
			horizontalScrollbarLeftButton = Make("horizontalscrollbarleftbutton", TextAnchor.UpperLeft, 0, 0, 0, 0, 0, 0, 0, 0);
			horizontalScrollbarRightButton = Make("horizontalscrollbarrightbutton", TextAnchor.UpperLeft, 0, 0, 0, 0, 0, 0, 0, 0);
			verticalScrollbar = Make("verticalscrollbar", TextAnchor.UpperLeft, 0, 0, 0, 0, 0, 0, 0, 0);
			verticalScrollbar.fixedWidth = 15f;
			verticalScrollbar.stretchWidth = false;
			verticalScrollbarThumb = Make("verticalscrollbarthumb", TextAnchor.UpperLeft, 0, 0, 0, 0, 0, 0, 0, 0);
			verticalScrollbarUpButton = Make("verticalscrollbarupbutton", TextAnchor.UpperLeft, 0, 0, 0, 0, 0, 0, 0, 0);
			verticalScrollbarDownButton = Make("verticalscrollbardownbutton", TextAnchor.UpperLeft, 0, 0, 0, 0, 0, 0, 0, 0);
			scrollView = Make("scrollview", TextAnchor.UpperLeft, 0, 0, 0, 0, 0, 0, 0, 0);
			// The skins the scenes would load have a custom style that the file dialog reads; the default has one too.
			customStyles = new[] { new GUIStyle { name = "custom" } };
			settings = new GUISettings();
		}

		static GUIStyle Make(string name, TextAnchor alignment, int padLeft, int padRight, int padTop, int padBottom,
			int marLeft, int marRight, int marTop, int marBottom)
		{
			return new GUIStyle
			{
				name = name,
				alignment = alignment,
				padding = new RectOffset(padLeft, padRight, padTop, padBottom),
				margin = new RectOffset(marLeft, marRight, marTop, marBottom),
				normal = { textColor = Color.white }
			};
		}

		public Font font { get; set; }
		public GUIStyle box { get; set; }
		public GUIStyle button { get; set; }
		public GUIStyle toggle { get; set; }
		public GUIStyle label { get; set; }
		public GUIStyle textField { get; set; }
		public GUIStyle textArea { get; set; }
		public GUIStyle window { get; set; }
		public GUIStyle horizontalSlider { get; set; }
		public GUIStyle horizontalSliderThumb { get; set; }
		public GUIStyle verticalSlider { get; set; }
		public GUIStyle verticalSliderThumb { get; set; }
		public GUIStyle horizontalScrollbar { get; set; }
		public GUIStyle horizontalScrollbarThumb { get; set; }
		public GUIStyle horizontalScrollbarLeftButton { get; set; }
		public GUIStyle horizontalScrollbarRightButton { get; set; }
		public GUIStyle verticalScrollbar { get; set; }
		public GUIStyle verticalScrollbarThumb { get; set; }
		public GUIStyle verticalScrollbarUpButton { get; set; }
		public GUIStyle verticalScrollbarDownButton { get; set; }
		public GUIStyle scrollView { get; set; }
		public GUIStyle[] customStyles { get; set; }
		public GUISettings settings { get; private set; }

		/// <summary>The skin's style with that name (any case), or null.</summary>
		internal GUIStyle Find(string styleName)
		{
			if (string.IsNullOrEmpty(styleName))
				return null;
			var all = new List<GUIStyle>
			{
				box, button, toggle, label, textField, textArea, window, horizontalSlider, horizontalSliderThumb,
				verticalSlider, verticalSliderThumb, horizontalScrollbar, horizontalScrollbarThumb,
				horizontalScrollbarLeftButton, horizontalScrollbarRightButton, verticalScrollbar,
				verticalScrollbarThumb, verticalScrollbarUpButton, verticalScrollbarDownButton, scrollView
			};
			if (customStyles != null)
				all.AddRange(customStyles);
			foreach (GUIStyle s in all)
				if (s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase))
					return s;
			return null;
		}
	}
}
