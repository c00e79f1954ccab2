using UnityEngine;

/// <summary>
/// Multi-line text in a scroll view, editable unless read-only.
/// </summary>
public class TextView : GUI_Element
{
	private bool readOnly;
	private bool showScroller;
	private Color? selectionColor;
	private Vector2 scroll;
	private GUIStyle vBar;
	private GUIStyle hBar;
	private GUIStyle vThumb;
	private GUIStyle hThumb;

	public void SetReadOnly(bool value)
	{
		readOnly = value;
	}

	/// <summary>
	/// True shows the scrollbars always, not only when the text does not fit.
	/// </summary>
	public void ShowScroller(bool value)
	{
		showScroller = value;
	}

	public void SetSelectionColor(Color value)
	{
		selectionColor = value;
	}

	public void SetGUIStyle(GUIStyle textStyle, GUIStyle vScrollbar, GUIStyle hScrollbar, GUIStyle vScrollbarThumb, GUIStyle hScrollbarThumb)
	{
		style = textStyle;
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
		GUIStyle textStyle = Styled(style, GUI.skin.textArea);
		// The text wraps at the view's width less a vertical scrollbar; the view grows with it.
		float width = rect.width - 16;
		float height = Mathf.Max(rect.height, textStyle.CalcSize(new GUIContent(text)).y);
		Color saved = GUI.skin.settings.selectionColor;
		if (selectionColor.HasValue) GUI.skin.settings.selectionColor = selectionColor.Value;

		scroll = BeginScroll(scroll, new Rect(0, 0, width, height), showScroller, vBar, hBar, vThumb, hThumb);
		if (readOnly)
		{
			GUI.Label(new Rect(0, 0, width, height), text, textStyle);
		}
		else
		{
			text = GUI.TextArea(new Rect(0, 0, width, height), text, textStyle);
		}
		EndScroll();

		GUI.skin.settings.selectionColor = saved;
	}
}
