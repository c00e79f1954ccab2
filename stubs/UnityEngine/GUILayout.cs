// Stand-in for the engine's automatic GUI layout (not Unity itself): GUILayout, GUILayoutOption and
// GUILayoutUtility. The Layout pass records what each control asks for; when a layout root ends (the
// OnGUI's top level, an area or a window) its sizes are worked out, and the next pass hands the rects
// out in the same order.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUILayoutOption
	{
		internal enum Type { fixedWidth, fixedHeight, stretchWidth, stretchHeight }

		internal readonly Type type;
		internal readonly float value;

		internal GUILayoutOption(Type type, float value)
		{
			this.type = type;
			this.value = value;
		}
	}

	/// <summary>One control's place in a layout group: its least and most size, stretch and margins.</summary>
	internal class LayoutEntry
	{
		internal static readonly Rect Dummy = new Rect(0f, 0f, 1f, 1f);

		public float minWidth, maxWidth, minHeight, maxHeight;
		public float stretchWidth, stretchHeight;
		public Rect rect = Dummy;
		public RectOffset margin;
		public GUILayoutOption[] options;
		GUIStyle m_WrapStyle;
		GUIContent m_WrapContent;

		public LayoutEntry(float minWidth, float maxWidth, float minHeight, float maxHeight, GUIStyle style, GUILayoutOption[] options)
		{
			this.minWidth = minWidth;
			this.maxWidth = maxWidth;
			this.minHeight = minHeight;
			this.maxHeight = maxHeight;
			margin = style.margin;
			stretchWidth = style.stretchWidth ? 1f : 0f;
			stretchHeight = style.stretchHeight ? 1f : 0f;
			this.options = options;
			ApplyWidthOptions();
			ApplyHeightOptions();
		}

		/// <summary>The entry for content in a style; wrapped text gets its height from the width it is given.</summary>
		public static LayoutEntry ForContent(GUIContent content, GUIStyle style, GUILayoutOption[] options)
		{
			Vector2 size = style.CalcSize(content);
			var e = new LayoutEntry(style.CalcMinWidth(content, size.x), size.x, size.y, size.y, style, null);
			if (style.fixedWidth > 0f)
				e.stretchWidth = 0f;
			if (style.fixedHeight > 0f)
				e.stretchHeight = 0f;
			if (style.wordWrap && style.fixedHeight <= 0f)
			{
				e.m_WrapStyle = style;
				e.m_WrapContent = content;
			}
			e.options = options;
			e.ApplyWidthOptions();
			e.ApplyHeightOptions();
			return e;
		}

		protected void ApplyWidthOptions()
		{
			ApplyOptions(GUILayoutOption.Type.fixedWidth, GUILayoutOption.Type.stretchWidth, ref minWidth, ref maxWidth, ref stretchWidth);
		}

		protected void ApplyHeightOptions()
		{
			ApplyOptions(GUILayoutOption.Type.fixedHeight, GUILayoutOption.Type.stretchHeight, ref minHeight, ref maxHeight, ref stretchHeight);
		}

		/// <summary>Applies one axis's options (the two types given) to its least and most size and its stretch.</summary>
		void ApplyOptions(GUILayoutOption.Type fix, GUILayoutOption.Type stretchType, ref float least, ref float most, ref float stretch)
		{
			if (options == null)
				return;
			foreach (GUILayoutOption o in options)
			{
				if (o.type == fix)
				{
					least = most = o.value;
					stretch = 0f;
				}
				else if (o.type == stretchType)
					stretch = o.value;
			}
		}

		public virtual void CalcWidth() { }

		public virtual void CalcHeight()
		{
			if (m_WrapStyle == null)
				return;
			minHeight = maxHeight = m_WrapStyle.CalcHeight(m_WrapContent, rect.width);
			ApplyHeightOptions();
		}

		public virtual void SetHorizontal(float x, float width)
		{
			rect.x = x;
			rect.width = width;
		}

		public virtual void SetVertical(float y, float height)
		{
			rect.y = y;
			rect.height = height;
		}
	}

	/// <summary>A horizontal or vertical run of entries; roots (top level, area, window) start at 0, 0.</summary>
	internal class LayoutGroup : LayoutEntry
	{
		public const int TopLevel = 1, Area = 2, Window = 3, LayoutWindow = 4;

		public readonly List<LayoutEntry> entries = new List<LayoutEntry>();
		public readonly bool isVertical;
		public readonly RectOffset padding;
		public int cursor;
		public int rootKind;
		public int rootKey;
		public bool blank;
		public float areaWidth, areaHeight;

		public LayoutGroup(bool vertical, GUIStyle style, GUILayoutOption[] options)
			: base(0f, 0f, 0f, 0f, style, options)
		{
			isVertical = vertical;
			padding = style.padding;
		}

		/// <summary>The next entry recorded in the Layout pass (a blank one past the end).</summary>
		public LayoutEntry Next()
		{
			if (cursor < entries.Count)
				return entries[cursor++];
			cursor++;
			return new LayoutEntry(0f, 0f, 0f, 0f, GUIStyle.none, null);
		}

		public Rect LastRect { get { return cursor > 0 && cursor <= entries.Count ? entries[cursor - 1].rect : Dummy; } }

		public override void CalcWidth()
		{
			foreach (LayoutEntry e in entries)
				e.CalcWidth();
			Measure(true);
			ApplyWidthOptions();
		}

		public override void CalcHeight()
		{
			foreach (LayoutEntry e in entries)
				e.CalcHeight();
			Measure(false);
			ApplyHeightOptions();
		}

		public override void SetHorizontal(float x, float width)
		{
			base.SetHorizontal(x, width);
			LayChildren(true, x, width);
		}

		public override void SetVertical(float y, float height)
		{
			base.SetVertical(y, height);
			LayChildren(false, y, height);
		}

		/// <summary>Lays a root out in the given size.</summary>
		public void LayOut(float width, float height)
		{
			CalcWidth();
			SetHorizontal(0f, width);
			CalcHeight();
			SetVertical(0f, height);
		}

		static float Least(LayoutEntry e, bool h) { return h ? e.minWidth : e.minHeight; }
		static float Most(LayoutEntry e, bool h) { return h ? e.maxWidth : e.maxHeight; }
		static float Stretch(LayoutEntry e, bool h) { return h ? e.stretchWidth : e.stretchHeight; }
		static float Lead(LayoutEntry e, bool h) { return h ? e.margin.left : e.margin.top; }
		static float Trail(LayoutEntry e, bool h) { return h ? e.margin.right : e.margin.bottom; }

		/// <summary>Margins along the run: the outer ones, and the larger of each neighbouring pair.</summary>
		float Gaps(bool h)
		{
			if (entries.Count == 0)
				return 0f;
			float gaps = Lead(entries[0], h) + Trail(entries[entries.Count - 1], h);
			for (int i = 1; i < entries.Count; i++)
				gaps += Math.Max(Trail(entries[i - 1], h), Lead(entries[i], h));
			return gaps;
		}

		/// <summary>Sets min and max along one axis (h: widths) from the entries and the padding.</summary>
		protected virtual void Measure(bool h)
		{
			float least = 0f, most = 0f;
			if (isVertical != h)
			{
				foreach (LayoutEntry e in entries)
				{
					least += Least(e, h);
					most += Most(e, h);
				}
				float gaps = Gaps(h);
				least += gaps;
				most += gaps;
			}
			else
			{
				foreach (LayoutEntry e in entries)
				{
					least = Math.Max(least, Least(e, h) + Lead(e, h) + Trail(e, h));
					most = Math.Max(most, Most(e, h) + Lead(e, h) + Trail(e, h));
				}
			}
			if (h)
			{
				minWidth = least + padding.horizontal;
				maxWidth = most + padding.horizontal;
			}
			else
			{
				minHeight = least + padding.vertical;
				maxHeight = most + padding.vertical;
			}
		}

		/// <summary>
		/// Along the run each entry gets its least size when space is short, a share between least and
		/// most, or its most plus a share of the rest by stretch. Across, stretching entries fill the group.
		/// </summary>
		protected void LayChildren(bool h, float start, float size)
		{
			float pos = start + (h ? padding.left : padding.top);
			float inner = size - (h ? padding.horizontal : padding.vertical);
			if (isVertical == h)
			{
				foreach (LayoutEntry e in entries)
				{
					float avail = inner - Lead(e, h) - Trail(e, h);
					float s = Stretch(e, h) > 0f ? Math.Max(avail, Least(e, h)) : Mathf.Clamp(avail, Least(e, h), Most(e, h));
					Place(e, h, pos + Lead(e, h), s);
				}
				return;
			}
			float space = inner - Gaps(h);
			float sumLeast = 0f, sumMost = 0f, sumStretch = 0f;
			foreach (LayoutEntry e in entries)
			{
				sumLeast += Least(e, h);
				sumMost += Most(e, h);
				sumStretch += Stretch(e, h);
			}
			LayoutEntry prev = null;
			foreach (LayoutEntry e in entries)
			{
				pos += prev == null ? Lead(e, h) : Math.Max(Trail(prev, h), Lead(e, h));
				float s;
				if (space <= sumLeast)
					s = Least(e, h);
				else if (space < sumMost)
					s = Least(e, h) + (Most(e, h) - Least(e, h)) * (space - sumLeast) / (sumMost - sumLeast);
				else
					s = Most(e, h) + (sumStretch > 0f ? (space - sumMost) * Stretch(e, h) / sumStretch : 0f);
				Place(e, h, pos, s);
				pos += s;
				prev = e;
			}
		}

		static void Place(LayoutEntry e, bool h, float pos, float size)
		{
			if (h)
				e.SetHorizontal(pos, size);
			else
				e.SetVertical(pos, size);
		}
	}

	/// <summary>A scroll view's group: small outside, its contents laid out from 0, 0 at their own size.</summary>
	internal class ScrollGroup : LayoutGroup
	{
		public float contentMinWidth, contentMinHeight, contentWidth, contentHeight;

		public ScrollGroup(GUIStyle style, GUILayoutOption[] options)
			: base(true, style, options)
		{
			stretchWidth = 1f;
			stretchHeight = 1f;
			ApplyWidthOptions();
			ApplyHeightOptions();
		}

		/// <summary>Keeps the contents' least size; outside, the view asks for no more than 32 pixels.</summary>
		protected override void Measure(bool h)
		{
			base.Measure(h);
			if (h)
			{
				contentMinWidth = minWidth;
				minWidth = Math.Min(minWidth, 32f);
			}
			else
			{
				contentMinHeight = minHeight;
				minHeight = Math.Min(minHeight, 32f);
			}
		}

		public override void SetHorizontal(float x, float width)
		{
			rect.x = x;
			rect.width = width;
			contentWidth = Math.Max(width, contentMinWidth);
			LayChildren(true, 0f, contentWidth);
		}

		public override void SetVertical(float y, float height)
		{
			rect.y = y;
			rect.height = height;
			contentHeight = Math.Max(height, contentMinHeight);
			LayChildren(false, 0f, contentHeight);
		}
	}

	public static class GUILayoutUtility
	{
		static List<LayoutGroup> s_Stack = new List<LayoutGroup>();
		static readonly List<List<LayoutGroup>> s_Saved = new List<List<LayoutGroup>>();
		static List<LayoutGroup> s_Roots = new List<LayoutGroup>();
		static List<LayoutGroup> s_NewRoots = new List<LayoutGroup>();
		static int s_RootCursor;

		static LayoutGroup Current { get { return s_Stack[s_Stack.Count - 1]; } }

		/// <summary>Where the next root is looked for; a window run before its script's GUI puts it back.</summary>
		internal static int RootCursor { get { return s_RootCursor; } set { s_RootCursor = value; } }

		internal static void BeginPass(bool layout)
		{
			if (layout)
				s_NewRoots = new List<LayoutGroup>();
			s_RootCursor = 0;
		}

		internal static void EndPass(bool layout)
		{
			if (layout)
				s_Roots = s_NewRoots;
		}

		internal static void ResetAll()
		{
			s_Stack = new List<LayoutGroup>();
			s_Saved.Clear();
			s_Roots = new List<LayoutGroup>();
			s_NewRoots = new List<LayoutGroup>();
			s_RootCursor = 0;
		}

		internal static void BeginOnGUI(int index)
		{
			s_Saved.Clear();
			s_Stack = new List<LayoutGroup> { Root(LayoutGroup.TopLevel, index, GUIStyle.none, null) };
		}

		/// <summary>Lays out the OnGUI's top level in the screen (no wider or taller than it needs), and any area left open.</summary>
		internal static void EndOnGUI()
		{
			if (GUIHost.s_Layout && s_Stack.Count > 0)
			{
				for (int i = s_Stack.Count - 1; i > 0; i--)
					if (s_Stack[i].rootKind == LayoutGroup.Area)
						s_Stack[i].LayOut(s_Stack[i].areaWidth, s_Stack[i].areaHeight);
				LayoutGroup top = s_Stack[0];
				top.CalcWidth();
				top.SetHorizontal(0f, Math.Min(Screen.width, top.maxWidth));
				top.CalcHeight();
				top.SetVertical(0f, Math.Min(Screen.height, top.maxHeight));
			}
			s_Stack = new List<LayoutGroup>();
		}

		/// <summary>
		/// A new root in the Layout pass; later, the next recorded root of that kind and key (windows by id),
		/// or a blank one when the Layout pass had none.
		/// </summary>
		static LayoutGroup Root(int kind, int key, GUIStyle style, GUILayoutOption[] options)
		{
			LayoutGroup g;
			if (GUIHost.s_Layout)
			{
				g = new LayoutGroup(true, style, options) { rootKind = kind, rootKey = key };
				s_NewRoots.Add(g);
				return g;
			}
			for (int i = s_RootCursor; i < s_Roots.Count; i++)
			{
				if (s_Roots[i].rootKind == kind && s_Roots[i].rootKey == key)
				{
					s_RootCursor = i + 1;
					g = s_Roots[i];
					g.cursor = 0;
					return g;
				}
			}
			return new LayoutGroup(true, style, options) { rootKind = kind, rootKey = key, blank = true };
		}

		internal static LayoutGroup BeginWindow(int id, Rect rect, GUIStyle style, bool layout, GUILayoutOption[] options)
		{
			LayoutGroup root = Root(layout ? LayoutGroup.LayoutWindow : LayoutGroup.Window, id, style, options);
			if (root.blank)
				root.rect = new Rect(0f, 0f, rect.width, rect.height);
			s_Saved.Add(s_Stack);
			s_Stack = new List<LayoutGroup> { root };
			return root;
		}

		/// <summary>Lays the window out (a layout window between its contents' least and most size) and returns its size.</summary>
		internal static Vector2 EndWindow(LayoutGroup root, bool layout, Rect rect)
		{
			if (s_Saved.Count > 0)
			{
				s_Stack = s_Saved[s_Saved.Count - 1];
				s_Saved.RemoveAt(s_Saved.Count - 1);
			}
			if (GUIHost.s_Layout)
			{
				root.CalcWidth();
				root.SetHorizontal(0f, layout ? Mathf.Clamp(rect.width, root.minWidth, root.maxWidth) : rect.width);
				root.CalcHeight();
				root.SetVertical(0f, layout ? Mathf.Clamp(rect.height, root.minHeight, root.maxHeight) : rect.height);
			}
			return new Vector2(root.rect.width, root.rect.height);
		}

		internal static void BeginArea(float width, float height, GUIStyle style)
		{
			LayoutGroup g = Root(LayoutGroup.Area, 0, style, null);
			if (GUIHost.s_Layout)
			{
				g.areaWidth = width;
				g.areaHeight = height;
			}
			s_Stack.Add(g);
		}

		internal static void EndArea()
		{
			for (int i = s_Stack.Count - 1; i > 0; i--)
			{
				LayoutGroup g = s_Stack[i];
				if (g.rootKind != LayoutGroup.Area)
					continue;
				s_Stack.RemoveRange(i, s_Stack.Count - i);
				if (GUIHost.s_Layout)
					g.LayOut(g.areaWidth, g.areaHeight);
				return;
			}
		}

		internal static LayoutGroup BeginGroup(bool vertical, GUIStyle style, GUILayoutOption[] options)
		{
			LayoutGroup g;
			if (GUIHost.s_Layout)
			{
				g = new LayoutGroup(vertical, style, options);
				Current.entries.Add(g);
			}
			else
			{
				g = Current.Next() as LayoutGroup;
				if (g == null || g is ScrollGroup || g.isVertical != vertical)
					g = new LayoutGroup(vertical, style, options);
				g.cursor = 0;
			}
			s_Stack.Add(g);
			return g;
		}

		internal static ScrollGroup BeginScrollGroup(GUIStyle style, GUILayoutOption[] options)
		{
			ScrollGroup g;
			if (GUIHost.s_Layout)
			{
				g = new ScrollGroup(style, options);
				Current.entries.Add(g);
			}
			else
			{
				g = Current.Next() as ScrollGroup ?? new ScrollGroup(style, options);
				g.cursor = 0;
			}
			s_Stack.Add(g);
			return g;
		}

		/// <summary>Ends a horizontal, vertical or scroll group (never a root).</summary>
		internal static void EndGroup()
		{
			if (s_Stack.Count > 1 && Current.rootKind == 0)
				s_Stack.RemoveAt(s_Stack.Count - 1);
		}

		/// <summary>Records the entry in the Layout pass, which gets a blank rect.</summary>
		static Rect DoGetRect(LayoutEntry entry)
		{
			Current.entries.Add(entry);
			return LayoutEntry.Dummy;
		}

		/// <summary>Space along the current group that stretches (FlexibleSpace) or is fixed (Space).</summary>
		internal static void Space(float pixels, bool flexible)
		{
			if (!GUIHost.s_Layout)
			{
				Current.Next();
				return;
			}
			bool vertical = Current.isVertical;
			var e = new LayoutEntry(vertical ? 0f : pixels, vertical ? 0f : pixels, vertical ? pixels : 0f, vertical ? pixels : 0f, GUIStyle.none, null)
			{
				stretchWidth = flexible && !vertical ? 10000f : 0f,
				stretchHeight = flexible && vertical ? 10000f : 0f,
				margin = new RectOffset()
			};
			Current.entries.Add(e);
		}

		public static Rect GetRect(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
		{
			if (!GUIHost.s_Layout)
				return Current.Next().rect;
			return DoGetRect(LayoutEntry.ForContent(content, style, options));
		}

		public static Rect GetRect(float width, float height, params GUILayoutOption[] options)
		{
			return GetRect(width, height, GUIStyle.none, options);
		}

		public static Rect GetRect(float width, float height, GUIStyle style, params GUILayoutOption[] options)
		{
			if (!GUIHost.s_Layout)
				return Current.Next().rect;
			return DoGetRect(new LayoutEntry(width, width, height, height, style, options));
		}

		/// <summary>The rect of the last control or group in the current group (a blank rect in the Layout pass).</summary>
		public static Rect GetLastRect()
		{
			if (GUIHost.s_Layout || s_Stack.Count == 0)
				return LayoutEntry.Dummy;
			return Current.LastRect;
		}
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(GUILayoutOption.Type.fixedWidth, width); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(GUILayoutOption.Type.fixedHeight, height); }
		public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(GUILayoutOption.Type.stretchWidth, expand ? 1f : 0f); }

		// ---- controls ----

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { Label(GUIContent.Temp(text), style, options); }
		public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options) { Label(GUIContent.Temp(image), style, options); }

		public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Label(GUILayoutUtility.GetRect(content, style, options), content, style);
		}

		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { Box(GUIContent.Temp(text), style, options); }

		public static void Box(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Box(GUILayoutUtility.GetRect(content, style, options), content, style);
		}

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return Button(GUIContent.Temp(text), style, options); }

		public static bool Button(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.Button(GUILayoutUtility.GetRect(content, style, options), content, style);
		}

		public static bool RepeatButton(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.RepeatButton(GUILayoutUtility.GetRect(content, style, options), content, style);
		}

		public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options) { return Toggle(value, GUIContent.Temp(text), style, options); }

		public static bool Toggle(bool value, GUIContent content, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.Toggle(GUILayoutUtility.GetRect(content, style, options), value, content, style);
		}

		public static float HorizontalSlider(float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb, params GUILayoutOption[] options)
		{
			Rect r = GUILayoutUtility.GetRect(GUIContent.Temp("mmmm"), slider, options);
			return GUI.HorizontalSlider(r, value, leftValue, rightValue, slider, thumb);
		}

		public static void Space(float pixels) { GUILayoutUtility.Space(pixels, false); }

		/// <summary>Takes the spare room of the current group.</summary>
		public static void FlexibleSpace() { GUILayoutUtility.Space(0f, true); }

		// ---- groups ----

		public static void BeginHorizontal(params GUILayoutOption[] options) { BeginGroup(false, GUIContent.none, GUIStyle.none, options); }
		public static void BeginHorizontal(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { BeginGroup(false, content, style, options); }
		public static void EndHorizontal() { GUILayoutUtility.EndGroup(); }

		public static void BeginVertical(params GUILayoutOption[] options) { BeginGroup(true, GUIContent.none, GUIStyle.none, options); }
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { BeginGroup(true, GUIContent.none, style, options); }
		public static void EndVertical() { GUILayoutUtility.EndGroup(); }

		/// <summary>A group with a style draws it (and its content) as a box behind its controls.</summary>
		static void BeginGroup(bool vertical, GUIContent content, GUIStyle style, GUILayoutOption[] options)
		{
			LayoutGroup g = GUILayoutUtility.BeginGroup(vertical, style, options);
			if (style != GUIStyle.none || content != GUIContent.none)
				GUI.Box(g.rect, content, style);
		}

		public static void BeginArea(Rect screenRect) { BeginArea(screenRect, GUIContent.none, GUIStyle.none); }
		public static void BeginArea(Rect screenRect, GUIStyle style) { BeginArea(screenRect, GUIContent.none, style); }

		/// <summary>Lays the controls out in screenRect, from its top left, until EndArea.</summary>
		public static void BeginArea(Rect screenRect, GUIContent content, GUIStyle style)
		{
			GUI.BeginGroup(screenRect, content, style);
			GUILayoutUtility.BeginArea(screenRect.width, screenRect.height, style);
		}

		public static void EndArea()
		{
			GUILayoutUtility.EndArea();
			GUI.EndGroup();
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			return BeginScrollView(scrollPosition, false, false, GUI.skin.horizontalScrollbar, GUI.skin.verticalScrollbar, GUI.skin.scrollView, options);
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar, params GUILayoutOption[] options)
		{
			return BeginScrollView(scrollPosition, alwaysShowHorizontal, alwaysShowVertical, horizontalScrollbar, verticalScrollbar, GUI.skin.scrollView, options);
		}

		/// <summary>A scroll view that takes the room its group gives it and shows its contents at their own size.</summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar,
			GUIStyle background, params GUILayoutOption[] options)
		{
			ScrollGroup g = GUILayoutUtility.BeginScrollGroup(background, options);
			float viewWidth = g.contentMinWidth > g.rect.width
				? g.contentWidth
				: g.rect.width - (g.contentMinHeight > g.rect.height ? GUI.ScrollbarWidth(verticalScrollbar) : 0f);
			var view = new Rect(0f, 0f, viewWidth, g.contentHeight);
			return GUI.BeginScrollView(g.rect, scrollPosition, view, alwaysShowHorizontal, alwaysShowVertical, horizontalScrollbar, verticalScrollbar);
		}

		public static void EndScrollView()
		{
			GUILayoutUtility.EndGroup();
			GUI.EndScrollView();
		}

		// ---- windows ----

		/// <summary>A window that sizes itself to its contents (screenRect's size as a start) and lays them out.</summary>
		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, GUIContent content, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUIHost.DoWindow(id, screenRect, func, content, style, true, options);
		}
	}
}
