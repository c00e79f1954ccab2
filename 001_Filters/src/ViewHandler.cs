/*
 * Answers the View menu by showing and hiding the library and inspector panels, the working-rect
 * dialog and the menu bar. It keeps the Hide/Show items in step through the menu component. While
 * test mode is on, every menu command is ignored.
 */
using UnityEngine;

public class ViewHandler : MonoBehaviour {
	public UnityGUIBuilder_Menu mainmenu;
	public GameObject Lib;
	public GameObject Insp;
	public GameObject SetRect;
	
	private bool isFullscreen;
	private bool test;
		
	#region MenuItemClicked
	public void MenuItemClicked(string id) {	
		// in Testmode it is not possible to use this function!
		if(!test) {
			if (id == "Fullscreen") {
				//runs fullscreen
				isFullscreen = !isFullscreen;
				mainmenu.Hide( isFullscreen );
				Lib.SetActive( !isFullscreen );
				Insp.SetActive( !isFullscreen );
				Debug.Log("Fullscreen");
			}
			else if (id == "HideInspector") {
				mainmenu.HideInspector( true );
				Insp.SetActive( false );
			}
			else if (id == "ShowInspector") {
				mainmenu.HideInspector( false );
				Insp.SetActive( true );
			}
			else if (id == "HideLibrary") {
				mainmenu.HideLibrary( true );
				Lib.SetActive( false );
			}
			else if (id == "ShowLibrary") {
				mainmenu.HideLibrary( false );
				Lib.SetActive( true );
			}
			else if (id == "Set Rect") {
				SetRect.SetActive( true );
			}
		}
	}
	#endregion MenuItemClicked
	
	/// <summary>
	/// Entering test mode hides both panels, the bar and the rect dialog; leaving it brings back
	/// the panels and the bar but leaves the dialog closed.
	/// </summary>
	public void Test( bool value ) {
		test = value;
		Lib.SetActive( !test );
		Insp.SetActive( !test );
		SetRect.SetActive( false );
		mainmenu.Hide( test );
	}
}
