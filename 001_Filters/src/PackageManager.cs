/*
 * Saves the level being edited. The children of the DALRITO object are written back into the
 * level's world objects and start points, and a thumbnail with tagged feature markers is captured
 * from thumbnailCamera. The level is then checked for a start point and saved with an rvl
 * extension. The outcome is broadcast as an EventAck through CallBack_SaveComplete.
 */
using LevelBuilder;
using System.IO;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class PackageManager : MonoBehaviour
{
	/// <summary>
	/// Resolves to a folder under the user's Documents folder, which Awake creates if absent.
	/// </summary>
	public static readonly string DALRITOLevelsPath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "DALRITO Level Builder/Levels/");
	public GameObject DALRITO; 
	public Camera thumbnailCamera;
	public RenderTexture thumbnailTexture;
    public UndoRedoManager _UndoRedoManager;
	
	void Awake()
	{
		if (!Directory.Exists(DALRITOLevelsPath))
		{
			Directory.CreateDirectory(DALRITOLevelsPath);
		}
	}
	
	public void SaveCurrentLevel()
	{
		// Saving needs an DALRITO level with a file path already set; otherwise nothing happens and no
		// callback is sent.
		DALRITOLevel dalritoLevel = LevelInfo.current as DALRITOLevel;
		if (dalritoLevel != null
			&& !string.IsNullOrEmpty(dalritoLevel.FilePath))
		{
			EventAck evtAck = new EventAck();
			
			
			try
			{
				UpdateDALRITOLevelState();
				
				if (ValidateLevel(ref evtAck))
				{
					if (!Directory.Exists(DALRITOLevelsPath))
					{
						Directory.CreateDirectory(DALRITOLevelsPath);
					}
					
					dalritoLevel.FilePath = Path.ChangeExtension(dalritoLevel.FilePath, "rvl");
					DALRITOLevel.Save(dalritoLevel);
			        RVWLBGlobalVars._LastSavedCommand = _UndoRedoManager.CurrentCommand;
				}
			}
			catch (System.Exception e)
			{
				
				Debug.LogError(e.ToString());
				
				evtAck.IsSuccess = false;
				evtAck.Message = e.Message;
			}
			// The ack is broadcast on success, on a failed validation with its message, and after
			// an exception with that exception's message.
			transform.parent.gameObject.BroadcastMessage("CallBack_SaveComplete", evtAck, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void CaptureThumbnail()
	{
		
		Texture2D tex2D = new Texture2D(
			Mathf.CeilToInt(thumbnailCamera.pixelWidth), Mathf.CeilToInt(thumbnailCamera.pixelHeight), TextureFormat.ARGB32, false
		);
		tex2D.filterMode = FilterMode.Bilinear;
		
		thumbnailCamera.targetTexture = thumbnailTexture;
		
		thumbnailCamera.Render();
		
		RenderTexture.active = thumbnailTexture;
		
		// The read region has the camera's pixel size, offset by how much larger the render
		// texture is; with equal sizes it starts at 0,0.
		tex2D.ReadPixels(new Rect(
			thumbnailTexture.width - tex2D.width, thumbnailTexture.height - tex2D.height, tex2D.width, tex2D.height
		), 0, 0, false);
		tex2D.Apply();
		RenderTexture.active = null;
		
		LevelInfo.current.schematic = new LevelInfo.Schematic();
		LevelInfo.current.schematic.image = new LevelBuilder.Image(tex2D);
		
		DALRITOScene scene = LevelInfo.current.scene as DALRITOScene;
		
		LevelInfo.Schematic schematic = LevelInfo.current.schematic;
		schematic.features = scene.WorldObjects
			.Where(w => w.Tags.Any())
				.Select(w =>
				{
					Vector2 restPos = thumbnailCamera.WorldToScreenPoint(w.position);
					// Flips y so it counts down from the top of the image; e.g. screen y 56 on a
					// 256-high image becomes 200.
					restPos.y = tex2D.height - restPos.y;
					LevelInfo.Schematic.Feature ret;
					// The feature type is parsed from the name of the first tag; a tag with no
					// matching type makes the entry null, and the Where below drops it.
					try
					{
						ret = new LevelInfo.Schematic.Feature()
						{
						location = (Serialization.Vector2) restPos
						, name = w.name
						, type = (LevelInfo.Schematic.Feature.Type) Enum.Parse(
							typeof(LevelInfo.Schematic.Feature.Type), w.Tags.First().ToString()
						)
						,
						};
					}
					catch
					{
						ret = null;
					}
					return ret;
					
				}
				).Where(f => f!=null)
				.ToArray();
		
	}
	
	public bool ValidateLevel(ref EventAck Ack)
	{
		Ack.IsSuccess = true;
		Ack.Message = "Success";
		
		if (!LevelInfo.current.startpoints.Any())
		{
			Ack.IsSuccess = false;
			Ack.Message = "A Level Should have Start Tile";
			return false;
		}
		return true;
	}
	public void SavePanelDidEnd(FileDialogResult result)
	{
		if (!result.canceled)
		{
			((DALRITOLevel)LevelInfo.current).FilePath = result.filename;
			// The level name comes from the chosen file name without its extension;
			// SaveCurrentLevel then changes the extension to rvl.
			LevelInfo.current.name = Path.GetFileNameWithoutExtension(result.filename);
			
			SaveCurrentLevel();
		}
	}
	public void UpdateDALRITOLevelState()
	{
		List<DALRITOObject> worldObjects = (LevelInfo.current.scene as DALRITOScene).WorldObjects;
		// The list is cleared and refilled from the scene, so objects deleted from the scene drop
		// out of the saved level.
		worldObjects.Clear();

		var newStartpoints = new List<LevelInfo.StartingPoint>();
		
		foreach (Transform currentTransform in DALRITO.transform)
		{
			// Every direct child of DALRITO must carry this component, or the next line fails.
			DALRITOLibraryObjectProperties libProps = currentTransform.GetComponent<DALRITOLibraryObjectProperties>();

			// Local transforms are stored, so positions are relative to the DALRITO object.
			libProps.info.position = currentTransform.localPosition;
			libProps.info.rotation = currentTransform.localRotation.eulerAngles;
			libProps.info.scale = currentTransform.localScale;

			worldObjects.Add(libProps.info);
			
			
			
			if (libProps.info.Tags.Contains(Tags.StartPoint))
			{
				newStartpoints.Add(
					new LevelInfo.StartingPoint()
					{
						name = libProps.info.name
						, desc = libProps.info.name
					}
				);
			}


			
		}
		LevelInfo.current.startpoints = newStartpoints.ToArray();
		// The thumbnail is taken after the start points are set and reads the world objects just
		// rebuilt.
		CaptureThumbnail();
		
		
	}
}
