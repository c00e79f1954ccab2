using UnityEngine;

/// <summary>
/// State shared by the level builder's components. Layers: terrain 8 (the Toolkit's default),
/// placed objects 9, boundaries 10.
/// </summary>
public static class RVWLBGlobalVars
{
	/// <summary>The placed object selected in the view port; null when none.</summary>
	public static GameObject _SelectedViewPortItem;

	/// <summary>Undo history entry current at the last save; unsaved changes differ from it.</summary>
	public static Command _LastSavedCommand;

	public static int _RVWOTerrainLayerIndex = 8;
	public static int _DALRITOObjectLayerIndex = 9;
	public static int _RVWOBoundaryLayerIndex = 10;

	/// <summary>True while a message box is shown, so view-port keys and mouse are ignored.</summary>
	public static bool _blnDialogMessageBoxActive;
}
