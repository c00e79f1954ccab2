/*
 * Keeps the shared LevelInfo.current in step with the scene. LoadLevel picks a reader by file
 * extension, LoadDefaultTemplate reads a bundled resource, and ReloadWorld replaces every child of
 * DALRITO with objects built from the loaded scene's WorldObjects. Awake, CreateBlankWorld and
 * OpenPanelDidEnd load a level, then rebuild, then flush the undo history and record its current
 * command as the last saved one. LevelNameDisplay compares against that recorded command to mark
 * unsaved changes.
 */
using UnityEngine;
using System;
using PDFjet.NET;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LevelBuilder;

/// <summary>
/// Loads level files into LevelInfo.current and rebuilds the scene objects under DALRITO from it.
/// </summary>
public class ImportManager : MonoBehaviour
{
	public GameObject DALRITO;
	
	public bool isEditor    =   false;
	public UndoRedoManager _UndoRedoManager;
	
    /// <summary>
    /// Matched against lower-cased extensions, so "Map.RVL" is accepted like "map.rvl".
    /// </summary>
    internal static readonly string[] levelExtensions = new string[]{ ".xml", ".rvl" };

	void Awake()
	{
		// create a new construction if none exist
		if (LevelInfo.current == null)
			LoadDefaultTemplate();
						
		// use the selection to overwrite default
		ReloadWorld();
		if (_UndoRedoManager != null)
		{
			_UndoRedoManager.FlushHistory();
			// Recording the current command as last saved marks the freshly loaded level as
			// unchanged until a new command runs.
			RVWLBGlobalVars._LastSavedCommand = _UndoRedoManager.CurrentCommand;
		}
	}
	
	public void CreateBlankWorld()
	{
		LoadDefaultTemplate();
		
		ReloadWorld();
		_UndoRedoManager.FlushHistory();
		RVWLBGlobalVars._LastSavedCommand = _UndoRedoManager.CurrentCommand;
	}
	
	public static string[] ListLevels()
	{
		if (!Directory.Exists(PackageManager.DALRITOLevelsPath))
			Directory.CreateDirectory(PackageManager.DALRITOLevelsPath);
		string[] files = Directory.GetFiles(PackageManager.DALRITOLevelsPath);
		// Only files directly in the folder are returned. For example, "a.XML" is kept and "a.txt"
		// is dropped.
		return files.Where(f => levelExtensions.Contains(Path.GetExtension(f).ToLower())).ToArray();
	}

	public static void LoadLevel(string path)
	{
		try
		{
			switch (Path.GetExtension(path).ToLower())
			{
				case ".rvl":
					LevelInfo.current = DALRITOLevel.Load(path);
					break;
				case ".xml":
					LevelInfo.current = LegacyConverter.Load(path);
					break;
				// Any other extension returns without assigning, so the previously loaded level
				// stays current.
				default: return;
			}
			// FirstOrDefault yields null when the level has no start points.
			LevelInfo.currentStartingPoint = LevelInfo.current.startpoints.FirstOrDefault();
		}
		catch (Exception ex)
		{
			// A read that throws is only logged, and LevelInfo.current keeps its previous value.
			Debug.LogWarning(ex);
		}
	}

	static void LoadDefaultTemplate()
	{
		var asset = Resources.Load("defaultLevelTemplate") as TextAsset;
		LevelInfo.current = DALRITOLevel.Load(asset.bytes);
	}

	public void ReloadWorld()
	{	
		//Destroy existing DALRITO contents
		foreach (Transform child in DALRITO.transform)
		{
			// Destroy takes effect at the end of the frame, so the old children still exist while
			// the new ones are parented below.
			UnityEngine.Object.Destroy(child.gameObject);
		}
				 
		// The cast requires the scene to be a DALRITOScene; any other type throws
		// InvalidCastException here.
		foreach (var info in ((DALRITOScene)LevelInfo.current.scene).WorldObjects)
		{
			//Load object from folder if available
			GameObject myNewObj = LoadModel.CreateObject(info);
			myNewObj.transform.parent = DALRITO.transform;
			
			var selectionsProperties = myNewObj.AddComponent<DALRITOLibraryObjectProperties>();
			selectionsProperties.info = info;
			
			foreach (Transform r in myNewObj.FindComponentsInDescendents<Transform>())
			{
				// Every descendant is moved to the layer, not only the root object.
				r.gameObject.layer = RVWLBGlobalVars._DALRITOObjectLayerIndex;
			}

			if(isEditor)
				myNewObj.AddComponent<DALRITOLibraryObjectEditor>();
		}
	}
	
	public void OpenPanelDidEnd(FileDialogResult result)
	{
		if(!result.canceled)
		{
			LoadLevel(result.filename);
			
			ReloadWorld();
			
			//reset the UNDO/REDO history
			_UndoRedoManager.FlushHistory();
			RVWLBGlobalVars._LastSavedCommand = _UndoRedoManager.CurrentCommand;
		}
	}
}
