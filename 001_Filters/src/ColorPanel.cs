using UnityEngine;

/// <summary>
/// Colour picker with red, green, blue and alpha sliders. Every change is sent to the caller as
/// "ColorPanelDidChange" (ColorPanelResult); closing sends "ColorPanelDidClose".
/// </summary>
public class ColorPanel : Dialog
{
	public GameObject m_caller;
	public GUIDialogShower m_gds;
	public Rect rect;
	public int seqnum = -1;
	public Color color = Color.white;
	private Texture2D preview;
	private bool back;

	public static int Show(GameObject caller)
	{
		var scrp = ScriptableObject.CreateInstance<ColorPanel>();
		scrp.visible = true;
		scrp.m_caller = caller;
		scrp.rect = new Rect(Screen.width / 2 - 150, Screen.height / 2 - 110, 300, 220);
		scrp.preview = new Texture2D(1, 1);
		scrp.UpdatePreview();
		GameObject go = GameObject.FindWithTag("GUIDialogShower");
		scrp.m_gds = (GUIDialogShower)go.GetComponent(typeof(GUIDialogShower));
		scrp.m_gds.Dialogs.Add(scrp);
		scrp.seqnum = scrp.m_gds.GetSeqNum();
		return scrp.seqnum;
	}

	public override void Draw(GUISkin skin, Texture FolderUp, Texture Folder, Texture File, Texture Device, Texture Hollow, bool background)
	{
		GUI.skin = skin;
		back = background;
		// All colour panels share window id 555.
		rect = GUI.Window(555, rect, WindowLoop, "Color");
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
		GUI.Label(new Rect(230, y, 50, 20), string.Empty + (int)(value * 255));
		return value;
	}

	void WindowLoop(int id)
	{
		if (!back)
		{
			GUI.BringWindowToFront(id);
			GUI.FocusWindow(id);
		}

		Color picked = color;
		picked.r = Channel(30, "Red", picked.r);
		picked.g = Channel(55, "Green", picked.g);
		picked.b = Channel(80, "Blue", picked.b);
		picked.a = Channel(105, "Alpha", picked.a);
		GUI.DrawTexture(new Rect(20, 135, 260, 30), preview);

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
			visible = false;
			m_gds.Dialogs.Remove(this);
			m_caller.BroadcastMessage("ColorPanelDidClose", SendMessageOptions.DontRequireReceiver);
		}
		GUI.DragWindow();
	}
}
