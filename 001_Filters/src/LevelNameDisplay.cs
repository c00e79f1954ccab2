/*
 * On each GUI pass, writes "DALRITO Level Builder - " plus the level name, or "Untitled", to the
 * native window title found once at Start. An asterisk is appended while the undo manager's
 * current command differs from the one recorded at the last load or save. The name is also drawn
 * in rectDisplay when ShowLevelNameInsideEditor is set or the game runs in the Unity editor.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class LevelNameDisplay : MonoBehaviour
{
	
	[DllImport("user32.dll")]
	static extern bool SetWindowText(IntPtr hwnd, string lpString);
 	[DllImport("user32.dll")]
 	static extern IntPtr FindWindow(string className, string windowName);
	private IntPtr windowPtr;
	
	public Rect rectDisplay;
	public GUIStyle LevelnameStyle;
	public bool ShowLevelNameInsideEditor;
	
	public UndoRedoManager _UndoRedoManager;

	void Start()
	{
		// Fetch a pointer to our Window
		windowPtr = FindWindow(null, "DALRITO Level Builder");
		ShowLevelNameInsideEditor |= Application.isEditor;
	}

	void OnGUI ()
	{
		string levelName;
		if (LevelInfo.current == null || string.IsNullOrEmpty(LevelInfo.current.name))
			levelName = "Untitled";
		else
			levelName = LevelInfo.current.name;
		if(RVWLBGlobalVars._LastSavedCommand != _UndoRedoManager.CurrentCommand)
			levelName += "*";
		// update window title
		SetWindowText(windowPtr, "DALRITO Level Builder - " + levelName);
		if (ShowLevelNameInsideEditor)
			GUI.Box(rectDisplay, levelName, LevelnameStyle);
	}
}
