/*
 * Builds and runs an immediate-mode menu bar for the level editor. At Start, MainMenu fills a Menu
 * with MenuStrips of Menu_Items; Menu then draws the strips in every OnGUI and forwards Update to
 * them, so keyboard shortcuts are polled each frame. Activating an item, or clicking a strip that
 * has no items, sends a MenuItemClicked string by SendMessage to the item's receiver and to the
 * menu's own GameObject, and MainMenu dispatches on that string. File actions that would lose
 * unsaved changes first show a save prompt, and the deferred action is finished either in
 * MessageBoxResultEvent or, after a save, in CallBack_SaveComplete. Items must be added to a strip
 * before the strip joins the menu, because that is when items receive the menu's GameObject.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using LevelBuilder;
using UnityEngine;

/// <summary>
/// Wires the editor's menu bar at Start, keeps Undo and Redo enabled in step with the undo history
/// each frame, and turns MenuItemClicked strings into editor actions.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public Menu menu;
    public PackageManager _PackageManager; 

    public ImportManager _ImportManager;
	
    /// <summary>
    /// Action still waiting behind a save prompt or a save: "New", "Open", "Play", or empty when
    /// nothing is pending. Every MenuItemClicked call clears it first, so any menu click between
    /// the prompt and the save completion drops the pending action.
    /// </summary>
    private string SpecialFuncNeeded;
	public UndoRedoManager _UndoRedoManager;

    public Rect DialogBoxRect;

    public bool IsEnterKeyDown;

    /// <summary>
    /// Copied onto the HELP strip's PaddingBtwMenus once in Start; changing it afterwards does not
    /// reach the strip.
    /// </summary>
    public float _PaddingBtwMenusHelp = 3f;

    /// <summary>
    /// Set by EnterPlayMode when no platform is chosen; OnGUI draws the warning label while it is
    /// true.
    /// </summary>
    private bool showWarningMessage;
    public Rect WarningRect;
    public GUIStyle WarningStyle;

	
    private void Start()
	{	
        // The second argument, the identifier, is the string MainMenu receives, and it may differ
        // from the label, as with "Save As..." sending "Save As". Every item gets this GameObject
        // as receiver, so each starts enabled.
        Menu_Item newItem = new Menu_Item("New", "New", gameObject)
                                {
                                    modifiers = EventModifiers.Control,
                                    shortcut = KeyCode.N
                                };

        Menu_Item openItem = new Menu_Item("Open", "Open", gameObject)
									{
										modifiers = EventModifiers.Control,
										shortcut = KeyCode.O
										
									};
        Menu_Item saveItem = new Menu_Item("Save", "Save", gameObject)
                                    {
                                        modifiers = EventModifiers.Control,
                                        shortcut = KeyCode.S                                        
                                    };

        // Shares the S key with Save; Menu_Item.Update requires the held modifiers to match
        // exactly, so only one of the two fires.
        Menu_Item saveAsItem = new Menu_Item("Save As...", "Save As", gameObject)
                                    {
                                        modifiers = EventModifiers.Control | EventModifiers.Shift,
                                        shortcut = KeyCode.S
                                        
                                    };
        Menu_Item openLevelsItem = new Menu_Item("Open Levels Folder", "Open Levels Folder", gameObject);
        Menu_Item exitItem = new Menu_Item("Exit", "Exit",  gameObject)
                                    {
                                        modifiers = EventModifiers.Control,
                                        shortcut = KeyCode.Q
                                    };
        
        Menu_Item cutItem = new Menu_Item("Cut", "Cut", gameObject)
                                    {
                                        modifiers = EventModifiers.Control,
                                        shortcut = KeyCode.X
                                    };
        Menu_Item undoItem = new Menu_Item("Undo", "Undo", gameObject)
                                    {
                                        modifiers = EventModifiers.Control,
                                        shortcut = KeyCode.Z
                                    };
        Menu_Item redoItem = new Menu_Item("Redo", "Redo", gameObject)
                                    {
                                        modifiers = EventModifiers.Control,
                                        shortcut = KeyCode.Y
                                    };
        Menu_Item copyItem = new Menu_Item("Copy", "Copy", gameObject)
                                    {
                                        modifiers = EventModifiers.Control,
                                        shortcut = KeyCode.C
                                    };
        Menu_Item pasteItem = new Menu_Item("Paste", "Paste", gameObject)
                                    {
                                        modifiers = EventModifiers.Control,
                                        shortcut = KeyCode.V
                                    };

        Menu_Item helpItem = new Menu_Item("Help", "Help", gameObject)
                                    {
                                        shortcut = KeyCode.F1
                                    };
		
		// Strips with items open a dropdown. PLAY, both IMPORT strips and HELP get no items, so
		// they draw as plain buttons that send their own name as the id, which is why only they
		// need a MessageReceiver.
		MenuStrip fileStrip = new MenuStrip("FILE");
		MenuStrip editStrip = new MenuStrip("EDIT");
		MenuStrip playStrip = new MenuStrip("PLAY"){
			MessageReceiver = gameObject
		};
        MenuStrip importStrip = new MenuStrip("IMPORT OBJECT"){
					MessageReceiver = gameObject
		};
        MenuStrip importTileStrip = new MenuStrip("IMPORT TILE"){
                    MessageReceiver = gameObject
        };
        MenuStrip helpStrip = new MenuStrip("HELP")
                                    {
                                        MessageReceiver = gameObject
                                    };

		//Add items to the strips
		fileStrip.AddItem(newItem);
		fileStrip.AddItem(openItem);
        // A null item is drawn as a separator line in the dropdown.
        fileStrip.AddItem(null);
        fileStrip.AddItem(openLevelsItem);
		fileStrip.AddItem(null);
		fileStrip.AddItem(saveItem);
		fileStrip.AddItem(saveAsItem);
		fileStrip.AddItem(null);
		fileStrip.AddItem(exitItem);
	
		// Update depends on Undo being item 0 and Redo item 1 of this strip.
		editStrip.AddItem(undoItem);
		editStrip.AddItem(redoItem);
		
		// Strips are added after their items so the self setter reaches every item. This order
		// also fixes the MenuStripAt indices, with EDIT at index 1.
		menu.AddMenuStrip(fileStrip);
		menu.AddMenuStrip(editStrip);
        menu.AddMenuStrip(playStrip);
        menu.AddMenuStrip(importStrip);
        menu.AddMenuStrip(importTileStrip);
        // A null strip is drawn as a flexible space, which pushes HELP to the far end of the bar.
        menu.AddMenuStrip(null);
        helpStrip.PaddingBtwMenus = _PaddingBtwMenusHelp;
        menu.AddMenuStrip(helpStrip);
	}

    private void Update()
    {
        IsEnterKeyDown = false;

        // Both Draw and the shortcut check in Menu_Item read enabled, so a disabled Undo ignores
        // Ctrl+Z as well as clicks. MenuStripAt(1) is EDIT only because of the order used in
        // Start.
        if (_UndoRedoManager.CanUndo)
        {
            menu.MenuStripAt(1).getItemAt(0).enabled = true;
        }
        else
        {
            menu.MenuStripAt(1).getItemAt(0).enabled = false;
        }

        if (_UndoRedoManager.CanRedo)
        {
            menu.MenuStripAt(1).getItemAt(1).enabled = true;
        }
        else
        {
            menu.MenuStripAt(1).getItemAt(1).enabled = false;
        }

    }

    private void OnGUI()
    {
        if (showWarningMessage)
        {
            GUI.Label(WarningRect, "Please download a program before entering PLAY mode!", WarningStyle);
        }
    }
	
	/// <summary>
	/// Ids that match no branch fall through with no effect.
	/// </summary>
	public void MenuItemClicked(string id)
	{
        SpecialFuncNeeded = string.Empty;
		
        // Unsaved changes are detected by comparing the command recorded at the last save with the
        // undo manager's current command. When they differ, the action is deferred behind a
        // Yes/No/Cancel prompt, and the prompt's sequence number is kept in mbNum.
        if (id.Equals("PLAY"))
        {
            if (RVWLBGlobalVars._LastSavedCommand != _UndoRedoManager.CurrentCommand)
            {
                SpecialFuncNeeded = "Play";
                mbNum = MessageBox.Show("Save File?", "Do you want to Save Changes?", "Yes", "No", "Cancel", gameObject);
            }
            else
            {
                EnterPlayMode();
            }
        }
        else if (id.Equals("IMPORT OBJECT"))
        {
            //Create a new process where we execute the external tool
            Process ExternEXE = new Process();

            //Im here setting my exe file i will execute
            ExternEXE.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(Application.dataPath), "ModelImporter.exe");
            // The importer is looked up in the folder above Application.dataPath. Process.Start
            // returns without waiting, so the editor keeps running while the tool is open.
            UnityEngine.Debug.Log(("Exec: " + ExternEXE.StartInfo.FileName));

            //The path to the folder where the assett are stored
            ExternEXE.StartInfo.WorkingDirectory = LevelBuilder.Library.libraryPath;

            //Start the process and excute the ModelImporter
            ExternEXE.Start();
        }
        else if (id.Equals("IMPORT TILE"))
        {
            //Create a new process where we execute the external tool
            Process ExternEXE = new Process();

            //Im here setting my exe file i will execute
            ExternEXE.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(Application.dataPath), "TileImporter.exe");
            UnityEngine.Debug.Log(("Exec: " + ExternEXE.StartInfo.FileName));

            //The path to the folder where the assetts are stored
            ExternEXE.StartInfo.WorkingDirectory = LevelBuilder.Library.libraryPath;
            
            //Start the process and excute the TileImporter
            ExternEXE.Start();
        }
        else if (id.Equals("HELP"))
        {
            // Opens the help page in the system's default browser.
            Application.OpenURL("http://help.example/levelbuilder/");
        }
        #region File
        else if (id.Equals("Open"))
        {
            if (RVWLBGlobalVars._LastSavedCommand != _UndoRedoManager.CurrentCommand)
            {
                SpecialFuncNeeded = "Open";
                mbNum = MessageBox.Show("Save File?", "Do you want to Save Changes?", "Yes", "No", "Cancel", gameObject);
            }
            else
            {
                // Levels can be opened from .xml or .rvl files, but every save path here writes
                // .rvl.
                OpenPanel.Show(new[] { ".xml", ".rvl" }, "Open file", "Open a LevelBuilder level", gameObject, PackageManager.DALRITOLevelsPath);
            }
        }
        else if (id.Equals("Save As"))
        {
            SavePanel.Show(".rvl", "Save File as", "Save Level", gameObject, PackageManager.DALRITOLevelsPath);
        }
        else if (id.Equals("Save"))
        {
            // A level that already has a file path is saved in place. A level without one falls
            // back to the save panel, which differs from Save As only in its title. No
            // unsaved-changes check is needed on this path.
            if(!string.IsNullOrEmpty(((DALRITOLevel)LevelInfo.current).FilePath))
            {
                _PackageManager.SaveCurrentLevel();
            }
            else
            {
                SavePanel.Show(".rvl", "Save File", "Save Level", gameObject, PackageManager.DALRITOLevelsPath);
            }            
        }                
        else if (id.Equals("New"))                      
        {
            if (RVWLBGlobalVars._LastSavedCommand != _UndoRedoManager.CurrentCommand)
            {
                SpecialFuncNeeded = "New";                                
                mbNum = MessageBox.Show("Save File?", "Do you want to Save Changes?", "Yes", "No", "Cancel", gameObject);
            }
            else
            {
                // Nothing changed since the last save, so the blank world replaces the level at
                // once.
                ClearEverything();
            }
        }

        else if (id.Equals("Undo"))
        {
            _UndoRedoManager.Undo();
        }

        else if (id.Equals("Redo"))
        {
            _UndoRedoManager.Redo();
        }
        else if (id.Equals("Exit"))                     
        {
            Application.Quit();                         
        }
        else if (id.Equals("Open Levels Folder"))
        {
            ShowExplorer(PackageManager.DALRITOLevelsPath);
        }
        #endregion
	}
    /// <summary>
    /// Sequence number of the latest save prompt; answers coming from any other box are ignored.
    /// </summary>
    private int mbNum = -1;

    /// <summary>
    /// Handles the answer to the save prompt. Yes saves and leaves the deferred action to
    /// CallBack_SaveComplete; No skips saving and runs the deferred action at once.
    /// </summary>
    public void MessageBoxResultEvent(MBResult mbresult)
    {
        if (mbNum == mbresult.seqnum)
        {
            if (mbresult.result == MessageBoxResult.OK)
            {
                // When the level has no path, the save panel opens instead, and the deferred
                // action then runs only from CallBack_SaveComplete.
                if (!string.IsNullOrEmpty(((DALRITOLevel)LevelInfo.current).FilePath))
                {
                    _PackageManager.SaveCurrentLevel();
                }
                else
                {
                    SavePanel.Show(".rvl", "Save File", "Save Level", gameObject, PackageManager.DALRITOLevelsPath);
                }
            }
            // "Cancel", and Escape, come back as OTHER; "No" comes back as CANCEL.
            else if (mbresult.result == MessageBoxResult.OTHER)
            {
                return;
            }
            else
            {
                if (SpecialFuncNeeded.Equals("New"))
                {
                    ClearEverything();
                }
                else if (SpecialFuncNeeded.Equals("Open"))
                {
                    OpenPanel.Show(new[] { ".xml", ".rvl" }, "Open file", "Open a LevelBuilder level", gameObject, PackageManager.DALRITOLevelsPath);
                }
                else if (SpecialFuncNeeded.Equals("Play"))
                {
                    // Unsaved edits are not saved on this path. When the level has a file, its
                    // path is passed to ImportManager.LoadLevel before play mode starts.
                    string fileName = ((DALRITOLevel)LevelInfo.current).FilePath;
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        ImportManager.LoadLevel(fileName);
                    }
                    EnterPlayMode();
                }
            }
        }
    }

    /// <summary>
    /// Receives the result of a save. On success it finishes the action that was waiting; a plain
    /// Save leaves SpecialFuncNeeded empty, so nothing more happens.
    /// </summary>
    public void CallBack_SaveComplete(EventAck Ack)
    {
        if (Ack.IsSuccess)
        {
            if(SpecialFuncNeeded.Equals("New"))
            {
                ClearEverything();
            }
            else if (SpecialFuncNeeded.Equals("Open"))
            {
                OpenPanel.Show(new[] { ".xml", ".rvl" }, "Open file", "Open a LevelBuilder level", gameObject, PackageManager.DALRITOLevelsPath);
            }
            else if (SpecialFuncNeeded.Equals("Play"))
            {
                // Unlike the No branch in MessageBoxResultEvent, LoadLevel is not called before
                // entering play mode here.
                EnterPlayMode();
            }
        }
        else
        {
            // The error box's sequence number is not kept, so dismissing it is not taken as an
            // answer to the save prompt.
            MessageBox.Show("Save Failed!", Ack.Message, gameObject);
        }
    }

    /// <summary>
    /// Play mode needs a chosen platform. Without one the warning stays visible from OnGUI until
    /// the next Play that finds one.
    /// </summary>
    private void EnterPlayMode()
    {
        showWarningMessage = false;
        // Switches to the LaunchMenu scene only when a platform type other than NONE is set.
        if(BinderData.PlatformType !=TPlatformType.NONE)
        {
            Application.LoadLevel("LaunchMenu");
        }
        else
        {
            showWarningMessage = true;
        }
    }

    public void ClearEverything()
    {
        // Also clears the pending action, so a later save completion does not repeat New.
        _ImportManager.CreateBlankWorld();

        SpecialFuncNeeded = string.Empty;
    }

    public void ShowExplorer(string itemPath)
    {        
        UnityEngine.Debug.Log(Path.GetFullPath(itemPath));
        // Opens the folder with explorer.exe using "/root," plus the full path; GetFullPath
        // resolves a relative path against the process's current directory.
        System.Diagnostics.Process.Start("explorer.exe", "/root," + Path.GetFullPath(itemPath));
    }

    
}



/// <summary>
/// One menu entry: a label, the identifier sent on activation, an optional shortcut, and two
/// GameObjects that both receive MenuItemClicked.
/// </summary>
public class Menu_Item
{
    public EventModifiers modifiers;
    public KeyCode shortcut;
    public GameObject MessageReceiver;
    /// <summary>
    /// Set by MenuStrip, either through its self setter when the strip joins a Menu or in
    /// InsertItem.
    /// </summary>
    public GameObject self;
    public Menu_Item(string text, string identifier, GameObject receiver)
        : this(new GUIContent(text), identifier, receiver) { }
    public GUIContent content = GUIContent.none;
    public string identifier = string.Empty;
    public bool enabled = true;
    public Menu_Item(GUIContent content, string identifier, GameObject receiver)
    {
        this.content = content;
        this.identifier = identifier;
        MessageReceiver = receiver;
        enabled = MessageReceiver != null; // start as disabled if there is no call back
    }

    /// <summary>
    /// Polled every frame through Menu and MenuStrip. Each modifier test is (not required) XOR
    /// (held), which passes only when a required key is held or an unrequired one is not. For
    /// Ctrl+Shift+S, Save (Ctrl+S) fails the Shift test because true XOR true is false, while Save
    /// As passes all three tests, so only Save As fires.
    /// </summary>
    public void Update()
    {
        if (enabled && shortcut != KeyCode.None && Input.GetKeyDown(shortcut))
        {
            // Left and right keys count the same for each modifier.
            if (((modifiers & EventModifiers.Control) == 0) ^ ((Input.GetKey(KeyCode.LeftControl)) || (Input.GetKey(KeyCode.RightControl))))
            {
                if (((modifiers & EventModifiers.Shift) == 0) ^ ((Input.GetKey(KeyCode.LeftShift)) || (Input.GetKey(KeyCode.RightShift))))
                {
                    if (((modifiers & EventModifiers.Alt) == 0) ^ ((Input.GetKey(KeyCode.LeftAlt)) || (Input.GetKey(KeyCode.RightAlt))))
                    {
                        MessageReceiver.SendMessage("MenuItemClicked", identifier, SendMessageOptions.DontRequireReceiver);
                        self.SendMessage("MenuItemClicked", identifier, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws the entry as one horizontal row and returns true when the left mouse button is
    /// released over an enabled row; the strip uses that result to close.
    /// </summary>
    public bool Draw(GUIStyle style, params GUILayoutOption[] options)
    {
        // Built as Ctrl, Shift, Alt, then the key name; Control and Shift with KeyCode.S give
        // "Ctrl Shift S".
        string shortcutText = string.Empty;
        if (shortcut != KeyCode.None)
        {
            if ((modifiers & EventModifiers.Control) != 0)
                shortcutText += "Ctrl ";
            if ((modifiers & EventModifiers.Shift) != 0)
                shortcutText += "Shift ";
            if ((modifiers & EventModifiers.Alt) != 0)
                shortcutText += "Alt ";
            shortcutText += shortcut;
        }

        GUIStyle tmpstyle = new GUIStyle(style)
                                {
                                    normal = {background = null},
                                    hover = {background = null},
                                    active = {background = null},
                                    focused = {background = null},
                                    onNormal = {background = null},
                                    onHover = {background = null},
                                    onActive = {background = null},
                                    onFocused = {background = null},
                                    margin = new RectOffset(),
                                    padding = new RectOffset(),
                                    overflow = new RectOffset(),
                                    contentOffset = Vector2.zero,
                                    fixedHeight = 0f
                                };
        
        // GUI.enabled is saved and restored so a disabled item greys out only its own row.
        bool tmpenabled = GUI.enabled;

        GUI.enabled = enabled;

        // The group draws the label through style, and GetRect reserves the label width (the strip
        // passes the widest label). The flexible space and the 30-pixel gap then push the shortcut
        // text to the right edge.
        GUILayout.BeginHorizontal(content, style);
        GUILayoutUtility.GetRect(content, style, options);
        GUILayout.FlexibleSpace();
        GUILayout.Space(30);
        GUILayout.Label(shortcutText, GUIStyle.none);
        GUILayout.EndHorizontal();

        // After EndHorizontal this is the whole row's rect, used for hit testing in the current
        // GUI coordinates.
        Rect lastrect = GUILayoutUtility.GetLastRect();

        bool mouseIsOver = lastrect.Contains(Event.current.mousePosition);

        GUI.enabled = tmpenabled;

        if (enabled)
        {
            if (mouseIsOver)
            {
                // Activation is read from Input.GetMouseButtonUp rather than from the GUI event,
                // and the item must be both enabled and under the mouse.
                if (Input.GetMouseButtonUp(0))
                {
                    MessageReceiver.SendMessage("MenuItemClicked", identifier, SendMessageOptions.DontRequireReceiver);
                    self.SendMessage("MenuItemClicked", identifier, SendMessageOptions.DontRequireReceiver);
                    return true;
                }
            }
        }

        return false;
    }
}

/// <summary>
/// One dropdown on the bar: a named toggle button plus an ordered item list in which null entries
/// are separators. A strip with no items acts as a plain button.
/// </summary>
public class MenuStrip
{
    /// <summary>
    /// May hold nulls; every loop over it here skips them or draws them as separators.
    /// </summary>
    private List<Menu_Item> MenuItems = new List<Menu_Item>();


    public string name = string.Empty;

    /// <summary>
    /// Whether the dropdown is open. Menu also writes this flag to switch which strip is open when
    /// the mouse hovers over another button.
    /// </summary>
    public bool show;

    
    private GUIStyle ButtonStyle;
    private GUIStyle BoxStyle;
    private GUIStyle ItemStyle;

    public float PaddingBtwMenus = 0;


    public MenuStrip(string name)
    {
        this.name = name;
    }


    public void setStyle(GUIStyle buttonStyle, GUIStyle boxstyle, GUIStyle itemstyle)
    {
        ButtonStyle = buttonStyle;
        BoxStyle = boxstyle;
        ItemStyle = itemstyle;
    }


    /// <summary>
    /// Items added this way get their self only if they are added before the strip's self is set;
    /// items added later should go through InsertItem.
    /// </summary>
    public void AddItem(Menu_Item item)
    {
        MenuItems.Add(item);
    }



    /// <summary>
    /// Inserts the item at given index
    /// if index is greater thanlist.count, add to the last
    /// if index is less than 0, add to the first
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    public void InsertItem(Menu_Item item, int index)
    {
        int index_ = index;
        if (index < 0)
        {
            index_ = 0;
        }
        else if (index > MenuItems.Count)
        {
            index_ = MenuItems.Count;
        }

        // An item inserted after the strip joined the menu takes its self here.
        if (item != null) item.self = _self;
        MenuItems.Insert(index_, item);
    }

    /// <summary>
    /// Returns the last entry, which may be a null separator; Last throws on an empty strip.
    /// </summary>
    public Menu_Item getItem()
    {
        return MenuItems.Last();
    }

    /// <summary>
    /// Out-of-range indices clamp to the first or last entry instead of throwing, but an empty
    /// strip still throws from First or Last.
    /// </summary>
    public Menu_Item getItemAt(int index)
    {
        if (index >= MenuItems.Count)
        {
            return MenuItems.Last<Menu_Item>();
        }

        if (index < 0)
        {
            return MenuItems.First<Menu_Item>();
        }

        return MenuItems[index];
    }

    public void RemoveItem(Menu_Item item)
    {
        MenuItems.Remove(item);
    }

    public int Count
    {
        get
        {
            return MenuItems.Count;
        }
    }

    /// <summary>
    /// Called from Menu.OnGUI for every GUI event. The control ID is taken first on each call so it
    /// stays the same across events and can mark this strip as owner of GUIUtility.hotControl.
    /// </summary>
    public void Draw()
    {
        int myCID = GUIUtility.GetControlID(FocusType.Passive);

        if (MenuItems.Any())
        {
            show = GUILayout.Toggle(show, name, ButtonStyle);
        }
        else
        {
            // A strip without items sends its name, such as "PLAY", to both MessageReceiver and
            // the menu's GameObject.
            if (GUILayout.Button(name, ButtonStyle))
            {
                MessageReceiver.SendMessage("MenuItemClicked", name, SendMessageOptions.DontRequireReceiver);
                _self.SendMessage("MenuItemClicked", name, SendMessageOptions.DontRequireReceiver);
                
                show = false;
            }
        }
        // GetLastRect is only meaningful after layout, so the button rect and dropdown position
        // are updated on Repaint. The dropdown is placed in screen coordinates directly below the
        // button: a button at GUI (100, 0) with height 20 and a screen origin of (0, 0) puts rect
        // at (100, 20).
        if (Event.current.type == EventType.Repaint)
        {
            buttonRect = GUILayoutUtility.GetLastRect();
            float f = buttonRect.height;

            Vector2 temp = GUIUtility.GUIToScreenPoint(Vector2.zero);

            rect.x = temp.x + buttonRect.x;
            rect.y = temp.y + buttonRect.y + f;
        }

        if (show && MenuItems.Any())
        {
            // Every strip uses window id 3334; the dropdown is a GUILayout window positioned at
            // rect.
            Rect menuRect = GUILayout.Window(3334, rect, id =>
                                                             {
                                                                 // If this strip owns hotControl, ownership is
                                                                 // released while the items draw so they can get
                                                                 // mouse input. It is taken back at the end if
                                                                 // nothing else claimed it.
                                                                 bool lostControl = GUIUtility.hotControl == myCID;

                                                                 if (lostControl)
                                                                 {
                                                                     GUIUtility.hotControl = 0;
                                                                 }

                                                                 
                                                                 // If the event entering the window is MouseUp and it
                                                                 // comes out Used, something inside consumed the
                                                                 // click, and the dropdown closes.
                                                                 bool wasReharsing = Event.current.type == EventType.MouseUp;
                                                                 // Every item gets the widest label width so the
                                                                 // shortcut columns line up; separators count as
                                                                 // zero.
                                                                 float maxWidth = MenuItems.Max(item => item != null ? ItemStyle.CalcSize(item.content).x : 0);

                                                                 GUILayout.BeginVertical();
                                                                 foreach (Menu_Item item in MenuItems)
                                                                 {
                                                                     if (item == null)
                                                                     {
                                                                       
                                                                         // Separators are drawn by the Menu component on the
                                                                         // strip's self, so that GameObject must carry a
                                                                         // Menu.
                                                                         _self.GetComponent<Menu>().DrawSeparator();
                                                                     }
                                                                     else if (item.Draw(ItemStyle, GUILayout.Width(maxWidth)))
                                                                     {
                                                                         show = false;
                                                                     }
                                                                 }
                                                                 GUILayout.EndVertical();

                                                                 if (wasReharsing && Event.current.type == EventType.Used)
                                                                 {
                                                                     show = false;
                                                                 }

                                                                 // The measured content size is fed back into rect
                                                                 // for the next frame's window.
                                                                 if (Event.current.type == EventType.Repaint)
                                                                 {
                                                                     Rect local = GUILayoutUtility.GetLastRect();
                                                                     rect.width = local.width;
                                                                     rect.height = local.height;
                                                                 }

                                                                 if (lostControl && GUIUtility.hotControl == 0)
                                                                 {
                                                                     GUIUtility.hotControl = myCID;
                                                                 }

                                                            }, GUIContent.none, BoxStyle);

            // While the mouse is over the dropdown, the strip claims hotControl if it is free,
            // which keeps clicks there away from other GUI. Leaving the dropdown releases
            // ownership, except during Layout.
            if (menuRect.Contains(GUIUtility.GUIToScreenPoint(Event.current.mousePosition)))
            {
                if (GUIUtility.hotControl == 0)
                {
                    GUIUtility.hotControl = myCID;
                }
            }
            else
            {
                if (Event.current.type != EventType.Layout && GUIUtility.hotControl == myCID)
                {
                    GUIUtility.hotControl = 0;
                }
            }

            // A left-button press outside both the strip button and the dropdown closes it.
            // buttonRect is compared in GUI coordinates, and menuRect in screen coordinates.
            if (!buttonRect.Contains(Event.current.mousePosition) && !menuRect.Contains(GUIUtility.GUIToScreenPoint(Event.current.mousePosition)) && Input.GetMouseButtonDown(0))
            {
                show = false;
                if (GUIUtility.hotControl == myCID)
                {
                    GUIUtility.hotControl = 0;
                }
            }
        }
        else
        {
            // Zeroing the size makes the next opening measure the dropdown from scratch.
            rect.width = 0;
            rect.height = 0;

            if (GUIUtility.hotControl == myCID)
            {
                GUIUtility.hotControl = 0;
            }
        }
    }

    private Rect rect = new Rect();

    private GameObject _self;

    public void Update()
    {
        foreach (Menu_Item item in MenuItems)
        {
            if (item != null)
            {
                item.Update();
            }
        }
    }

    /// <summary>
    /// Setting self also stamps every item already in the list; null entries are skipped.
    /// </summary>
    public GameObject self { set { _self = value; foreach (Menu_Item item in MenuItems) { if (item != null) { item.self = value; } } } }
    

    public GameObject MessageReceiver;

    public Rect buttonRect;
}

/// <summary>
/// The menu bar itself: a list of strips, with null ones acting as flexible spacers, drawn left to
/// right inside MenuPosition during each OnGUI.
/// </summary>
public class Menu : MonoBehaviour
{
    private List<MenuStrip> MenuStrips = new List<MenuStrip>();

    public GUIStyle MainMenuPanelStyle;

    public GUIStyle MainMenuBackStyle;
    public GUIStyle MenuItemStripStyle;
    public GUIStyle MenuItemStyle;
    public GUIStyle MenuSeperator;
    public bool visible = true;
    public Rect MenuPosition;

    public Menu()
    {
    }

    private void OnGUI()
    {
        if (visible)
        {
            // While any strip is open, hovering over another strip's button opens that strip and
            // closes the rest. The buttonRect values used for this come from the previous Repaint.
            bool showAtask = MenuStrips.Any(s => s != null && s.show);

            GUILayout.BeginArea(MenuPosition);
            GUILayout.BeginHorizontal();

            foreach (MenuStrip menuStrip in MenuStrips)
            {
                if (menuStrip == null)
                {
                    GUILayout.FlexibleSpace();
                }
                else
                {
                    if (showAtask)
                    {
                        if (menuStrip.buttonRect.Contains(Event.current.mousePosition))
                        {
                            foreach (MenuStrip item in MenuStrips)
                            {
                                if (item != null)
                                {
                                    item.show = (item == menuStrip);
                                }
                            }
                        }
                    }
                    menuStrip.Draw();
                }
            }


            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
    }

    /// <summary>
    /// Forwards each frame to the strips so item shortcuts are polled even while every dropdown is
    /// closed.
    /// </summary>
    private void Update()
    {
        foreach (MenuStrip strip in MenuStrips)
        {
            if (strip != null)
            {
                strip.Update();
            }
        }
    }

    internal void DrawSeparator()
    {
        GUILayout.Box(GUIContent.none, MenuSeperator);
    }

    /// <summary>
    /// A null strip is stored as a spacer. A non-null strip gets this GameObject as self and the
    /// menu's three styles, so its items must already be in place.
    /// </summary>
    public void AddMenuStrip(MenuStrip strip)
    {
        if (strip != null)
        {
            strip.self = gameObject;
            strip.setStyle(MenuItemStripStyle, MainMenuBackStyle, MenuItemStyle);
        }
        MenuStrips.Add(strip);
    }


    /// <summary>
    /// Needs a non-null strip. An index below 0 becomes 0, and an index at or past Count becomes
    /// Count - 1, so the strip goes before the current last one rather than being appended: with 7
    /// strips, index 9 inserts at 6.
    /// </summary>
    public void InsertMenuStripAt(MenuStrip strip, int index)
    {
        int index_ = index;
        if (index < 0)
        {
            index_ = 0;
        }
        if (index >= MenuStrips.Count)
        {
            index_ = MenuStrips.Count - 1;
        }

        strip.self = gameObject;
        strip.setStyle(MenuItemStripStyle, MainMenuBackStyle, MenuItemStyle);
        MenuStrips.Insert(index_, strip);
    }

    /// <summary>
    /// Returns the first or last strip for out-of-range indices; the result can be a null spacer.
    /// </summary>
    public MenuStrip MenuStripAt(int index)
    {
        if (index >= MenuStrips.Count)
        {
            return MenuStrips.Last<MenuStrip>();
        }

        if (index < 0)
        {
            return MenuStrips.First<MenuStrip>();
        }

        return MenuStrips[index];
    }

    public void RemoveMenuStrip(MenuStrip strip)
    {
        MenuStrips.Remove(strip);
    }
}

/// <summary>
/// Answer delivered by a message box. MainMenu matches seqnum against mbNum to tie the answer to
/// its prompt, and result is the button pressed.
/// </summary>
public class MBResult
{
    public int seqnum = -1;
    public MessageBoxResult result;

}
