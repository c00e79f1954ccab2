/*
 * Edits a single label on a design canvas and keeps the wrapped `Element` in step with every
 * change. When selected, the label can be dragged or resized with the mouse; arrow keys nudge it,
 * and an inspector with two sheets edits its rect, text, font and text colour. The rect lives in
 * `size`, and the inspector text fields show it through the string mirrors `sizex`, `sizey`,
 * `sizewidth` and `sizeheight`. Edits are pushed to `Element` with `SetRect`, `SetText`, `SetFont`
 * and `SetGUIStyle`, and are reported to `MessageReceiver` as "Changed". The font and colour
 * pickers answer later through the panel callbacks, which are matched by sequence number.
 */
using UnityEngine;
using System.IO;
using System;
using PDFjet.NET;

public class Label_Object : GUIObject {
    public Label Element;
    public GUIStyle Main, Hollow;
    public bool visible = true;
    /// <summary>
    /// Set while a `RepeatButton` is held in `Draw` and cleared only when the left mouse button is
    /// released, so a drag or resize continues across frames even if the cursor leaves the button.
    /// </summary>
    private bool drag = false, resize = false;
    public GameObject MessageReceiver;
    public GUIStyle gstyle = new GUIStyle();
    public string text = "Label";
    /// <summary>
    /// `DragDiff` is the cursor's offset from the label's top-left corner when the drag starts, so
    /// the label does not jump under the cursor; `Scroller` is the inspector's scroll position.
    /// </summary>
    private Vector2 DragDiff = new Vector2(), Scroller;
    /// <summary>
    /// Text copies of the rect for the inspector fields; they are parsed back into `size` only when
    /// the GUI reports a change.
    /// </summary>
    private string sizex = string.Empty, sizey = string.Empty, sizewidth = string.Empty, sizeheight = string.Empty;
    /// <summary>
    /// Index into `Sheets`: 0 draws the Settings sheet, any other value draws the Style sheet.
    /// </summary>
    private int selectedSheet = 0;
    private string[] Sheets = new string[] { "Settings", "Style" };
    /// <summary>
    /// When true, `Element` uses its default style through `RemoveGUIStyle` and `gstyle` is
    /// ignored.
    /// </summary>
    private bool StandardStyle = true;
    /// <summary>
    /// Sequence number of the last colour panel opened; -1 until a panel is opened. Results with
    /// any other number are ignored.
    /// </summary>
    private int colSeq = -1;
    /// <summary>
    /// A 1x1 white texture, tinted through `GUI.color`, draws the colour swatch in exactly the text
    /// colour.
    /// </summary>
    private Texture2D colTex = new Texture2D(1, 1);
    /// <summary>
    /// An empty `fontname` means no font is chosen, and the "None" button is hidden.
    /// </summary>
    public string fontname = string.Empty, fontsize = string.Empty;
    private int fontseq = -1;
    //Constructor
    public Label_Object(GameObject obj, Rect rect) {
        this.MessageReceiver = obj;
        this.size = rect;
        // The cast truncates, so an x of 12.7 shows as "12".
        sizex = string.Concat(string.Empty, (int)size.x);
        sizey = string.Concat(string.Empty, (int)size.y);
        sizewidth = string.Concat(string.Empty, (int)size.width);
        sizeheight = string.Concat(string.Empty, (int)size.height);
        gstyle.alignment = TextAnchor.UpperLeft;
        colTex.SetPixel(0, 0, Color.white);
        colTex.Apply();
    }
    //Get Type
    public override string getType() {
        return "Label";
    }
    //Draws Object
    public override void Draw(GUIObject selObj) {
        // Converts the screen mouse position (origin bottom-left) to GUI space (origin top-left)
        // and then to canvas space. With a screen height of 600, a mouse y of 100 becomes 500,
        // plus the scroll offset.
        Vector2 mPos = Input.mousePosition;
        mPos.y = Screen.height - Input.mousePosition.y;
        mPos.x += BaseScroller.x;
        mPos.y += BaseScroller.y;
        if (selObj == this) {
            // A grab frame 2 pixels larger than the label on each side; `RepeatButton` returns
            // true on every frame it is held.
            if (GUI.RepeatButton(new Rect(size.x - 2, size.y - 2, size.width + 4, size.height + 4), string.Empty, Main)) {
                drag = true;
                DragDiff.x = mPos.x - size.x;
                DragDiff.y = mPos.y - size.y;
            }
            // A 10x10 resize handle that sits 3 pixels inside the bottom-right corner.
            if (GUI.RepeatButton(new Rect(size.x + size.width - 3, size.y + size.height - 3, 10, 10), string.Empty, Main)) {
                resize = true;
            }
            if (drag) {
                MessageReceiver.SendMessage("Changed");
                // Keeps the grab offset. With the label at (100,50) grabbed at (110,60),
                // `DragDiff` is (10,10), so moving the mouse to (150,90) puts the label at
                // (140,80).
                size.x = mPos.x - DragDiff.x;
                size.y = mPos.y - DragDiff.y;
                Element.SetRect(size);
                sizex = string.Concat(string.Empty, (int)size.x);
                sizey = string.Concat(string.Empty, (int)size.y);
            }
            if (resize) {
                MessageReceiver.SendMessage("Changed");
                // The size is measured from the top-left corner to the cursor and clamped at 0.
                // With x at 100 and the mouse at 160 the width is 60; a mouse at 90 gives 0, not
                // -10.
                int rw = (int)(mPos.x - size.x);
                int rh = (int)(mPos.y - size.y);
                if (rw < 0) {
                    rw = 0;
                }
                if (rh < 0) {
                    rh = 0;
                }
                size.width = rw;
                size.height = rh;
                Element.SetRect(size);
                sizewidth = string.Concat(string.Empty, (int)size.width);
                sizeheight = string.Concat(string.Empty, (int)size.height);
            }
        }
        // Release is checked whether or not this object is selected, so the flags cannot stay set
        // after the mouse button is released.
        if (Input.GetMouseButtonUp(0)) {
            drag = false;
            resize = false;
        }
        Element.Draw();
    }
    //Draws the inspector
    public override void InspectorDraw() {
        selectedSheet = GUI.SelectionGrid(new Rect(15, 30, 150, 30), selectedSheet, Sheets, 2);
        if (selectedSheet == 0) {
            GUI.Box(new Rect(15, 60, 170, 620), string.Empty);
            // The content is 270 wide inside a 170 view, so the view scrolls sideways to reach the
            // comment field, which ends at x 265.
            Scroller = GUI.BeginScrollView(new Rect(15, 60, 170, 620), Scroller, new Rect(0, 0, 270, 620));
            GUI.Label(new Rect(5, 5, 40, 20), "Name:");
            name = GUI.TextField(new Rect(45, 5, 100, 20), name);
            GUI.Label(new Rect(5, 35, 60, 20), "Comment:");
            comment = GUI.TextField(new Rect(65, 35, 200, 20), comment);
            visible = GUI.Toggle(new Rect(5, 65, 200, 20), visible, "Visible");
            GUI.Label(new Rect(5, 95, 100, 20), "Rect:");
            GUI.Label(new Rect(5, 120, 40, 20), "x: ");
            sizex = GUI.TextField(new Rect(45, 120, 100, 20), sizex);
            GUI.Label(new Rect(5, 150, 40, 20), "y: ");
            sizey = GUI.TextField(new Rect(45, 150, 100, 20), sizey);
            GUI.Label(new Rect(5, 180, 40, 20), "width: ");
            sizewidth = GUI.TextField(new Rect(45, 180, 100, 20), sizewidth);
            GUI.Label(new Rect(5, 210, 40, 20), "height: ");
            sizeheight = GUI.TextField(new Rect(45, 210, 100, 20), sizeheight);
            GUI.Label(new Rect(5, 250, 40, 20), "Text: ");
            text = GUI.TextField(new Rect(45, 250, 100, 20), text);
            if (GUI.Button(new Rect(5, 320, 60, 30), "Font")) {
                // Stores the request number and sends "InDialog". The chosen font arrives later in
                // `FontPanelChanged`.
                fontseq = FontPanel.Show(MessageReceiver, fontname, fontsize);
                MessageReceiver.SendMessage("InDialog");
            }
            if (fontname != string.Empty) {
                if (GUI.Button(new Rect(75, 320, 60, 30), "None")) {
                    fontname = string.Empty;
                    fontsize = string.Empty;
                    // Clears the font on the element as well as the stored name and size.
                    Element.SetFont(null);
                }
            }
            GUI.EndScrollView();
        }
        else {
            GUI.Box(new Rect(15, 60, 170, 620), string.Empty);
            Scroller = GUI.BeginScrollView(new Rect(15, 60, 170, 620), Scroller, new Rect(0, 0, 100, 100));
            StandardStyle = GUI.Toggle(new Rect(5, 5, 100, 20), StandardStyle, "Standard");
            if (!StandardStyle) {
                // Tints the white swatch with the text colour, then restores `GUI.color` so the
                // later controls are not tinted.
                Color curCol = GUI.color;
                GUI.color = gstyle.normal.textColor;
                GUI.DrawTexture(new Rect(5, 40, 50, 20), colTex);
                GUI.color = curCol;
                // An invisible `Hollow`-styled button over the swatch makes the swatch clickable.
                if (GUI.Button(new Rect(5, 40, 50, 20), string.Empty, Hollow)) {
                    colSeq = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
            }
            GUI.EndScrollView();
        }
        // Runs when any control changed this frame. A field that does not parse, such as "" or
        // "12a", leaves that part of the rect as it was, so half-typed input does not zero it. The
        // text and the style choice are reapplied each time.
        if (GUI.changed) {
            MessageReceiver.SendMessage("Changed");
            int parsed;
            if (int.TryParse(sizex, out parsed)) {
                size.x = parsed;
            }
            if (int.TryParse(sizey, out parsed)) {
                size.y = parsed;
            }
            if (int.TryParse(sizewidth, out parsed)) {
                size.width = parsed;
            }
            if (int.TryParse(sizeheight, out parsed)) {
                size.height = parsed;
            }
            Element.SetRect(size);
            Element.SetText(text);
            if (StandardStyle) {
                Element.RemoveGUIStyle();
            }
            else {
                Element.SetGUIStyle(gstyle);
            }
        }
    }
    //Updates the element, reads the keyboard for offset changes
    public override void Update() {
        // Without Shift, each arrow key press moves the label 1 pixel; `GetKeyDown` fires once per
        // press. Only the x and y mirrors need refreshing because the size does not change.
        if (Input.GetKeyDown("up") && !ShiftHeld()) {
            MessageReceiver.SendMessage("Changed");
            size.y -= 1;
            Element.SetRect(size);
            sizex = string.Concat(string.Empty, (int)size.x);
            sizey = string.Concat(string.Empty, (int)size.y);
        }
        if (Input.GetKeyDown("down") && !ShiftHeld()) {
            MessageReceiver.SendMessage("Changed");
            size.y += 1;
            Element.SetRect(size);
            sizex = string.Concat(string.Empty, (int)size.x);
            sizey = string.Concat(string.Empty, (int)size.y);
        }
        if (Input.GetKeyDown("left") && !ShiftHeld()) {
            MessageReceiver.SendMessage("Changed");
            size.x -= 1;
            Element.SetRect(size);
            sizex = string.Concat(string.Empty, (int)size.x);
            sizey = string.Concat(string.Empty, (int)size.y);
        }
        if (Input.GetKeyDown("right") && !ShiftHeld()) {
            MessageReceiver.SendMessage("Changed");
            size.x += 1;
            Element.SetRect(size);
            sizex = string.Concat(string.Empty, (int)size.x);
            sizey = string.Concat(string.Empty, (int)size.y);
        }
        // With Shift held, each press moves the label 5 pixels instead of 1.
        if (ShiftHeld()) {
            if (Input.GetKeyDown("up")) {
                MessageReceiver.SendMessage("Changed");
                size.y -= 5;
                Element.SetRect(size);
                sizex = string.Concat(string.Empty, (int)size.x);
                sizey = string.Concat(string.Empty, (int)size.y);
            }
            if (Input.GetKeyDown("down")) {
                MessageReceiver.SendMessage("Changed");
                size.y += 5;
                Element.SetRect(size);
                sizex = string.Concat(string.Empty, (int)size.x);
                sizey = string.Concat(string.Empty, (int)size.y);
            }
            if (Input.GetKeyDown("left")) {
                MessageReceiver.SendMessage("Changed");
                size.x -= 5;
                Element.SetRect(size);
                sizex = string.Concat(string.Empty, (int)size.x);
                sizey = string.Concat(string.Empty, (int)size.y);
            }
            if (Input.GetKeyDown("right")) {
                MessageReceiver.SendMessage("Changed");
                size.x += 5;
                Element.SetRect(size);
                sizex = string.Concat(string.Empty, (int)size.x);
                sizey = string.Concat(string.Empty, (int)size.y);
            }
        }
    }
    //Save the object to a file with the given Streamwriter
    public override void Export(StreamWriter writer, string CopyPath, string imagePath) {
        // Writes the same fields in the same order as `Save`, but without the four rect strings at
        // the end; `Import` reads this layout.
        writer.WriteLine("Label");
        writer.WriteLine(name);
        SaveRect(writer);
        writer.WriteLine(comment);
        SaveBool(visible, writer);
        SaveGUIStyle(gstyle, writer);
        writer.WriteLine(text);
        SaveBool(StandardStyle, writer);
        writer.WriteLine(fontname);
        writer.WriteLine(fontsize);
        // A font given as an existing file path is copied, overwriting any copy already there,
        // into a Plugins folder built by dropping the last 7 characters of `CopyPath`. For
        // example, "Assets/Scripts" becomes "Assets/Plugins/". `CopyPath` must be at least 7
        // characters long, or `Substring` throws.
        if (File.Exists(fontname)) {
            string copyTarget = CopyPath.Substring(0, CopyPath.Length - 7);
            copyTarget += "Plugins/";
            File.Copy(fontname, copyTarget + Path.GetFileName(fontname), true);
        }
    }
    //Load the object from a file with the given StreamReader
    public override void Import(StreamReader reader, string ImageFolder) {
        // The "Label" type line is not read here, so the caller must already have consumed it.
        name = reader.ReadLine();
        LoadRect(reader);
        Element.SetRect(size);
        comment = reader.ReadLine();
        visible = LoadBool(reader);
        gstyle = LoadGUIStyle(reader);
        text = reader.ReadLine();
        Element.SetText(text);
        StandardStyle = LoadBool(reader);
        // The style is applied here before the font is set, the reverse of Load.
        if (!StandardStyle) {
            Element.SetGUIStyle(gstyle);
        }
        fontname = reader.ReadLine();
        fontsize = reader.ReadLine();
        // Needs an object tagged "FontPlugin" that carries a `FontPlugins` component.
        // `GameObject.FindWithTag` returns null when no such object exists.
        GameObject go1 = GameObject.FindWithTag("FontPlugin");
        FontPlugins fp = ((FontPlugins)go1.GetComponent(typeof(FontPlugins)));
        Element.SetFont(fp.getFont(fontname, fontsize));
        // Built from the float values without an int cast, so a fractional coordinate appears with
        // its decimals, which `int.TryParse` will not accept until it is edited.
        sizex = string.Concat(string.Empty, size.x);
        sizey = string.Concat(string.Empty, size.y);
        sizewidth = string.Concat(string.Empty, size.width);
        sizeheight = string.Concat(string.Empty, size.height);
    }
    //Save the object to a file with the given Streamwriter
    public override void Save(StreamWriter writer) {
        writer.WriteLine("Label");
        writer.WriteLine(name);
        SaveRect(writer);
        writer.WriteLine(comment);
        SaveBool(visible, writer);
        SaveGUIStyle(gstyle, writer);
        writer.WriteLine(text);
        SaveBool(StandardStyle, writer);
        writer.WriteLine(fontname);
        writer.WriteLine(fontsize);
        // The mirror strings are saved as typed, so the inspector fields come back exactly as they
        // were, even text that did not parse.
        writer.WriteLine(sizex);
        writer.WriteLine(sizey);
        writer.WriteLine(sizewidth);
        writer.WriteLine(sizeheight);
        
    }
    //Load the object from a file with the given StreamReader
    public override void Load(StreamReader reader) {
        name = reader.ReadLine();
        LoadRect(reader);
        Element.SetRect(size);
        comment = reader.ReadLine();
        visible = LoadBool(reader);
        gstyle = LoadGUIStyle(reader);
        text = reader.ReadLine();
        Element.SetText(text);
        StandardStyle = LoadBool(reader);
        fontname = reader.ReadLine();
        fontsize = reader.ReadLine();
        GameObject go1 = GameObject.FindWithTag("FontPlugin");
        FontPlugins fp = ((FontPlugins)go1.GetComponent(typeof(FontPlugins)));
        Element.SetFont(fp.getFont(fontname, fontsize));
        if (!StandardStyle) {
            Element.SetGUIStyle(gstyle);
        }
        // Unlike `Import`, the mirrors are read from the stream rather than rebuilt from `size`.
        sizex = reader.ReadLine();
        sizey = reader.ReadLine();
        sizewidth = reader.ReadLine();
        sizeheight = reader.ReadLine();
    }
    //Gets the result of the FontPanel
    public override void FontPanelChanged(FontPanelResult result) {
        // "Changed" is sent before the sequence check, so even a result meant for another request
        // marks the document as changed.
        MessageReceiver.SendMessage("Changed");
        // Only the answer to this object's latest font request is applied; `fontseq` is -1 until
        // the Font button is pressed.
        if (fontseq == result.seqnum) {
            fontname = result.fontname;
            fontsize = result.size;
            Element.SetFont(result.font);
        }
    }
    //Unused
    public override void OpenPanelDidEnd(FileDialogResult result) {
    }
    //Unused
    public override void SavePanelDidEnd(FileDialogResult result) {
    }
    //Gets the result of the ColorPanel
    public override void ColorPanelChanged(ColorPanelResult result) {
        MessageReceiver.SendMessage("Changed");
        if (result.seqnum == colSeq) {
            // Only `gstyle` is updated here; this method does not call `SetGUIStyle` itself. In
            // `InspectorDraw`, `gstyle` is passed to `SetGUIStyle` when the GUI reports a change
            // and the standard style is off.
            gstyle.normal.textColor = result.color;
        }
    }
}
