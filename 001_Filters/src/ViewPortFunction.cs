/**
 * Description: Controls right click context menu functionality within DALRITOCreator.
 */

using System;
using System.Linq; // LINQ
using UnityEngine;

using LevelBuilder;

/// <summary>
/// scrollCamera in turn requires a Camera, so this.camera is always present on this object.
/// </summary>
[RequireComponent(typeof(scrollCamera))]
public class ViewPortFunction : MonoBehaviour
{
	// aesthetics
	public Material HighLightMaterial;
	public Material HighLightMaterialInValid;
	
	// references
	public Transform DALRITO;
	public UndoRedoManager _UndoRedoManager;
	public PackageManager _PackageManager;
	public Library _LibraryUI;
	
	// runtime
	protected Vector2 m_Position;
	protected string m_Name;
	/// <summary>
	/// True while the context menu is open.
	/// </summary>
	protected bool right_click;
	
	// context menu
	private bool EnableFlip = false;
	private bool EnableRotate;
	
	// gui skins
	public GUISkin guiSkin;
	/// <summary>
	/// The rectangle the menu was last drawn in; later passes hit-test the cursor against it.
	/// </summary>
	protected Rect drawRect;
	
	/// <summary>
	/// Set to true while the open menu is under the cursor; cleared when the library is hovered or
	/// a menu item is chosen.
	/// </summary>
	public bool IsMouseOnContexMenu;
	
	// context menu styles
	public GUIStyle ContectMenuBackStyle;
	public GUIStyle ContectMenuItemStyle;
	public GUIStyle ContectMenuSeparatorStyle;
	public GUIStyle ContectMenuLabelStyle;
	public GUIStyle ContectMenuDisabledStyle;
	
	/// <summary>
	/// Menu size in pixels, used both to draw the menu and to flip it back inside the camera area.
	/// </summary>
	public float ContextWidth = 138.6f;
	public float ContextHeight = 149.1f;
	
	private void Update()
	{
		// Skipped while a dialog is open; after DestroyImmediate Unity's null check on the
		// destroyed selection returns true, so a repeated press does nothing.
		if (!RVWLBGlobalVars._blnDialogMessageBoxActive && Input.GetKeyDown(KeyCode.Delete) && RVWLBGlobalVars._SelectedViewPortItem != null)
			DeleteObject(RVWLBGlobalVars._SelectedViewPortItem);
	}
	
	public DALRITOLibraryObjectEditor CreateNewObject(DALRITOObject prototype)
	{
		// A new instance, so the properties component never holds the caller's prototype object.
		prototype = new DALRITOObject(prototype);
		var newlibrary = LoadModel.CreateObject(prototype);
		// Parenting under DALRITO makes the local transform values that UpdateObject reads
		// relative to DALRITO.
		newlibrary.transform.parent = DALRITO.transform;
		// each object created becomes a GameObject, which is simple; each object (independent of DALRITO parsing logic) will be labeled uniquely via DALRITOLibraryObjectProperties
		var properties = newlibrary.AddComponent<DALRITOLibraryObjectProperties>();
		properties.info = prototype;
		
		// Puts every transform found under the new object on the shared object layer.
		foreach (var child in newlibrary.FindComponentsInDescendents<Transform>())
		{
			child.gameObject.layer = RVWLBGlobalVars._DALRITOObjectLayerIndex;
		}
		
		var objectEditor = newlibrary.AddComponent<DALRITOLibraryObjectEditor>();
		return objectEditor;
	}
	
	/// <summary>
	/// Writes the live transform back into the serialized info; local values are used because
	/// objects are parented under DALRITO.
	/// </summary>
	private void UpdateObject(GameObject obj)
	{
		var info = obj.GetComponent<DALRITOLibraryObjectProperties>().info;
		info.position = (Serialization.Vector3)obj.transform.localPosition;
		info.rotation = (Serialization.Vector3)obj.transform.localRotation.eulerAngles;
		info.scale = (Serialization.Vector3)obj.transform.localScale;
	}
	
	public void PlaceNewObject(DALRITOObject prototype)
	{
		// Ignored while the current selection is being dragged.
		if (RVWLBGlobalVars._SelectedViewPortItem != null && RVWLBGlobalVars._SelectedViewPortItem.GetComponent<DALRITOLibraryObjectEditor>().IsDragging)
			return;
		prototype = new DALRITOObject(prototype);
		// Strips a trailing ":digits" suffix, then takes the lowest free number: duplicating
		// "Tree:3" while "Tree:1" and "Tree:2" exist yields "Tree:4", and "Tree" with no suffix
		// becomes "Tree:1"; an empty suffix such as "Tree:" also counts as digits and is stripped.
		var handle = prototype.name.LastIndexOf(':');
		string newName;
		if (prototype.name.Substring(handle + 1).All(char.IsDigit))
			newName = prototype.name.Substring(0, handle);
		else
			newName = prototype.name;
		var count = 1;
		while (GameObject.Find(newName+":"+count)!=null)
			count++;
		prototype.name = newName+":"+count;
		var editor = CreateNewObject(prototype);
		editor.transform.position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// Calls the editor's OnMouseDown directly, as though the new object had been clicked, and
		// then makes it the selection.
		editor.OnMouseDown();
		RVWLBGlobalVars._SelectedViewPortItem = editor.gameObject;
		// Clears all input for the rest of the frame, so this left-button release is not acted on
		// again by other scripts.
		if (Input.GetMouseButtonUp(0))
			Input.ResetInputAxes();
	}
	
	public void DeleteObject(GameObject obj)
	{
		if (obj != null)
		{
			// The name is read first because the object is unusable once destroyed.
			var name = obj.name;
			// Immediate destruction means the object is already gone when CommitChanges runs later
			// in this same call.
			DestroyImmediate(obj);
			CommitChanges("Delete " + name);
		}
	}
	
	public void Duplicate(GameObject obj)
	{
		// Goes through PlaceNewObject, so the copy gets the next free ":n" name and appears at the
		// cursor, not at the original's position.
		PlaceNewObject(obj.GetComponent<DALRITOLibraryObjectProperties>().info);
	}
	
	public void CommitChanges(string caption)
	{
		// The level state is refreshed before the undo entry is recorded.
		_PackageManager.UpdateDALRITOLevelState();
		_UndoRedoManager.Commit(caption);
	}
	
	/// <summary>
	/// OnGUI can run several times per frame, and the Input button checks stay true for every pass
	/// in that frame.
	/// </summary>
	public void OnGUI()
	{
		
		GUI.skin = guiSkin;
		
		if (_LibraryUI.IsMouseOverLibrary) IsMouseOnContexMenu = false;	//This prohibits you from maybe being on the construction area
		else
		{
			// Tests against the previous pass's drawRect.
			if (Event.current != null && right_click)
				IsMouseOnContexMenu = drawRect.Contains(Event.current.mousePosition);
			
			if (Input.GetMouseButtonDown(1))
			{
				// start
				if (!right_click || !drawRect.Contains(Event.current.mousePosition))
				{
					m_Position = Event.current.mousePosition;
				}
			}
			
			
			// end
			if (!right_click && Input.GetMouseButtonUp(1) && Event.current != null)
			{
				// Opens the menu only for a near-stationary click inside the camera area: a press
				// at (100,200) released at (103,204) moves exactly 5 pixels, which is not under 5,
				// so no menu appears.
				right_click = Vector2.Distance(m_Position, Event.current.mousePosition) < 5 &&
					this.camera.pixelRect.Contains(Input.mousePosition);
			}
		}
		
		
		// lock
		if (Input.GetMouseButtonDown(0) && Event.current != null && right_click && !drawRect.Contains(Event.current.mousePosition))
		{
			right_click = false;
		}
		
		if (right_click)
		{
            // When nothing is selected both flags turn false, so the RotateSelected calls below
            // are reached only while a selection exists.
            ValidateAndSetBoolean();
			drawRect = GetValidContextMenuRect();
			GUILayout.BeginArea(drawRect, ContectMenuBackStyle);
			GUILayout.Label(m_Name, ContectMenuLabelStyle, GUILayout.ExpandWidth(true));
			
			if (EnableRotate)
			{
				if (GUILayout.Button("Rotate Right 90", ContectMenuItemStyle))
				{
					RVWLBGlobalVars._SelectedViewPortItem.GetComponent<DALRITOLibraryObjectEditor>().RotateSelected(Vector3.up, 90f);
					right_click = false;
					IsMouseOnContexMenu = false;
			    }
			}
			else
			{
				// Disabled items are drawn for layout only, and their click result is discarded.
				GUILayout.Button("Rotate Right 90", ContectMenuDisabledStyle);
			}
			
			if (EnableRotate)
			{
				if (GUILayout.Button("Rotate Left 90", ContectMenuItemStyle))
				{
					RVWLBGlobalVars._SelectedViewPortItem.GetComponent<DALRITOLibraryObjectEditor>().RotateSelected(Vector3.up, -90f);
					right_click = false;
					IsMouseOnContexMenu = false;
			    }
			}
			else
			{
				GUILayout.Button("Rotate Left 90", ContectMenuDisabledStyle);
			}
			if (EnableFlip)
			{
				if (GUILayout.Button("Flip Horizontal", ContectMenuItemStyle) && EnableFlip)
			    {
					// A "flip" here is a 90-degree turn about the forward axis; Flip Vertical
					// turns 90 degrees about the right axis.
					RVWLBGlobalVars._SelectedViewPortItem.GetComponent<DALRITOLibraryObjectEditor>().RotateSelected(Vector3.forward, 90f);
					right_click = false;
					IsMouseOnContexMenu = false;
			    }
			}
			else
			{
				GUILayout.Button("Flip Horizontal", ContectMenuDisabledStyle);
			}
			
			if (EnableFlip)
			{
				if (GUILayout.Button("Flip Vertical", ContectMenuItemStyle))
				{
					RVWLBGlobalVars._SelectedViewPortItem.GetComponent<DALRITOLibraryObjectEditor>().RotateSelected(Vector3.right, 90f);
					right_click = false;
					IsMouseOnContexMenu = false;
			    }
			}
			else
			{
				GUILayout.Button("Flip Vertical", ContectMenuDisabledStyle);
			}
			
			// The same label is drawn again in the separator style as a divider.
			GUILayout.Label(m_Name, ContectMenuSeparatorStyle, GUILayout.ExpandWidth(true));
			
			if (_UndoRedoManager.CanUndo)
			{
				if (GUILayout.Button("Undo", ContectMenuItemStyle))
				{
					_UndoRedoManager.Undo();
					right_click = false;
					IsMouseOnContexMenu = false;
				}
			}
			else
			{
				GUILayout.Button("Undo", ContectMenuDisabledStyle);
			}
			if (_UndoRedoManager.CanRedo)
			{
				if (GUILayout.Button("Redo", ContectMenuItemStyle))
				{
					_UndoRedoManager.Redo();
					right_click = false;
					IsMouseOnContexMenu = false;
				}
			}
			else
			{
				GUILayout.Button("Redo", ContectMenuDisabledStyle);
			}
			GUILayout.EndArea();
		}
	}
	
	/// <summary>
	/// Runs after this object's camera renders and draws the selected item's highlight, passing in
	/// both materials.
	/// </summary>
	void OnPostRender()
	{
		if(RVWLBGlobalVars._SelectedViewPortItem != null)
		{
			RVWLBGlobalVars._SelectedViewPortItem.GetComponent<DALRITOLibraryObjectEditor>().
				DrawHighlight(HighLightMaterial, HighLightMaterialInValid);
		}
	}
	
	// test if object can be rotated or mirrored
	private void ValidateAndSetBoolean()
	{
		if (RVWLBGlobalVars._SelectedViewPortItem != null)
		{
			EnableRotate = true;
			
			var size = RVWLBGlobalVars._SelectedViewPortItem.GetComponent<DALRITOLibraryObjectEditor>().meshBounds.size; //Note, halving appears to make objects we want to allow rotation of, not eligible for rotation
			// Flip is allowed only when the height is at least 1% of the smaller horizontal size:
			// for a size of (2, 0.01, 4) the limit is 0.02, so flipping is disabled.
			EnableFlip = size.y >= Mathf.Min(size.x, size.z) / 100;
		}
		else
		{
			EnableRotate = false;
			EnableFlip = false;
		}
	}
	
	// get valid context menu bounds
	private Rect GetValidContextMenuRect()
	{
		var rect = new Rect(m_Position.x, m_Position.y, ContextWidth, ContextHeight);
		var x = m_Position.x + ContextWidth;
		var y = m_Position.y + ContextHeight;
		
		// Each axis is tested at the middle of the other axis, so only the overflowing edge
		// matters: with an 800-pixel-wide view and an anchor at x=700, the right edge lands at
		// 838.6, so the menu opens leftward from 561.4.
		if (!this.camera.pixelRect.Contains(new Vector2(x, this.camera.pixelRect.yMax/2)))
		{
			rect.x -= ContextWidth;
		}
		if (!this.camera.pixelRect.Contains(new Vector2(this.camera.pixelRect.xMax/2, y)))
		{
			rect.y -= ContextHeight;
		}
		
		return rect;
	}
}
