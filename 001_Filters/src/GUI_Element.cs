using UnityEngine;

/// <summary>
/// Base of the runtime GUI elements that GUICreator fills from a layout file and
/// GUIElementsShower draws. A null style means the skin's default style.
/// </summary>
public class GUI_Element
{
	public bool visible = true;
	protected Rect rect;
	protected string text = string.Empty;
	protected GUIStyle style;
	protected Font font;

	public virtual void Draw()
	{
	}

	public void SetRect(Rect r)
	{
		rect = r;
	}

	public void SetVisible(bool value)
	{
		visible = value;
	}

	public void SetText(string value)
	{
		text = value;
	}

	/// <summary>
	/// A null font draws with the style's own font.
	/// </summary>
	public void SetFont(Font value)
	{
		font = value;
	}

	public void SetGUIStyle(GUIStyle value)
	{
		style = value;
	}

	public virtual void RemoveGUIStyle()
	{
		style = null;
	}

	/// <summary>
	/// The style to draw with: the set one or the skin default, carrying the element's font.
	/// </summary>
	protected GUIStyle Styled(GUIStyle custom, GUIStyle skinDefault)
	{
		GUIStyle s = custom ?? skinDefault;
		if (font == null)
		{
			return s;
		}
		GUIStyle withFont = new GUIStyle(s);
		withFont.font = font;
		return withFont;
	}
}
