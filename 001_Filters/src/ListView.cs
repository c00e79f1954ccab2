using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scrolling list of text items; a click selects one item, drawn in the item style's on state.
/// </summary>
public class ListView : ScrollElement
{
	public List<string> Items = new List<string>();
	private int selected = -1;
	private GUIStyle baseItemStyle;
	private GUIStyle itemStyle;
	private GUIStyle background;

	/// <summary>
	/// The given item style is the one RemoveItemStyle returns to.
	/// </summary>
	public ListView(GUIStyle itemStyle)
	{
		baseItemStyle = itemStyle;
		this.itemStyle = itemStyle;
	}

	public void SetShowScrollbarsAllways(bool value)
	{
		ShowScroller(value);
	}

	/// <summary>
	/// Sets only the scrollbar and thumb styles; the element style is not used by the list.
	/// </summary>
	public void SetScrollbarStyle(GUIStyle vScrollbar, GUIStyle hScrollbar, GUIStyle vScrollbarThumb, GUIStyle hScrollbarThumb)
	{
		SetGUIStyle(style, vScrollbar, hScrollbar, vScrollbarThumb, hScrollbarThumb);
	}

	public void RemoveScrollbarStyle()
	{
		SetScrollbarStyle(null, null, null, null);
	}

	public void SetBackgroundStyle(GUIStyle value)
	{
		background = value;
	}

	public void RemoveBackgroundStyle()
	{
		background = null;
	}

	public void SetItemStyle(GUIStyle value)
	{
		itemStyle = value;
	}

	public void RemoveItemStyle()
	{
		itemStyle = baseItemStyle;
	}

	public override void Draw()
	{
		GUI.Box(rect, string.Empty, background ?? GUI.skin.box);
		GUIStyle items = Styled(itemStyle, GUI.skin.button);
		float itemHeight = items.fixedHeight > 0 ? items.fixedHeight : 20;
		float height = Items.Count * itemHeight;
		float width = showScroller || height > rect.height ? rect.width - 16 : rect.width;

		BeginScroll(new Rect(0, 0, width, height));
		for (int i = 0; i < Items.Count; i++)
		{
			if (GUI.Toggle(new Rect(0, i * itemHeight, width, itemHeight), i == selected, Items[i], items))
			{
				selected = i;
			}
		}
		EndScroll();
	}
}
