using UnityEngine;

/// <summary>
/// Multi-line text in a scroll view, editable unless read-only.
/// </summary>
public class TextView : ScrollElement
{
	private bool readOnly;
	private Color? selectionColor;

	public void SetReadOnly(bool value)
	{
		readOnly = value;
	}

	public void SetSelectionColor(Color value)
	{
		selectionColor = value;
	}

	public override void Draw()
	{
		GUIStyle textStyle = Styled(style, GUI.skin.textArea);
		// The text wraps at the view's width less a vertical scrollbar; the view grows with it.
		float width = rect.width - 16;
		float height = Mathf.Max(rect.height, textStyle.CalcSize(new GUIContent(text)).y);
		Color saved = GUI.skin.settings.selectionColor;
		if (selectionColor.HasValue) GUI.skin.settings.selectionColor = selectionColor.Value;

		BeginScroll(new Rect(0, 0, width, height));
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
