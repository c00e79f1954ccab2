/*
 * Wraps one checkbox for an editor. It keeps the control's rect, title, checked flag and a custom
 * GUIStyle, and pushes edits into the wrapped CheckBox through SetRect, SetText, SetGUIStyle and
 * SetFont while sending Changed to MessageReceiver. Draw moves or resizes the control with the
 * mouse while it is the selected object, and Update nudges it with the arrow keys. InspectorDraw
 * shows a Settings tab and a Style tab, whose text fields are parsed back into the rect and style
 * when GUI.changed is set. Image, color and font panels answer later: each request stores the
 * sequence number it got, and a callback applies a result only to the state whose number matches.
 * Save and Load use a line-per-value record that includes the raw inspector text, while Export and
 * Import drop that text and relocate the image and font files.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// Relies on size, name, comment and BaseScroller from GUIObject. size holds the real rect, and the
/// four size strings only mirror it for editing.
/// </summary>
public class CheckBox_Object : GUIObject
{
    /// <summary>
    /// The drawn checkbox. Rect, text, checked, style and font changes made here are pushed into
    /// it, so it must be assigned before Draw, InspectorDraw, Import or Load run.
    /// </summary>
    public CheckBox Element;

    /// <summary>
    /// Edited by the Visible toggle and written as the second boolean-free line group of every save
    /// and export record, after the comment.
    /// </summary>
    public bool visible = true;

    /// <summary>
    /// Custom style edited on the Style tab, which reaches Element only while StandardStyle is
    /// false. Dialog callbacks fill its per-state backgrounds and text colors, and parsing of the
    /// inspector strings fills its offsets.
    /// </summary>
    public GUIStyle gstyle = new GUIStyle();

    /// <summary>
    /// Mirrors the Checked toggle and is copied into Element.ischecked on each inspector change and
    /// on load.
    /// </summary>
    public bool ischecked;

    /// <summary>
    /// Font chosen in the font panel, kept as text. An empty value means no custom font, and Export
    /// copies the font into a Plugins folder when the value names an existing file.
    /// </summary>
    public string fontname = string.Empty;

    public string fontsize = string.Empty;

    /// <summary>
    /// Offset from the control's top-left corner to the mouse, so that a drag keeps the grab point
    /// under the cursor instead of snapping the corner to it.
    /// </summary>
    private Vector2 DragDiff = new Vector2();
    /// <summary>
    /// Text mirrors of the rect shown in the inspector. They are parsed back as whole numbers
    /// whenever the GUI changes.
    /// </summary>
    private string sizex = string.Empty;
    private string sizey = string.Empty;
    private string sizewidth = string.Empty;
    private string sizeheight = string.Empty;

    /// <summary>
    /// Tab labels for InspectorDraw: index 0 shows Settings and index 1 shows Style.
    /// </summary>
    private string[] Sheets = new string[] { "Settings", "Style" };
    /// <summary>
    /// When true the element keeps its default look. InspectorDraw then calls RemoveGUIStyle and
    /// hides the style controls, and ImageLoaded, Import and Load skip SetGUIStyle.
    /// </summary>
    private bool StandardStyle = true;
    /// <summary>
    /// Source path of each state's background image. Save writes these paths as given, Export
    /// rewrites them to imagePath plus the file name, and the state's None button sets them to
    /// empty.
    /// </summary>
    public string normalBack;
    public string hoverBack;
    public string activeBack;
    public string focusBack;

    /// <summary>
    /// Same for the on-states, which GUIStyle uses while the toggle is checked.
    /// </summary>
    public string onNormalBack;
    public string onHoverBack;
    public string onActiveBack;
    public string onFocusBack;

    public string title = "CheckBox";

    /// <summary>
    /// Border values exactly as typed. Save stores them verbatim, and they are parsed into
    /// gstyle.border only while a custom style is active.
    /// </summary>
    private string BLeft = "0";
    private string BRight = "0";
    private string BTop = "0";
    private string BBottom = "0";

    /// <summary>
    /// The padding, margin and overflow groups below work the same way for their own gstyle
    /// offsets.
    /// </summary>
    private string PLeft = "0";
    private string PRight = "0";
    private string PTop = "0";
    private string PBottom = "0";

    private string MLeft = "0";
    private string MRight = "0";
    private string MTop = "0";
    private string MBottom = "0";

    private string OLeft = "0";
    private string ORight = "0";
    private string OTop = "0";
    private string OBottom = "0";

    /// <summary>
    /// Content offset as typed, X then Y.
    /// </summary>
    private string Cx = "0";
    private string Cy = "0";

    /// <summary>
    /// Fixed sizes as typed. GUIStyle treats 0 as no fixed size, which is why they start at "0".
    /// </summary>
    private string fixedHeight = "0";
    private string fixedWidth = "0";

    /// <summary>
    /// Sequence numbers of the open-image requests, one per state, -1 before any request.
    /// OpenPanelDidEnd and ImageLoaded route a result by comparing its number with these, and
    /// Import and Load overwrite them with fresh numbers for each stored image.
    /// </summary>
    private int iseqNormal = -1;
    private int iseqHover = -1;
    private int iseqActive = -1;
    private int iseqFocus = -1;
    private int iseqOnNormal = -1;
    private int iseqOnHover = -1;
    private int iseqOnActive = -1;
    private int iseqOnFocus = -1;

    /// <summary>
    /// Sequence numbers of the color-panel requests per state. ColorPanelChanged sets a state's
    /// text color only when the result carries the matching number.
    /// </summary>
    private int cseqNormal = -1;
    private int cseqHover = -1;
    private int cseqActive = -1;
    private int cseqFocus = -1;
    private int cseqOnNormal = -1;
    private int cseqOnHover = -1;
    private int cseqOnActive = -1;
    private int cseqOnFocus = -1;

    /// <summary>
    /// One white pixel. Drawn under a tinted GUI.color, white times the tint gives exactly the
    /// tint, so it becomes a swatch of the chosen text color.
    /// </summary>
    private Texture2D colTex = new Texture2D(1, 1);

    /// <summary>
    /// Number of the last font-panel request. FontPanelChanged applies a result only if it matches.
    /// </summary>
    private int fontseq = -1;
    /// <summary>
    /// Style of the drag and resize handles drawn around the selected control.
    /// </summary>
    public GUIStyle Main;
    /// <summary>
    /// Style of the buttons laid over the color swatches to catch clicks on them.
    /// </summary>
    public GUIStyle Hollow;

    /// <summary>
    /// Set while a handle is held and cleared only on left mouse release, so a drag or resize
    /// continues across frames until the button comes up.
    /// </summary>
    private bool Drag = false;
    private bool Resize = false;

    /// <summary>
    /// Receives the messages this object sends: Changed after edits, InDialog after a panel opens,
    /// and LoadImage and LoadImageLoad for images. It is also handed to each panel this object
    /// opens.
    /// </summary>
    public GameObject MessageReceiver;

    /// <summary>
    /// Scroll position shared by both tabs, so switching tabs keeps the same offset.
    /// </summary>
    private Vector2 Scroller;

    private int selectedSheet;

    /// <summary>
    /// Truncates the rect into the text mirrors; for example, an x of 12.8 shows as "12". Element
    /// is not set here.
    /// </summary>
    public CheckBox_Object(GameObject obj, Rect rect)
    {
        MessageReceiver = obj;
        size = rect;
        sizex = string.Empty + (int)size.x;
        sizey = string.Empty + (int)size.y;
        sizewidth = string.Empty + (int)size.width;
        sizeheight = string.Empty + (int)size.height;
        gstyle.alignment = TextAnchor.MiddleLeft;
        // SetPixel only changes the CPU copy, and Apply uploads it so the swatch actually draws in
        // white.
        colTex.SetPixel(0, 0, Color.white);
        colTex.Apply();
    }

    public override string getType()
    {
        // Same tag that Save and Export write as a record's first line.
        return "CheckBox";
    }

    public override void Draw(GUIObject selObj)
    {
        // Converts the mouse to GUI space, where Input.mousePosition counts y from the bottom and
        // GUI counts it from the top, and then adds the scroll offset. With a screen height of
        // 800, mouse y 300 and BaseScroller.y 100, mp.y is 800 - 300 + 100 = 600.
        Vector2 mp = Input.mousePosition;
        mp.y = Screen.height - Input.mousePosition.y;
        mp.x += BaseScroller.x;
        mp.y += BaseScroller.y;
        // Handles are drawn, and react, only while this object is the selection.
        if (selObj == this)
        {
            // A frame 2 pixels larger on each side of the control. RepeatButton reports true on
            // frames while it is held, and each such frame records the grab offset.
            if (GUI.RepeatButton(new Rect(size.x - 2, size.y - 2, size.width + 4, size.height + 4), string.Empty, Main))
            {
                Drag = true;
                DragDiff.x = mp.x - size.x;
                DragDiff.y = mp.y - size.y;
            }
            // Resize handle: a 10 by 10 square whose top-left sits 3 pixels inside the
            // bottom-right corner.
            if (GUI.RepeatButton(new Rect(size.x + size.width - 3, size.y + size.height - 3, 10, 10), string.Empty, Main))
            {
                Resize = true;
            }
            // Keeps the grab offset fixed. With size.x 100 and mp.x 130 at the press, DragDiff.x
            // is 30, so a later mp.x of 200 puts size.x at 170.
            if (Drag == true)
            {
                // Sent on every frame the drag lasts, not once per drag.
                MessageReceiver.SendMessage("Changed");
                size.x = mp.x - DragDiff.x;
                size.y = mp.y - DragDiff.y;
                Element.SetRect(size);
                // Only the x and y mirrors need refreshing, since a drag leaves width and height
                // unchanged.
                sizex = string.Empty + (int)size.x;
                sizey = string.Empty + (int)size.y;
            }
            if (Resize == true)
            {
                MessageReceiver.SendMessage("Changed");
                // The new size is the distance from the top-left corner to the mouse. For example,
                // size.x 100 and mp.x 160 give width 60, while mp.x 90 gives -10, which the clamp
                // below turns into 0.
                int w = (int)(mp.x - size.x);
                int h = (int)(mp.y - size.y);
                if (w < 0)
                {
                    w = 0;
                }
                if (h < 0)
                {
                    h = 0;
                }
                // Whole pixels only, because w and h were truncated to int.
                size.width = w;
                size.height = h;
                Element.SetRect(size);
                sizewidth = string.Empty + (int)size.width;
                sizeheight = string.Empty + (int)size.height;
            }
        }
        // Checked outside the selection test, so a drag or resize started while selected still
        // ends on release after the selection changes.
        if (Input.GetMouseButtonUp(0))
        {
            Drag = false;
            Resize = false;
        }
        // The checkbox itself is drawn on each call, selected or not, after the handles.
        Element.Draw();
    }

    public override void InspectorDraw()
    {
        // Two tabs side by side. The chosen index persists in selectedSheet across frames.
        selectedSheet = GUI.SelectionGrid(new Rect(15, 30, 150, 30), selectedSheet, Sheets, 2);
        if (selectedSheet == 0)
        {
            GUI.Box(new Rect(15, 60, 170, 620), string.Empty);
            // The content is 270 wide in a 170-wide view, so the wide Comment field scrolls
            // horizontally.
            Scroller = GUI.BeginScrollView(new Rect(15, 60, 170, 620), Scroller, new Rect(0, 0, 270, 620));
            GUI.Label(new Rect(5, 5, 40, 20), "Name:");
            // name and comment come from GUIObject and are written straight back from their
            // fields.
            name = GUI.TextField(new Rect(45, 5, 100, 20), name);
            GUI.Label(new Rect(5, 35, 60, 20), "Comment:");
            comment = GUI.TextField(new Rect(65, 35, 200, 20), comment);
            visible = GUI.Toggle(new Rect(5, 65, 200, 20), visible, "Visible");
            GUI.Label(new Rect(5, 95, 100, 20), "Rect:");
            GUI.Label(new Rect(5, 120, 40, 20), "x: ");
            // The rect is edited as text here and only parsed in the GUI.changed block below.
            sizex = GUI.TextField(new Rect(45, 120, 100, 20), sizex);
            GUI.Label(new Rect(5, 150, 40, 20), "y: ");
            sizey = GUI.TextField(new Rect(45, 150, 100, 20), sizey);
            GUI.Label(new Rect(5, 180, 40, 20), "width: ");
            sizewidth = GUI.TextField(new Rect(45, 180, 100, 20), sizewidth);
            GUI.Label(new Rect(5, 210, 40, 20), "height: ");
            sizeheight = GUI.TextField(new Rect(45, 210, 100, 20), sizeheight);
            ischecked = GUI.Toggle(new Rect(5, 250, 100, 20), ischecked, "Checked");
            GUI.Label(new Rect(5, 280, 40, 20), "Title: ");
            title = GUI.TextField(new Rect(45, 280, 100, 20), title);
            if (GUI.Button(new Rect(5, 350, 60, 30), "Font"))
            {
                // Opens the font panel with the current font and remembers its request number. The
                // result arrives later in FontPanelChanged.
                fontseq = FontPanel.Show(MessageReceiver, fontname, fontsize);
                // Every panel opened in this inspector follows the same pattern: show it, store
                // its number, then send InDialog.
                MessageReceiver.SendMessage("InDialog");
            }
            // The None button appears only while a font is chosen. Clearing both strings also
            // makes Save and Export write empty font lines.
            if (fontname != string.Empty)
            {
                if (GUI.Button(new Rect(75, 350, 60, 30), "None"))
                {
                    fontname = string.Empty;
                    fontsize = string.Empty;
                    Element.SetFont(null);
                }
            }
            GUI.EndScrollView();
        }
        else
        {
            GUI.Box(new Rect(15, 60, 170, 620), string.Empty);
            // Style content is 1680 tall, enough for the state blocks ending near 820 and the last
            // toggle ending at 1670.
            Scroller = GUI.BeginScrollView(new Rect(15, 60, 170, 620), Scroller, new Rect(0, 0, 160, 1680));
            StandardStyle = GUI.Toggle(new Rect(5, 5, 100, 20), StandardStyle, "Standard");
            // All style controls are hidden while the standard style is on, but their strings and
            // gstyle keep their values.
            if (StandardStyle == false)
            {
                // Each of the eight state blocks has the same layout: an Image button opening a
                // .png picker under its own sequence number, a None button shown only while a
                // background is set, and a color swatch that opens the color panel.
                GUI.Label(new Rect(5, 35, 100, 20), "Normal");
                if (GUI.Button(new Rect(5, 65, 60, 30), "Image"))
                {
                    iseqNormal = OpenPanel.Show(".png", "Open image", "Choose a image for the normal state of the checkbox.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.normal.background != null)
                { 
                    if (GUI.Button(new Rect(70, 65, 60, 30), "None"))
                    {
                        // Clearing empties both the texture and the stored path, so later saves
                        // and exports no longer carry this image.
                        gstyle.normal.background = null;
                        normalBack = string.Empty;
                    }
                }
                // The tint is saved once here and restored after each swatch, so later controls
                // draw with the original color.
                Color temp = GUI.color;
                GUI.color = gstyle.normal.textColor;
                GUI.DrawTexture(new Rect(5, 100, 50, 20), colTex);
                GUI.color = temp;
                // Occupies the same rect as the swatch drawn just before it, so a click on the
                // swatch opens the color panel.
                if (GUI.Button(new Rect(5, 100, 50, 20), string.Empty, Hollow))
                {
                    cseqNormal = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }

                GUI.Label(new Rect(5, 130, 100, 20), "Hover");
                if (GUI.Button(new Rect(5, 160, 60, 30), "Image"))
                {
                    iseqHover = OpenPanel.Show(".png", "Open image", "Choose a image for the hover state of the checkbox.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.hover.background != null)
                {
                    if (GUI.Button(new Rect(70, 160, 60, 30), "None"))
                    {
                        gstyle.hover.background = null;
                        hoverBack = string.Empty;
                    }
                }
                GUI.color = gstyle.hover.textColor;
                GUI.DrawTexture(new Rect(5, 200, 50, 20), colTex);
                GUI.color = temp;
                if (GUI.Button(new Rect(5, 200, 50, 20), string.Empty, Hollow))
                {
                    cseqHover = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }

                GUI.Label(new Rect(5, 230, 100, 20), "Active");
                if (GUI.Button(new Rect(5, 260, 60, 30), "Image"))
                {
                    iseqActive = OpenPanel.Show(".png", "Open image", "Choose a image for the active state of the checkbox.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.active.background != null)
                {
                    if (GUI.Button(new Rect(70, 260, 60, 30), "None"))
                    {
                        gstyle.active.background = null;
                        activeBack = string.Empty;
                    }
                }
                GUI.color = gstyle.active.textColor;
                GUI.DrawTexture(new Rect(5, 300, 50, 20), colTex);
                GUI.color = temp;
                if (GUI.Button(new Rect(5, 300, 50, 20), string.Empty, Hollow))
                {
                    cseqActive = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                GUI.Label(new Rect(5, 330, 100, 20), "Focused");
                if (GUI.Button(new Rect(5, 360, 60, 30), "Image"))
                {
                    iseqFocus = OpenPanel.Show(".png", "Open image", "Choose a image for the focused state of the checkbox.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.focused.background != null)
                {
                    if (GUI.Button(new Rect(70, 360, 60, 30), "None"))
                    {
                        gstyle.focused.background = null;
                        focusBack = string.Empty;
                    }
                }
                GUI.color = gstyle.focused.textColor;
                GUI.DrawTexture(new Rect(5, 400, 50, 20), colTex);
                GUI.color = temp;
                if (GUI.Button(new Rect(5, 400, 50, 20), string.Empty, Hollow))
                {
                    cseqFocus = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }

                GUI.Label(new Rect(5, 430, 100, 20), "On Normal");
                if (GUI.Button(new Rect(5, 460, 60, 30), "Image"))
                {
                    iseqOnNormal = OpenPanel.Show(".png", "Open image", "Choose a image for the onNormal state of the checkbox.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.onNormal.background != null)
                {
                    if (GUI.Button(new Rect(70, 460, 60, 30), "None"))
                    {
                        gstyle.onNormal.background = null;
                        onNormalBack = string.Empty;
                    }
                }
                GUI.color = gstyle.onNormal.textColor;
                GUI.DrawTexture(new Rect(5, 500, 50, 20), colTex);
                GUI.color = temp;
                if (GUI.Button(new Rect(5, 500, 50, 20), string.Empty, Hollow))
                {
                    cseqOnNormal = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }

                GUI.Label(new Rect(5, 530, 100, 20), "On Hover");
                if (GUI.Button(new Rect(5, 560, 60, 30), "Image"))
                {
                    iseqOnHover = OpenPanel.Show(".png", "Open image", "Choose a image for the onHover state of the checkbox.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.onHover.background != null)
                { 
                    if (GUI.Button(new Rect(70, 560, 60, 30), "None"))
                    {
                        gstyle.onHover.background = null;
                        onHoverBack = string.Empty;
                    }
                }
                GUI.color = gstyle.onHover.textColor;
                GUI.DrawTexture(new Rect(5, 600, 50, 20), colTex);
                GUI.color = temp;
                if (GUI.Button(new Rect(5, 600, 50, 20), string.Empty, Hollow))
                {
                    cseqOnHover = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }

                GUI.Label(new Rect(5, 630, 100, 20), "On Active");
                if (GUI.Button(new Rect(5, 660, 60, 30), "Image"))
                {
                    iseqOnActive = OpenPanel.Show(".png", "Open image", "Choose a image for the onActive state of the checkbox.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.onActive.background != null)
                {
                    if (GUI.Button(new Rect(70, 660, 60, 30), "None"))
                    {
                        gstyle.onActive.background = null;
                        onActiveBack = string.Empty;
                    }
                }
                GUI.color = gstyle.onActive.textColor;
                GUI.DrawTexture(new Rect(5, 700, 50, 20), colTex);
                GUI.color = temp;
                if (GUI.Button(new Rect(5, 700, 50, 20), string.Empty, Hollow))
                {
                    cseqOnActive = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }

                GUI.Label(new Rect(5, 730, 100, 20), "On Focused");
                if (GUI.Button(new Rect(5, 760, 60, 30), "Image"))
                {
                    iseqOnFocus = OpenPanel.Show(".png", "Open image", "Choose a image for the onFocused state of the checkbox.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.onFocused.background != null)
                { 
                    if (GUI.Button(new Rect(70, 760, 60, 30), "None"))
                    {
                        gstyle.onFocused.background = null;
                        onFocusBack = string.Empty;
                    }
                }
                GUI.color = gstyle.onFocused.textColor;
                GUI.DrawTexture(new Rect(5, 800, 50, 20), colTex);
                GUI.color = temp;
                if (GUI.Button(new Rect(5, 800, 50, 20), string.Empty, Hollow))
                {
                    cseqOnFocus = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }

                // Border, padding, margin and overflow rows each bind four text fields to their
                // strings. The values take effect only through parsing in the GUI.changed block.
                GUI.Label(new Rect(5, 830, 100, 20), "Border");
                GUI.Label(new Rect(10, 860, 60, 20), "Left:");
                BLeft = GUI.TextField(new Rect(70, 860, 80, 20), BLeft);
                GUI.Label(new Rect(10, 890, 60, 20), "Right:");
                BRight = GUI.TextField(new Rect(70, 890, 80, 20), BRight);
                GUI.Label(new Rect(10, 920, 60, 20), "Top:");
                BTop = GUI.TextField(new Rect(70, 920, 80, 20), BTop);
                GUI.Label(new Rect(10, 950, 60, 20), "Bottom:");
                BBottom = GUI.TextField(new Rect(70, 950, 80, 20), BBottom);

                GUI.Label(new Rect(5, 980, 100, 20), "Padding");
                GUI.Label(new Rect(10, 1010, 60, 20), "Left:");
                PLeft = GUI.TextField(new Rect(70, 1010, 80, 20), PLeft);
                GUI.Label(new Rect(10, 1030, 60, 20), "Right:");
                PRight = GUI.TextField(new Rect(70, 1030, 80, 20), PRight);
                GUI.Label(new Rect(10, 1060, 60, 20), "Top:");
                PTop = GUI.TextField(new Rect(70, 1060, 80, 20), PTop);
                GUI.Label(new Rect(10, 1090, 60, 20), "Bottom:");
                PBottom = GUI.TextField(new Rect(70, 1090, 80, 20), PBottom);

                GUI.Label(new Rect(5, 1120, 100, 20), "Margin");
                GUI.Label(new Rect(10, 1150, 60, 20), "Left:");
                MLeft = GUI.TextField(new Rect(70, 1150, 80, 20), MLeft);
                GUI.Label(new Rect(10, 1180, 60, 20), "Right:");
                MRight = GUI.TextField(new Rect(70, 1180, 80, 20), MRight);
                GUI.Label(new Rect(10, 1210, 60, 20), "Top:");
                MTop = GUI.TextField(new Rect(70, 1210, 80, 20), MTop);
                GUI.Label(new Rect(10, 1240, 60, 20), "Bottom:");
                MBottom = GUI.TextField(new Rect(70, 1240, 80, 20), MBottom);

                GUI.Label(new Rect(5, 1270, 100, 20), "Overflow");
                GUI.Label(new Rect(10, 1300, 60, 20), "Left:");
                OLeft = GUI.TextField(new Rect(70, 1300, 80, 20), OLeft);
                GUI.Label(new Rect(10, 1330, 60, 20), "Right:");
                ORight = GUI.TextField(new Rect(70, 1330, 80, 20), ORight);
                GUI.Label(new Rect(10, 1360, 60, 20), "Top:");
                OTop = GUI.TextField(new Rect(70, 1360, 80, 20), OTop);
                GUI.Label(new Rect(10, 1390, 60, 20), "Bottom:");
                OBottom = GUI.TextField(new Rect(70, 1390, 80, 20), OBottom);

                GUI.Label(new Rect(5, 1420, 100, 20), "Content Offset");
                GUI.Label(new Rect(10, 1450, 40, 20), "X:");
                Cx = GUI.TextField(new Rect(50, 1450, 80, 20), Cx);
                GUI.Label(new Rect(10, 1480, 40, 20), "Y:");
                Cy = GUI.TextField(new Rect(50, 1480, 80, 20), Cy);

                GUI.Label(new Rect(5, 1520, 100, 20), "Fixed Width");
                fixedWidth = GUI.TextField(new Rect(5, 1540, 100, 20), fixedWidth);

                GUI.Label(new Rect(5, 1570, 100, 20), "Fixed Height");
                fixedHeight = GUI.TextField(new Rect(5, 1590, 100, 20), fixedHeight);

                // The stretch toggles write gstyle directly and have no text mirror.
                gstyle.stretchWidth = GUI.Toggle(new Rect(5, 1620, 100, 20), gstyle.stretchWidth, "Stretch Width");
                gstyle.stretchHeight = GUI.Toggle(new Rect(5, 1650, 100, 20), gstyle.stretchHeight, "Stretch Height");
            }
            GUI.EndScrollView();
        }

        // Runs whenever any inspector control changed this frame. A text field that does not hold
        // an integer string, such as "" or "1.5", keeps its current value. The rect is always
        // reapplied, and style values only for a custom style.
        if (GUI.changed)
        {
            // Reported on any inspector change, including a tab switch, since SelectionGrid also
            // raises GUI.changed.
            MessageReceiver.SendMessage("Changed");
            // Each rect field is parsed on its own. For example, a width of "abc" keeps the old
            // width while a valid x still moves the control.
            size.x = ParseOr(sizex, size.x);
            size.y = ParseOr(sizey, size.y);
            size.width = ParseOr(sizewidth, size.width);
            size.height = ParseOr(sizeheight, size.height);
            Element.SetRect(size);
            // Title and checked flag are pushed on any change, not only when their own field
            // changed.
            Element.SetText(title);
            Element.ischecked = ischecked;
            if (StandardStyle == true)
            {
                // Only removes the style from the element; gstyle and its strings are kept.
                // Unticking Standard reapplies them at once, because that toggle itself raises
                // GUI.changed.
                Element.RemoveGUIStyle();
            }
            else
            {
                // Each of the sixteen offset values is parsed on its own, so one bad field does
                // not block the others.
                gstyle.border.left = ParseOr(BLeft, gstyle.border.left);
                gstyle.border.right = ParseOr(BRight, gstyle.border.right);
                gstyle.border.top = ParseOr(BTop, gstyle.border.top);
                gstyle.border.bottom = ParseOr(BBottom, gstyle.border.bottom);
                gstyle.padding.left = ParseOr(PLeft, gstyle.padding.left);
                gstyle.padding.right = ParseOr(PRight, gstyle.padding.right);
                gstyle.padding.top = ParseOr(PTop, gstyle.padding.top);
                gstyle.padding.bottom = ParseOr(PBottom, gstyle.padding.bottom);
                gstyle.margin.left = ParseOr(MLeft, gstyle.margin.left);
                gstyle.margin.right = ParseOr(MRight, gstyle.margin.right);
                gstyle.margin.top = ParseOr(MTop, gstyle.margin.top);
                gstyle.margin.bottom = ParseOr(MBottom, gstyle.margin.bottom);
                gstyle.overflow.left = ParseOr(OLeft, gstyle.overflow.left);
                gstyle.overflow.right = ParseOr(ORight, gstyle.overflow.right);
                gstyle.overflow.top = ParseOr(OTop, gstyle.overflow.top);
                gstyle.overflow.bottom = ParseOr(OBottom, gstyle.overflow.bottom);
                // contentOffset is a Vector2 property, so it is read into a copy, changed and
                // assigned back. Changing cs alone would not reach gstyle.
                Vector2 cs = gstyle.contentOffset;
                cs.x = ParseOr(Cx, cs.x);
                cs.y = ParseOr(Cy, cs.y);
                gstyle.contentOffset = cs;
                gstyle.fixedWidth = ParseOr(fixedWidth, gstyle.fixedWidth);
                gstyle.fixedHeight = ParseOr(fixedHeight, gstyle.fixedHeight);
                // The whole style is handed over on each change while the custom style is on.
                Element.SetGUIStyle(gstyle);
            }
        }
    }

    /// <summary>
    /// Arrow keys nudge the control by 1 pixel. With Shift held, only the Shift block runs, so one
    /// press moves it 5 pixels.
    /// </summary>
    public override void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding an arrow moves the
        // control once. Selection is not checked here.
        if (Input.GetKeyDown("up") && !ShiftHeld())
        {
            MessageReceiver.SendMessage("Changed");
            // Up decreases y because GUI y grows downward.
            size.y -= 1;
            Element.SetRect(size);
            // Both mirrors are rewritten so the inspector text equals the rect after the nudge.
            sizex = string.Empty + (int)size.x;
            sizey = string.Empty + (int)size.y;
        }
        if (Input.GetKeyDown("down") && !ShiftHeld())
        {
            MessageReceiver.SendMessage("Changed");
            size.y += 1;
            Element.SetRect(size);
            sizex = string.Empty + (int)size.x;
            sizey = string.Empty + (int)size.y;
        }
        if (Input.GetKeyDown("left") && !ShiftHeld())
        {
            MessageReceiver.SendMessage("Changed");
            size.x -= 1;
            Element.SetRect(size);
            sizex = string.Empty + (int)size.x;
            sizey = string.Empty + (int)size.y;
        }
        if (Input.GetKeyDown("right") && !ShiftHeld())
        {
            MessageReceiver.SendMessage("Changed");
            size.x += 1;
            Element.SetRect(size);
            sizex = string.Empty + (int)size.x;
            sizey = string.Empty + (int)size.y;
        }
        // With Shift held the step is 5. For example, Shift+right at x 40 moves the control to 45.
        if (ShiftHeld())
        {
            if (Input.GetKeyDown("up"))
            {
                MessageReceiver.SendMessage("Changed");
                size.y -= 5;
                Element.SetRect(size);
                sizex = string.Empty + (int)size.x;
                sizey = string.Empty + (int)size.y;
            }
            if (Input.GetKeyDown("down"))
            {
                MessageReceiver.SendMessage("Changed");
                size.y += 5;
                Element.SetRect(size);
                sizex = string.Empty + (int)size.x;
                sizey = string.Empty + (int)size.y;
            }
            if (Input.GetKeyDown("left"))
            {
                MessageReceiver.SendMessage("Changed");
                size.x -= 5;
                Element.SetRect(size);
                sizex = string.Empty + (int)size.x;
                sizey = string.Empty + (int)size.y;
            }
            if (Input.GetKeyDown("right"))
            {
                MessageReceiver.SendMessage("Changed");
                size.x += 5;
                Element.SetRect(size);
                sizex = string.Empty + (int)size.x;
                sizey = string.Empty + (int)size.y;
            }
        }
    }

    public override void Export(StreamWriter writer, string CopyPath, string imagePath)
    {
        // Fields up to the style are written in the same order and form as Save, so Import reads
        // them the way Load does.
        writer.WriteLine("CheckBox");
        writer.WriteLine(name);
        SaveRect(writer);
        writer.WriteLine(comment);
        SaveBool(visible, writer);
        SaveBool(ischecked, writer);
        writer.WriteLine(title);
        SaveGUIStyle(gstyle, writer);
        // Each image that exists on disk is copied into CopyPath under its file name, overwriting
        // any earlier copy. An empty path is skipped because File.Exists returns false for it.
        if (File.Exists(normalBack) == true)
        {
            File.Copy(normalBack, CopyPath + Path.GetFileName(normalBack), true);
        }
        if (File.Exists(hoverBack) == true)
        {
            File.Copy(hoverBack, CopyPath + Path.GetFileName(hoverBack), true);
        }
        if (File.Exists(activeBack) == true)
        {
            File.Copy(activeBack, CopyPath + Path.GetFileName(activeBack), true);
        }
        if (File.Exists(focusBack) == true)
        {
            File.Copy(focusBack, CopyPath + Path.GetFileName(focusBack), true);
        }
        if (File.Exists(onNormalBack) == true)
        { 
            File.Copy(onNormalBack, CopyPath + Path.GetFileName(onNormalBack), true);
        }
        if (File.Exists(onHoverBack) == true)
        {
            File.Copy(onHoverBack, CopyPath + Path.GetFileName(onHoverBack), true);
        }
        if (File.Exists(onActiveBack) == true)
        {
            File.Copy(onActiveBack, CopyPath + Path.GetFileName(onActiveBack), true);
        }
        if (File.Exists(onFocusBack) == true)
        {
            File.Copy(onFocusBack, CopyPath + Path.GetFileName(onFocusBack), true);
        }
        // Paths are written as imagePath plus the file name, so the record points at the copied
        // file rather than the source. An empty path writes imagePath alone.
        writer.WriteLine(imagePath + Path.GetFileName(normalBack));
        writer.WriteLine(imagePath + Path.GetFileName(hoverBack));
        writer.WriteLine(imagePath + Path.GetFileName(activeBack));
        writer.WriteLine(imagePath + Path.GetFileName(focusBack));
        writer.WriteLine(imagePath + Path.GetFileName(onNormalBack));
        writer.WriteLine(imagePath + Path.GetFileName(onHoverBack));
        writer.WriteLine(imagePath + Path.GetFileName(onActiveBack));
        writer.WriteLine(imagePath + Path.GetFileName(onFocusBack));
        
        // Unlike Save, no inspector text mirrors follow the font lines; Import rebuilds them from
        // the loaded values.
        SaveBool(StandardStyle, writer);
        writer.WriteLine(fontname);
        writer.WriteLine(fontsize);
        if (File.Exists(fontname) == true)
        {
            // The font goes to a Plugins folder: the last seven characters of CopyPath are dropped
            // and "Plugins/" is appended, so a CopyPath of "Out/Assets/" yields "Out/Plugins/".
            // CopyPath must be at least seven characters long, or Substring throws.
            string path = CopyPath.Substring(0, CopyPath.Length - 7);
            path += "Plugins/";
            File.Copy(fontname, path + Path.GetFileName(fontname), true);
        }
    }

    public override void Import(StreamReader reader, string ImageFolder)
    {
        // Expects the reader to sit just after the CheckBox tag line that Export writes first, and
        // reads the rest in Export's order.
        name = reader.ReadLine();
        LoadRect(reader);
        Element.SetRect(size);
        comment = reader.ReadLine();
        visible = LoadBool(reader);
        ischecked = LoadBool(reader);
        title = reader.ReadLine();
        Element.SetText(title);
        Element.ischecked = ischecked;
        // The loaded style replaces gstyle, so background textures come back only as ImageLoaded
        // assigns them.
        gstyle = LoadGUIStyle(reader);
        // Each stored path passes through ImportPath together with ImageFolder.
        normalBack = ImportPath(ImageFolder, reader.ReadLine());
        hoverBack = ImportPath(ImageFolder, reader.ReadLine());
        activeBack = ImportPath(ImageFolder, reader.ReadLine());
        focusBack = ImportPath(ImageFolder, reader.ReadLine());
        onNormalBack = ImportPath(ImageFolder, reader.ReadLine());
        onHoverBack = ImportPath(ImageFolder, reader.ReadLine());
        onActiveBack = ImportPath(ImageFolder, reader.ReadLine());
        onFocusBack = ImportPath(ImageFolder, reader.ReadLine());

        // A GameObject tagged GUIDialogShower must exist, since its component hands out the
        // sequence numbers used below.
        GameObject obj = GameObject.FindWithTag("GUIDialogShower");
        GUIDialogShower s = (GUIDialogShower)obj.GetComponent(typeof(GUIDialogShower));

        // Each non-empty path gets a fresh number, stored in the state's iseq field, and a
        // LoadImageLoad request naming this object. ImageLoaded later matches that number to put
        // the texture on the right state.
        if (normalBack != string.Empty)
        {
            iseqNormal = s.GetSeqNum();
            Parameter p1 = new Parameter();
            p1.seqnum = iseqNormal;
            p1.path = normalBack;
            p1.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p1);
        }

        if (hoverBack != string.Empty)
        {
            iseqHover = s.GetSeqNum();
            Parameter p2 = new Parameter();
            p2.seqnum = iseqHover;
            p2.path = hoverBack;
            p2.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p2);
        }

        if (activeBack != string.Empty)
        {
            iseqActive = s.GetSeqNum();
            Parameter p3 = new Parameter();
            p3.seqnum = iseqActive;
            p3.path = activeBack;
            p3.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p3);
        }

        if (focusBack != string.Empty)
        {
            iseqFocus = s.GetSeqNum();
            Parameter p4 = new Parameter();
            p4.seqnum = iseqFocus;
            p4.path = focusBack;
            p4.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p4);
        }

        if (onNormalBack != string.Empty)
        {
            iseqOnNormal = s.GetSeqNum();
            Parameter p5 = new Parameter();
            p5.seqnum = iseqOnNormal;
            p5.path = onNormalBack;
            p5.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p5);
        }

        if (onHoverBack != string.Empty)
        {
            iseqOnHover = s.GetSeqNum();
            Parameter p6 = new Parameter();
            p6.seqnum = iseqOnHover;
            p6.path = onHoverBack;
            p6.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p6);
        }

        // Requests go out with onFocused before onActive. Routing uses the numbers, so this order
        // does not change which state gets which texture.
        if (onFocusBack != string.Empty)
        {
            iseqOnFocus = s.GetSeqNum();
            Parameter p7 = new Parameter();
            p7.seqnum = iseqOnFocus;
            p7.path = onFocusBack;
            p7.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p7);
        }

        if (onActiveBack != string.Empty)
        {
            iseqOnActive = s.GetSeqNum();
            Parameter p8 = new Parameter();
            p8.seqnum = iseqOnActive;
            p8.path = onActiveBack;
            p8.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p8);

        }

        // Read after the eight path lines, matching where Export wrote it.
        StandardStyle = LoadBool(reader);
        if (StandardStyle == false)
        {
            // With a custom style the loaded style is applied now, and ImageLoaded applies it
            // again as each texture arrives.
            Element.SetGUIStyle(gstyle);
        }
        fontname = reader.ReadLine();
        fontsize = reader.ReadLine();
        // A GameObject tagged FontPlugin must exist. Its FontPlugins component turns the stored
        // name and size into a font and is called even when both strings are empty.
        GameObject fontobj = GameObject.FindWithTag("FontPlugin");
        FontPlugins font = (FontPlugins)fontobj.GetComponent(typeof(FontPlugins));
        Element.SetFont(font.getFont(fontname, fontsize));
        // The size fields are built from floats without truncation. A non-integer value would not
        // parse back in the inspector.
        sizex = string.Empty + size.x;
        sizey = string.Empty + size.y;
        sizewidth = string.Empty + size.width;
        sizeheight = string.Empty + size.height;
        // The offset fields are rebuilt from RectOffset ints, so they parse back. contentOffset
        // and the fixed sizes are floats and keep any fraction; for example, 2.5 becomes "2.5".
        BLeft = string.Empty + gstyle.border.left;
        BRight = string.Empty + gstyle.border.right;
        BTop = string.Empty + gstyle.border.top;
        BBottom = string.Empty + gstyle.border.bottom;
        PLeft = string.Empty + gstyle.padding.left;
        PRight = string.Empty + gstyle.padding.right;
        PTop = string.Empty + gstyle.padding.top;
        PBottom = string.Empty + gstyle.padding.bottom;
        MLeft = string.Empty + gstyle.margin.left;
        MRight = string.Empty + gstyle.margin.right;
        MTop = string.Empty + gstyle.margin.top;
        MBottom = string.Empty + gstyle.margin.bottom;
        OLeft = string.Empty + gstyle.overflow.left;
        ORight = string.Empty + gstyle.overflow.right;
        OTop = string.Empty + gstyle.overflow.top;
        OBottom = string.Empty + gstyle.overflow.bottom;
        Cx = string.Empty + gstyle.contentOffset.x;
        Cy = string.Empty + gstyle.contentOffset.y;
        fixedWidth = string.Empty + gstyle.fixedWidth;
        fixedHeight = string.Empty + gstyle.fixedHeight;

    }

    public override void Save(StreamWriter writer)
    {
        // Writes one value per line in a fixed order that Load reads back exactly. Adding or
        // moving a line here needs the same change in Load.
        writer.WriteLine("CheckBox");
        writer.WriteLine(name);
        SaveRect(writer);
        writer.WriteLine(comment);
        SaveBool(visible, writer);
        SaveBool(ischecked, writer);
        writer.WriteLine(title);
        SaveGUIStyle(gstyle, writer);
        // Image paths are written as given, unlike Export, which rewrites them.
        writer.WriteLine(normalBack);
        writer.WriteLine(hoverBack);
        writer.WriteLine(activeBack);
        writer.WriteLine(focusBack);
        writer.WriteLine(onNormalBack);
        writer.WriteLine(onHoverBack);
        writer.WriteLine(onActiveBack);
        writer.WriteLine(onFocusBack);

        SaveBool(StandardStyle, writer);
        writer.WriteLine(fontname);
        writer.WriteLine(fontsize);
        // The inspector strings are written as typed, so text that never parsed, such as "12a",
        // comes back unchanged through Load.
        writer.WriteLine(sizex);
        writer.WriteLine(sizey);
        writer.WriteLine(sizewidth);
        writer.WriteLine(sizeheight);
        writer.WriteLine(BLeft);
        writer.WriteLine(BRight);
        writer.WriteLine(BTop);
        writer.WriteLine(BBottom);
        writer.WriteLine(PLeft);
        writer.WriteLine(PRight);
        writer.WriteLine(PTop);
        writer.WriteLine(PBottom);
        writer.WriteLine(MLeft);
        writer.WriteLine(MRight);
        writer.WriteLine(MTop);
        writer.WriteLine(MBottom);
        writer.WriteLine(OLeft);
        writer.WriteLine(ORight);
        writer.WriteLine(OTop);
        writer.WriteLine(OBottom);
        writer.WriteLine(Cx);
        writer.WriteLine(Cy);
        writer.WriteLine(fixedWidth);
        writer.WriteLine(fixedHeight);
    }

    public override void Load(StreamReader reader)
    {
        // Expects the reader to sit just after the CheckBox tag line that Save writes first, and
        // reads the rest in Save's order.
        name = reader.ReadLine();
        LoadRect(reader);
        Element.SetRect(size);
        comment = reader.ReadLine();
        visible = LoadBool(reader);
        ischecked = LoadBool(reader);
        title = reader.ReadLine();
        Element.SetText(title);
        Element.ischecked = ischecked;
        gstyle = LoadGUIStyle(reader);
        normalBack = reader.ReadLine();
        hoverBack = reader.ReadLine();
        activeBack = reader.ReadLine();
        focusBack = reader.ReadLine();
        onNormalBack = reader.ReadLine();
        onHoverBack = reader.ReadLine();
        onActiveBack = reader.ReadLine();
        onFocusBack = reader.ReadLine();

        // As in Import, a GameObject tagged GUIDialogShower must exist to hand out a number for
        // each stored image.
        GameObject obj = GameObject.FindWithTag("GUIDialogShower");
        GUIDialogShower s = (GUIDialogShower)obj.GetComponent(typeof(GUIDialogShower));

        if (normalBack != string.Empty)
        {
            iseqNormal = s.GetSeqNum();
            Parameter p1 = new Parameter();
            p1.seqnum = iseqNormal;
            p1.path = normalBack;
            p1.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p1);
        }

        if (hoverBack != string.Empty)
        {
            iseqHover = s.GetSeqNum();
            Parameter p2 = new Parameter();
            p2.seqnum = iseqHover;
            p2.path = hoverBack;
            p2.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p2);
        }

        if (activeBack != string.Empty)
        {
            iseqActive = s.GetSeqNum();
            Parameter p3 = new Parameter();
            p3.seqnum = iseqActive;
            p3.path = activeBack;
            p3.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p3);
        }

        if (focusBack != string.Empty)
        {
            iseqFocus = s.GetSeqNum();
            Parameter p4 = new Parameter();
            p4.seqnum = iseqFocus;
            p4.path = focusBack;
            p4.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p4);
        }

        if (onNormalBack != string.Empty)
        {
            iseqOnNormal = s.GetSeqNum();
            Parameter p5 = new Parameter();
            p5.seqnum = iseqOnNormal;
            p5.path = onNormalBack;
            p5.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p5);
        }

        if (onHoverBack != string.Empty)
        {
            iseqOnHover = s.GetSeqNum();
            Parameter p6 = new Parameter();
            p6.seqnum = iseqOnHover;
            p6.path = onHoverBack;
            p6.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p6);
        }

        if (onFocusBack != string.Empty)
        {
            iseqOnFocus = s.GetSeqNum();
            Parameter p7 = new Parameter();
            p7.seqnum = iseqOnFocus;
            p7.path = onFocusBack;
            p7.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p7);
        }

        if (onActiveBack != string.Empty)
        {
            iseqOnActive = s.GetSeqNum();
            Parameter p8 = new Parameter();
            p8.seqnum = iseqOnActive;
            p8.path = onActiveBack;
            p8.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p8);
        }

        // Here the font is applied before the custom style, whereas Import applies the style
        // first.
        StandardStyle = LoadBool(reader);
        fontname = reader.ReadLine();
        fontsize = reader.ReadLine();
        GameObject fontobj = GameObject.FindWithTag("FontPlugin");
        FontPlugins font = (FontPlugins)fontobj.GetComponent(typeof(FontPlugins));
        Element.SetFont(font.getFont(fontname, fontsize));
        if (StandardStyle == false)
        {
            Element.SetGUIStyle(gstyle);
        }
        // Unlike Import, the text mirrors are read from the record rather than rebuilt, so they
        // show what was typed at save time even where it differs from the applied values.
        sizex = reader.ReadLine();
        sizey = reader.ReadLine();
        sizewidth = reader.ReadLine();
        sizeheight = reader.ReadLine();
        BLeft = reader.ReadLine();
        BRight = reader.ReadLine();
        BTop = reader.ReadLine();
        BBottom = reader.ReadLine();
        PLeft = reader.ReadLine();
        PRight = reader.ReadLine();
        PTop = reader.ReadLine();
        PBottom = reader.ReadLine();
        MLeft = reader.ReadLine();
        MRight = reader.ReadLine();
        MTop = reader.ReadLine();
        MBottom = reader.ReadLine();
        OLeft = reader.ReadLine();
        ORight = reader.ReadLine();
        OTop = reader.ReadLine();
        OBottom = reader.ReadLine();
        Cx = reader.ReadLine();
        Cy = reader.ReadLine();
        fixedWidth = reader.ReadLine();
        fixedHeight = reader.ReadLine();

    }

    public override void FontPanelChanged(FontPanelResult result)
    {
        // Changed is sent before the number check, so a result for another request still reports a
        // change.
        MessageReceiver.SendMessage("Changed");
        if (fontseq == result.seqnum)
        {
            fontname = result.fontname;
            fontsize = result.size;
            // The panel supplies the font object itself, so no FontPlugins lookup is needed here.
            Element.SetFont(result.font);
        }
    }

    public override void OpenPanelDidEnd(FileDialogResult result)
    {
        // A canceled dialog changes nothing.
        if (result.canceled == false)
        {
            // LoadImage is sent for any completed result, whether or not one of the state numbers
            // matches.
            MessageReceiver.SendMessage("LoadImage", result.filename);
            // Only the path is recorded here; the texture itself is assigned to the style in
            // ImageLoaded.
            if (result.seqnum == iseqNormal)
            {
                normalBack = result.filename;
            }
            else if (result.seqnum == iseqHover)
            {
                hoverBack = result.filename;
            }
            else if (result.seqnum == iseqActive)
            {
                activeBack = result.filename;
            }
            else if (result.seqnum == iseqFocus)
            {
                focusBack = result.filename;
            }
            else if (result.seqnum == iseqOnNormal)
            {
                onNormalBack = result.filename;
            }
            else if (result.seqnum == iseqOnHover)
            {
                onHoverBack = result.filename;
            }
            else if (result.seqnum == iseqOnActive)
            {
                onActiveBack = result.filename;
            }
            else if (result.seqnum == iseqOnFocus)
            {
                onFocusBack = result.filename;
            }
        }
    }

    /// <summary>
    /// Assigns the loaded texture to the state whose sequence number matches, then reapplies the
    /// whole style to the element unless the standard style is on.
    /// </summary>
    public override void ImageLoaded(Texture image, int SeqNum)
    {
        // Sent even when no state number matches.
        MessageReceiver.SendMessage("Changed");
        if (SeqNum == iseqNormal)
        {
            // The cast requires a Texture2D; any other Texture type throws InvalidCastException.
            gstyle.normal.background = (Texture2D)image;
        }
        else if (SeqNum == iseqHover)
        {
            gstyle.hover.background = (Texture2D)image;
        }
        else if (SeqNum == iseqActive)
        {
            gstyle.active.background = (Texture2D)image;
        }
        else if (SeqNum == iseqFocus)
        {
            gstyle.focused.background = (Texture2D)image;
        }
        else if (SeqNum == iseqOnNormal)
        {
            gstyle.onNormal.background = (Texture2D)image;
        }
        else if (SeqNum == iseqOnHover)
        {
            gstyle.onHover.background = (Texture2D)image;
        }
        else if (SeqNum == iseqOnActive)
        {
            gstyle.onActive.background = (Texture2D)image;
        }
        else if (SeqNum == iseqOnFocus)
        {
            gstyle.onFocused.background = (Texture2D)image;
        }
        if (!StandardStyle)
        {
            Element.SetGUIStyle(gstyle);
        }
    }

    public override void SavePanelDidEnd(FileDialogResult result)
    {
        
    }

    public override void ColorPanelChanged(ColorPanelResult result)
    {
        MessageReceiver.SendMessage("Changed");
        // Only the text color in gstyle changes here. The swatch in InspectorDraw reads it
        // directly, so it shows the new color on the next draw.
        if (result.seqnum == cseqNormal)
        {
            gstyle.normal.textColor = result.color;
        }
        else if (result.seqnum == cseqHover)
        {
            gstyle.hover.textColor = result.color;
        }
        else if (result.seqnum == cseqActive)
        {
            gstyle.active.textColor = result.color;
        }
        else if (result.seqnum == cseqFocus)
        {
            gstyle.focused.textColor = result.color;
        }
        else if (result.seqnum == cseqOnNormal)
        {
            gstyle.onNormal.textColor = result.color;
        }
        else if (result.seqnum == cseqOnHover)
        {
            gstyle.onHover.textColor = result.color;
        }
        else if (result.seqnum == cseqOnActive)
        {
            gstyle.onActive.textColor = result.color;
        }
        else if (result.seqnum == cseqOnFocus)
        {
            gstyle.onFocused.textColor = result.color;
        }
    }
}
