/*
 * Shows a draggable dialog that asks for a working width and height and passes the parsed pair to
 * the ObjectHandler's setWorkingRect. Awake fills both fields with the screen size, and SetValues
 * lets other code refill them. OK or Cancel closes the dialog by deactivating its own GameObject.
 */
using UnityEngine;

public class SetWorkingRect : MonoBehaviour {
	public GUISkin skin;
	Rect rect = new Rect(Screen.width/2-100, Screen.height/2-85, 200, 200);
	string workingWidth = string.Empty;
	string workingHeight = string.Empty;
	
	public ObjectHandler oHandler;

	void Awake() {
		SetValues( Screen.width, Screen.height );
	}
	
	void OnGUI() {
		GUI.skin = skin;
		// Storing the returned rect keeps the position the user dragged to with DragWindow.
		rect = GUI.Window(867, rect, WindowLoop, "Set working rect");
	}
	
	void WindowLoop(int id) {
		GUI.Label(new Rect(30f, 30f, 150f, 20f), "working width:");
		GUI.Label(new Rect(30f, 80f, 150f, 20f), "working height:");
		
		// Fields hold raw text; nothing is validated until OK, where empty or non-numeric input
		// leaves the window open without applying anything.
		workingWidth = GUI.TextField(new Rect(30f, 55f, 150f, 20f), workingWidth);
		workingHeight = GUI.TextField(new Rect(30f, 105f, 150f, 20f), workingHeight);
		if( GUI.Button( new Rect( 120f, 150f, 60f, 30f ), "OK" ) ) {
			int parsedWidth, parsedHeight;
			if( int.TryParse( workingWidth, out parsedWidth ) && int.TryParse( workingHeight, out parsedHeight ) ) {
				oHandler.setWorkingRect( parsedWidth, parsedHeight );
				gameObject.SetActive( false );
			}
		}
		if( GUI.Button( new Rect( 55f, 150f, 60f, 30f ), "Cancel" ) ) {
			gameObject.SetActive( false );
		}
		
		GUI.DragWindow();
	}
	
	public void SetValues( int width, int height) {
		workingWidth = string.Empty + width;
		workingHeight = string.Empty + height;
	}
}
