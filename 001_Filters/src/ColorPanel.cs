/*
 * A colour picker that reports its edits by message. Show makes a centred 300x220 panel with a 1x1
 * preview texture and registers it with the dialog shower. Draw opens window 555, whose contents
 * draw four 0 to 1 sliders. When a slider moves, the contents refresh the preview and broadcast a
 * ColorPanelResult stamped with the panel's seqnum.
 */
using UnityEngine;

/// <summary>
/// Colour picker with red, green, blue and alpha sliders. Every change is sent to the caller as
/// "ColorPanelDidChange" (ColorPanelResult); closing sends "ColorPanelDidClose".
/// </summary>
public class ColorPanel : DialogPanel
{
	public Color color = Color.white;
	private Texture2D preview;

	public static int Show(GameObject caller)
	{
		var scrp = Create<ColorPanel>(caller, 300, 220);
		scrp.preview = new Texture2D(1, 1);
		scrp.UpdatePreview();
		return scrp.Register();
	}

	public override void Draw(GUISkin skin, Texture FolderUp, Texture Folder, Texture File, Texture Device, Texture Hollow, bool background)
	{
		DrawWindow(skin, background, 555, "Color");
	}

	private void UpdatePreview()
	{
		preview.SetPixel(0, 0, color);
		preview.Apply();
	}

	private float Channel(float y, string name, float value)
	{
		GUI.Label(new Rect(20, y, 50, 20), name);
		value = GUI.HorizontalSlider(new Rect(70, y + 5, 150, 20), value, 0f, 1f);
		// The number is the channel scaled to 0 to 255 and truncated, so 0.5 shows 127.
		GUI.Label(new Rect(230, y, 50, 20), string.Empty + (int)(value * 255));
		return value;
	}

	protected override void DrawContents(int id)
	{
		Color picked = color;
		picked.r = Channel(30, "Red", picked.r);
		picked.g = Channel(55, "Green", picked.g);
		picked.b = Channel(80, "Blue", picked.b);
		picked.a = Channel(105, "Alpha", picked.a);
		GUI.DrawTexture(new Rect(20, 135, 260, 30), preview);

		// A message goes out only in frames where some channel actually moved.
		if (picked.r != color.r || picked.g != color.g || picked.b != color.b || picked.a != color.a)
		{
			color = picked;
			UpdatePreview();
			var result = new ColorPanelResult();
			result.seqnum = seqnum;
			result.color = color;
			m_caller.BroadcastMessage("ColorPanelDidChange", result, SendMessageOptions.DontRequireReceiver);
		}

		if (GUI.Button(new Rect(220, 180, 60, 30), "Close"))
		{
			Close();
			// BroadcastMessage reaches the caller and its children, and DidClose carries no
			// argument.
			m_caller.BroadcastMessage("ColorPanelDidClose", SendMessageOptions.DontRequireReceiver);
		}
	}
}
