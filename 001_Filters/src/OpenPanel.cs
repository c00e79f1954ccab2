/*
 * Lets the user browse the file system in a GUI window and pick a file whose extension is allowed.
 * Show resolves the start folder through StartFolder and fills Items through ChangeFolder. It then
 * registers the panel in the Dialogs list of the object tagged GUIDialogShower and returns a
 * sequence number. Each Draw stores the icon textures and a hollow tile style, then WindowLoop
 * shows Items as a seven-column grid. Clicking a drive or folder changes currentFolder and
 * rebuilds Items, while clicking a file puts its name in the filename field. Open or Enter on an
 * existing file, or Cancel or Escape, fills result, removes the panel from the shower's list and
 * broadcasts OpenPanelDidEnd to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;

public class OpenPanel : Dialog
{
    /// <summary>
    /// One result object, refilled on Open or Cancel and passed to OpenPanelDidEnd receivers.
    /// </summary>
    public FileDialogResult result = new FileDialogResult();
    public GUIDialogShower m_gds;
    public GameObject m_caller;
    public Rect rect;
    public string title = String.Empty;
    public string message = String.Empty;
    /// <summary>
    /// Contents of the filename text field; they are combined with currentFolder when Open is
    /// pressed.
    /// </summary>
    private string filename = String.Empty;
    /// <summary>
    /// Null means the grid lists logical drives instead of a folder.
    /// </summary>
    public string currentFolder = "/";
    /// <summary>
    /// Compared against lower-cased extensions that include the dot, such as ".wav"; "*" accepts
    /// every file.
    /// </summary>
    public List<string> FileTypes = new List<string>();
    private List<PanelItem> Items = new List<PanelItem>();
    private Vector2 Scroller;
    private Texture folder;
    private Texture folderUP;
    private Texture file;
    private Texture device;
    private GUIStyle hollowStyle = new GUIStyle();
    public int seqnum = -1;
    /// <summary>
    /// Set from Draw's background argument; when true the window is sent to the back and not
    /// focused.
    /// </summary>
    private bool back;

    private bool pressedEnter;
    private bool enterDown;
    private bool pressedEsc;
    private bool EscDown;

    /// <summary>
    /// Wraps the single extension in an array and uses the list overload.
    /// </summary>
    public static int Show(string allowedFileType, string ptitle, string pmessage, GameObject caller, string DefaultPath = null)
    {
        return Show(new[] { allowedFileType }, ptitle, pmessage, caller, DefaultPath);
    }

    /// <summary>
    /// The first folder shown is StartFolder(DefaultPath).
    /// </summary>
    public static int Show(IEnumerable<string> allowedFileTypes, string ptitle, string pmessage, GameObject caller, string DefaultPath = null)
    {
        var scrp = ScriptableObject.CreateInstance<OpenPanel>();
        scrp.currentFolder = StartFolder(DefaultPath);

        scrp.visible = true;
        scrp.m_caller = caller;
        scrp.title = ptitle;
        scrp.message = pmessage;
        // ToList makes the panel's own list, so later changes to the caller's sequence do not
        // reach it.
        scrp.FileTypes = allowedFileTypes.ToList();
        // Centres a 600 by 400 window; on a 1920 by 1080 screen its corner is at (660, 340).
        scrp.rect = new Rect(Screen.width / 2 - 300, Screen.height / 2 - 200, 600, 400);
        // Runs before the panel is registered, so if the start folder cannot be listed, the
        // exception leaves nothing in the shower's list.
        scrp.ChangeFolder();
        GameObject go = GameObject.FindWithTag("GUIDialogShower");
        scrp.m_gds = (GUIDialogShower)go.GetComponent(typeof(GUIDialogShower));
        scrp.m_gds.Dialogs.Add(scrp);
        scrp.seqnum = scrp.m_gds.GetSeqNum();

        return (scrp.seqnum);
    }

    /// <summary>
    /// An empty or null DefaultPath falls back to the desktop. A path ending in a separator is
    /// trimmed to its directory before it is made absolute. SavePanel uses it too.
    /// </summary>
    public static string StartFolder(string DefaultPath)
    {
        if (string.IsNullOrEmpty(DefaultPath))
        {
            DefaultPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }
        // For "/home/u/docs/" the file name is empty, so the directory "/home/u/docs" is used; for
        // a root, GetDirectoryName gives null and the path is kept.
        if (Path.GetFileName(DefaultPath) == string.Empty)           
            DefaultPath = Path.GetDirectoryName(DefaultPath) ?? DefaultPath;

        // A relative path is resolved against the process's current directory.
        return Path.GetFullPath(DefaultPath);
    }

    public override void Draw(GUISkin skin, Texture FolderUp, Texture Folder, Texture File, Texture Device, Texture Hollow, bool background)
    {
        GUI.skin = skin;
        folderUP = FolderUp;
        folder = Folder;
        file = File;
        device = Device;
        // Hollow must really be a Texture2D, or this explicit cast throws InvalidCastException.
        hollowStyle.normal.background = (Texture2D)Hollow;
        hollowStyle.active.background = (Texture2D)Hollow;
        hollowStyle.hover.background = (Texture2D)Hollow;
        hollowStyle.onNormal.background = (Texture2D)Hollow;
        hollowStyle.onHover.background = (Texture2D)Hollow;
        hollowStyle.onActive.background = (Texture2D)Hollow;
        hollowStyle.fixedWidth = 65;
        hollowStyle.fixedHeight = 65;

        back = background;
        // Window id 333 is fixed; the returned rect keeps any dragging.
        rect = GUI.Window(333, rect, WindowLoop, title);
    }

    void DetectKeyPressed()
    {
        // Both flags are cleared on every call, so each is true only for the event holding the
        // first KeyDown of a press.
        pressedEnter = false;
        pressedEsc = false;
       
        if (Event.current.keyCode == KeyCode.Return)
        {
            switch (Event.current.type)
            {
                case EventType.KeyDown:
                    pressedEnter = !enterDown; //pressedEnter would get set even when you hold down the key
                    enterDown = true;
                    break;
                case EventType.KeyUp:
                    enterDown = false;
                    break;
                default:
                    break;
            }
        }

        if (Event.current.keyCode == KeyCode.Escape)
        {
            switch (Event.current.type)
            {
                case EventType.KeyDown:
                    pressedEsc = !EscDown;
                    EscDown = true;
                    break;
                case EventType.KeyUp:
                    EscDown = false;
                    break;
                default:
                    break;
            }
        }
    }

    public void ChangeFolder()
    {
        // Assigns a new list rather than clearing the old one, which matters because WindowLoop
        // calls this while iterating Items.
        Items = new List<PanelItem>();
        // Reached when ".." is clicked at a root, where Path.GetDirectoryName returns null.
        if (currentFolder == null)
        {
            try
            {
                var drives = Directory.GetLogicalDrives();
                foreach (var drive in drives)
                {
                    var item = new PanelItem();
                    item.isDevice = true;
                    item.name = drive;
                    Items.Add(item);
                }
                // Drive listings get no ".." entry and no folder contents.
                return;
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
        }
        else
        {
            // Added first, so the up-one-level tile is always the first cell of the grid.
            var item = new PanelItem();
            item.isFolder = true;
            item.name = "..";
            Items.Add(item);
        }


        // With FileTypes { ".wav" }, "Song.WAV" passes because its extension is lower-cased to
        // ".wav"; with "*", even files with no extension pass.
        AddFolderItems(Items, currentFolder, extension => FileTypes.Contains(extension) || FileTypes.Contains("*"));
    }

    /// <summary>
    /// Adds the folders of currentFolder, then its files whose lower-cased extension (with the
    /// dot) passes allowed. Hidden and system entries and ".app" folders are skipped. SavePanel
    /// uses it too.
    /// </summary>
    public static void AddFolderItems(List<PanelItem> Items, string currentFolder, Func<string, bool> allowed)
    {
        // Directory.GetDirectories throws if the folder is missing or unreadable; nothing here
        // catches that, so the exception reaches ChangeFolder's caller.
        foreach (string folderpath in Directory.GetDirectories(currentFolder))
        {
            var item = new PanelItem();
            item.isFolder = true;
            item.name = Path.GetFileName(folderpath);

            DirectoryInfo di = new DirectoryInfo(folderpath);
            bool hidden = (di.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden;
            bool system = (di.Attributes & FileAttributes.System) == FileAttributes.System;

            // The ".app" test is case-sensitive and looks at the full path.
            if (!hidden && !folderpath.EndsWith(".app") && !system)
                Items.Add(item);
        }

        foreach (string filepath in Directory.GetFiles(currentFolder))
        {
            // The extension filter runs before the attribute reads, so files it rejects cost no
            // attribute lookups.
            if (allowed(Path.GetExtension(filepath).ToLower()))
            {
                var item = new PanelItem();
                item.name = Path.GetFileName(filepath);
                bool hidden = (File.GetAttributes(filepath) & FileAttributes.Hidden) == FileAttributes.Hidden;
                bool system = (File.GetAttributes(filepath) & FileAttributes.System) == FileAttributes.System;

                if (!hidden && !system)
                    Items.Add(item);
            }
        }
    }

    /// <summary>
    /// Names over 64 characters keep their first 32 and last 32 characters around "....": a
    /// 100-character path is shown as 68 characters.
    /// </summary>
    private string GetNameToDisplay(string name)
    {
        if (name == null)
        {
            name = string.Empty;
        }
		if (name.Length > 64)
        {
            name = name.Substring(0, 32) + "...." + name.Substring(name.Length - 32, 32);
        }
        return name;
    }

    public void WindowLoop(int id)
    {
        if (!back)
        {
            GUI.BringWindowToFront(id);
            GUI.FocusWindow(id);
        }
        else
        {
            GUI.BringWindowToBack(id);
        }

        DetectKeyPressed();
        GUI.Label(new Rect(30, 30, 530, 30), message);

        // Content height is 90 per started row of seven. For example, 15 items give 2 × 90 + 90 =
        // 270.
        int maxheight = (Items.Count / 7) * 90;
        if (Items.Count % 7 != 0)
        {
            maxheight = maxheight + 90;
        }
        // 190 matches the scroll view's height, so up to 14 items (two rows, 180) need no
        // scrolling.
        if (maxheight < 190)
        {
            maxheight = 190;
        }

        GUI.Label(new Rect(30, 70, 530, 30), "Path: " + GetNameToDisplay(currentFolder));
        GUI.Box(new Rect(20, 100, 560, 190), String.Empty);
        Scroller = GUI.BeginScrollView(new Rect(20, 100, 560, 190), Scroller, new Rect(0, 0, 540, maxheight));

        // Tiles are placed at x = 5 + cols × 70 and y = 5 + rows × 90; the ninth item (n = 8) has
        // col 1, row 1 and lands at (75, 95).
        int rows = 0;
        int cols = 0;
        int n = 0;        

        foreach (PanelItem item in Items)
        {
            cols = n % 7;
            // The hollow-styled button is the clickable area of the tile; the icon and label are
            // drawn over it afterwards.
            if (GUI.Button(new Rect(5 + (cols * 70), 5 + (rows * 90), 60, 80), string.Empty, hollowStyle))
            {
                if (item.isDevice)
                {
                    currentFolder = item.name;
                    // ChangeFolder assigns a fresh list to Items, so this loop keeps walking the
                    // old list for the rest of the pass; clearing Items in place would make the
                    // foreach throw.
                    ChangeFolder();
                }
                else if (item.isFolder)
                {
                    if (item.name == "..")
                    {
                        // From "/home/u" this gives "/home"; at a root it gives null, which
                        // switches to the drive list.
                        currentFolder = Path.GetDirectoryName(currentFolder);
                    }                 
                    else
                    {
                        currentFolder = Path.Combine( currentFolder, item.name);
                    }
                    ChangeFolder();
                }
                else
                {
                    // Clicking a file only fills the text field; Open or Enter is still needed.
                    filename = item.name;
                }
            }

			// File icons take their size and top offset from the skin's first custom style, so the
			// skin must define at least one.
			float w = GUI.skin.customStyles[0].fixedWidth;
			float h = GUI.skin.customStyles[0].fixedHeight;

			// Tile captions use the skin's label style centred at the top.
			GUIStyle lb = GUI.skin.label;
			lb.alignment = TextAnchor.UpperCenter;

			if (item.isDevice)
            {
                GUI.DrawTexture(new Rect(25 + (cols * 70), 5 + (rows * 90), 44,46), device);
                GUI.Label(new Rect(15 + (cols * 70), 35 + (rows * 90), 60, 60), item.name, lb);
            }
            else if (item.isFolder)
            {
                if (item.name == "..")
                {
                    GUI.DrawTexture(new Rect(20 + (cols * 70), 5 + (rows * 90), 44, 30), folderUP);
                }
                else
                {
                    GUI.DrawTexture(new Rect(20 + (cols * 70), 5 + (rows * 90), 44,30), folder);
                }
                GUI.Label(new Rect(15 + (cols * 70), 25 + (rows * 90), 60, 60), item.name, lb);
            }
            else
            {
                GUI.DrawTexture(new Rect(25 + (cols * 70), GUI.skin.customStyles[0].padding.top + (rows * 90), w, h), file);
                GUI.Label(new Rect(15 + (cols * 70), 25 + (rows * 90), 60, 60), item.name, lb);
            }
			// The label style is set back to upper-left alignment and stored as the skin's label.
			lb.alignment = TextAnchor.UpperLeft;
			GUI.skin.label = lb;

            // After the seventh column the next item starts a new row.
            if (cols == 6)
            {
                rows++;
            }

            n++;
        }
        GUI.EndScrollView();
        GUI.Label(new Rect(100, 300, 70, 30), "Filename:");
        filename = GUI.TextField(new Rect(170, 300, 350, 30), filename);

        // pressedEnter comes from the event read at the top of this pass, so Enter works while the
        // text field has focus.
        if (GUI.Button(new Rect(455, 350, 60, 30), "Open") || pressedEnter)
        {
            if (!string.IsNullOrEmpty(filename))
            {
                // A typed folder name opens that folder and empties the field instead of returning
                // a result.
                if (Directory.Exists(Path.Combine(currentFolder, filename)))
                {
                    currentFolder = Path.Combine(currentFolder, filename);
                    filename = string.Empty;
                    ChangeFolder();
                }
                // After a folder change the filename is empty, so the combined path is the folder
                // itself and File.Exists is false. A rooted filename replaces currentFolder in
                // Path.Combine. If neither the folder nor the file exists, the panel stays open.
                if (File.Exists(Path.Combine(currentFolder, filename)))
                {
                    result.filename = Path.Combine(currentFolder, filename);
                    result.canceled = false;
                    result.seqnum = seqnum;
                    visible = false;
                    m_gds.Dialogs.Remove(this);

                    Debug.Log("BroadCastsMessage");
                    m_caller.BroadcastMessage("OpenPanelDidEnd", result, SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        // result.filename keeps whatever it held before, so receivers must check canceled first.
        if (GUI.Button(new Rect(520, 350, 60, 30), "Cancel") || pressedEsc)
        {
            result.canceled = true;
            result.seqnum = seqnum;
            visible = false;
            m_gds.Dialogs.Remove(this);
            m_caller.BroadcastMessage("OpenPanelDidEnd", result, SendMessageOptions.DontRequireReceiver);
        }
        // Called last so the buttons and the text field get mouse input first.
        GUI.DragWindow();
    }
}
