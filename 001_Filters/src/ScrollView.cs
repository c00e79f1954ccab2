using UnityEngine;

/// <summary>
/// A scroll area with a background; the layout file gives it no content of its own.
/// </summary>
public class ScrollView : GUI_Element
{
	private bool showScroller;
	private Vector2 scroll;
	private GUIStyle vBar;
	private GUIStyle hBar;
	private GUIStyle vThumb;
	private GUIStyle hThumb;

	/// <summary>
	/// True shows the scrollbars always.
	/// </summary>
	public void ShowScroller(bool value)
	{
		showScroller = value;
	}

	public void SetGUIStyle(GUIStyle backgroundStyle, GUIStyle vScrollbar, GUIStyle hScrollbar, GUIStyle vScrollbarThumb, GUIStyle hScrollbarThumb)
	{
		style = backgroundStyle;
		vBar = vScrollbar;
		hBar = hScrollbar;
		vThumb = vScrollbarThumb;
		hThumb = hScrollbarThumb;
	}

	public override void RemoveGUIStyle()
	{
		SetGUIStyle(null, null, null, null, null);
	}

	public override void Draw()
	{
		GUI.Box(rect, string.Empty, style ?? GUI.skin.box);
		scroll = BeginScroll(scroll, new Rect(0, 0, rect.width, rect.height), showScroller, vBar, hBar, vThumb, hThumb);
		EndScroll();
	}
}
