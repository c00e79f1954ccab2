using UnityEngine;
using System.IO;

/// <summary>
/// Drives file commands from the menu, tracks unsaved changes and routes dialog callbacks back by
/// sequence number.
/// </summary>
public class UnityGUIBuilderFileHandler : MonoBehaviour {
	public UnityGUIBuilder_Menu mainmenu;
	public ObjectHandler objHandler;
			
	private bool test;
	
	private string savePath = string.Empty;
	
	private bool hasChanged;
	private bool inDialog;
	// What waits for the save panel that a Yes to an unsaved-changes box opened.
	private System.Action afterSave;
		
	//sequence numbers for panel, message box
	private int newSeq = -1;
	/// <summary>
	/// Each dialog kind keeps the sequence number returned by Show so the shared callbacks can tell
	/// which request answered.
	/// </summary>
	private int openSeq = -1;
	private int quitSeq = -1;
	private int importSeq = -1;
	
	/// <summary>
	/// These capitalised fields are distinct from the lower-case ones above: these track file
	/// panels, those track message boxes.
	/// </summary>
	int SaveSeq  = -1;
	int OpenSeq  = -1;
	int ExportSeq = -1;
	int ImportSeq = -1;
	
	//recent files
	private int openRecentSeq = -1;
	/// <summary>
	/// Remembers which recent slot was picked while the unsaved-changes box is open.
	/// </summary>
	private int openRecentNum;
	
	#region Start
	public void Start() {
		//on Start we start a new "file"
		New();
		AddRecentFilesToMenu();
	}
	#endregion Start

	private void AddRecentFilesToMenu() {
		// Recent files live in PlayerPrefs keys RecentFile0 to RecentFile3; entries whose file no
		// longer exists get no menu item.
		for( int i = 0; i < 4; i++ ) {
			string tmp = PlayerPrefs.GetString("RecentFile" + i);
			if( File.Exists( tmp ) ) {
				mainmenu.AddRecentFile( Path.GetFileName( tmp ) );
			}
		}
	}

	private void AddRecentFile( string value ) {
		//a counter to check how many values are saved as preferences
		int counter = 0;
		// Counts filled slots, assuming they are filled from 0 upward with no gaps.
		for( int i = 0; i < 4; i++ ) {
			string tmp = PlayerPrefs.GetString("RecentFile" + i);
			if( tmp != string.Empty ) {
				counter++;
			}
		}
		if ( counter < 4 ) {
			PlayerPrefs.SetString("RecentFile" + counter, value);
		}
		else {
			//move all recentFiles 1 down
			for( int i = 0; i < 3; i++ ) {
				int o = i + 1; //output nr
				string tmp = PlayerPrefs.GetString("RecentFile" + o);
				PlayerPrefs.SetString("RecentFile" + i, tmp);
			}
			//and save the new number as a new one
			PlayerPrefs.SetString("RecentFile3", value);
		}
		
		//now change the menu item names like they are saved in the prefs :)
		//we always have to have 4 items
		// The menu lists only the slots whose file exists, so the items are counted apart.
		int item = 0;
		for( int i = 0; i < 4; i++ ) {
			string tmp = PlayerPrefs.GetString("RecentFile" + i);
			if( File.Exists( tmp ) ) {
				mainmenu.ChangeRecentFile(  Path.GetFileName( tmp ), item++ );
			}
		}
	}

	#region MenuItemClicked
	public void MenuItemClicked(string id) {
		// in Testmode and in dialog it is not possible to use this function!
		if(!test && !inDialog) {
			if ( id == "New") {
				//check if has changed
				if(hasChanged) {
					newSeq = MessageBox.Show("Unsaved Changes!", "You have unsaved changes! Do you want to save them?", "Yes", "No", "Cancel", gameObject);
					inDialog = true;
					objHandler.SetInDialog(true);
				}
				else New();
			}
			else if ( id == "Open") {
				//check if has changed
				if(hasChanged) {
					openSeq = MessageBox.Show("Unsaved Changes!", "You have unsaved changes! Do you want to save them?", "Yes", "No", "Cancel", gameObject);
					inDialog = true;
					objHandler.SetInDialog(true);
				}
				else Open();
			}
			else if ( id == "Save") {
				Save();
			}
			else if ( id == "SaveAs") {
				SaveAs();
			}
			else if ( id == "Export") {
				//check if everything is okay to export
				if( objHandler.CanExport() ) {
					Export();
				}
				else {
					MessageBox.Show("Same names or calledFunctions!", "You have objects with the same name or buttons with no defined calledFunctions! Change this to enable export!", gameObject);
					inDialog = true;
					objHandler.SetInDialog(true);
				}
			}
			else if ( id == "Import") {
				//check if has changed
				if(hasChanged) {
					importSeq = MessageBox.Show("Unsaved Changes!", "You have unsaved changes! Do you want to save them?", "Yes", "No", "Cancel", gameObject);
					inDialog = true;
					objHandler.SetInDialog(true);
				}
				else Import();
			}
			else if ( id == "Quit") {
				//check if has changed
				if(hasChanged) {
					quitSeq = MessageBox.Show("Unsaved Changes!", "You have unsaved changes! Do you want to save them?", "Yes", "No", "Cancel", gameObject);
					inDialog = true;
					objHandler.SetInDialog(true);
				}
				else Quit();
			}
			else if ( id == "OpenRecent0" ) {
				//check if has changed
				if(hasChanged) {
					openRecentSeq = MessageBox.Show("Unsaved Changes!", "You have unsaved changes! Do you want to save them?", "Yes", "No", "Cancel", gameObject);
					inDialog = true;
					objHandler.SetInDialog(true);
					openRecentNum = 0;
				}
				else OpenRecent(0);
			}
			else if ( id == "OpenRecent1" ) {
				//check if has changed
				if(hasChanged) {
					openRecentSeq = MessageBox.Show("Unsaved Changes!", "You have unsaved changes! Do you want to save them?", "Yes", "No", "Cancel", gameObject);
					inDialog = true;
					objHandler.SetInDialog(true);
					openRecentNum = 1;
				}
				else OpenRecent(1);
			}
			else if ( id == "OpenRecent2" ) {
				//check if has changed
				if(hasChanged) {
					openRecentSeq = MessageBox.Show("Unsaved Changes!", "You have unsaved changes! Do you want to save them?", "Yes", "No", "Cancel", gameObject);
					inDialog = true;
					objHandler.SetInDialog(true);
					openRecentNum = 2;
				}
				else OpenRecent(2);
			}
			else if ( id == "OpenRecent3" ) {
				//check if has changed
				if(hasChanged) {
					openRecentSeq = MessageBox.Show("Unsaved Changes!", "You have unsaved changes! Do you want to save them?", "Yes", "No", "Cancel", gameObject);
					inDialog = true;
					objHandler.SetInDialog(true);
					openRecentNum = 3;
				}
				else OpenRecent(3);
			}
		}
	}
	#endregion MenuItemClicked

	#region IO
	private void New() {
		savePath = string.Empty;
		objHandler.New();
		hasChanged = false;
		mainmenu.CanSave( true );
	}
	
	private void Import() {
		// Import reads the exported .ugf format, while Open and Save use .ugef.
		ImportSeq = OpenPanel.Show(".ugf", "Import a GUI",  "Choose a GUI file you want to import for edit", gameObject);
		inDialog = true;
		objHandler.SetInDialog(true);
	}
	
	private void OpenRecent( int value ) {
		// New resets the scene first so the loaded file does not merge into existing objects.
		New();
		// value is the item's place in the menu, which skips the slots whose file is gone.
		int slot = -1;
		while( value >= 0 && ++slot < 4 ) {
			if( File.Exists( PlayerPrefs.GetString("RecentFile" + slot) ) ) value--;
		}
		savePath = PlayerPrefs.GetString("RecentFile" + slot);
		objHandler.Load(savePath );
		hasChanged = false;
	}
	
	private void Open() {
		OpenSeq = OpenPanel.Show(".ugef", "Open a GUI",  "Choose a GUI file you want to open for edit", gameObject);
		inDialog = true;
		objHandler.SetInDialog(true);
	}
	
	private void Save() {
		// An empty path means the layout was never saved, so a save panel is shown and the real
		// save happens in SavePanelDidEnd.
		if (savePath == string.Empty) {
			SaveSeq = SavePanel.Show(".ugef","Save the GUI", "Choose the place and filename to save your GUI.", gameObject );
			inDialog = true;
			objHandler.SetInDialog(true);
		}
		else {
			objHandler.Save( savePath );
			hasChanged = false;
		}
	}
	
	/// <summary>
	/// When no path is set, Save only opens a panel, so the next step waits until that panel has
	/// saved.
	/// </summary>
	private void SaveThen(System.Action next) {
		Save();
		if (inDialog) afterSave = next;
		else next();
	}
	
	private void SaveAs() {
		SaveSeq = SavePanel.Show(".ugef","Save the GUI", "Choose the place and filename to save your GUI.", gameObject );
		inDialog = true;
		objHandler.SetInDialog(true);
	}
	
	private void Export() {
		ExportSeq = SavePanel.Show(".ugf", "Export the GUI",  "Choose the place where you want to export your GUI", gameObject);
		inDialog = true;
		objHandler.SetInDialog(true);
	}
	
	private void Quit() {
		Application.Quit ();
	}
	#endregion IO
	
	#region public
	public void Test(bool value) { test = value; }
	//should be called as soon as anything changes
	public void Changed() { hasChanged = true; }
	#endregion public
	

	#region EventFunctions for AppKit
	public void MessageBoxResultEvent(MBResult result) {
		// Any answer closes the dialog, so input is unlocked before handling it.
		inDialog = false;
		objHandler.SetInDialog(false);
		
		if (result.seqnum == newSeq) {
			// OK is the first button ("Yes"); CANCEL is the third button, "No", which goes on
			// without saving, and the middle button, "Cancel" (OTHER), does nothing.
			if ( result.result == MessageBoxResult.OK ) {
				SaveThen(New);
			}
			//third button
			else if ( result.result == MessageBoxResult.CANCEL ) {
				New();
			}
		}
		else if (result.seqnum == openSeq) {
			//first button
			if ( result.result == MessageBoxResult.OK ) {
				SaveThen(Open);
			}
			//third button
			else if ( result.result == MessageBoxResult.CANCEL ) {
				Open();
			}
		}
		else if (result.seqnum == quitSeq) {
			//first button
			if ( result.result == MessageBoxResult.OK ) {
				SaveThen(Quit);
			}
			//third button
			else if ( result.result == MessageBoxResult.CANCEL ) {
				Quit();
			}
		}
		else if (result.seqnum == importSeq) {
			//first button
			if ( result.result == MessageBoxResult.OK ) {
				SaveThen(Import);
			}
			//third button
			else if ( result.result == MessageBoxResult.CANCEL ) {
				Import();
			}
		}
		else if (result.seqnum == openRecentSeq) {
			//first button
			if ( result.result == MessageBoxResult.OK ) {
				SaveThen(() => OpenRecent( openRecentNum ));
			}
			//third button
			else if ( result.result == MessageBoxResult.CANCEL ) {
				OpenRecent( openRecentNum );
			}
		}
	}
	
	public void SavePanelDidEnd(FileDialogResult result) {
		inDialog = false;
		objHandler.SetInDialog(false);
		System.Action next = afterSave;
		afterSave = null;
		
		if (result.canceled == false) {
			if( result.seqnum == SaveSeq ) { //Save the GUI
				savePath = result.filename;
				objHandler.Save( savePath );
				// Only saves chosen through the panel are recorded as recent files; saves to an
				// existing path are not.
				AddRecentFile( savePath );
				hasChanged = false;
				if (next != null) next();
			}
			else if( result.seqnum == ExportSeq ) { //Export
				objHandler.Export( result.filename );
			}
		}
	}

	public void OpenPanelDidEnd(FileDialogResult result) {
		inDialog = false;
		objHandler.SetInDialog(false);
		
		if (result.canceled == false) {
			//new first
			New();
			
			if( result.seqnum == OpenSeq ) {	//Open the GUI
				savePath = result.filename;
				objHandler.Load( savePath );
				hasChanged = false;
			}
			if( result.seqnum == ImportSeq ) {	//Import
				objHandler.Import( result.filename );
				hasChanged = false;
			}
		}
	}
	#endregion
}
