using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// File-save browser beside OpenPanel. It lists the folders and the files of the given type,
/// asks before overwriting, and sends "SavePanelDidEnd" (FileDialogResult) to the caller; the
/// file name gets the extension when it lacks it.
/// </summary>
public class SavePanel : DialogPanel
{
	public FileDialogResult result = new FileDialogResult();
	public string title = String.Empty;
	public string message = String.Empty;
	public string extension = String.Empty;
	public string currentFolder = "/";
	private string filename = String.Empty;
	private List<PanelItem> Items = new List<PanelItem>();
	private Vector2 Scroller;
	private Texture folder;
	private Texture folderUP;
	private Texture file;
	private int overwriteSeq = -1;
	private string pendingPath;

	/// <summary>
	/// The default path is handled by OpenPanel.StartFolder: empty means the desktop.
	/// </summary>
	public static int Show(string fileType, string ptitle, string pmessage, GameObject caller, string DefaultPath = null)
	{
		var scrp = Create<SavePanel>(caller, 600, 400);
		scrp.currentFolder = OpenPanel.StartFolder(DefaultPath);
		scrp.title = ptitle;
		scrp.message = pmessage;
		scrp.extension = fileType;
		scrp.ChangeFolder();
		return scrp.Register();
	}

	public override void Draw(GUISkin skin, Texture FolderUp, Texture Folder, Texture File, Texture Device, Texture Hollow, bool background)
	{
		folderUP = FolderUp;
		folder = Folder;
		file = File;
		DrawWindow(skin, background, 444, title);
	}

	/// <summary>
	/// ".." first, then the folders and the files with the extension, listed as OpenPanel lists them.
	/// </summary>
	private void ChangeFolder()
	{
		Items = new List<PanelItem>();
		Items.Add(new PanelItem { isFolder = true, name = ".." });
		OpenPanel.AddFolderItems(Items, currentFolder, ext => ext == extension);
	}

	/// <summary>
	/// Answer of the overwrite box (Yes / Cancel / No): Yes saves over the file, Cancel ends the
	/// panel as canceled, No returns to the panel.
	/// </summary>
	public void MessageBoxResultEvent(MBResult mbresult)
	{
		if (mbresult.seqnum != overwriteSeq)
			return;
		if (mbresult.result == MessageBoxResult.OK)
			End(false, pendingPath);
		else if (mbresult.result == MessageBoxResult.CANCEL)
			End(true, pendingPath);
	}

	private void End(bool canceled, string path)
	{
		result.canceled = canceled;
		if (!canceled)
			result.filename = path;
		result.seqnum = seqnum;
		Close();
		m_caller.BroadcastMessage("SavePanelDidEnd", result, SendMessageOptions.DontRequireReceiver);
	}

	private void Save()
	{
		if (string.IsNullOrEmpty(filename))
			return;
		string path = Path.Combine(currentFolder, filename);
		if (Directory.Exists(path))
		{
			currentFolder = path;
			filename = string.Empty;
			ChangeFolder();
			return;
		}
		if (!path.ToLower().EndsWith(extension))
			path += extension;
		if (File.Exists(path))
		{
			pendingPath = path;
			overwriteSeq = MessageBox.Show("File already exists! Overwrite?", "The file " + Path.GetFileName(path) + " already exists. Do you want to replace it?", "Yes", "Cancel", "No", this);
		}
		else
		{
			End(false, path);
		}
	}

	protected override void DrawContents(int id)
	{
		if (back)
			GUI.BringWindowToBack(id);
		// While the overwrite box (or another) is open the panel only shows.
		GUI.enabled = !back;
		bool keyDown = !back && Event.current.type == EventType.KeyDown;

		GUI.Label(new Rect(30, 30, 530, 30), message);
		GUI.Label(new Rect(30, 70, 530, 30), "Path: " + currentFolder);
		GUI.Box(new Rect(20, 100, 560, 190), String.Empty);
		Scroller = GUI.BeginScrollView(new Rect(20, 100, 560, 190), Scroller, new Rect(0, 0, 540, Mathf.Max(190, Items.Count * 24)));
		for (int i = 0; i < Items.Count; i++)
		{
			PanelItem item = Items[i];
			GUI.DrawTexture(new Rect(5, i * 24 + 2, 20, 20), item.isFolder ? (item.name == ".." ? folderUP : folder) : file);
			if (GUI.Button(new Rect(30, i * 24, 500, 24), item.name, GUI.skin.label))
			{
				if (!item.isFolder)
				{
					filename = item.name;
				}
				else if (item.name == "..")
				{
					// At a root there is no parent, so the panel stays where it is.
					currentFolder = Path.GetDirectoryName(currentFolder) ?? currentFolder;
					ChangeFolder();
				}
				else
				{
					currentFolder = Path.Combine(currentFolder, item.name);
					ChangeFolder();
				}
				if (item.isFolder)
					break;
			}
		}
		GUI.EndScrollView();

		GUI.Label(new Rect(100, 300, 70, 30), "Filename:");
		filename = GUI.TextField(new Rect(170, 300, 350, 30), filename);

		if (GUI.Button(new Rect(455, 350, 60, 30), "Save") || (keyDown && Event.current.keyCode == KeyCode.Return))
		{
			Save();
		}
		if (visible && (GUI.Button(new Rect(520, 350, 60, 30), "Cancel") || (keyDown && Event.current.keyCode == KeyCode.Escape)))
		{
			End(true, null);
		}
		GUI.enabled = true;
	}
}
