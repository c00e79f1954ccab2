using UnityEngine;

/// <summary>
/// Shows an image, inset by the border size when it has a border. A set style draws behind it.
/// </summary>
public class ImageView : FramedView
{
	public Texture image;

	public override void Draw()
	{
		DrawFramed(image);
	}
}
