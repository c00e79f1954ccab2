using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Found by its "GUIDialogShower" tag. Draws the open dialogs and message boxes each GUI pass;
/// they add themselves to its lists in Show and remove themselves when answered. While a
/// message box is open the dialogs are drawn as background windows.
/// </summary>
public class GUIDialogShower : MonoBehaviour
{
	public GUISkin skin;
	public Texture FolderUp;
	public Texture Folder;
	public Texture File;
	public Texture Device;
	public Texture Hollow;

	public List<MessageBox> MessageBoxes = new List<MessageBox>();
	public List<Dialog> Dialogs = new List<Dialog>();

	private int seqNum;

	/// <summary>
	/// A new number for each dialog shown, so callers can tell the results apart.
	/// </summary>
	public int GetSeqNum()
	{
		seqNum++;
		return seqNum;
	}

	void OnGUI()
	{
		// Copies, because a dialog or box removes itself from the list while it is drawn.
		foreach (Dialog dialog in Dialogs.ToArray())
		{
			dialog.Draw(skin, FolderUp, Folder, File, Device, Hollow, MessageBoxes.Count > 0);
		}
		foreach (MessageBox box in MessageBoxes.ToArray())
		{
			box.Draw(skin);
		}
		RVWLBGlobalVars._blnDialogMessageBoxActive = Dialogs.Count > 0 || MessageBoxes.Count > 0;
	}
}
