/*
 * Builds the editor's File, Object and View menus, where each item holds an identifier string and
 * the handler GameObject meant to receive it. The identifiers match the strings that the file and
 * view handlers compare in MenuItemClicked. Those handlers call back into the public methods to
 * enable items, hide the bar, swap toggle labels and keep the File strip's recent-file entries in
 * step with the saved preferences.
 */
using UnityEngine;

public class UnityGUIBuilder_Menu : MonoBehaviour {
	public Menu menu;
	public GameObject FileHandler;
	public GameObject ObjectHandler;
	public GameObject ViewHandler;
	
	#region items
	public Menu_Item inew;
	public Menu_Item iopen;
	public Menu_Item isave;
	public Menu_Item isaveas;
	public Menu_Item iexport;
	public Menu_Item iimport;
	public Menu_Item itest;
	public Menu_Item iquit;
	
	//Object handling members
	public Menu_Item iBack;
	public Menu_Item iFront;
	public Menu_Item iBackward;
	public Menu_Item iFrontward;
	public Menu_Item iDelete;
	
	//View handling members
	public Menu_Item iFullscreen;
	public Menu_Item iInspector;
	public Menu_Item iLibrary;
	public Menu_Item iWorkingRect;
	
	//MenuStrip
	public MenuStrip file;
	
	#endregion items
	
	#region Awake
	// Use this for initialization
	private void Awake() {
		//file nenu items
		inew = new Menu_Item("New", "New", FileHandler);
		inew.modifiers = EventModifiers.Control;
		inew.shortcut = KeyCode.N;
		
		iopen = new Menu_Item("Open...", "Open", FileHandler);
		iopen.modifiers = EventModifiers.Control;
		iopen.shortcut = KeyCode.O;
		
		isave = new Menu_Item("Save", "Save", FileHandler);
		isave.modifiers = EventModifiers.Control;
		isave.shortcut = KeyCode.S;
		
		isaveas = new Menu_Item("Save As...", "SaveAs", FileHandler);
		// Save As uses the same S key as Save; only the added Shift tells them apart.
		isaveas.modifiers = EventModifiers.Control | EventModifiers.Shift;
		isaveas.shortcut = KeyCode.S;

		iexport = new Menu_Item("Export final", "Export", FileHandler);
		iexport.modifiers = EventModifiers.Control;
		iexport.shortcut = KeyCode.E;

		iimport = new Menu_Item("Import", "Import", FileHandler);
		iimport.modifiers = EventModifiers.Control | EventModifiers.Shift;
		iimport.shortcut = KeyCode.I;
		
		// Unlike the other File items, this one goes to the object handler.
		itest = new Menu_Item("Test interface", "TestInterface", ObjectHandler);
		itest.modifiers = EventModifiers.Control;
		itest.shortcut = KeyCode.R;

		iquit = new Menu_Item("Quit", "Quit", FileHandler);
		iquit.modifiers = EventModifiers.Control;
		iquit.shortcut = KeyCode.Q;
		
		//object menu items
		iBack = new Menu_Item("Send to Back", "SendBack", ObjectHandler);
		iBack.modifiers = EventModifiers.Control;
		iBack.shortcut = KeyCode.B;
		
		iFront = new Menu_Item("Send to Front", "SendFront", ObjectHandler);
		iFront.modifiers = EventModifiers.Control;
		iFront.shortcut = KeyCode.F;
		
		iBackward = new Menu_Item("Move back", "MoveBack", ObjectHandler);
		iBackward.modifiers = EventModifiers.Control;
		iBackward.shortcut = KeyCode.Minus;
		
		iFrontward = new Menu_Item("Move forward", "MoveForward", ObjectHandler);
		iFrontward.modifiers = EventModifiers.Control;
		iFrontward.shortcut = KeyCode.Plus;
		
		iDelete = new Menu_Item("Delete", "Delete", ObjectHandler);
		iDelete.modifiers = EventModifiers.Control;
		iDelete.shortcut = KeyCode.Backspace;
		
		//view menu items
		iFullscreen = new Menu_Item("Toogle Fullscreen", "Fullscreen", ViewHandler);
		iFullscreen.modifiers = EventModifiers.Control;
		iFullscreen.shortcut = KeyCode.H;
		
		iInspector = new Menu_Item("Hide Inspector", "HideInspector", ViewHandler);
		iInspector.modifiers = EventModifiers.Control;
		iInspector.shortcut = KeyCode.I;
		
		iLibrary = new Menu_Item("Hide Library", "HideLibrary", ViewHandler);
		iLibrary.modifiers = EventModifiers.Control;
		iLibrary.shortcut = KeyCode.L;
		
		// This item has no shortcut, and its identifier keeps the space because the view handler
		// compares against "Set Rect" exactly.
		iWorkingRect = new Menu_Item("Set working rect", "Set Rect", ViewHandler);
		
		//creates new menus
		file = new MenuStrip("File");
		MenuStrip ObjectStrip = new MenuStrip("Object");
		MenuStrip ViewStrip = new MenuStrip("View");
		
		//adds the Items ot the menus
		file.AddItem(inew);
		file.AddItem(iopen);
		file.AddItem(isave);
		file.AddItem (isaveas);
		file.AddItem (iexport);
		file.AddItem (iimport);
		file.AddItem (itest);
		file.AddItem (iquit);
	
		ObjectStrip.AddItem(iBack);
		ObjectStrip.AddItem(iFront);
		ObjectStrip.AddItem(iBackward);
		ObjectStrip.AddItem(iFrontward);
		ObjectStrip.AddItem(iDelete);
		// One item a kind of element; ObjectHandler.AddObject puts it at the mouse position.
		foreach (ElementType type in System.Enum.GetValues(typeof(ElementType)))
			ObjectStrip.AddItem(new Menu_Item("Add " + type, "Add " + type, ObjectHandler));
		
		ViewStrip.AddItem(iFullscreen);
		ViewStrip.AddItem(iInspector);
		ViewStrip.AddItem(iLibrary);
		ViewStrip.AddItem(iWorkingRect);
		
		//adds the menus to the main menu bar
		menu.AddMenuStrip(file);
		menu.AddMenuStrip(ObjectStrip);
		menu.AddMenuStrip(ViewStrip);
		
		// Object items stay off until a selection exists, and Save, Save As and Export stay off
		// until the file handler's Start calls New, which turns them back on.
		SetObjectSelected(false);
		CanSave(false);
	}
	#endregion Awake
	
	public void AddRecentFile( string value ) {
		//last possible index in the menu. if there are less aren't more elements so we can insert them there :)
		int index = ( file.Count - 8 );
		Menu_Item tmp = new Menu_Item("OpenRecent:\t" + value, "OpenRecent" + index , FileHandler);
		// Inserting at Count - 1 uses the index the last item held, for example 7 when Count is 8,
		// so Quit stays after the recent entries.
		file.InsertItem( tmp, file.Count - 1);
	}
	
	public void ChangeRecentFile( string value, int pos ) {
		//last possible index in the menu. if there are less aren't more elements so we can insert them there :)
		int index = ( file.Count - 8 );
		//basically we are changing the values from the last pos to the first
		Menu_Item tmp = file.getItemAt(pos + 7);
		if ( tmp.content.text.StartsWith( "OpenRecent" ) ) {
			// Only the label changes; the identifier stays OpenRecent plus pos, which the file
			// handler maps back to a preference slot by skipping slots whose file is gone.
			tmp.content = new GUIContent("OpenRecent:\t" + value);
		}
		else {
			Menu_Item tmp2 = new Menu_Item("OpenRecent:\t" + value, "OpenRecent" + index , FileHandler);
			file.InsertItem( tmp2, file.Count - 1);
		}
	}
	
	#region public
	/// <summary>
	/// The value is inverted: Hide(true) makes the bar invisible.
	/// </summary>
	public void Hide(bool value) { menu.visible = !value; }
	
	//is an working object selected?
	public void SetObjectSelected(bool value) {
		// Only the four ordering items and Delete depend on a selection; the Add items stay
		// enabled.
		iBack.enabled = value;
		iFront.enabled = value;
		iBackward.enabled = value;
		iFrontward.enabled = value;
		iDelete.enabled = value;
	}
	
	public void CanSave(bool value) {
		//test for save and save as
		isave.enabled = value;
		isaveas.enabled = value;
		iexport.enabled = value;
	}
	
	public void HideInspector( bool value )
	{
		// Swapping both label and identifier lets one item toggle: the view handler receives
		// ShowInspector or HideInspector and answers by calling this method again.
		if( value ) {
			iInspector.content = new GUIContent("Show Inspector");
			iInspector.identifier = "ShowInspector";
		}
		else {
			iInspector.content = new GUIContent("Hide Inspector");
			iInspector.identifier = "HideInspector";
		}
	}
	
	public void HideLibrary( bool value ) {
		// The same toggle as the inspector item, for the library panel.
		if( value ) {
			iLibrary.content = new GUIContent("Show Library");
			iLibrary.identifier = "ShowLibrary";
		}
		else {
			iLibrary.content = new GUIContent("Hide Library");
			iLibrary.identifier = "HideLibrary";
		}
	}
	#endregion public
}
