using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scrolling list of text items; a click selects one item, drawn in the item style's on state.
/// </summary>
public class ListView : GUI_Element
{
	public List<string> Items = new List<string>();
	private int selected = -1;
	private Vector2 scroll;
	private bool alwaysShowScrollbars;
	private GUIStyle baseItemStyle;
	private GUIStyle itemStyle;
	private GUIStyle background;
	private GUIStyle vBar;
	private GUIStyle hBar;
	private GUIStyle vThumb;
	private GUIStyle hThumb;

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
		alwaysShowScrollbars = value;
	}

	public void SetScrollbarStyle(GUIStyle vScrollbar, GUIStyle hScrollbar, GUIStyle vScrollbarThumb, GUIStyle hScrollbarThumb)
	{
		vBar = vScrollbar;
		hBar = hScrollbar;
		vThumb = vScrollbarThumb;
		hThumb = hScrollbarThumb;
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
		float width = alwaysShowScrollbars || height > rect.height ? rect.width - 16 : rect.width;

		scroll = BeginScroll(scroll, new Rect(0, 0, width, height), alwaysShowScrollbars, vBar, hBar, vThumb, hThumb);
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
