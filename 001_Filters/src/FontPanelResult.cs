using UnityEngine;

/// <summary>
/// fontname is the font plugin's path as FontPlugins lists it; size names the font in it.
/// </summary>
public class FontPanelResult
{
	public int seqnum;
	public Font font;
	public string fontname = string.Empty;
	public string size = string.Empty;
}
