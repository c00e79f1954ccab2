using UnityEngine;

/// <summary>
/// Single-line text input; a selection colour that was set is put into the skin while it draws.
/// </summary>
public class TextField : GUI_Element
{
	private Color? selectionColor;

	public void SetSelectionColor(Color value)
	{
		selectionColor = value;
	}

	public override void Draw()
	{
		Color saved = GUI.skin.settings.selectionColor;
		if (selectionColor.HasValue) GUI.skin.settings.selectionColor = selectionColor.Value;
		text = GUI.TextField(rect, text, Styled(style, GUI.skin.textField));
		GUI.skin.settings.selectionColor = saved;
	}
}
