/*
 * Lists the font plugin files that the tagged FontPlugins object holds, by file name without
 * folder or extension, beside a size field. Show fills the panel, preselects the caller's font and
 * registers it with the dialog shower, which then calls Draw on each GUI pass; DrawContents reads
 * the picks and answers the caller.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Picks a font plugin and a size. OK sends "FontPanelDidChange" (FontPanelResult, the font taken
/// from FontPlugins) and then "FontPanelDidClose"; Cancel sends only "FontPanelDidClose".
/// </summary>
public class FontPanel : DialogPanel
{
	public string size = string.Empty;
	private FontPlugins fontPlugins;
	private string[] fontPaths = new string[0];
	private string[] fontNames = new string[0];
	private int selected = -1;
	private Vector2 scroller;

	/// <summary>
	/// Lists the "*.plugin" files the tagged FontPlugins found, with fontname
	/// (a path as listed there) and fontsize preselected.
	/// </summary>
	public static int Show(GameObject caller, string fontname, string fontsize)
	{
		var scrp = Create<FontPanel>(caller, 400, 300);
		scrp.size = fontsize;
		GameObject fp = GameObject.FindWithTag("FontPlugin");
		scrp.fontPlugins = (FontPlugins)fp.GetComponent(typeof(FontPlugins));
		scrp.fontPaths = scrp.fontPlugins.PluginPaths;
		scrp.fontNames = Array.ConvertAll(scrp.fontPaths, p => Path.GetFileNameWithoutExtension(p));
		// A fontname not in the list gives -1, so no row starts selected.
		scrp.selected = Array.IndexOf(scrp.fontPaths, fontname);
		return scrp.Register();
	}

	public override void Draw(GUISkin skin, Texture FolderUp, Texture Folder, Texture File, Texture Device, Texture Hollow, bool background)
	{
		DrawWindow(skin, background, 666, "Font");
	}

	protected override void DrawContents(int id)
	{
		GUI.Box(new Rect(20, 30, 360, 170), string.Empty);
		// Rows are 25 pixels high, and the content is never shorter than the box: 4 fonts give
		// 170, 10 fonts give 250 and scroll.
		scroller = GUI.BeginScrollView(new Rect(20, 30, 360, 170), scroller, new Rect(0, 0, 340, Mathf.Max(170, fontNames.Length * 25)));
		selected = GUI.SelectionGrid(new Rect(0, 0, 340, fontNames.Length * 25), selected, fontNames, 1);
		GUI.EndScrollView();

		GUI.Label(new Rect(20, 215, 40, 20), "Size:");
		size = GUI.TextField(new Rect(60, 215, 80, 20), size);

		// OK with no row picked does nothing and leaves the panel open.
		if (GUI.Button(new Rect(255, 255, 60, 30), "OK") && selected >= 0)
		{
			var result = new FontPanelResult();
			result.seqnum = seqnum;
			result.fontname = fontPaths[selected];
			result.size = size;
			// The size is passed on as typed, with no check that it is a number.
			result.font = fontPlugins.getFont(result.fontname, size);
			// Close runs first, so the panel has left the shower's list before the caller hears of
			// the change.
			Close();
			m_caller.BroadcastMessage("FontPanelDidChange", result, SendMessageOptions.DontRequireReceiver);
			m_caller.BroadcastMessage("FontPanelDidClose", SendMessageOptions.DontRequireReceiver);
		}
		if (GUI.Button(new Rect(320, 255, 60, 30), "Cancel"))
		{
			Close();
			m_caller.BroadcastMessage("FontPanelDidClose", SendMessageOptions.DontRequireReceiver);
		}
	}
}
