using UnityEngine;

/// <summary>
/// Base of the panels the tagged GUIDialogShower draws for a caller: made centred on the screen,
/// registered with a sequence number, drawn as a window that comes to the front and takes the
/// focus unless a message box is open, and closed again.
/// </summary>
public class DialogPanel : Dialog
{
	public GameObject m_caller;
	public GUIDialogShower m_gds;
	public Rect rect;
	public int seqnum = -1;
	protected bool back;

	protected static T Create<T>(GameObject caller, int width, int height) where T : DialogPanel
	{
		var scrp = ScriptableObject.CreateInstance<T>();
		scrp.visible = true;
		scrp.m_caller = caller;
		scrp.rect = new Rect(Screen.width / 2 - width / 2, Screen.height / 2 - height / 2, width, height);
		return scrp;
	}

	/// <summary>
	/// Adds the panel to the shower's dialogs and returns its sequence number.
	/// </summary>
	protected int Register()
	{
		m_gds = (GUIDialogShower)GameObject.FindWithTag("GUIDialogShower").GetComponent(typeof(GUIDialogShower));
		m_gds.Dialogs.Add(this);
		seqnum = m_gds.GetSeqNum();
		return seqnum;
	}

	protected void Close()
	{
		visible = false;
		m_gds.Dialogs.Remove(this);
	}

	/// <summary>
	/// All panels of one kind share the window id.
	/// </summary>
	protected void DrawWindow(GUISkin skin, bool background, int id, string title)
	{
		GUI.skin = skin;
		back = background;
		rect = GUI.Window(id, rect, WindowLoop, title);
	}

	void WindowLoop(int id)
	{
		if (!back)
		{
			GUI.BringWindowToFront(id);
			GUI.FocusWindow(id);
		}
		DrawContents(id);
		GUI.DragWindow();
	}

	protected virtual void DrawContents(int id)
	{
	}
}
