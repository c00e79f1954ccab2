/*
 * Draws its text with the element's font and label style.
 */
using UnityEngine;

public class Label : GUI_Element
{
	public Label(string text)
	{
		this.text = text;
	}

	public override void Draw()
	{
		GUI.Label(rect, text, Styled(style, GUI.skin.label));
	}
}
