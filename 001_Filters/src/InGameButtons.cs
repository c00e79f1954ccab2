/*
 * Draws two side-by-side buttons every frame in the shared yellow style; one loads the level
 * builder scene and the other the launch menu scene.
 */
using UnityEngine;

public class InGameButtons : MonoBehaviour {
	public GUIStyle yellowButtonStyle;
	
	void OnGUI() {		
		GUILayout.BeginHorizontal();
		
		if( GUILayout.Button("BUILD MODE", yellowButtonStyle) ) {
			LaunchEditor();
		}
		if( GUILayout.Button("LEVEL SELECTION", yellowButtonStyle) ) {
			LaunchRobotSelection();
		}
		
		GUILayout.EndHorizontal();
	}
	
	void LaunchEditor() {
		Application.LoadLevel("DALRITOLevelBuilder");
	}
	
	void LaunchRobotSelection() {
		Application.LoadLevel("LaunchMenu");
	}
}
