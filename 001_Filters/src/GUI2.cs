using UnityEngine;

/// <summary>
/// Drop-down controls drawn with absolute rects. The open list is remembered by control id.
/// </summary>
public static class GUI2
{
	private static int openId = -1;

	/// <summary>
	/// A button showing buttonText; clicking it opens the items in a list below it. Returns the
	/// index picked this pass, otherwise selected.
	/// </summary>
	public static int ComboBox(Rect position, int selected, string buttonText, GUIContent[] items, GUIStyle buttonStyle, GUIStyle boxStyle, GUIStyle listStyle)
	{
		return DropDown(position, selected, buttonText, items, buttonStyle, boxStyle, listStyle, false);
	}

	/// <summary>
	/// As ComboBox, with the items in a row to the right of the button.
	/// </summary>
	public static int HorizontalComboBox(Rect position, int selected, string buttonText, GUIContent[] items, GUIStyle buttonStyle, GUIStyle boxStyle, GUIStyle listStyle)
	{
		return DropDown(position, selected, buttonText, items, buttonStyle, boxStyle, listStyle, true);
	}

	private static int DropDown(Rect position, int selected, string buttonText, GUIContent[] items, GUIStyle buttonStyle, GUIStyle boxStyle, GUIStyle listStyle, bool horizontal)
	{
		int id = GUIUtility.GetControlID(FocusType.Passive);
		if (GUI.Button(position, buttonText, buttonStyle))
		{
			openId = openId == id ? -1 : id;
		}
		if (openId != id)
		{
			return selected;
		}

		Rect[] itemRects = new Rect[items.Length];
		Rect box = horizontal ? new Rect(position.xMax, position.y, 0, position.height) : new Rect(position.x, position.yMax, position.width, 0);
		for (int i = 0; i < items.Length; i++)
		{
			if (horizontal)
			{
				float w = Mathf.Max(position.width, listStyle.CalcSize(items[i]).x);
				itemRects[i] = new Rect(box.xMax, position.y, w, position.height);
				box.width += w;
			}
			else
			{
				itemRects[i] = new Rect(position.x, box.yMax, position.width, position.height);
				box.height += position.height;
			}
		}
		GUI.Box(box, string.Empty, boxStyle);
		for (int i = 0; i < items.Length; i++)
		{
			if (GUI.Button(itemRects[i], items[i], listStyle))
			{
				openId = -1;
				return i;
			}
		}
		return selected;
	}
}
