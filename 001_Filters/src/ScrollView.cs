using UnityEngine;

/// <summary>
/// A scroll area with a background; the layout file gives it no content of its own.
/// </summary>
public class ScrollView : ScrollElement
{
	public override void Draw()
	{
		GUI.Box(rect, string.Empty, style ?? GUI.skin.box);
		BeginScroll(new Rect(0, 0, rect.width, rect.height));
		EndScroll();
	}
}
