using UnityEngine;

/// <summary>
/// What the image view and the movie view share: a border of a set size that insets the picture.
/// A set style draws behind it.
/// </summary>
public class FramedView : GUI_Element
{
	private BorderStyle border = BorderStyle.NONE;
	private int borderSize;

	public void SetBorder(BorderStyle value)
	{
		border = value;
	}

	public void SetBorderSize(int value)
	{
		borderSize = value;
	}

	protected void DrawFramed(Texture texture)
	{
		Rect inner = rect;
		if (border == BorderStyle.BORDER)
		{
			GUI.Box(rect, string.Empty, style ?? GUI.skin.box);
			inner = new Rect(rect.x + borderSize, rect.y + borderSize, rect.width - 2 * borderSize, rect.height - 2 * borderSize);
		}
		else if (style != null)
		{
			GUI.Box(rect, string.Empty, style);
		}
		if (texture != null)
		{
			GUI.DrawTexture(inner, texture);
		}
	}
}
