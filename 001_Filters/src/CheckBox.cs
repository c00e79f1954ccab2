/*
 * A labelled toggle: each Draw shows ischecked and stores whatever value the click leaves.
 */
using UnityEngine;

public class CheckBox : GUI_Element
{
	public bool ischecked;

	public CheckBox(string text)
	{
		this.text = text;
	}

	public override void Draw()
	{
		ischecked = GUI.Toggle(rect, ischecked, text, Styled(style, GUI.skin.toggle));
	}
}
