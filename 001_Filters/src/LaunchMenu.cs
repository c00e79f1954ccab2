/*
 * Drives the launch screen's immediate-mode GUI: picking a level, opening one from disk, choosing
 * a robot and showing its size and wheel radii. The chosen level path persists in PlayerPrefs
 * through selected_level. Each pick is loaded at once through ImportManager.LoadLevel into
 * LevelInfo.current, and a loaded level is what enables the start button. levels is refreshed from
 * the levels folder every two seconds, and levelStrings mirrors it with one trailing browse entry,
 * so index levels.Length means browse. The open dialog reports back through OpenPanelDidEnd, and
 * blnIsOpenDialogBox stops a second dialog from opening meanwhile.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Linq;
using PDFjet.NET;
using System.Collections.Generic;

public class LaunchMenu : MonoBehaviour
{
	public GUISkin skin;
	public GUIStyle yellowButtonStyle;
	public GUIStyle labelTextStyle;
	public GUIStyle selectButtonStyle;
	public GUIStyle selectBoxStyle;
	public GUIStyle selectListStyle;
	public GUIStyle startButtonStyle;
	public GUIStyle bannerStyle;
	public GUIStyle sidebarHeaderStyle;
	public GUIStyle sidebarBodyStyle;
	public GUIStyle sidebarButtonStyle;
	public float minSidebarButtonHeight;
	public GUIStyle blackTextStyle;
	public GUIStyle whiteTextStyle;
	public GUIStyle blackTitleTextStyle;
	public GUIStyle whiteTitleTextStyle;

	string selected_level
	{
		// Returns an empty string when the key has never been set.
		get { return PlayerPrefs.GetString("Level Builder - Play Level"); }
		set { PlayerPrefs.SetString("Level Builder - Play Level", value); }
	}
	string[] levels;
	GUIContent[] levelStrings;
	const string browseText = " Browse....";

	bool blnIsOpenDialogBox;
	
	RobotStats robotStats;
	public int horzPad = 7;
	 
	Vector2 scroll = Vector2.zero;

	void Awake()
	{
		// Refresh the level list every two seconds.
		InvokeRepeating("RefreshLevels", 0, 2);
		// Called directly as well, so levels and levelStrings are filled before Awake returns.
		RefreshLevels();
		
		// Built for the robot current at start; OnGUI rebuilds it whenever RobotInfo.current
		// changes.
		robotStats = new RobotStats(RobotInfo.current);

		if (LevelInfo.current != null)
			selected_level = ((DALRITOLevel)LevelInfo.current).FilePath;
		else
		{
			// With no level loaded, the stored path is tried first. If that leaves nothing loaded,
			// the first file in the levels folder is tried instead.
			ImportManager.LoadLevel(selected_level);
			if (LevelInfo.current == null)
			{
				selected_level = ImportManager.ListLevels().FirstOrDefault();
				ImportManager.LoadLevel(selected_level);
			}
		}
	}

	void RefreshLevels()
	{
		levels = ImportManager.ListLevels();
		// Display names drop the extension, and the browse entry goes last, so levelStrings.Length
		// is always levels.Length + 1.
		levelStrings = levels.Select(s => new GUIContent(Path.GetFileNameWithoutExtension(s))).Concat(new GUIContent[]{ new GUIContent(browseText) }).ToArray();
	}
	
	void LaunchEditor()
	{
		Application.LoadLevel("DALRITOLevelBuilder");
	}
	
	void LaunchPlay()
	{
		Application.LoadLevel("DALRITO-Template");
	}

	void OnGUI()
	{
		GUI.skin = skin;

		GUILayout.Space(10);
		// Top nav
		GUILayout.BeginHorizontal();
		// Mode buttons
		if (GUILayout.Button("BUILD MODE", yellowButtonStyle))
			LaunchEditor();
		// Spacer
		GUILayout.FlexibleSpace();
		// Help button
		if (GUILayout.Button("HELP", yellowButtonStyle)) Application.OpenURL("http://www.product-site.example/levelbuilder/");
		GUILayout.EndHorizontal();

		GUILayout.Space(20);
		// Level selector
		GUILayout.BeginHorizontal();
		GUILayout.Label("SELECT LEVEL", labelTextStyle);
		string levelName = LevelInfo.current != null ? LevelInfo.current.name : string.Empty;
		Rect position = GUILayoutUtility.GetRect(selectButtonStyle.fixedWidth, selectButtonStyle.fixedHeight, selectButtonStyle);
		// The current index is -1 when the stored path is not in the list, such as a file kept
		// outside the levels folder. The button then shows levelName.
		int selection = GUI2.ComboBox(
			position,
			Array.IndexOf(levels, selected_level),
			levelName,
			levelStrings,
			selectButtonStyle,
			selectBoxStyle,
			selectListStyle);
		// With three levels, indices 0 to 2 pick a level and index 3 is browse.
		if (selection == levels.Length)
		{
			if(!blnIsOpenDialogBox)
			{
				blnIsOpenDialogBox = true;
				OpenPanel.Show(new string[] { ".xml", ".rvl" }, "Open file", "Open a LevelBuilder level", this.gameObject, PackageManager.DALRITOLevelsPath);
			}
		}
		else if (selection >= 0 && selected_level != levels[selection])
		{
			// The inequality check keeps the level from being reloaded on every GUI pass while the
			// combo box keeps returning the same index.
			selected_level = levels[selection];
			ImportManager.LoadLevel(selected_level);
		}
		// launch button
		GUI.enabled = LevelInfo.current != null;
		if(GUILayout.Button(GUIContent.none, startButtonStyle))
			LaunchPlay();
		// Reset so that controls drawn afterwards are enabled again.
		GUI.enabled = true;
		GUILayout.EndHorizontal();

		GUILayout.Space(20);
		// middle stuff
		GUILayout.BeginHorizontal(); // ------------
		
		// Robots list
		GUILayout.BeginVertical(GUILayout.Width(200)); //v ⏤⏤⏤⏤⏤⏤⏤
		GUILayout.Box("ROBOTS", sidebarHeaderStyle);
		GUILayout.BeginVertical(sidebarBodyStyle);		// v ====
		scroll = GUILayout.BeginScrollView(scroll);
		RobotInfo robot = RobotInfo.current;
		if (GUILayout2.ListSelectionGrid(ref robot, RobotInfo.List, 1, sidebarButtonStyle, r => new GUIContent(r.name)))
			RobotInfo.current = robot;
		GUILayout.FlexibleSpace();
		GUILayout.EndScrollView();
		GUILayout.EndVertical(); // ===
		GUILayout.EndVertical(); // ^ ⎺⎺⎺⎺⎺⎺⎺⎺⎺
		GUILayout.Space(horzPad);

		// Model Stats
		if (robotStats.info != RobotInfo.current)
			robotStats = new RobotStats(RobotInfo.current);
		StringBuilder sb = new StringBuilder();

		// bSl is a copy, so the 300-pixel left padding stays out of the shared bannerStyle.
		GUIStyle bSl = new GUIStyle(bannerStyle);
		bannerStyle.normal.background = RobotInfo.current.preview.GetImage();
		bSl.padding.left = 300;
		GUILayout.BeginVertical(bSl);
		GUILayout.FlexibleSpace();
		GUILayout.Label(RobotInfo.current.name, whiteTitleTextStyle);
		sb.Length = 0;
		// Length comes from the bounds' z size and width from x, both scaled by 100. For example,
		// a z size of 0.254 prints "Length: 25cm".
		sb.Append("Length: " + (robotStats.bounds.size.z * 100).ToString("F0") + "cm\n");
		sb.Append("Width: " + (robotStats.bounds.size.x * 100).ToString("F0") + "cm\n");
		foreach (RobotStats.Wheel wheel in robotStats.wheels)
			sb.Append(wheel.name + ": " + (wheel.radius * 100).ToString("F1") + "cm radius\n");
		GUILayout.Label(sb.ToString(), whiteTextStyle);
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();

		GUILayout.EndHorizontal(); // -------------
	}

	/// <summary>
	/// Called back by the open dialog. Files picked outside the levels folder are copied into it
	/// first, so they appear in the list, unless the folder already holds a level of that name.
	/// </summary>
	public void OpenPanelDidEnd(FileDialogResult result)
	{
		if(!result.canceled)
		{
			string newFile = Path.Combine(PackageManager.DALRITOLevelsPath, Path.GetFileName(result.filename));
			// Paths compared in full and without case, so picking a file already in the levels
			// folder does not copy it onto itself. A level of the same name already in the folder
			// is kept, and the picked file is loaded from where it is.
			if (!string.Equals(Path.GetFullPath(result.filename), Path.GetFullPath(newFile), StringComparison.OrdinalIgnoreCase))
			{
				if (File.Exists(newFile))
					newFile = result.filename;
				else
					File.Copy(result.filename, newFile);
			}
			ImportManager.LoadLevel(newFile);
			selected_level = newFile;
		}
		else
			selected_level = string.Empty;
		// Cleared on both outcomes so browse can open the dialog again. A cancel also clears
		// selected_level, leaving no entry selected.
		blnIsOpenDialogBox = false;
	}

	/// <summary>
	/// Returns false for an empty array or when PlayerPrefs.SetString throws. For example,
	/// {"a","b"} with '\n' is stored as "a\nb". An element containing the separator comes back
	/// split into several elements.
	/// </summary>
	public static bool SetStringArray(string key, char separator, params string[] stringArray)
	{
		if (stringArray.Length == 0) 
		{
			return false;
		}
		try
		{
			PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
		}
		catch
		{
			return false;
		}
		return true;
	}

	public static bool SetStringArray(string key, params string[] stringArray)
	{
		// Same as the overload above with '\n' as the separator.
		if (!SetStringArray(key, '\n', stringArray))
			return false;
		return true;
	}

	public static string[] GetStringArray(string key, char separator)
	{
		if (PlayerPrefs.HasKey(key))
		{
			// A stored empty string splits into one empty element, not an empty array.
			return PlayerPrefs.GetString(key).Split(separator);
		}
		return new string[0];
	}

	public static string[] GetStringArray(string key)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return PlayerPrefs.GetString(key).Split('\n');
		}
		return new string[0];
	}

	public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return PlayerPrefs.GetString(key).Split(separator);
		}
		// A missing key gives defaultSize copies of defaultValue, so ("x", 3) yields
		// {"x","x","x"}. A negative defaultSize throws here.
		string[] _stringArray = new string[defaultSize];
		for (int i = 0; i < defaultSize; i++)
		{
			_stringArray[i] = defaultValue;
		}
		return _stringArray;
	}

	public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
	{
		return GetStringArray(key, '\n', defaultValue, defaultSize);
	}
}
