using UnityEngine;

/// <summary>
/// What the scroll view and the text view share: the scroll position, scrollbars that may show
/// always, and the element's style with the scrollbar and thumb styles.
/// </summary>
public class ScrollElement : GUI_Element
{
	protected bool showScroller;
	private Vector2 scroll;
	private GUIStyle vBar;
	private GUIStyle hBar;
	private GUIStyle vThumb;
	private GUIStyle hThumb;

	/// <summary>
	/// True shows the scrollbars always, not only when the content does not fit.
	/// </summary>
	public void ShowScroller(bool value)
	{
		showScroller = value;
	}

	public void SetGUIStyle(GUIStyle elementStyle, GUIStyle vScrollbar, GUIStyle hScrollbar, GUIStyle vScrollbarThumb, GUIStyle hScrollbarThumb)
	{
		style = elementStyle;
		vBar = vScrollbar;
		hBar = hScrollbar;
		vThumb = vScrollbarThumb;
		hThumb = hScrollbarThumb;
	}

	public override void RemoveGUIStyle()
	{
		SetGUIStyle(null, null, null, null, null);
	}

	/// <summary>
	/// Begins the scroll view over the element's rect showing the view; EndScroll closes it. The
	/// thumb styles are put into the skin until EndScroll, the way the engine looks them up.
	/// </summary>
	protected void BeginScroll(Rect view)
	{
		savedVThumb = GUI.skin.verticalScrollbarThumb;
		savedHThumb = GUI.skin.horizontalScrollbarThumb;
		if (vThumb != null) GUI.skin.verticalScrollbarThumb = vThumb;
		if (hThumb != null) GUI.skin.horizontalScrollbarThumb = hThumb;
		scroll = GUI.BeginScrollView(rect, scroll, view, showScroller, showScroller, hBar ?? GUI.skin.horizontalScrollbar, vBar ?? GUI.skin.verticalScrollbar);
	}

	protected void EndScroll()
	{
		GUI.EndScrollView();
		GUI.skin.verticalScrollbarThumb = savedVThumb;
		GUI.skin.horizontalScrollbarThumb = savedHThumb;
	}

	private GUIStyle savedVThumb;
	private GUIStyle savedHThumb;
}
