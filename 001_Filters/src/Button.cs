using UnityEngine;

/// <summary>
/// Push button that sends the named message to its receiver when clicked.
/// </summary>
public class Button : GUI_Element
{
	private GameObject receiver;
	private string callFunc;

	public Button(string text, GameObject receiver, string callFunc)
	{
		this.text = text;
		this.receiver = receiver;
		this.callFunc = callFunc;
	}

	public void SetCallFunc(string value)
	{
		callFunc = value;
	}

	public override void Draw()
	{
		if (GUI.Button(rect, text, Styled(style, GUI.skin.button)) && !string.IsNullOrEmpty(callFunc))
		{
			receiver.SendMessage(callFunc);
		}
	}
}
