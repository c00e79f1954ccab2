using System.Collections;
using UnityEngine;

/// <summary>
/// The GUI builder's canvas: a scroll view over the working area that draws every GUIObject,
/// telling each the scroll offset so it can map the mouse into canvas coordinates.
/// </summary>
public class EditorScrollView
{
	public ArrayList Elements = new ArrayList();
	public Vector2 Scroller;
	private Rect rect;
	private Rect viewRect;

	public void SetRect(Rect value)
	{
		rect = value;
	}

	public void SetViewRect(Rect value)
	{
		viewRect = value;
	}

	public void Draw(GUIObject selected)
	{
		Scroller = GUI.BeginScrollView(rect, Scroller, viewRect);
		foreach (GUIObject obj in Elements)
		{
			obj.BaseScroller = Scroller;
			obj.Draw(selected);
		}
		GUI.EndScrollView();
	}
}
