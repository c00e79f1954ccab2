using UnityEngine;

/// <summary>
/// Shows an image, inset by the border size when it has a border. A set style draws behind it.
/// </summary>
public class ImageView : GUI_Element
{
	public Texture image;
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

	public override void Draw()
	{
		DrawFramed(rect, image, style, border, borderSize);
	}

	/// <summary>
	/// Also draws the movie of a MovieView.
	/// </summary>
	internal static void DrawFramed(Rect rect, Texture texture, GUIStyle style, BorderStyle border, int borderSize)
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
