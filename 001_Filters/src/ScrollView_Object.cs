/*
 * Holds the editor state of one scroll view element: its rectangle, a scrollbar flag, and five
 * GUIStyles for the vertical bar, horizontal bar, vertical thumb, horizontal thumb and background.
 * Draw moves or resizes the selected object with the mouse, and Update nudges it with the arrow
 * keys. InspectorDraw edits raw text fields and parses them back into size and the styles whenever
 * GUI.changed is set, then pushes the result to Element. Image and color panels answer later: the
 * sequence number returned when each one opens is kept in an iseq or cseq field and used to route
 * the answer. Save/Load and Export/Import must read lines in exactly the order they were written.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Editor-side wrapper around one ScrollView. Members such as size, name, comment, BaseScroller,
/// ParseOr, ShiftHeld, ImportPath and the SaveRect/LoadRect, SaveBool/LoadBool and
/// SaveGUIStyle/LoadGUIStyle helpers are used here but not declared, so they come from GUIObject or
/// above. Every edit made here is mirrored onto Element, so the drawn element follows the rect and
/// styles held in this object.
/// </summary>
public class ScrollView_Object : GUIObject {

    /// <summary>
    /// The ScrollView that is actually drawn. This class never creates it. It only calls SetRect,
    /// ShowScroller, SetGUIStyle, RemoveGUIStyle and Draw on it, so it must be assigned before
    /// Draw, InspectorDraw, Update, Load or Import run.
    /// </summary>
    public ScrollView Element;

    /// <summary>
    /// Edited by the Visible toggle and carried through Save, Load, Export and Import as one bool
    /// line. Draw here does not read it.
    /// </summary>
    public bool visible = true;

    /// <summary>
    /// Shown in the inspector as "Show Scrollbars allways". It reaches the element only through
    /// Element.ShowScroller, which is called on every inspector change and again after Load or
    /// Import.
    /// </summary>
    public bool allwaysScroller = false;

    /// <summary>
    /// Source paths of the images for the eight states of the vertical scrollbar style, gstyle. The
    /// order is normal, hover, active, focused, then the four on-states, and Save and Export follow
    /// it. An empty string means no image: the None buttons set it, and Load and Import request a
    /// load only for non-empty paths.
    /// </summary>
    public string normalBack;
    public string hoverBack;
    public string activeBack;
    public string focusBack;
    public string onNormalBack;
    public string onHoverBack;
    public string onActiveBack;
    public string onFocusBack;

    /// <summary>
    /// Image paths for the eight states of the horizontal scrollbar style, gstyle2. OpenPanelDidEnd
    /// fills them when a dialog returns, and the matching None button clears them to an empty
    /// string.
    /// </summary>
    public string normalBack2;
    public string hoverBack2;
    public string activeBack2;
    public string focusBack2;
    public string onNormalBack2;
    public string onHoverBack2;
    public string onActiveBack2;
    public string onFocusBack2;

    /// <summary>
    /// Image paths for the vertical thumb style, gstyle3, with the same state order and
    /// empty-string convention as the scrollbar paths.
    /// </summary>
    public string normalBack3;
    public string hoverBack3;
    public string activeBack3;
    public string focusBack3;
    public string onNormalBack3;
    public string onHoverBack3;
    public string onActiveBack3;
    public string onFocusBack3;

    /// <summary>
    /// Image paths for the horizontal thumb style, gstyle4, written and read in the same
    /// eight-state order.
    /// </summary>
    public string normalBack4;
    public string hoverBack4;
    public string activeBack4;
    public string focusBack4;
    public string onNormalBack4;
    public string onHoverBack4;
    public string onActiveBack4;
    public string onFocusBack4;

    /// <summary>
    /// Path of the background image. It feeds only gstyle5.normal.background, so the background has
    /// no images for its other states.
    /// </summary>
    public string backImage;

    /// <summary>
    /// Vertical scrollbar style. While Standard is off, its border, padding, margin, overflow,
    /// content offset and fixed size are overwritten from the text fields on each inspector change.
    /// Its images and text colors are set by the panel callbacks instead.
    /// </summary>
    public GUIStyle gstyle = new GUIStyle();

    /// <summary>
    /// Horizontal scrollbar style, edited exactly like gstyle but from the fields with suffix 2.
    /// </summary>
    public GUIStyle gstyle2 = new GUIStyle();
    /// <summary>
    /// Vertical thumb style, fed from the fields with suffix 3.
    /// </summary>
    public GUIStyle gstyle3 = new GUIStyle();
    /// <summary>
    /// Horizontal thumb style, fed from the fields with suffix 4.
    /// </summary>
    public GUIStyle gstyle4 = new GUIStyle();
    /// <summary>
    /// Background style. Only its normal background image and its four RectOffsets are editable
    /// here. SetGUIStyle receives it as the first argument in every call.
    /// </summary>
    public GUIStyle gstyle5 = new GUIStyle();
    /// <summary>
    /// Style of the two RepeatButtons that Draw lays over the selected object. Main and Hollow are
    /// public and never assigned in this class, so they are set from outside. Hollow styles the
    /// buttons placed over the color swatches.
    /// </summary>
    public GUIStyle Main;
    public GUIStyle Hollow;

    /// <summary>
    /// Offset from the object's top-left corner to the mouse when the drag began. Subtracting it
    /// while dragging keeps the grab point under the cursor. Example: with size at (100,50), a
    /// press at (130,70) stores (30,20); moving the mouse to (200,100) then sets size to (170,80).
    /// </summary>
    Vector2 DragDiff=Vector2.zero;

    /// <summary>
    /// Set when the outer RepeatButton fires and cleared only by a left-button release. A drag
    /// therefore continues even after the mouse leaves the button.
    /// </summary>
    bool Drag=false;

    /// <summary>
    /// Works like Drag but is set by the 10x10 handle at the lower-right corner; the same mouse-up
    /// check in Draw clears it.
    /// </summary>
    bool Resize=false;


    /// <summary>
    /// GameObject that hears about this object through SendMessage. It receives "Changed" after
    /// edits, "InDialog" when a panel opens, and "LoadImage" or "LoadImageLoad" for images. It is
    /// also passed to OpenPanel.Show and ColorPanel.Show.
    /// </summary>
    public GameObject MessageReceiver;


    /// <summary>
    /// Scroll position of the inspector area. Both sheets share this one value, so switching sheets
    /// keeps the same offset.
    /// </summary>
    Vector2 Scroller;

    /// <summary>
    /// Text shown in the rect fields. Mouse and keyboard moves rewrite it from size, and the
    /// GUI.changed block in InspectorDraw parses it back into size.
    /// </summary>
    string sizex="", sizey="", sizewidth="", sizeheight="";

    /// <summary>
    /// Tab labels for the SelectionGrid: index 0 shows the settings sheet, index 1 the style
    /// editor.
    /// </summary>
    string[] Sheets = {"Settings", "Style"};

    /// <summary>
    /// Index of the visible sheet. It starts on settings and is not saved.
    /// </summary>
    int selectedSheet=0;

    //vertical scrollbar

    bool StandardStyle=true;

    /// <summary>
    /// Border text for gstyle. Like every text field below, it starts as "0" and is edited as raw
    /// text. It is parsed into the style only in InspectorDraw's GUI.changed block, and only while
    /// Standard is off.
    /// </summary>
    string BLeft = "0";
    string BRight = "0";
    string BTop = "0";
    string BBottom = "0";

    /// <summary>
    /// Padding text for gstyle, one string per RectOffset side.
    /// </summary>
    string PLeft = "0";
    string PRight = "0";
    string PTop = "0";
    string PBottom = "0";
    
    /// <summary>
    /// Margin text for gstyle, in left, right, top, bottom order like the other RectOffset groups.
    /// </summary>
    string MLeft = "0";
    string MRight = "0";
    string MTop = "0";
    string MBottom = "0";
    
    /// <summary>
    /// Overflow text for gstyle.
    /// </summary>
    string OLeft = "0";
    string ORight = "0";
    string OTop = "0";
    string OBottom = "0";
    
    /// <summary>
    /// Content offset text for gstyle. It is parsed into gstyle.contentOffset through a Vector2
    /// copy.
    /// </summary>
    string Cx="0";
    string Cy="0";
    
    /// <summary>
    /// Fixed size text for gstyle. A GUIStyle fixed width or height of 0 means that dimension is
    /// not fixed.
    /// </summary>
    string fixedHeight="0";
    string fixedWidth="0";
    
    /// <summary>
    /// Sequence numbers of the image dialog or image load last requested for each gstyle state;
    /// each stays -1 until one is requested. OpenPanelDidEnd and ImageLoaded compare an incoming
    /// number against these fields in a fixed order and take the first match.
    /// </summary>
    int iseqNormal=-1;
    int iseqHover=-1;
    int iseqActive=-1;
    int iseqFocus=-1;
    int iseqOnNormal=-1;
    int iseqOnHover=-1;
    int iseqOnActive=-1;
    int iseqOnFocus=-1;
    
    /// <summary>
    /// Sequence numbers of the color panels opened for gstyle's states. ColorPanelChanged matches
    /// against these to choose which textColor to set.
    /// </summary>
    int cseqNormal=-1;
    int cseqHover=-1;
    int cseqActive=-1;
    int cseqFocus=-1;
    int cseqOnNormal=-1;
    int cseqOnHover=-1;
    int cseqOnActive=-1;
    int cseqOnFocus=-1;

    //horizontal bar

    string BLeft2 = "0";
    /// <summary>
    /// Border text for gstyle2. This group and the ones after it mirror the gstyle fields one for
    /// one, with suffix 2.
    /// </summary>
    string BRight2 = "0";
    string BTop2 = "0";
    string BBottom2 = "0";

    /// <summary>
    /// Padding text for gstyle2.
    /// </summary>
    string PLeft2 = "0";
    string PRight2 = "0";
    string PTop2 = "0";
    string PBottom2 = "0";
    
    /// <summary>
    /// Margin text for gstyle2.
    /// </summary>
    string MLeft2 = "0";
    string MRight2 = "0";
    string MTop2 = "0";
    string MBottom2 = "0";
    
    /// <summary>
    /// Overflow text for gstyle2.
    /// </summary>
    string OLeft2 = "0";
    string ORight2 = "0";
    string OTop2 = "0";
    string OBottom2 = "0";
    
    /// <summary>
    /// Content offset text for gstyle2.
    /// </summary>
    string Cx2="0";
    string Cy2="0";
    
    /// <summary>
    /// Fixed size text for gstyle2.
    /// </summary>
    string fixedHeight2="0";
    string fixedWidth2="0";
    
    /// <summary>
    /// Dialog sequence numbers for gstyle2's state images, each -1 until requested.
    /// </summary>
    int iseqNormal2=-1;
    int iseqHover2=-1;
    int iseqActive2=-1;
    int iseqFocus2=-1;
    int iseqOnNormal2=-1;
    int iseqOnHover2=-1;
    int iseqOnActive2=-1;
    int iseqOnFocus2=-1;
    
    /// <summary>
    /// Color panel sequence numbers for gstyle2's text colors.
    /// </summary>
    int cseqNormal2=-1;
    int cseqHover2=-1;
    int cseqActive2=-1;
    int cseqFocus2=-1;
    int cseqOnNormal2=-1;
    int cseqOnHover2=-1;
    int cseqOnActive2=-1;
    int cseqOnFocus2=-1;

    //thumb vertical
    
    string BLeft3 = "0";
    /// <summary>
    /// Border text for the vertical thumb style, gstyle3. The suffix-3 groups repeat the same
    /// layout.
    /// </summary>
    string BRight3 = "0";
    string BTop3 = "0";
    string BBottom3 = "0";

    /// <summary>
    /// Padding text for gstyle3.
    /// </summary>
    string PLeft3 = "0";
    string PRight3 = "0";
    string PTop3 = "0";
    string PBottom3 = "0";
    
    /// <summary>
    /// Margin text for gstyle3.
    /// </summary>
    string MLeft3 = "0";
    string MRight3 = "0";
    string MTop3 = "0";
    string MBottom3 = "0";
    
    /// <summary>
    /// Overflow text for gstyle3.
    /// </summary>
    string OLeft3 = "0";
    string ORight3 = "0";
    string OTop3 = "0";
    string OBottom3 = "0";
    
    /// <summary>
    /// Content offset text for gstyle3.
    /// </summary>
    string Cx3="0";
    string Cy3="0";
    
    /// <summary>
    /// Fixed size text for gstyle3.
    /// </summary>
    string fixedHeight3="0";
    string fixedWidth3="0";
    
    /// <summary>
    /// Dialog sequence numbers for gstyle3's state images.
    /// </summary>
    int iseqNormal3=-1;
    int iseqHover3=-1;
    int iseqActive3=-1;
    int iseqFocus3=-1;
    int iseqOnNormal3=-1;
    int iseqOnHover3=-1;
    int iseqOnActive3=-1;
    int iseqOnFocus3=-1;
    
    /// <summary>
    /// Color panel sequence numbers for gstyle3's text colors.
    /// </summary>
    int cseqNormal3=-1;
    int cseqHover3=-1;
    int cseqActive3=-1;
    int cseqFocus3=-1;
    int cseqOnNormal3=-1;
    int cseqOnHover3=-1;
    int cseqOnActive3=-1;
    int cseqOnFocus3=-1;

    //thumb horizontal

    string BLeft4 = "0";
    /// <summary>
    /// Border text for the horizontal thumb style, gstyle4, with suffix 4.
    /// </summary>
    string BRight4 = "0";
    string BTop4 = "0";
    string BBottom4 = "0";

    /// <summary>
    /// Padding text for gstyle4.
    /// </summary>
    string PLeft4 = "0";
    string PRight4 = "0";
    string PTop4 = "0";
    string PBottom4 = "0";
    
    /// <summary>
    /// Margin text for gstyle4.
    /// </summary>
    string MLeft4 = "0";
    string MRight4 = "0";
    string MTop4 = "0";
    string MBottom4 = "0";
    
    /// <summary>
    /// Overflow text for gstyle4.
    /// </summary>
    string OLeft4 = "0";
    string ORight4 = "0";
    string OTop4 = "0";
    string OBottom4 = "0";
    
    /// <summary>
    /// Content offset text for gstyle4.
    /// </summary>
    string Cx4="0";
    string Cy4="0";
    
    /// <summary>
    /// Fixed size text for gstyle4.
    /// </summary>
    string fixedHeight4="0";
    string fixedWidth4="0";
    
    /// <summary>
    /// Dialog sequence numbers for gstyle4's state images.
    /// </summary>
    int iseqNormal4=-1;
    int iseqHover4=-1;
    int iseqActive4=-1;
    int iseqFocus4=-1;
    int iseqOnNormal4=-1;
    int iseqOnHover4=-1;
    int iseqOnActive4=-1;
    int iseqOnFocus4=-1;
    
    /// <summary>
    /// Color panel sequence numbers for gstyle4's text colors.
    /// </summary>
    int cseqNormal4=-1;
    int cseqHover4=-1;
    int cseqActive4=-1;
    int cseqFocus4=-1;
    int cseqOnNormal4=-1;
    int cseqOnHover4=-1;
    int cseqOnActive4=-1;
    int cseqOnFocus4=-1;

    //scroll view

    string BLeft5 = "0";
    /// <summary>
    /// Border text for the background style, gstyle5. The background keeps only the four RectOffset
    /// groups; it has no content offset, fixed size, state images beyond normal, or color fields.
    /// </summary>
    string BRight5 = "0";
    string BTop5 = "0";
    string BBottom5 = "0";

    /// <summary>
    /// Padding text for gstyle5.
    /// </summary>
    string PLeft5 = "0";
    string PRight5 = "0";
    string PTop5 = "0";
    string PBottom5 = "0";
    
    /// <summary>
    /// Margin text for gstyle5.
    /// </summary>
    string MLeft5 = "0";
    string MRight5 = "0";
    string MTop5 = "0";
    string MBottom5 = "0";
    
    /// <summary>
    /// Overflow text for gstyle5.
    /// </summary>
    string OLeft5 = "0";
    string ORight5 = "0";
    string OTop5 = "0";
    string OBottom5 = "0";

    /// <summary>
    /// Sequence number of the last background image dialog or load, -1 until one is requested. It
    /// is checked last in OpenPanelDidEnd and ImageLoaded.
    /// </summary>
    int backImageSeq=-1;
    
    /// <summary>
    /// A 1x1 texture made white in the constructor. Drawn under GUI.color, it shows each color
    /// swatch in the style sheet.
    /// </summary>
    Texture2D colTex = new Texture2D(1, 1);
    
    /// <summary>
    /// Stores the receiver and the starting rect, then fills the rect text fields. The int casts
    /// drop fractions, so a rect at x 10.7 shows "10".
    /// </summary>
    public ScrollView_Object(GameObject obj, Rect rect) {
        MessageReceiver = obj;

        size = rect;
        sizex = "" + (int)size.x;
        sizey = "" + (int)size.y;
        sizewidth = "" + (int)size.width;
        sizeheight = "" + (int)size.height;
        // A white pixel makes a swatch tinted by GUI.color show exactly that color. Apply uploads
        // the pixel change so it is actually used when the texture is drawn.
        colTex.SetPixel(0,0,Color.white);
        colTex.Apply();
    }

    /// <summary>
    /// Returns the same "ScrollView" string that Save and Export write as their header line.
    /// </summary>
    public override String getType() {
        return "ScrollView";
    }

    /// <summary>
    /// Called for GUI drawing. When this object is the selected one, two repeat buttons turn mouse
    /// presses into a drag or a resize. The element itself is drawn whether or not this object is
    /// selected.
    /// </summary>
    public override void Draw(GUIObject selObj) {
        // Input.mousePosition counts y up from the bottom of the screen, while GUI rects count
        // down from the top, so y is flipped against Screen.height. Example: on a 768-pixel-high
        // screen, a mouse y of 700 becomes 68.
        Vector2 MousePos = (Vector2)Input.mousePosition;
        MousePos.y = Screen.height-Input.mousePosition.y;
        // BaseScroller is added before the mouse is compared with size.
        MousePos.x += BaseScroller.x;
        MousePos.y += BaseScroller.y;

        if (selObj == this) {
            // The outer button covers the rect plus 2 pixels on every side (width + 4, height +
            // 4). While it is held, it records where inside the rect the mouse grabbed.
            if (GUI.RepeatButton(new Rect(size.x-2, size.y-2, size.width+4, size.height+4),"", Main)) {
                Drag = true;
                DragDiff.x = MousePos.x-size.x;
                DragDiff.y = MousePos.y-size.y;
            }
            // Resize handle: a 10x10 square that starts 3 pixels inside the lower-right corner, so
            // 7 pixels of it stick out beyond the rect.
            if (GUI.RepeatButton(new Rect(size.x+size.width-3, size.y+size.height-3, 10, 10	),"", Main)) {
                Resize = true;
            }

            // The move is applied on every Draw while the flag is set, not only when a button
            // reports a press. Movement therefore follows the mouse until release.
            if (Drag) {
                // Changed is sent on every Draw during a drag, not once per drag.
                MessageReceiver.SendMessage("Changed");
                size.x = MousePos.x-DragDiff.x;
                size.y = MousePos.y-DragDiff.y;
                // SetRect moves the drawn element with the object. Only the x and y text are
                // refreshed, because width and height are unchanged.
                Element.SetRect(size);
                sizex = "" + (int)size.x;
                sizey = "" + (int)size.y;
            }
            if (Resize) {
                MessageReceiver.SendMessage("Changed");
                // The new size is the distance from the top-left corner to the mouse, truncated to
                // whole pixels. Example: with size at (100,50) and the mouse at (250.6,180), width
                // becomes 150 and height 130.
                int width = (int)(MousePos.x-size.x);
                int height = (int)(MousePos.y-size.y);
                // Pulling the handle above or left of the corner would give a negative size, so
                // both values are clamped to zero.
                if (width < 0) width=0;
                if (height < 0) height=0;
                size.width = width;
                size.height = height;
                Element.SetRect(size);
                sizewidth = "" + (int)size.width;
                sizeheight = "" + (int)size.height;
            }
        }

        // Checked on every Draw, even when another object is selected, so releasing the left
        // button anywhere ends a drag or resize.
        if (Input.GetMouseButtonUp(0)) {
            Drag = false;
            Resize = false;
        }


        // Element is drawn after any move or resize has been applied, so it appears at this call's
        // new rect.
        Element.Draw();
    }

    /// <summary>
    /// Draws the inspector with two sheets. The controls edit only text fields, a few flags and the
    /// stretch options directly. The GUI.changed block at the end turns the text into numbers and
    /// pushes size and styles to Element.
    /// </summary>
    public override void InspectorDraw() {
        // A two-column grid, so the two sheet buttons sit side by side inside the 150x30 area.
        selectedSheet = GUI.SelectionGrid(new Rect(15,30,150,30), selectedSheet, Sheets, 2);
        if (selectedSheet == 0) {
            // The box and the scroll view share the rect (15,60,170,620), so the box frames the
            // scrolling area.
            GUI.Box(new Rect(15,60,170,620), "");
            // The content is 270 wide inside a 170-wide view because the comment field reaches x
            // 265, so part of the sheet scrolls horizontally. The two false arguments leave both
            // scrollbars unforced.
            Scroller = GUI.BeginScrollView(new Rect(15,60,170,620), Scroller, new Rect(0,0,270,620), false, false);
            
            GUI.Label(new Rect(5,5,40,20),"Name:");
            // name and comment are inherited fields taken straight from their text fields. Save
            // and Export write them as single lines.
            name = GUI.TextField(new Rect(45,5,100,20), name);

            GUI.Label(new Rect(5,35,60,20),"Comment:");
            comment = GUI.TextField(new Rect(65,35,200,20), comment);

            visible = GUI.Toggle(new Rect(5,65,200,20),visible,"Visible");

            GUI.Label(new Rect(5,95,100,20),"Rect:");
            GUI.Label(new Rect(5,120,40,20),"x: ");
            // The rect fields hold raw text. They become numbers only in the GUI.changed block
            // below.
            sizex = GUI.TextField(new Rect(45,120,100,20),sizex);
            GUI.Label(new Rect(5,150,40,20),"y: ");
            sizey = GUI.TextField(new Rect(45,150,100,20),sizey);
            GUI.Label(new Rect(5,180,40,20),"width: ");
            sizewidth = GUI.TextField(new Rect(45,180,100,20),sizewidth);
            GUI.Label(new Rect(5,210,40,20),"height: ");
            sizeheight = GUI.TextField(new Rect(45,210,100,20),sizeheight);
            
            // Stored here and passed to Element.ShowScroller in the GUI.changed block.
            allwaysScroller = GUI.Toggle(new Rect(5,250,200,20),allwaysScroller,"Show Scrollbars allways");
            
            // Each BeginScrollView needs its own EndScrollView in the same call. The style sheet
            // closes its scroll view at the end of the else branch.
            GUI.EndScrollView();
        } else {
            GUI.Box(new Rect(15,60,170,620), "");
            // A content height of 7410 leaves room for the last field, which starts at y 7380 and
            // is 20 tall, so it ends at 7400.
            Scroller = GUI.BeginScrollView(new Rect(15,60,170,620), Scroller, new Rect(0,0,160,7410));
            
            // With Standard on, the style editor below is hidden, and the GUI.changed block
            // removes any custom style from the element.
            StandardStyle = GUI.Toggle(new Rect(5,5,100,20), StandardStyle, "Standard");
            if (!StandardStyle) {
                // Saved so each color swatch can tint its drawing and then restore the previous
                // color for the controls that follow.
                Color oldColor = GUI.color;
            
                // Vertical scrollbar section, which edits gstyle. Each state block has the same
                // pattern: Image opens a file dialog, None clears the image, and a swatch opens a
                // color panel.
                GUI.Label(new Rect(5,35,160,20),"Vertical Scrollbar Style");
                
                GUI.Label(new Rect(5,65,100,20),"Normal");
                // OpenPanel.Show returns a sequence number, kept in iseqNormal. When the chosen
                // path reaches OpenPanelDidEnd and the texture reaches ImageLoaded, that number
                // routes them to normalBack and gstyle.normal.
                if (GUI.Button(new Rect(5,95,60,30),"Image")) {
                    iseqNormal = OpenPanel.Show(".png","Open image", "Choose a image for the normal state of the vertical scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                // The && short-circuits, so the None button is created only while a normal image
                // is set. Clicking it clears both the texture and the path, so Save and Export
                // then record no image for this state.
                if (gstyle.normal.background != null && GUI.Button(new Rect(70,95,60,30),"None")) {
                    gstyle.normal.background = null;
                    normalBack = "";
                }
                // The white colTex drawn under GUI.color shows the current normal text color.
                // GUI.color is restored before the button so the button itself is not tinted.
                GUI.color = gstyle.normal.textColor;
                GUI.DrawTexture(new Rect(5,130,50,20), colTex);
                GUI.color = oldColor;
                // A Hollow-styled button over the swatch catches the click. Its panel number lets
                // ColorPanelChanged set gstyle.normal.textColor.
                if (GUI.Button(new Rect(5,130,50,20),"",Hollow)) {
                    cseqNormal = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Hover block, one step lower, feeding gstyle.hover, hoverBack, iseqHover and
                // cseqHover.
                GUI.Label(new Rect(5,160,100,20),"Hover");
                if (GUI.Button(new Rect(5,190,60,30),"Image")) {
                    // A new dialog replaces iseqHover, so only the latest request for this state
                    // is matched by number.
                    iseqHover = OpenPanel.Show(".png","Open image", "Choose a image for the hover state of the vertical scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                // None appears only once a hover image is loaded. It clears both the texture and
                // hoverBack.
                if (gstyle.hover.background != null && GUI.Button(new Rect(70,190,60,30),"None")) {
                    gstyle.hover.background = null;
                    hoverBack = "";
                }
                GUI.color = gstyle.hover.textColor;
                GUI.DrawTexture(new Rect(5,230,50,20), colTex);
                GUI.color = oldColor;
                // Opens a color panel whose number goes to cseqHover for gstyle.hover.textColor.
                if (GUI.Button(new Rect(5,230,50,20),"",Hollow)) {
                    cseqHover = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Active block, writing to gstyle.active, activeBack and the Active sequence
                // fields.
                GUI.Label(new Rect(5,260,100,20),"Active");
                if (GUI.Button(new Rect(5,290,60,30),"Image")) {
                    iseqActive = OpenPanel.Show(".png","Open image", "Choose a image for the active state of the vertical scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                // The active image and its path are cleared together, so the style and the saved
                // path stay in agreement.
                if (gstyle.active.background != null && GUI.Button(new Rect(70,290,60,30),"None")) {
                    gstyle.active.background = null;
                    activeBack = "";
                }
                GUI.color = gstyle.active.textColor;
                GUI.DrawTexture(new Rect(5,330,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,330,50,20),"",Hollow)) {
                    cseqActive = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // The Focused block writes to gstyle.focused. Its fields are named focusBack,
                // iseqFocus and cseqFocus.
                GUI.Label(new Rect(5,360,100,20),"Focused");
                if (GUI.Button(new Rect(5,390,60,30),"Image")) {
                    iseqFocus = OpenPanel.Show(".png","Open image", "Choose a image for the focused state of the vertical scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.focused.background != null && GUI.Button(new Rect(70,390,60,30),"None")) {
                    gstyle.focused.background = null;
                    focusBack = "";
                }
                GUI.color = gstyle.focused.textColor;
                GUI.DrawTexture(new Rect(5,430,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,430,50,20),"",Hollow)) {
                    cseqFocus = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // The four on-state blocks edit the GUIStyle states used while a control is on.
                // They follow the same layout, and each block sits about 100 pixels below the
                // previous one.
                GUI.Label(new Rect(5,460,100,20),"On Normal");
                if (GUI.Button(new Rect(5,490,60,30),"Image")) {
                    iseqOnNormal = OpenPanel.Show(".png","Open image", "Choose a image for the onNormal state of the vertical scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.onNormal.background != null && GUI.Button(new Rect(70,490,60,30),"None")) {
                    gstyle.onNormal.background = null;
                    onNormalBack = "";
                }
                GUI.color = gstyle.onNormal.textColor;
                GUI.DrawTexture(new Rect(5,530,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,530,50,20),"",Hollow)) {
                    cseqOnNormal = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Hover block, feeding gstyle.onHover and onHoverBack.
                GUI.Label(new Rect(5,560,100,20),"On Hover");
                if (GUI.Button(new Rect(5,590,60,30),"Image")) {
                    iseqOnHover = OpenPanel.Show(".png","Open image", "Choose a image for the onHover state of the vertical scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.onHover.background != null && GUI.Button(new Rect(70,590,60,30),"None")) {
                    gstyle.onHover.background = null;
                    onHoverBack = "";
                }
                GUI.color = gstyle.onHover.textColor;
                GUI.DrawTexture(new Rect(5,630,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,630,50,20),"",Hollow)) {
                    cseqOnHover = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Active block, feeding gstyle.onActive and onActiveBack.
                GUI.Label(new Rect(5,660,100,20),"On Active");
                if (GUI.Button(new Rect(5,690,60,30),"Image")) {
                    iseqOnActive = OpenPanel.Show(".png","Open image", "Choose a image for the onActive state of the vertical scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.onActive.background != null && GUI.Button(new Rect(70,690,60,30),"None")) {
                    gstyle.onActive.background = null;
                    onActiveBack = "";
                }
                GUI.color = gstyle.onActive.textColor;
                GUI.DrawTexture(new Rect(5,730,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,730,50,20),"",Hollow)) {
                    cseqOnActive = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Focused block, feeding gstyle.onFocused and onFocusBack, the last state of
                // the vertical scrollbar.
                GUI.Label(new Rect(5,760,100,20),"On Focused");
                if (GUI.Button(new Rect(5,790,60,30),"Image")) {
                    iseqOnFocus = OpenPanel.Show(".png","Open image", "Choose a image for the onFocused state of the vertical scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.onFocused.background != null && GUI.Button(new Rect(70,790,60,30),"None")) {
                    gstyle.onFocused.background = null;
                    onFocusBack = "";
                }
                GUI.color = gstyle.onFocused.textColor;
                GUI.DrawTexture(new Rect(5,830,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,830,50,20),"",Hollow)) {
                    cseqOnFocus = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Border, padding, margin and overflow fields feed the four RectOffsets of gstyle.
                // They stay text until the GUI.changed block parses them.
                GUI.Label(new Rect(5,860,100,20),"Border");
                GUI.Label(new Rect(10,890,60,20),"Left:");
                BLeft = GUI.TextField(new Rect(70,890,80,20),BLeft);
                GUI.Label(new Rect(10,920,60,20),"Right:");
                BRight = GUI.TextField(new Rect(70,920,80,20),BRight);
                GUI.Label(new Rect(10,950,60,20),"Top:");
                BTop = GUI.TextField(new Rect(70,950,80,20),BTop);
                GUI.Label(new Rect(10,980,60,20),"Bottom:");
                BBottom = GUI.TextField(new Rect(70,980,80,20),BBottom);
                
                // Padding for gstyle. The header sits 20 pixels above its first field.
                GUI.Label(new Rect(5,1010,100,20),"Padding");
                GUI.Label(new Rect(10,1030,60,20),"Left:");
                PLeft = GUI.TextField(new Rect(70,1030,80,20),PLeft);
                GUI.Label(new Rect(10,1060,60,20),"Right:");
                PRight = GUI.TextField(new Rect(70,1060,80,20),PRight);
                GUI.Label(new Rect(10,1090,60,20),"Top:");
                PTop = GUI.TextField(new Rect(70,1090,80,20),PTop);
                GUI.Label(new Rect(10,1120,60,20),"Bottom:");
                PBottom = GUI.TextField(new Rect(70,1120,80,20),PBottom);
                
                // Margin text for gstyle.
                GUI.Label(new Rect(5,1150,100,20),"Margin");
                GUI.Label(new Rect(10,1180,60,20),"Left:");
                MLeft = GUI.TextField(new Rect(70,1180,80,20),MLeft);
                GUI.Label(new Rect(10,1210,60,20),"Right:");
                MRight = GUI.TextField(new Rect(70,1210,80,20),MRight);
                GUI.Label(new Rect(10,1240,60,20),"Top:");
                MTop = GUI.TextField(new Rect(70,1240,80,20),MTop);
                GUI.Label(new Rect(10,1270,60,20),"Bottom:");
                MBottom = GUI.TextField(new Rect(70,1270,80,20),MBottom);
                
                // Overflow text for gstyle.
                GUI.Label(new Rect(5,1300,100,20),"Overflow");
                GUI.Label(new Rect(10,1330,60,20),"Left:");
                OLeft = GUI.TextField(new Rect(70,1330,80,20),OLeft);
                GUI.Label(new Rect(10,1360,60,20),"Right:");
                ORight = GUI.TextField(new Rect(70,1360,80,20),ORight);
                GUI.Label(new Rect(10,1390,60,20),"Top:");
                OTop = GUI.TextField(new Rect(70,1390,80,20),OTop);
                GUI.Label(new Rect(10,1420,60,20),"Bottom:");
                OBottom = GUI.TextField(new Rect(70,1420,80,20),OBottom);
                
                // Cx and Cy become gstyle.contentOffset.
                GUI.Label(new Rect(5,1450,100,20),"Content Offset");
                GUI.Label(new Rect(10,1480,40,20),"X:");
                Cx = GUI.TextField(new Rect(50,1480,80,20),Cx);
                GUI.Label(new Rect(10,1520,40,20),"Y:");
                Cy = GUI.TextField(new Rect(50,1520,80,20),Cy);
                
                // Fixed Width and Fixed Height are parsed into gstyle.fixedWidth and
                // gstyle.fixedHeight. A value of 0 leaves that dimension unfixed.
                GUI.Label(new Rect(5,1540,100,20),"Fixed Width");
                fixedWidth = GUI.TextField(new Rect(5,1560,100,20),fixedWidth);
                GUI.Label(new Rect(5,1590,100,20),"Fixed Height");
                fixedHeight = GUI.TextField(new Rect(5,1610,100,20),fixedHeight);
                
                // The stretch toggles write straight into gstyle instead of going through a text
                // field. Element still receives them only through SetGUIStyle.
                gstyle.stretchWidth = GUI.Toggle(new Rect(5,1640,100,20),gstyle.stretchWidth,"Stretch Width");
                gstyle.stretchHeight = GUI.Toggle(new Rect(5,1670,100,20),gstyle.stretchHeight,"Stretch Height");

                // Horizontal scrollbar section, starting at y 1710. It has the same controls,
                // writing to gstyle2 and the suffix-2 fields.
                GUI.Label(new Rect(5,1710,160,20),"Horizontal Scrollbar Style");
                
                GUI.Label(new Rect(5,1740,100,20),"Normal");
                // The number from this dialog goes to iseqNormal2, so OpenPanelDidEnd stores the
                // path in normalBack2 and ImageLoaded sets gstyle2.normal.
                if (GUI.Button(new Rect(5,1770,60,30),"Image")) {
                    iseqNormal2 = OpenPanel.Show(".png","Open image", "Choose a image for the normal state of the horizontal scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                // Clears the horizontal bar's normal image and its saved path together.
                if (gstyle2.normal.background != null && GUI.Button(new Rect(70,1770,60,30),"None")) {
                    gstyle2.normal.background = null;
                    normalBack2 = "";
                }
                GUI.color = gstyle2.normal.textColor;
                GUI.DrawTexture(new Rect(5,1810,50,20), colTex);
                GUI.color = oldColor;
                // The color panel number goes to cseqNormal2 for gstyle2.normal.textColor.
                if (GUI.Button(new Rect(5,1810,50,20),"",Hollow)) {
                    cseqNormal2 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Hover block for gstyle2.
                GUI.Label(new Rect(5,1840,100,20),"Hover");
                if (GUI.Button(new Rect(5,1870,60,30),"Image")) {
                    iseqHover2 = OpenPanel.Show(".png","Open image", "Choose a image for the hover state of the horizontal scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle2.hover.background != null && GUI.Button(new Rect(70,1870,60,30),"None")) {
                    gstyle2.hover.background = null;
                    hoverBack2 = "";
                }
                GUI.color = gstyle2.hover.textColor;
                GUI.DrawTexture(new Rect(5,1910,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,1910,50,20),"",Hollow)) {
                    cseqHover2 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Active block for gstyle2.
                GUI.Label(new Rect(5,1940,100,20),"Active");
                if (GUI.Button(new Rect(5,1970,60,30),"Image")) {
                    iseqActive2 = OpenPanel.Show(".png","Open image", "Choose a image for the active state of the horizontal scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle2.active.background != null && GUI.Button(new Rect(70,1970,60,30),"None")) {
                    gstyle2.active.background = null;
                    activeBack2 = "";
                }
                GUI.color = gstyle2.active.textColor;
                GUI.DrawTexture(new Rect(5,2010,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,2010,50,20),"",Hollow)) {
                    cseqActive2 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Focused block for gstyle2.
                GUI.Label(new Rect(5,2040,100,20),"Focused");
                if (GUI.Button(new Rect(5,2070,60,30),"Image")) {
                    iseqFocus2 = OpenPanel.Show(".png","Open image", "Choose a image for the focused state of the horizontal scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle2.focused.background != null && GUI.Button(new Rect(70,2070,60,30),"None")) {
                    gstyle2.focused.background = null;
                    focusBack2 = "";
                }
                GUI.color = gstyle2.focused.textColor;
                GUI.DrawTexture(new Rect(5,2110,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,2110,50,20),"",Hollow)) {
                    cseqFocus2 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Normal block for gstyle2.
                GUI.Label(new Rect(5,2140,100,20),"On Normal");
                if (GUI.Button(new Rect(5,2170,60,30),"Image")) {
                    iseqOnNormal2 = OpenPanel.Show(".png","Open image", "Choose a image for the onNormal state of the horizontal scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle2.onNormal.background != null && GUI.Button(new Rect(70,2170,60,30),"None")) {
                    gstyle2.onNormal.background = null;
                    onNormalBack2 = "";
                }
                GUI.color = gstyle2.onNormal.textColor;
                GUI.DrawTexture(new Rect(5,2210,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,2210,50,20),"",Hollow)) {
                    cseqOnNormal2 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Hover block for gstyle2.
                GUI.Label(new Rect(5,2240,100,20),"On Hover");
                if (GUI.Button(new Rect(5,2270,60,30),"Image")) {
                    iseqOnHover2 = OpenPanel.Show(".png","Open image", "Choose a image for the onHover state of the horizontal scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle2.onHover.background != null && GUI.Button(new Rect(70,2270,60,30),"None")) {
                    gstyle2.onHover.background = null;
                    onHoverBack2 = "";
                }
                GUI.color = gstyle2.onHover.textColor;
                GUI.DrawTexture(new Rect(5,2310,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,2310,50,20),"",Hollow)) {
                    cseqOnHover2 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Active block for gstyle2.
                GUI.Label(new Rect(5,2340,100,20),"On Active");
                if (GUI.Button(new Rect(5,2370,60,30),"Image")) {
                    iseqOnActive2 = OpenPanel.Show(".png","Open image", "Choose a image for the onActive state of the horizontal scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle2.onActive.background != null && GUI.Button(new Rect(70,2370,60,30),"None")) {
                    gstyle2.onActive.background = null;
                    onActiveBack2 = "";
                }
                GUI.color = gstyle2.onActive.textColor;
                GUI.DrawTexture(new Rect(5,2410,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,2410,50,20),"",Hollow)) {
                    cseqOnActive2 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Focused block for gstyle2, the last state of the horizontal scrollbar.
                GUI.Label(new Rect(5,2440,100,20),"On Focused");
                if (GUI.Button(new Rect(5,2470,60,30),"Image")) {
                    iseqOnFocus2 = OpenPanel.Show(".png","Open image", "Choose a image for the onFocused state of the horizontal scrollbar.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle2.onFocused.background != null && GUI.Button(new Rect(70,2470,60,30),"None")) {
                    gstyle2.onFocused.background = null;
                    onFocusBack2 = "";
                }
                GUI.color = gstyle2.onFocused.textColor;
                GUI.DrawTexture(new Rect(5,2510,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,2510,50,20),"",Hollow)) {
                    cseqOnFocus2 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Border text for gstyle2, parsed in the GUI.changed block.
                GUI.Label(new Rect(5,2540,100,20),"Border");
                GUI.Label(new Rect(10,2570,60,20),"Left:");
                BLeft2 = GUI.TextField(new Rect(70,2570,80,20),BLeft2);
                GUI.Label(new Rect(10,2600,60,20),"Right:");
                BRight2 = GUI.TextField(new Rect(70,2600,80,20),BRight2);
                GUI.Label(new Rect(10,2630,60,20),"Top:");
                BTop2 = GUI.TextField(new Rect(70,2630,80,20),BTop2);
                GUI.Label(new Rect(10,2660,60,20),"Bottom:");
                BBottom2 = GUI.TextField(new Rect(70,2660,80,20),BBottom2);
                
                // Padding text for gstyle2.
                GUI.Label(new Rect(5,2690,100,20),"Padding");
                GUI.Label(new Rect(10,2720,60,20),"Left:");
                PLeft2 = GUI.TextField(new Rect(70,2720,80,20),PLeft2);
                GUI.Label(new Rect(10,2750,60,20),"Right:");
                PRight2 = GUI.TextField(new Rect(70,2750,80,20),PRight2);
                GUI.Label(new Rect(10,2780,60,20),"Top:");
                PTop2 = GUI.TextField(new Rect(70,2780,80,20),PTop2);
                GUI.Label(new Rect(10,2810,60,20),"Bottom:");
                PBottom2 = GUI.TextField(new Rect(70,2810,80,20),PBottom2);
                
                // Margin text for gstyle2.
                GUI.Label(new Rect(5,2840,100,20),"Margin");
                GUI.Label(new Rect(10,2870,60,20),"Left:");
                MLeft2 = GUI.TextField(new Rect(70,2870,80,20),MLeft2);
                GUI.Label(new Rect(10,2900,60,20),"Right:");
                MRight2 = GUI.TextField(new Rect(70,2900,80,20),MRight2);
                GUI.Label(new Rect(10,2930,60,20),"Top:");
                MTop2 = GUI.TextField(new Rect(70,2930,80,20),MTop2);
                GUI.Label(new Rect(10,2960,60,20),"Bottom:");
                MBottom2 = GUI.TextField(new Rect(70,2960,80,20),MBottom2);
                
                // Overflow text for gstyle2.
                GUI.Label(new Rect(5,2990,100,20),"Overflow");
                GUI.Label(new Rect(10,3020,60,20),"Left:");
                OLeft2 = GUI.TextField(new Rect(70,3020,80,20),OLeft2);
                GUI.Label(new Rect(10,3050,60,20),"Right:");
                ORight2 = GUI.TextField(new Rect(70,3050,80,20),ORight2);
                GUI.Label(new Rect(10,3080,60,20),"Top:");
                OTop2 = GUI.TextField(new Rect(70,3080,80,20),OTop2);
                GUI.Label(new Rect(10,3110,60,20),"Bottom:");
                OBottom2 = GUI.TextField(new Rect(70,3110,80,20),OBottom2);
                
                // Content offset text for gstyle2.
                GUI.Label(new Rect(5,3140,100,20),"Content Offset");
                GUI.Label(new Rect(10,3170,40,20),"X:");
                Cx2 = GUI.TextField(new Rect(50,3170,80,20),Cx2);
                GUI.Label(new Rect(10,3200,40,20),"Y:");
                Cy2 = GUI.TextField(new Rect(50,3200,80,20),Cy2);
                
                // Fixed size text for gstyle2.
                GUI.Label(new Rect(5,3230,100,20),"Fixed Width");
                fixedWidth2 = GUI.TextField(new Rect(5,3250,100,20),fixedWidth2);
                GUI.Label(new Rect(5,3280,100,20),"Fixed Height");
                fixedHeight2 = GUI.TextField(new Rect(5,3300,100,20),fixedHeight2);
                
                // Stretch flags applied directly to gstyle2.
                gstyle2.stretchWidth = GUI.Toggle(new Rect(5,3330,100,20),gstyle2.stretchWidth,"Stretch Width");
                gstyle2.stretchHeight = GUI.Toggle(new Rect(5,3360,100,20),gstyle2.stretchHeight,"Stretch Height");

                // Vertical thumb section, starting at y 3390 and editing gstyle3 through the
                // suffix-3 fields.
                GUI.Label(new Rect(5,3390,160,20),"Vertical Thumb Style");
                
                GUI.Label(new Rect(5,3420,100,20),"Normal");
                if (GUI.Button(new Rect(5,3450,60,30),"Image")) {
                    // The dialog number goes to iseqNormal3, which routes the image to
                    // gstyle3.normal.
                    iseqNormal3 = OpenPanel.Show(".png","Open image", "Choose a image for the normal state of the vertical thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                // Clears the vertical thumb's normal image and normalBack3.
                if (gstyle3.normal.background != null && GUI.Button(new Rect(70,3450,60,30),"None")) {
                    gstyle3.normal.background = null;
                    normalBack3 = "";
                }
                GUI.color = gstyle3.normal.textColor;
                GUI.DrawTexture(new Rect(5,3490,50,20), colTex);
                GUI.color = oldColor;
                // The color panel number goes to cseqNormal3.
                if (GUI.Button(new Rect(5,3490,50,20),"",Hollow)) {
                    cseqNormal3 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Hover block for gstyle3.
                GUI.Label(new Rect(5,3520,100,20),"Hover");
                if (GUI.Button(new Rect(5,3550,60,30),"Image")) {
                    iseqHover3 = OpenPanel.Show(".png","Open image", "Choose a image for the hover state of the vertical thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle3.hover.background != null && GUI.Button(new Rect(70,3550,60,30),"None")) {
                    gstyle3.hover.background = null;
                    hoverBack3 = "";
                }
                GUI.color = gstyle3.hover.textColor;
                GUI.DrawTexture(new Rect(5,3590,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,3590,50,20),"",Hollow)) {
                    cseqHover3 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Active block for gstyle3.
                GUI.Label(new Rect(5,3620,100,20),"Active");
                if (GUI.Button(new Rect(5,3650,60,30),"Image")) {
                    iseqActive3 = OpenPanel.Show(".png","Open image", "Choose a image for the active state of the vertical thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle3.active.background != null && GUI.Button(new Rect(70,3650,60,30),"None")) {
                    gstyle3.active.background = null;
                    activeBack3 = "";
                }
                GUI.color = gstyle3.active.textColor;
                GUI.DrawTexture(new Rect(5,3690,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,3690,50,20),"",Hollow)) {
                    cseqActive3 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Focused block for gstyle3.
                GUI.Label(new Rect(5,3720,100,20),"Focused");
                if (GUI.Button(new Rect(5,3750,60,30),"Image")) {
                    iseqFocus3 = OpenPanel.Show(".png","Open image", "Choose a image for the focused state of the vertical thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle3.focused.background != null && GUI.Button(new Rect(70,3750,60,30),"None")) {
                    gstyle3.focused.background = null;
                    focusBack3 = "";
                }
                GUI.color = gstyle3.focused.textColor;
                GUI.DrawTexture(new Rect(5,3790,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,3790,50,20),"",Hollow)) {
                    cseqFocus3 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Normal block for gstyle3.
                GUI.Label(new Rect(5,3820,100,20),"On Normal");
                if (GUI.Button(new Rect(5,3850,60,30),"Image")) {
                    iseqOnNormal3 = OpenPanel.Show(".png","Open image", "Choose a image for the onNormal state of the vertical thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle3.onNormal.background != null && GUI.Button(new Rect(70,3850,60,30),"None")) {
                    gstyle3.onNormal.background = null;
                    onNormalBack3 = "";
                }
                GUI.color = gstyle3.onNormal.textColor;
                GUI.DrawTexture(new Rect(5,3890,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,3890,50,20),"",Hollow)) {
                    cseqOnNormal3 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Hover block for gstyle3.
                GUI.Label(new Rect(5,3920,100,20),"On Hover");
                if (GUI.Button(new Rect(5,3950,60,30),"Image")) {
                    iseqOnHover3 = OpenPanel.Show(".png","Open image", "Choose a image for the onHover state of the vertical thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle3.onHover.background != null && GUI.Button(new Rect(70,3950,60,30),"None")) {
                    gstyle3.onHover.background = null;
                    onHoverBack3 = "";
                }
                GUI.color = gstyle3.onHover.textColor;
                GUI.DrawTexture(new Rect(5,3990,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,3990,50,20),"",Hollow)) {
                    cseqOnHover3 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Active block for gstyle3.
                GUI.Label(new Rect(5,4020,100,20),"On Active");
                if (GUI.Button(new Rect(5,4050,60,30),"Image")) {
                    iseqOnActive3 = OpenPanel.Show(".png","Open image", "Choose a image for the onActive state of the vertical thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle3.onActive.background != null && GUI.Button(new Rect(70,4050,60,30),"None")) {
                    gstyle3.onActive.background = null;
                    onActiveBack3 = "";
                }
                GUI.color = gstyle3.onActive.textColor;
                GUI.DrawTexture(new Rect(5,4090,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,4090,50,20),"",Hollow)) {
                    cseqOnActive3 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Focused block for gstyle3.
                GUI.Label(new Rect(5,4120,100,20),"On Focused");
                if (GUI.Button(new Rect(5,4150,60,30),"Image")) {
                    iseqOnFocus3 = OpenPanel.Show(".png","Open image", "Choose a image for the onFocused state of the vertical thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle3.onFocused.background != null && GUI.Button(new Rect(70,4150,60,30),"None")) {
                    gstyle3.onFocused.background = null;
                    onFocusBack3 = "";
                }
                GUI.color = gstyle3.onFocused.textColor;
                GUI.DrawTexture(new Rect(5,4190,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,4190,50,20),"",Hollow)) {
                    cseqOnFocus3 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Border text for gstyle3.
                GUI.Label(new Rect(5,4220,100,20),"Border");
                GUI.Label(new Rect(10,4250,60,20),"Left:");
                BLeft3 = GUI.TextField(new Rect(70,4250,80,20),BLeft3);
                GUI.Label(new Rect(10,4280,60,20),"Right:");
                BRight3 = GUI.TextField(new Rect(70,4280,80,20),BRight3);
                GUI.Label(new Rect(10,4310,60,20),"Top:");
                BTop3 = GUI.TextField(new Rect(70,4310,80,20),BTop3);
                GUI.Label(new Rect(10,4340,60,20),"Bottom:");
                BBottom3 = GUI.TextField(new Rect(70,4340,80,20),BBottom3);
                
                // Padding text for gstyle3.
                GUI.Label(new Rect(5,4370,100,20),"Padding");
                GUI.Label(new Rect(10,4400,60,20),"Left:");
                PLeft3 = GUI.TextField(new Rect(70,4400,80,20),PLeft3);
                GUI.Label(new Rect(10,4430,60,20),"Right:");
                PRight3 = GUI.TextField(new Rect(70,4430,80,20),PRight3);
                GUI.Label(new Rect(10,4460,60,20),"Top:");
                PTop3 = GUI.TextField(new Rect(70,4460,80,20),PTop3);
                GUI.Label(new Rect(10,4490,60,20),"Bottom:");
                PBottom3 = GUI.TextField(new Rect(70,4490,80,20),PBottom3);
                
                // Margin text for gstyle3.
                GUI.Label(new Rect(5,4520,100,20),"Margin");
                GUI.Label(new Rect(10,4550,60,20),"Left:");
                MLeft3 = GUI.TextField(new Rect(70,4550,80,20),MLeft3);
                GUI.Label(new Rect(10,4580,60,20),"Right:");
                MRight3 = GUI.TextField(new Rect(70,4580,80,20),MRight3);
                GUI.Label(new Rect(10,4610,60,20),"Top:");
                MTop3 = GUI.TextField(new Rect(70,4610,80,20),MTop3);
                GUI.Label(new Rect(10,4640,60,20),"Bottom:");
                MBottom3 = GUI.TextField(new Rect(70,4640,80,20),MBottom3);
                
                // Overflow text for gstyle3.
                GUI.Label(new Rect(5,4670,100,20),"Overflow");
                GUI.Label(new Rect(10,4700,60,20),"Left:");
                OLeft3 = GUI.TextField(new Rect(70,4700,80,20),OLeft3);
                GUI.Label(new Rect(10,4730,60,20),"Right:");
                ORight3 = GUI.TextField(new Rect(70,4730,80,20),ORight3);
                GUI.Label(new Rect(10,4760,60,20),"Top:");
                OTop3 = GUI.TextField(new Rect(70,4760,80,20),OTop3);
                GUI.Label(new Rect(10,4790,60,20),"Bottom:");
                OBottom3 = GUI.TextField(new Rect(70,4790,80,20),OBottom3);
                
                // Content offset text for gstyle3.
                GUI.Label(new Rect(5,4820,100,20),"Content Offset");
                GUI.Label(new Rect(10,4850,40,20),"X:");
                Cx3 = GUI.TextField(new Rect(50,4850,80,20),Cx3);
                GUI.Label(new Rect(10,4880,40,20),"Y:");
                Cy3= GUI.TextField(new Rect(50,4880,80,20),Cy3);
                
                // Fixed size text for gstyle3.
                GUI.Label(new Rect(5,4910,100,20),"Fixed Width");
                fixedWidth3 = GUI.TextField(new Rect(5,4930,100,20),fixedWidth3);
                GUI.Label(new Rect(5,4960,100,20),"Fixed Height");
                fixedHeight3 = GUI.TextField(new Rect(5,4980,100,20),fixedHeight3);
                
                // Stretch flags applied directly to gstyle3.
                gstyle3.stretchWidth = GUI.Toggle(new Rect(5,5010,100,20),gstyle3.stretchWidth,"Stretch Width");
                gstyle3.stretchHeight = GUI.Toggle(new Rect(5,5040,100,20),gstyle3.stretchHeight,"Stretch Height");

                // Horizontal thumb section, starting at y 5070 and editing gstyle4 through the
                // suffix-4 fields.
                GUI.Label(new Rect(5,5070,160,20),"Horizontal Thumb Style");
                
                GUI.Label(new Rect(5,5100,100,20),"Normal");
                if (GUI.Button(new Rect(5,5130,60,30),"Image")) {
                    // The dialog number goes to iseqNormal4, which routes the image to
                    // gstyle4.normal.
                    iseqNormal4 = OpenPanel.Show(".png","Open image", "Choose a image for the normal state of the horizontal thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                // Clears the horizontal thumb's normal image and normalBack4.
                if (gstyle4.normal.background != null && GUI.Button(new Rect(70,5130,60,30),"None")) {
                    gstyle4.normal.background = null;
                    normalBack4 = "";
                }
                GUI.color = gstyle4.normal.textColor;
                GUI.DrawTexture(new Rect(5,5170,50,20), colTex);
                GUI.color = oldColor;
                // The color panel number goes to cseqNormal4.
                if (GUI.Button(new Rect(5,5170,50,20),"",Hollow)) {
                    cseqNormal4 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Hover block for gstyle4.
                GUI.Label(new Rect(5,5200,100,20),"Hover");
                if (GUI.Button(new Rect(5,5230,60,30),"Image")) {
                    iseqHover4 = OpenPanel.Show(".png","Open image", "Choose a image for the hover state of the horizontal thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle4.hover.background != null && GUI.Button(new Rect(70,5230,60,30),"None")) {
                    gstyle4.hover.background = null;
                    hoverBack4 = "";
                }
                GUI.color = gstyle4.hover.textColor;
                GUI.DrawTexture(new Rect(5,5270,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,5270,50,20),"",Hollow)) {
                    cseqHover4 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Active block for gstyle4.
                GUI.Label(new Rect(5,5300,100,20),"Active");
                if (GUI.Button(new Rect(5,5330,60,30),"Image")) {
                    iseqActive4 = OpenPanel.Show(".png","Open image", "Choose a image for the active state of the horizontal thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle4.active.background != null && GUI.Button(new Rect(70,5330,60,30),"None")) {
                    gstyle4.active.background = null;
                    activeBack4 = "";
                }
                GUI.color = gstyle4.active.textColor;
                GUI.DrawTexture(new Rect(5,5370,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,5370,50,20),"",Hollow)) {
                    cseqActive4 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Focused block for gstyle4.
                GUI.Label(new Rect(5,5400,100,20),"Focused");
                if (GUI.Button(new Rect(5,5430,60,30),"Image")) {
                    iseqFocus4 = OpenPanel.Show(".png","Open image", "Choose a image for the focused state of the horizontal thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle4.focused.background != null && GUI.Button(new Rect(70,5430,60,30),"None")) {
                    gstyle4.focused.background = null;
                    focusBack4 = "";
                }
                GUI.color = gstyle4.focused.textColor;
                GUI.DrawTexture(new Rect(5,5470,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,5470,50,20),"",Hollow)) {
                    cseqFocus4 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Normal block for gstyle4.
                GUI.Label(new Rect(5,5500,100,20),"On Normal");
                if (GUI.Button(new Rect(5,5530,60,30),"Image")) {
                    iseqOnNormal4 = OpenPanel.Show(".png","Open image", "Choose a image for the onNormal state of the horizontal thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle4.onNormal.background != null && GUI.Button(new Rect(70,5530,60,30),"None")) {
                    gstyle4.onNormal.background = null;
                    onNormalBack4 = "";
                }
                GUI.color = gstyle4.onNormal.textColor;
                GUI.DrawTexture(new Rect(5,5570,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,5570,50,20),"",Hollow)) {
                    cseqOnNormal4 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Hover block for gstyle4.
                GUI.Label(new Rect(5,5600,100,20),"On Hover");
                if (GUI.Button(new Rect(5,5630,60,30),"Image")) {
                    iseqOnHover4 = OpenPanel.Show(".png","Open image", "Choose a image for the onHover state of the horizontal thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle4.onHover.background != null && GUI.Button(new Rect(70,5630,60,30),"None")) {
                    gstyle4.onHover.background = null;
                    onHoverBack4 = "";
                }
                GUI.color = gstyle4.onHover.textColor;
                GUI.DrawTexture(new Rect(5,5670,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,5670,50,20),"",Hollow)) {
                    cseqOnHover4 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Active block for gstyle4.
                GUI.Label(new Rect(5,5700,100,20),"On Active");
                if (GUI.Button(new Rect(5,5730,60,30),"Image")) {
                    iseqOnActive4 = OpenPanel.Show(".png","Open image", "Choose a image for the onActive state of the horizontal thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle4.onActive.background != null && GUI.Button(new Rect(70,5730,60,30),"None")) {
                    gstyle4.onActive.background = null;
                    onActiveBack4 = "";
                }
                GUI.color = gstyle4.onActive.textColor;
                GUI.DrawTexture(new Rect(5,5770,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,5770,50,20),"",Hollow)) {
                    cseqOnActive4 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // On Focused block for gstyle4.
                GUI.Label(new Rect(5,5800,100,20),"On Focused");
                if (GUI.Button(new Rect(5,5830,60,30),"Image")) {
                    iseqOnFocus4 = OpenPanel.Show(".png","Open image", "Choose a image for the onFocused state of the horizontal thumb.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle4.onFocused.background != null && GUI.Button(new Rect(70,5830,60,30),"None")) {
                    gstyle4.onFocused.background = null;
                    onFocusBack4 = "";
                }
                GUI.color = gstyle4.onFocused.textColor;
                GUI.DrawTexture(new Rect(5,5870,50,20), colTex);
                GUI.color = oldColor;
                if (GUI.Button(new Rect(5,5870,50,20),"",Hollow)) {
                    cseqOnFocus4 = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                
                // Border text for gstyle4.
                GUI.Label(new Rect(5,5900,100,20),"Border");
                GUI.Label(new Rect(10,5930,60,20),"Left:");
                BLeft4 = GUI.TextField(new Rect(70,5930,80,20),BLeft4);
                GUI.Label(new Rect(10,5960,60,20),"Right:");
                BRight4 = GUI.TextField(new Rect(70,5960,80,20),BRight4);
                GUI.Label(new Rect(10,5990,60,20),"Top:");
                BTop4 = GUI.TextField(new Rect(70,5990,80,20),BTop4);
                GUI.Label(new Rect(10,6020,60,20),"Bottom:");
                BBottom4 = GUI.TextField(new Rect(70,6020,80,20),BBottom4);
                
                // Padding text for gstyle4.
                GUI.Label(new Rect(5,6050,100,20),"Padding");
                GUI.Label(new Rect(10,6080,60,20),"Left:");
                PLeft4 = GUI.TextField(new Rect(70,6080,80,20),PLeft4);
                GUI.Label(new Rect(10,6110,60,20),"Right:");
                PRight4 = GUI.TextField(new Rect(70,6110,80,20),PRight4);
                GUI.Label(new Rect(10,6140,60,20),"Top:");
                PTop4 = GUI.TextField(new Rect(70,6140,80,20),PTop4);
                GUI.Label(new Rect(10,6170,60,20),"Bottom:");
                PBottom4 = GUI.TextField(new Rect(70,6170,80,20),PBottom4);
                
                // Margin text for gstyle4.
                GUI.Label(new Rect(5,6200,100,20),"Margin");
                GUI.Label(new Rect(10,6230,60,20),"Left:");
                MLeft4 = GUI.TextField(new Rect(70,6230,80,20),MLeft4);
                GUI.Label(new Rect(10,6260,60,20),"Right:");
                MRight4 = GUI.TextField(new Rect(70,6260,80,20),MRight4);
                GUI.Label(new Rect(10,6290,60,20),"Top:");
                MTop4 = GUI.TextField(new Rect(70,6290,80,20),MTop4);
                GUI.Label(new Rect(10,6320,60,20),"Bottom:");
                MBottom4 = GUI.TextField(new Rect(70,6320,80,20),MBottom4);
                
                // Overflow text for gstyle4.
                GUI.Label(new Rect(5,6340,100,20),"Overflow");
                GUI.Label(new Rect(10,6370,60,20),"Left:");
                OLeft4 = GUI.TextField(new Rect(70,6370,80,20),OLeft4);
                GUI.Label(new Rect(10,6400,60,20),"Right:");
                ORight4 = GUI.TextField(new Rect(70,6400,80,20),ORight4);
                GUI.Label(new Rect(10,6430,60,20),"Top:");
                OTop4 = GUI.TextField(new Rect(70,6430,80,20),OTop4);
                GUI.Label(new Rect(10,6460,60,20),"Bottom:");
                OBottom4 = GUI.TextField(new Rect(70,6460,80,20),OBottom4);
                
                // Content offset text for gstyle4.
                GUI.Label(new Rect(5,6490,100,20),"Content Offset");
                GUI.Label(new Rect(10,6520,40,20),"X:");
                Cx4 = GUI.TextField(new Rect(50,6520,80,20),Cx4);
                GUI.Label(new Rect(10,6550,40,20),"Y:");
                Cy4= GUI.TextField(new Rect(50,6550,80,20),Cy4);
                
                // Fixed size text for gstyle4.
                GUI.Label(new Rect(5,6580,100,20),"Fixed Width");
                fixedWidth4 = GUI.TextField(new Rect(5,6600,100,20),fixedWidth4);
                GUI.Label(new Rect(5,6630,100,20),"Fixed Height");
                fixedHeight4 = GUI.TextField(new Rect(5,6650,100,20),fixedHeight4);

                // Stretch flags applied directly to gstyle4.
                gstyle4.stretchWidth = GUI.Toggle(new Rect(5,6680,100,20),gstyle4.stretchWidth,"Stretch Width");
                gstyle4.stretchHeight = GUI.Toggle(new Rect(5,6710,100,20),gstyle4.stretchHeight,"Stretch Height");

                // Background section, starting at y 6740. It has one image for gstyle5.normal and
                // no color swatch, followed by the four RectOffset groups.
                GUI.Label(new Rect(5,6740,100,20),"Background image");
                if (GUI.Button(new Rect(5,6770,60,30),"Image")) {
                    // The number is kept in backImageSeq, which OpenPanelDidEnd and ImageLoaded
                    // check after all the bar and thumb states.
                    backImageSeq = OpenPanel.Show(".png","Open image", "Choose a image for the background.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                // Clears the background image and backImage, so Save and Export write an empty
                // image line for it.
                if (gstyle5.normal.background != null && GUI.Button(new Rect(70,6770,60,30),"None")) {
                    gstyle5.normal.background = null;
                    backImage = "";
                }

                // Border text for gstyle5.
                GUI.Label(new Rect(5,6810,100,20),"Border");
                GUI.Label(new Rect(10,6840,60,20),"Left:");
                BLeft5 = GUI.TextField(new Rect(70,6840,80,20),BLeft5);
                GUI.Label(new Rect(10,6870,60,20),"Right:");
                BRight5 = GUI.TextField(new Rect(70,6870,80,20),BRight5);
                GUI.Label(new Rect(10,6900,60,20),"Top:");
                BTop5 = GUI.TextField(new Rect(70,6900,80,20),BTop5);
                GUI.Label(new Rect(10,6930,60,20),"Bottom:");
                BBottom5 = GUI.TextField(new Rect(70,6930,80,20),BBottom5);
                
                // Padding text for gstyle5.
                GUI.Label(new Rect(5,6960,100,20),"Padding");
                GUI.Label(new Rect(10,6990,60,20),"Left:");
                PLeft5 = GUI.TextField(new Rect(70,6990,80,20),PLeft5);
                GUI.Label(new Rect(10,7020,60,20),"Right:");
                PRight5 = GUI.TextField(new Rect(70,7020,80,20),PRight5);
                GUI.Label(new Rect(10,7050,60,20),"Top:");
                PTop5 = GUI.TextField(new Rect(70,7050,80,20),PTop5);
                GUI.Label(new Rect(10,7080,60,20),"Bottom:");
                PBottom5 = GUI.TextField(new Rect(70,7080,80,20),PBottom5);
                
                // Margin text for gstyle5.
                GUI.Label(new Rect(5,7110,100,20),"Margin");
                GUI.Label(new Rect(10,7140,60,20),"Left:");
                MLeft5 = GUI.TextField(new Rect(70,7140,80,20),MLeft5);
                GUI.Label(new Rect(10,7170,60,20),"Right:");
                MRight5 = GUI.TextField(new Rect(70,7170,80,20),MRight5);
                GUI.Label(new Rect(10,7200,60,20),"Top:");
                MTop5 = GUI.TextField(new Rect(70,7200,80,20),MTop5);
                GUI.Label(new Rect(10,7230,60,20),"Bottom:");
                MBottom5 = GUI.TextField(new Rect(70,7230,80,20),MBottom5);
                
                // Overflow text for gstyle5. Its last field ends at y 7400, inside the 7410-high
                // content.
                GUI.Label(new Rect(5,7260,100,20),"Overflow");
                GUI.Label(new Rect(10,7290,60,20),"Left:");
                OLeft5 = GUI.TextField(new Rect(70,7290,80,20),OLeft5);
                GUI.Label(new Rect(10,7320,60,20),"Right:");
                ORight5 = GUI.TextField(new Rect(70,7320,80,20),ORight5);
                GUI.Label(new Rect(10,7350,60,20),"Top:");
                OTop5 = GUI.TextField(new Rect(70,7350,80,20),OTop5);
                GUI.Label(new Rect(10,7380,60,20),"Bottom:");
                OBottom5 = GUI.TextField(new Rect(70,7380,80,20),OBottom5);

            }
            // Closes the style sheet's scroll view, whether or not Standard is on.
            GUI.EndScrollView();
        }
        // GUI.changed is set by any changed control, including the sheet grid and the Standard
        // toggle. When it is set, size and, while Standard is off, every style field are parsed
        // again, not just the edited one.
        if (GUI.changed) {
            // Changed is sent before parsing, even when the new text does not parse.
            MessageReceiver.SendMessage("Changed");
            // A field that does not hold a whole number keeps its current value.
            size.x = ParseOr(sizex, size.x);
            size.y = ParseOr(sizey, size.y);
            size.width = ParseOr(sizewidth, size.width);
            size.height = ParseOr(sizeheight, size.height);
            // Element receives the parsed rect on every inspector change, even when only a style
            // field was edited.
            Element.SetRect(size);
            
            // Sent on every inspector change, not only when the scrollbar toggle moved.
            Element.ShowScroller(allwaysScroller);
            
            // With Standard on, only the element's custom style is removed. gstyle to gstyle5 and
            // their text fields are kept, and turning Standard off sets GUI.changed, so the else
            // branch reapplies them in the same call.
            if (StandardStyle == true) {
                Element.RemoveGUIStyle();
            } else {
                // Every style field is parsed here, each of the 90 or so text fields across the
                // five styles.
                gstyle.border.left = ParseOr(BLeft, gstyle.border.left);
                gstyle.border.right = ParseOr(BRight, gstyle.border.right);
                gstyle.border.top = ParseOr(BTop, gstyle.border.top);
                gstyle.border.bottom = ParseOr(BBottom, gstyle.border.bottom);
                // Padding, margin and overflow follow the border pattern: one RectOffset side per
                // field, in left, right, top, bottom order.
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
                // contentOffset returns a Vector2 copy, so it is read into vec, changed, and
                // assigned back. Writing gstyle.contentOffset.x directly would not compile.
                Vector2 vec = gstyle.contentOffset;
                vec.x = ParseOr(Cx, vec.x);
                vec.y = ParseOr(Cy, vec.y);
                gstyle.contentOffset = vec;
                // Fixed width and height go straight from text to the style. 0 leaves that
                // dimension free.
                gstyle.fixedWidth = ParseOr(fixedWidth, gstyle.fixedWidth);
                gstyle.fixedHeight = ParseOr(fixedHeight, gstyle.fixedHeight);

                // The horizontal scrollbar style is filled from the suffix-2 fields in the same
                // order.
                gstyle2.border.left = ParseOr(BLeft2, gstyle2.border.left);
                gstyle2.border.right = ParseOr(BRight2, gstyle2.border.right);
                gstyle2.border.top = ParseOr(BTop2, gstyle2.border.top);
                gstyle2.border.bottom = ParseOr(BBottom2, gstyle2.border.bottom);
                gstyle2.padding.left = ParseOr(PLeft2, gstyle2.padding.left);
                gstyle2.padding.right = ParseOr(PRight2, gstyle2.padding.right);
                gstyle2.padding.top = ParseOr(PTop2, gstyle2.padding.top);
                gstyle2.padding.bottom = ParseOr(PBottom2, gstyle2.padding.bottom);
                gstyle2.margin.left = ParseOr(MLeft2, gstyle2.margin.left);
                gstyle2.margin.right = ParseOr(MRight2, gstyle2.margin.right);
                gstyle2.margin.top = ParseOr(MTop2, gstyle2.margin.top);
                gstyle2.margin.bottom = ParseOr(MBottom2, gstyle2.margin.bottom);
                gstyle2.overflow.left = ParseOr(OLeft2, gstyle2.overflow.left);
                gstyle2.overflow.right = ParseOr(ORight2, gstyle2.overflow.right);
                gstyle2.overflow.top = ParseOr(OTop2, gstyle2.overflow.top);
                gstyle2.overflow.bottom = ParseOr(OBottom2, gstyle2.overflow.bottom);
                // vec2 is reused for the offsets of the three remaining styles. Each time it is
                // reloaded from the style before being changed.
                Vector2 vec2 = gstyle2.contentOffset;
                vec2.x = ParseOr(Cx2, vec2.x);
                vec2.y = ParseOr(Cy2, vec2.y);
                gstyle2.contentOffset = vec2;
                gstyle2.fixedWidth = ParseOr(fixedWidth2, gstyle2.fixedWidth);
                gstyle2.fixedHeight = ParseOr(fixedHeight2, gstyle2.fixedHeight);

                // The vertical thumb style is filled from the suffix-3 fields.
                gstyle3.border.left = ParseOr(BLeft3, gstyle3.border.left);
                gstyle3.border.right = ParseOr(BRight3, gstyle3.border.right);
                gstyle3.border.top = ParseOr(BTop3, gstyle3.border.top);
                gstyle3.border.bottom = ParseOr(BBottom3, gstyle3.border.bottom);
                gstyle3.padding.left = ParseOr(PLeft3, gstyle3.padding.left);
                gstyle3.padding.right = ParseOr(PRight3, gstyle3.padding.right);
                gstyle3.padding.top = ParseOr(PTop3, gstyle3.padding.top);
                gstyle3.padding.bottom = ParseOr(PBottom3, gstyle3.padding.bottom);
                gstyle3.margin.left = ParseOr(MLeft3, gstyle3.margin.left);
                gstyle3.margin.right = ParseOr(MRight3, gstyle3.margin.right);
                gstyle3.margin.top = ParseOr(MTop3, gstyle3.margin.top);
                gstyle3.margin.bottom = ParseOr(MBottom3, gstyle3.margin.bottom);
                gstyle3.overflow.left = ParseOr(OLeft3, gstyle3.overflow.left);
                gstyle3.overflow.right = ParseOr(ORight3, gstyle3.overflow.right);
                gstyle3.overflow.top = ParseOr(OTop3, gstyle3.overflow.top);
                gstyle3.overflow.bottom = ParseOr(OBottom3, gstyle3.overflow.bottom);
                vec2 = gstyle3.contentOffset;
                vec2.x = ParseOr(Cx3, vec2.x);
                vec2.y = ParseOr(Cy3, vec2.y);
                gstyle3.contentOffset = vec2;
                gstyle3.fixedWidth = ParseOr(fixedWidth3, gstyle3.fixedWidth);
                gstyle3.fixedHeight = ParseOr(fixedHeight3, gstyle3.fixedHeight);

                // The horizontal thumb style is filled from the suffix-4 fields.
                gstyle4.border.left = ParseOr(BLeft4, gstyle4.border.left);
                gstyle4.border.right = ParseOr(BRight4, gstyle4.border.right);
                gstyle4.border.top = ParseOr(BTop4, gstyle4.border.top);
                gstyle4.border.bottom = ParseOr(BBottom4, gstyle4.border.bottom);
                gstyle4.padding.left = ParseOr(PLeft4, gstyle4.padding.left);
                gstyle4.padding.right = ParseOr(PRight4, gstyle4.padding.right);
                gstyle4.padding.top = ParseOr(PTop4, gstyle4.padding.top);
                gstyle4.padding.bottom = ParseOr(PBottom4, gstyle4.padding.bottom);
                gstyle4.margin.left = ParseOr(MLeft4, gstyle4.margin.left);
                gstyle4.margin.right = ParseOr(MRight4, gstyle4.margin.right);
                gstyle4.margin.top = ParseOr(MTop4, gstyle4.margin.top);
                gstyle4.margin.bottom = ParseOr(MBottom4, gstyle4.margin.bottom);
                gstyle4.overflow.left = ParseOr(OLeft4, gstyle4.overflow.left);
                gstyle4.overflow.right = ParseOr(ORight4, gstyle4.overflow.right);
                gstyle4.overflow.top = ParseOr(OTop4, gstyle4.overflow.top);
                gstyle4.overflow.bottom = ParseOr(OBottom4, gstyle4.overflow.bottom);
                vec2 = gstyle4.contentOffset;
                vec2.x = ParseOr(Cx4, vec2.x);
                vec2.y = ParseOr(Cy4, vec2.y);
                gstyle4.contentOffset = vec2;
                gstyle4.fixedWidth = ParseOr(fixedWidth4, gstyle4.fixedWidth);
                gstyle4.fixedHeight = ParseOr(fixedHeight4, gstyle4.fixedHeight);

                // Only the four RectOffsets are parsed for the background style.
                gstyle5.border.left = ParseOr(BLeft5, gstyle5.border.left);
                gstyle5.border.right = ParseOr(BRight5, gstyle5.border.right);
                gstyle5.border.top = ParseOr(BTop5, gstyle5.border.top);
                gstyle5.border.bottom = ParseOr(BBottom5, gstyle5.border.bottom);
                gstyle5.padding.left = ParseOr(PLeft5, gstyle5.padding.left);
                gstyle5.padding.right = ParseOr(PRight5, gstyle5.padding.right);
                gstyle5.padding.top = ParseOr(PTop5, gstyle5.padding.top);
                gstyle5.padding.bottom = ParseOr(PBottom5, gstyle5.padding.bottom);
                gstyle5.margin.left = ParseOr(MLeft5, gstyle5.margin.left);
                gstyle5.margin.right = ParseOr(MRight5, gstyle5.margin.right);
                gstyle5.margin.top = ParseOr(MTop5, gstyle5.margin.top);
                gstyle5.margin.bottom = ParseOr(MBottom5, gstyle5.margin.bottom);
                gstyle5.overflow.left = ParseOr(OLeft5, gstyle5.overflow.left);
                gstyle5.overflow.right = ParseOr(ORight5, gstyle5.overflow.right);
                gstyle5.overflow.top = ParseOr(OTop5, gstyle5.overflow.top);
                gstyle5.overflow.bottom = ParseOr(OBottom5, gstyle5.overflow.bottom);
                // The background comes first, then the two bars, then the two thumbs. Import, Load
                // and ImageLoaded pass the styles in the same order.
                Element.SetGUIStyle(gstyle5,gstyle,gstyle2, gstyle3, gstyle4);
            }
        }

    }
    
    /// <summary>
    /// Called each frame. GetKeyDown is true only in the frame a key goes down, so holding an arrow
    /// key moves the object once, not continuously.
    /// </summary>
    public override void Update() {
        // We move this object by using the arrow key  
        // If we keep the shift key pressed then we move faster
            if (Input.GetKeyDown("up") && !ShiftHeld()) {
                // Changed is sent before the move. SetRect then updates the element, and both the
                // x and y text are rebuilt even though only y changes here.
                MessageReceiver.SendMessage("Changed");
                // Up lowers y because GUI y grows downward.
                size.y -= 1.0f;
                Element.SetRect(size);
                sizex = "" + (int)size.x;
                sizey = "" + (int)size.y;
            }
            // We move this object by using the arrow key 
            if (Input.GetKeyDown("down") && !ShiftHeld()) {
                MessageReceiver.SendMessage("Changed");
                // Down raises y by one pixel.
                size.y += 1.0f;
                Element.SetRect(size);
                sizex = "" + (int)size.x;
                sizey = "" + (int)size.y;
            }
            // We move this object by using the arrow key 
            if (Input.GetKeyDown("left") && !ShiftHeld()) {
                MessageReceiver.SendMessage("Changed");
                // Left and right change only x, but the text for x and y is regenerated either
                // way, with fractions truncated.
                size.x -= 1.0f;
                Element.SetRect(size);
                sizex = "" + (int)size.x;
                sizey = "" + (int)size.y;
            }
            // We move this object by using the arrow key 
            if (Input.GetKeyDown("right") && !ShiftHeld()) {
                MessageReceiver.SendMessage("Changed");
                // Right raises x by one pixel.
                size.x += 1.0f;
                Element.SetRect(size);
                sizex = "" + (int)size.x;
                sizey = "" + (int)size.y;
            }
            // The plain arrow blocks above skip while shift is held, so one press moves 5 pixels.
            if (ShiftHeld()) {
                // Example: with y at 40, Shift+Up sets y to 35 and sizey to "35".
                if (Input.GetKeyDown("up")) {
                    MessageReceiver.SendMessage("Changed");
                    size.y -= 5.0f;
                    Element.SetRect(size);
                    sizex = "" + (int)size.x;
                    sizey = "" + (int)size.y;
                }
                // We move this object by using the arrow key 
                if (Input.GetKeyDown("down")) {
                    MessageReceiver.SendMessage("Changed");
                    // Shift+Down moves 5 pixels down.
                    size.y += 5.0f;
                    Element.SetRect(size);
                    sizex = "" + (int)size.x;
                    sizey = "" + (int)size.y;
                }
                // We move this object by using the arrow key 
                if (Input.GetKeyDown("left")) {
                    MessageReceiver.SendMessage("Changed");
                    // Shift+Left moves 5 pixels left.
                    size.x -= 5.0f;
                    Element.SetRect(size);
                    sizex = "" + (int)size.x;
                    sizey = "" + (int)size.y;
                }
                // We move this object by using the arrow key 
                if (Input.GetKeyDown("right")) {
                    MessageReceiver.SendMessage("Changed");
                    // Shift+Right moves 5 pixels right.
                    size.x += 5.0f;
                    Element.SetRect(size);
                    sizex = "" + (int)size.x;
                    sizey = "" + (int)size.y;
                }
            }
    }

    /// <summary>
    /// Writes the same header, rect, flags and styles as Save. It then copies each existing image
    /// file into CopyPath and writes imagePath plus the bare file name instead of the full source
    /// path. Unlike Save, it writes no inspector text after StandardStyle, so Import rebuilds that
    /// text from the styles.
    /// </summary>
    public override void Export(StreamWriter writer, String CopyPath, String imagePath) {
        // Header line. Import begins by reading the name, so the reader must already have consumed
        // this line.
        writer.WriteLine("ScrollView");

        writer.WriteLine(name);
        // SaveRect, SaveBool and SaveGUIStyle are inherited. Import reads the values back with
        // LoadRect, LoadBool and LoadGUIStyle in the same order.
        SaveRect(writer);
        writer.WriteLine(comment);
        SaveBool(visible, writer);

        SaveBool(allwaysScroller, writer);

        // The five styles are written in a fixed order: vertical bar, horizontal bar, vertical
        // thumb, horizontal thumb, background.
        SaveGUIStyle(gstyle, writer);
        SaveGUIStyle(gstyle2, writer);
        SaveGUIStyle(gstyle3, writer);
        SaveGUIStyle(gstyle4, writer);
        SaveGUIStyle(gstyle5, writer);

        // Copies overwrite any file of the same name already in CopyPath (the true argument).
        // Files that do not exist are skipped, but their lines are still written below, which
        // keeps the line count fixed.
        if (File.Exists(normalBack)) File.Copy(normalBack, CopyPath + Path.GetFileName(normalBack), true);
        if (File.Exists(hoverBack)) File.Copy(hoverBack, CopyPath + Path.GetFileName(hoverBack), true);
        if (File.Exists(activeBack)) File.Copy(activeBack, CopyPath + Path.GetFileName(activeBack), true);
        if (File.Exists(focusBack)) File.Copy(focusBack, CopyPath + Path.GetFileName(focusBack), true);
        if (File.Exists(onNormalBack)) File.Copy(onNormalBack, CopyPath + Path.GetFileName(onNormalBack), true);
        if (File.Exists(onHoverBack)) File.Copy(onHoverBack, CopyPath + Path.GetFileName(onHoverBack), true);
        if (File.Exists(onActiveBack)) File.Copy(onActiveBack, CopyPath + Path.GetFileName(onActiveBack), true);
        if (File.Exists(onFocusBack)) File.Copy(onFocusBack, CopyPath + Path.GetFileName(onFocusBack), true);
        // Eight lines per style are written whether or not an image is set, in the order normal,
        // hover, active, focused, then the four on-states. Import reads them in that order.
        writer.WriteLine(imagePath + Path.GetFileName(normalBack));
        writer.WriteLine(imagePath + Path.GetFileName(hoverBack));
        writer.WriteLine(imagePath + Path.GetFileName(activeBack));
        writer.WriteLine(imagePath + Path.GetFileName(focusBack));
        writer.WriteLine(imagePath + Path.GetFileName(onNormalBack));
        writer.WriteLine(imagePath + Path.GetFileName(onHoverBack));
        writer.WriteLine(imagePath + Path.GetFileName(onActiveBack));
        writer.WriteLine(imagePath + Path.GetFileName(onFocusBack));

        // The horizontal scrollbar images are copied and written the same way.
        if (File.Exists(normalBack2)) File.Copy(normalBack2, CopyPath + Path.GetFileName(normalBack2), true);
        if (File.Exists(hoverBack2)) File.Copy(hoverBack2, CopyPath + Path.GetFileName(hoverBack2), true);
        if (File.Exists(activeBack2)) File.Copy(activeBack2, CopyPath + Path.GetFileName(activeBack2), true);
        if (File.Exists(focusBack2)) File.Copy(focusBack2, CopyPath + Path.GetFileName(focusBack2), true);
        if (File.Exists(onNormalBack2)) File.Copy(onNormalBack2, CopyPath + Path.GetFileName(onNormalBack2), true);
        if (File.Exists(onHoverBack2)) File.Copy(onHoverBack2, CopyPath + Path.GetFileName(onHoverBack2), true);
        if (File.Exists(onActiveBack2)) File.Copy(onActiveBack2, CopyPath + Path.GetFileName(onActiveBack2), true);
        if (File.Exists(onFocusBack2)) File.Copy(onFocusBack2, CopyPath + Path.GetFileName(onFocusBack2), true);
        writer.WriteLine(imagePath + Path.GetFileName(normalBack2));
        writer.WriteLine(imagePath + Path.GetFileName(hoverBack2));
        writer.WriteLine(imagePath + Path.GetFileName(activeBack2));
        writer.WriteLine(imagePath + Path.GetFileName(focusBack2));
        writer.WriteLine(imagePath + Path.GetFileName(onNormalBack2));
        writer.WriteLine(imagePath + Path.GetFileName(onHoverBack2));
        writer.WriteLine(imagePath + Path.GetFileName(onActiveBack2));
        writer.WriteLine(imagePath + Path.GetFileName(onFocusBack2));

        // The vertical thumb images are copied and written the same way.
        if (File.Exists(normalBack3)) File.Copy(normalBack3, CopyPath + Path.GetFileName(normalBack3), true);
        if (File.Exists(hoverBack3)) File.Copy(hoverBack3, CopyPath + Path.GetFileName(hoverBack3), true);
        if (File.Exists(activeBack3)) File.Copy(activeBack3, CopyPath + Path.GetFileName(activeBack3), true);
        if (File.Exists(focusBack3)) File.Copy(focusBack3, CopyPath + Path.GetFileName(focusBack3), true);
        if (File.Exists(onNormalBack3)) File.Copy(onNormalBack3, CopyPath + Path.GetFileName(onNormalBack3), true);
        if (File.Exists(onHoverBack3)) File.Copy(onHoverBack3, CopyPath + Path.GetFileName(onHoverBack3), true);
        if (File.Exists(onActiveBack3)) File.Copy(onActiveBack3, CopyPath + Path.GetFileName(onActiveBack3), true);
        if (File.Exists(onFocusBack3)) File.Copy(onFocusBack3, CopyPath + Path.GetFileName(onFocusBack3), true);
        writer.WriteLine(imagePath + Path.GetFileName(normalBack3));
        writer.WriteLine(imagePath + Path.GetFileName(hoverBack3));
        writer.WriteLine(imagePath + Path.GetFileName(activeBack3));
        writer.WriteLine(imagePath + Path.GetFileName(focusBack3));
        writer.WriteLine(imagePath + Path.GetFileName(onNormalBack3));
        writer.WriteLine(imagePath + Path.GetFileName(onHoverBack3));
        writer.WriteLine(imagePath + Path.GetFileName(onActiveBack3));
        writer.WriteLine(imagePath + Path.GetFileName(onFocusBack3));
        
        // The horizontal thumb images are copied and written the same way.
        if (File.Exists(normalBack4)) File.Copy(normalBack4, CopyPath + Path.GetFileName(normalBack4), true);
        if (File.Exists(hoverBack4)) File.Copy(hoverBack4, CopyPath + Path.GetFileName(hoverBack4), true);
        if (File.Exists(activeBack4)) File.Copy(activeBack4, CopyPath + Path.GetFileName(activeBack4), true);
        if (File.Exists(focusBack4)) File.Copy(focusBack4, CopyPath + Path.GetFileName(focusBack4), true);
        if (File.Exists(onNormalBack4)) File.Copy(onNormalBack4, CopyPath + Path.GetFileName(onNormalBack4), true);
        if (File.Exists(onHoverBack4)) File.Copy(onHoverBack4, CopyPath + Path.GetFileName(onHoverBack4), true);
        if (File.Exists(onActiveBack4)) File.Copy(onActiveBack4, CopyPath + Path.GetFileName(onActiveBack4), true);
        if (File.Exists(onFocusBack4)) File.Copy(onFocusBack4, CopyPath + Path.GetFileName(onFocusBack4), true);
        writer.WriteLine(imagePath + Path.GetFileName(normalBack4));
        writer.WriteLine(imagePath + Path.GetFileName(hoverBack4));
        writer.WriteLine(imagePath + Path.GetFileName(activeBack4));
        writer.WriteLine(imagePath + Path.GetFileName(focusBack4));
        writer.WriteLine(imagePath + Path.GetFileName(onNormalBack4));
        writer.WriteLine(imagePath + Path.GetFileName(onHoverBack4));
        writer.WriteLine(imagePath + Path.GetFileName(onActiveBack4));
        writer.WriteLine(imagePath + Path.GetFileName(onFocusBack4));
        
        // The background image makes 33 image lines in total (eight for each of the four styles,
        // plus this one).
        if (File.Exists(backImage)) File.Copy(backImage, CopyPath + Path.GetFileName(backImage), true);
        writer.WriteLine(imagePath + Path.GetFileName(backImage));
        
        // Last line of an export. Import reads StandardStyle right after the 33 image lines.
        SaveBool(StandardStyle,writer);
    }

    /// <summary>
    /// Reads a stream written by Export. Image lines pass through ImportPath with ImageFolder, and
    /// load requests are sent for non-empty paths. All inspector text fields are then rebuilt from
    /// the loaded styles, because Export stores none of them.
    /// </summary>
    public override void Import(StreamReader reader, String ImageFolder) {
        name = reader.ReadLine();
        // LoadRect fills size, and SetRect right after keeps Element in step before anything else
        // is read.
        LoadRect(reader);
        Element.SetRect(size);
        comment = reader.ReadLine();
        visible = LoadBool(reader);

        allwaysScroller = LoadBool(reader);
        // The scroller flag is applied at once, before the styles are read.
        Element.ShowScroller(allwaysScroller);
        
        // Each LoadGUIStyle result replaces the style object held in the field. All later edits
        // and SetGUIStyle calls use these new objects.
        gstyle = LoadGUIStyle(reader);
        gstyle2 = LoadGUIStyle(reader);
        gstyle3 = LoadGUIStyle(reader);
        gstyle4 = LoadGUIStyle(reader);
        gstyle5 = LoadGUIStyle(reader);

        //vertical scrollbar
        normalBack = ImportPath(ImageFolder, reader.ReadLine());
        // Each image line is passed through ImportPath in the same state order that Export wrote.
        hoverBack = ImportPath(ImageFolder, reader.ReadLine());
        activeBack = ImportPath(ImageFolder, reader.ReadLine());
        focusBack = ImportPath(ImageFolder, reader.ReadLine());
        onNormalBack = ImportPath(ImageFolder, reader.ReadLine());
        onHoverBack = ImportPath(ImageFolder, reader.ReadLine());
        onActiveBack = ImportPath(ImageFolder, reader.ReadLine());
        onFocusBack = ImportPath(ImageFolder, reader.ReadLine());
        //horizontal scrollbar
        normalBack2 = ImportPath(ImageFolder, reader.ReadLine());
        hoverBack2 = ImportPath(ImageFolder, reader.ReadLine());
        activeBack2 = ImportPath(ImageFolder, reader.ReadLine());
        focusBack2 = ImportPath(ImageFolder, reader.ReadLine());
        onNormalBack2 = ImportPath(ImageFolder, reader.ReadLine());
        onHoverBack2 = ImportPath(ImageFolder, reader.ReadLine());
        onActiveBack2 = ImportPath(ImageFolder, reader.ReadLine());
        onFocusBack2 = ImportPath(ImageFolder, reader.ReadLine());
        //vertical thumb
        normalBack3 = ImportPath(ImageFolder, reader.ReadLine());
        hoverBack3 = ImportPath(ImageFolder, reader.ReadLine());
        activeBack3 = ImportPath(ImageFolder, reader.ReadLine());
        focusBack3 = ImportPath(ImageFolder, reader.ReadLine());
        onNormalBack3 = ImportPath(ImageFolder, reader.ReadLine());
        onHoverBack3 = ImportPath(ImageFolder, reader.ReadLine());
        onActiveBack3 = ImportPath(ImageFolder, reader.ReadLine());
        onFocusBack3 = ImportPath(ImageFolder, reader.ReadLine());
        //horizontal thumb
        normalBack4 = ImportPath(ImageFolder, reader.ReadLine());
        hoverBack4 = ImportPath(ImageFolder, reader.ReadLine());
        activeBack4 = ImportPath(ImageFolder, reader.ReadLine());
        focusBack4 = ImportPath(ImageFolder, reader.ReadLine());
        onNormalBack4 = ImportPath(ImageFolder, reader.ReadLine());
        onHoverBack4 = ImportPath(ImageFolder, reader.ReadLine());
        onActiveBack4 = ImportPath(ImageFolder, reader.ReadLine());
        onFocusBack4 = ImportPath(ImageFolder, reader.ReadLine());
        //scroll view
        backImage = ImportPath(ImageFolder, reader.ReadLine());

        //image loads
        var shower = GameObject.FindWithTag("GUIDialogShower");
        // An object tagged GUIDialogShower with a GUIDialogShower component must exist.
        // FindWithTag returns null when none does, and the GetComponent call would then throw.
        GUIDialogShower guids = (GUIDialogShower)shower.GetComponent(typeof(GUIDialogShower));
        
        //vertical slider
        if (normalBack != "") {
            // GetSeqNum reserves a number for this load. The LoadImageLoad request carries it, and
            // ImageLoaded later uses it to pick gstyle.normal.
            iseqNormal = guids.GetSeqNum();
            // Parameter bundles the number, path and this object, because SendMessage passes a
            // single argument.
            Parameter par = new Parameter();
            par.seqnum=iseqNormal;
            par.path=normalBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (hoverBack != "") {
            // The hover image gets its own number, so its texture lands in gstyle.hover.
            iseqHover = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqHover;
            par.path=hoverBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (activeBack != "") {
            // The active image is requested the same way.
            iseqActive = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqActive;
            par.path=activeBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (focusBack != "") {
            // The focused image is requested the same way.
            iseqFocus = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqFocus;
            par.path=focusBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onNormalBack != "") {
            // On-state images follow. Each request overwrites the matching iseq field with a fresh
            // number.
            iseqOnNormal = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnNormal;
            par.path=onNormalBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onHoverBack != "") {
            iseqOnHover = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnHover;
            par.path=onHoverBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onFocusBack != "") {
            // In this chain onFocused is requested before onActive. Matching is by field, so the
            // order affects only which number each state gets.
            iseqOnFocus = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnFocus;
            par.path=onFocusBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onActiveBack != "") {
            iseqOnActive = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnActive;
            par.path=onActiveBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        
        //horizontal slider
        if (normalBack2 != "") {
            // The horizontal scrollbar images are requested with the suffix-2 sequence fields.
            iseqNormal2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqNormal2;
            par.path=normalBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (hoverBack2 != "") {
            iseqHover2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqHover2;
            par.path=hoverBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (activeBack2 != "") {
            iseqActive2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqActive2;
            par.path=activeBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (focusBack2 != "") {
            iseqFocus2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqFocus2;
            par.path=focusBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onNormalBack2 != "") {
            iseqOnNormal2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnNormal2;
            par.path=onNormalBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onHoverBack2 != "") {
            iseqOnHover2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnHover2;
            par.path=onHoverBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onFocusBack2 != "") {
            iseqOnFocus2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnFocus2;
            par.path=onFocusBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onActiveBack2 != "") {
            iseqOnActive2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnActive2;
            par.path=onActiveBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        
        //vertical thumb
        if (normalBack3 != "") {
            // The vertical thumb images are requested with the suffix-3 sequence fields.
            iseqNormal3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqNormal3;
            par.path=normalBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (hoverBack3 != "") {
            iseqHover3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqHover3;
            par.path=hoverBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (activeBack3 != "") {
            iseqActive3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqActive3;
            par.path=activeBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (focusBack3 != "") {
            iseqFocus3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqFocus3;
            par.path=focusBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onNormalBack3 != "") {
            iseqOnNormal3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnNormal3;
            par.path=onNormalBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onHoverBack3 != "") {
            iseqOnHover3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnHover3;
            par.path=onHoverBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onFocusBack3 != "") {
            iseqOnFocus3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnFocus3;
            par.path=onFocusBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onActiveBack3 != "") {
            iseqOnActive3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnActive3;
            par.path=onActiveBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        
        //horizontal thumb
        if (normalBack4 != "") {
            // The horizontal thumb images are requested with the suffix-4 sequence fields.
            iseqNormal4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqNormal4;
            par.path=normalBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (hoverBack4 != "") {
            iseqHover4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqHover4;
            par.path=hoverBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (activeBack4 != "") {
            iseqActive4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqActive4;
            par.path=activeBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (focusBack4 != "") {
            iseqFocus4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqFocus4;
            par.path=focusBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onNormalBack4 != "") {
            iseqOnNormal4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnNormal4;
            par.path=onNormalBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onHoverBack4 != "") {
            iseqOnHover4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnHover4;
            par.path=onHoverBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onFocusBack4 != "") {
            iseqOnFocus4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnFocus4;
            par.path=onFocusBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onActiveBack4 != "") {
            iseqOnActive4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnActive4;
            par.path=onActiveBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }

        //scroll view        
        if (backImage != "") {
            // The background image number is kept in backImageSeq so ImageLoaded can place it in
            // gstyle5.normal.
            backImageSeq = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=backImageSeq;
            par.path=backImage;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        
        // StandardStyle is read after the image requests. Custom styles are applied now, and
        // ImageLoaded applies them again as each texture arrives.
        StandardStyle = LoadBool(reader);
        if (!StandardStyle) {
            Element.SetGUIStyle(gstyle5,gstyle,gstyle2, gstyle3, gstyle4);
        }
        
        // The rect text is rebuilt from the loaded size so the inspector shows what was read.
        sizex = "" + size.x;
        sizey = "" + size.y;
        sizewidth = "" + size.width;
        sizeheight = "" + size.height;
        //vert slider
        BLeft = "" + gstyle.border.left;
        // The RectOffset sides are ints, so these strings are whole numbers and parse back to the
        // same values.
        BRight = "" + gstyle.border.right;
        BTop = "" + gstyle.border.top;
        BBottom = "" + gstyle.border.bottom;
        PLeft = "" + gstyle.padding.left;
        PRight = "" + gstyle.padding.right;
        PTop = "" + gstyle.padding.top;
        PBottom = "" + gstyle.padding.bottom;
        MLeft = "" + gstyle.margin.left;
        MRight = "" + gstyle.margin.right;
        MTop = "" + gstyle.margin.top;
        MBottom = "" + gstyle.margin.bottom;
        OLeft = "" + gstyle.overflow.left;
        ORight = "" + gstyle.overflow.right;
        OTop = "" + gstyle.overflow.top;
        OBottom = "" + gstyle.overflow.bottom;
        // contentOffset is a float; a fractional offset would print with a decimal point, which
        // InspectorDraw does not parse back.
        Cx = "" + gstyle.contentOffset.x;
        Cy = "" + gstyle.contentOffset.y;
        // fixedWidth and fixedHeight are floats, printed the same way as the content offset.
        fixedWidth = "" + gstyle.fixedWidth;
        fixedHeight = "" + gstyle.fixedHeight;
        //horz slider
        BLeft2 = "" + gstyle2.border.left;
        // The horizontal scrollbar text is rebuilt from gstyle2.
        BRight2 = "" + gstyle2.border.right;
        BTop2 = "" + gstyle2.border.top;
        BBottom2 = "" + gstyle2.border.bottom;
        PLeft2 = "" + gstyle2.padding.left;
        PRight2 = "" + gstyle2.padding.right;
        PTop2 = "" + gstyle2.padding.top;
        PBottom2 = "" + gstyle2.padding.bottom;
        MLeft2 = "" + gstyle2.margin.left;
        MRight2 = "" + gstyle2.margin.right;
        MTop2 = "" + gstyle2.margin.top;
        MBottom2 = "" + gstyle2.margin.bottom;
        OLeft2 = "" + gstyle2.overflow.left;
        ORight2 = "" + gstyle2.overflow.right;
        OTop2 = "" + gstyle2.overflow.top;
        OBottom2 = "" + gstyle2.overflow.bottom;
        Cx2 = "" + gstyle2.contentOffset.x;
        Cy2 = "" + gstyle2.contentOffset.y;
        fixedWidth2 = "" + gstyle2.fixedWidth;
        fixedHeight2 = "" + gstyle2.fixedHeight;
        //vert thumb
        BLeft3 = "" + gstyle3.border.left;
        // The vertical thumb text is rebuilt from gstyle3.
        BRight3 = "" + gstyle3.border.right;
        BTop3 = "" + gstyle3.border.top;
        BBottom3 = "" + gstyle3.border.bottom;
        PLeft3 = "" + gstyle3.padding.left;
        PRight3 = "" + gstyle3.padding.right;
        PTop3 = "" + gstyle3.padding.top;
        PBottom3 = "" + gstyle3.padding.bottom;
        MLeft3 = "" + gstyle3.margin.left;
        MRight3 = "" + gstyle3.margin.right;
        MTop3 = "" + gstyle3.margin.top;
        MBottom3 = "" + gstyle3.margin.bottom;
        OLeft3 = "" + gstyle3.overflow.left;
        ORight3 = "" + gstyle3.overflow.right;
        OTop3 = "" + gstyle3.overflow.top;
        OBottom3 = "" + gstyle3.overflow.bottom;
        Cx3 = "" + gstyle3.contentOffset.x;
        Cy3 = "" + gstyle3.contentOffset.y;
        fixedWidth3 = "" + gstyle3.fixedWidth;
        fixedHeight3 = "" + gstyle3.fixedHeight;
        //horz thumb
        BLeft4 = "" + gstyle4.border.left;
        // The horizontal thumb text is rebuilt from gstyle4.
        BRight4 = "" + gstyle4.border.right;
        BTop4 = "" + gstyle4.border.top;
        BBottom4 = "" + gstyle4.border.bottom;
        PLeft4 = "" + gstyle4.padding.left;
        PRight4 = "" + gstyle4.padding.right;
        PTop4 = "" + gstyle4.padding.top;
        PBottom4 = "" + gstyle4.padding.bottom;
        MLeft4 = "" + gstyle4.margin.left;
        MRight4 = "" + gstyle4.margin.right;
        MTop4 = "" + gstyle4.margin.top;
        MBottom4 = "" + gstyle4.margin.bottom;
        OLeft4 = "" + gstyle4.overflow.left;
        ORight4 = "" + gstyle4.overflow.right;
        OTop4 = "" + gstyle4.overflow.top;
        OBottom4 = "" + gstyle4.overflow.bottom;
        Cx4 = "" + gstyle4.contentOffset.x;
        Cy4 = "" + gstyle4.contentOffset.y;
        fixedWidth4 = "" + gstyle4.fixedWidth;
        fixedHeight4 = "" + gstyle4.fixedHeight;
        //scroll view
        BLeft5 = "" + gstyle5.border.left;
        // The background text is rebuilt from gstyle5's four RectOffsets.
        BRight5 = "" + gstyle5.border.right;
        BTop5 = "" + gstyle5.border.top;
        BBottom5 = "" + gstyle5.border.bottom;
        PLeft5 = "" + gstyle5.padding.left;
        PRight5 = "" + gstyle5.padding.right;
        PTop5 = "" + gstyle5.padding.top;
        PBottom5 = "" + gstyle5.padding.bottom;
        MLeft5 = "" + gstyle5.margin.left;
        MRight5 = "" + gstyle5.margin.right;
        MTop5 = "" + gstyle5.margin.top;
        MBottom5 = "" + gstyle5.margin.bottom;
        OLeft5 = "" + gstyle5.overflow.left;
        ORight5 = "" + gstyle5.overflow.right;
        OTop5 = "" + gstyle5.overflow.top;
        OBottom5 = "" + gstyle5.overflow.bottom;
    }


    /// <summary>
    /// Writes the project format: the same leading lines as Export, but with the full image paths
    /// as stored. After StandardStyle it writes the raw text of every inspector field, 100 lines in
    /// all (4 for the rect, 20 for each of the four bar and thumb styles, 16 for the background).
    /// Load reads exactly this sequence.
    /// </summary>
    public override void Save(StreamWriter writer) {

        // Header line matching getType. The reader consumes it before Load.
        writer.WriteLine("ScrollView");

        writer.WriteLine(name);
        SaveRect(writer);
        writer.WriteLine(comment);
        SaveBool(visible, writer);

        SaveBool(allwaysScroller, writer);

        SaveGUIStyle(gstyle, writer);
        SaveGUIStyle(gstyle2, writer);
        SaveGUIStyle(gstyle3, writer);
        SaveGUIStyle(gstyle4, writer);
        SaveGUIStyle(gstyle5, writer);

        // Full paths are written as stored. An empty path writes an empty line, which Load reads
        // back as "" and skips.
        writer.WriteLine(normalBack);
        writer.WriteLine(hoverBack);
        writer.WriteLine(activeBack);
        writer.WriteLine(focusBack);
        writer.WriteLine(onNormalBack);
        writer.WriteLine(onHoverBack);
        writer.WriteLine(onActiveBack);
        writer.WriteLine(onFocusBack);

        // Horizontal scrollbar paths in the same state order.
        writer.WriteLine(normalBack2);
        writer.WriteLine(hoverBack2);
        writer.WriteLine(activeBack2);
        writer.WriteLine(focusBack2);
        writer.WriteLine(onNormalBack2);
        writer.WriteLine(onHoverBack2);
        writer.WriteLine(onActiveBack2);
        writer.WriteLine(onFocusBack2);
    
        // Vertical thumb paths.
        writer.WriteLine(normalBack3);
        writer.WriteLine(hoverBack3);
        writer.WriteLine(activeBack3);
        writer.WriteLine(focusBack3);
        writer.WriteLine(onNormalBack3);
        writer.WriteLine(onHoverBack3);
        writer.WriteLine(onActiveBack3);
        writer.WriteLine(onFocusBack3);

        // Horizontal thumb paths.
        writer.WriteLine(normalBack4);
        writer.WriteLine(hoverBack4);
        writer.WriteLine(activeBack4);
        writer.WriteLine(focusBack4);
        writer.WriteLine(onNormalBack4);
        writer.WriteLine(onHoverBack4);
        writer.WriteLine(onActiveBack4);
        writer.WriteLine(onFocusBack4);

        // Background path, the last of the 33 image lines.
        writer.WriteLine(backImage);

        // StandardStyle sits between the image paths and the text fields, where Load expects it.
        SaveBool(StandardStyle,writer);
        
        // The text is saved, not the parsed numbers, so whatever was typed comes back unchanged
        // after Load.
        writer.WriteLine(sizex);
        writer.WriteLine(sizey);
        writer.WriteLine(sizewidth);
        writer.WriteLine(sizeheight);
        // For each style: 16 RectOffset fields in border, padding, margin, overflow order, then
        // Cx, Cy, fixedWidth and fixedHeight.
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
        
        // The 20 text lines for gstyle2.
        writer.WriteLine(BLeft2);
        writer.WriteLine(BRight2);
        writer.WriteLine(BTop2);
        writer.WriteLine(BBottom2);
        writer.WriteLine(PLeft2);
        writer.WriteLine(PRight2);
        writer.WriteLine(PTop2);
        writer.WriteLine(PBottom2);
        writer.WriteLine(MLeft2);
        writer.WriteLine(MRight2);
        writer.WriteLine(MTop2);
        writer.WriteLine(MBottom2);
        writer.WriteLine(OLeft2);
        writer.WriteLine(ORight2);
        writer.WriteLine(OTop2);
        writer.WriteLine(OBottom2);
        writer.WriteLine(Cx2);
        writer.WriteLine(Cy2);
        writer.WriteLine(fixedWidth2);
        writer.WriteLine(fixedHeight2);
        
        // The 20 text lines for gstyle3.
        writer.WriteLine(BLeft3);
        writer.WriteLine(BRight3);
        writer.WriteLine(BTop3);
        writer.WriteLine(BBottom3);
        writer.WriteLine(PLeft3);
        writer.WriteLine(PRight3);
        writer.WriteLine(PTop3);
        writer.WriteLine(PBottom3);
        writer.WriteLine(MLeft3);
        writer.WriteLine(MRight3);
        writer.WriteLine(MTop3);
        writer.WriteLine(MBottom3);
        writer.WriteLine(OLeft3);
        writer.WriteLine(ORight3);
        writer.WriteLine(OTop3);
        writer.WriteLine(OBottom3);
        writer.WriteLine(Cx3);
        writer.WriteLine(Cy3);
        writer.WriteLine(fixedWidth3);
        writer.WriteLine(fixedHeight3);
        
        // The 20 text lines for gstyle4.
        writer.WriteLine(BLeft4);
        writer.WriteLine(BRight4);
        writer.WriteLine(BTop4);
        writer.WriteLine(BBottom4);
        writer.WriteLine(PLeft4);
        writer.WriteLine(PRight4);
        writer.WriteLine(PTop4);
        writer.WriteLine(PBottom4);
        writer.WriteLine(MLeft4);
        writer.WriteLine(MRight4);
        writer.WriteLine(MTop4);
        writer.WriteLine(MBottom4);
        writer.WriteLine(OLeft4);
        writer.WriteLine(ORight4);
        writer.WriteLine(OTop4);
        writer.WriteLine(OBottom4);
        writer.WriteLine(Cx4);
        writer.WriteLine(Cy4);
        writer.WriteLine(fixedWidth4);
        writer.WriteLine(fixedHeight4);
        
        // The background's 16 RectOffset lines end the record.
        writer.WriteLine(BLeft5);
        writer.WriteLine(BRight5);
        writer.WriteLine(BTop5);
        writer.WriteLine(BBottom5);
        writer.WriteLine(PLeft5);
        writer.WriteLine(PRight5);
        writer.WriteLine(PTop5);
        writer.WriteLine(PBottom5);
        writer.WriteLine(MLeft5);
        writer.WriteLine(MRight5);
        writer.WriteLine(MTop5);
        writer.WriteLine(MBottom5);
        writer.WriteLine(OLeft5);
        writer.WriteLine(ORight5);
        writer.WriteLine(OTop5);
        writer.WriteLine(OBottom5);
    }

    /// <summary>
    /// Reads the Save format. Unlike Import, it uses image paths as written and takes the inspector
    /// text from the file rather than from the styles.
    /// </summary>
    public override void Load(StreamReader reader) {
        name = reader.ReadLine();
        LoadRect(reader);
        // SetRect runs right after LoadRect so Element takes the loaded rect before the rest is
        // read.
        Element.SetRect(size);
        comment = reader.ReadLine();
        visible = LoadBool(reader);

        allwaysScroller = LoadBool(reader);
        // The scroller flag is applied at once.
        Element.ShowScroller(allwaysScroller);
        
        // The five styles are read in the order Save wrote them.
        gstyle = LoadGUIStyle(reader);
        gstyle2 = LoadGUIStyle(reader);
        gstyle3 = LoadGUIStyle(reader);
        gstyle4 = LoadGUIStyle(reader);
        gstyle5 = LoadGUIStyle(reader);

        //vertical scrollbar
        normalBack = reader.ReadLine();
        // Paths are used exactly as read, with no folder rewriting.
        hoverBack = reader.ReadLine();
        activeBack = reader.ReadLine();
        focusBack = reader.ReadLine();
        onNormalBack = reader.ReadLine();
        onHoverBack = reader.ReadLine();
        onActiveBack = reader.ReadLine();
        onFocusBack = reader.ReadLine();
        //horizontal scrollbar
        normalBack2 = reader.ReadLine();
        hoverBack2 = reader.ReadLine();
        activeBack2 = reader.ReadLine();
        focusBack2 = reader.ReadLine();
        onNormalBack2 = reader.ReadLine();
        onHoverBack2 = reader.ReadLine();
        onActiveBack2 = reader.ReadLine();
        onFocusBack2 = reader.ReadLine();
        //vertical thumb
        normalBack3 = reader.ReadLine();
        hoverBack3 = reader.ReadLine();
        activeBack3 = reader.ReadLine();
        focusBack3 = reader.ReadLine();
        onNormalBack3 = reader.ReadLine();
        onHoverBack3 = reader.ReadLine();
        onActiveBack3 = reader.ReadLine();
        onFocusBack3 = reader.ReadLine();
        //horizontal thumb
        normalBack4 = reader.ReadLine();
        hoverBack4 = reader.ReadLine();
        activeBack4 = reader.ReadLine();
        focusBack4 = reader.ReadLine();
        onNormalBack4 = reader.ReadLine();
        onHoverBack4 = reader.ReadLine();
        onActiveBack4 = reader.ReadLine();
        onFocusBack4 = reader.ReadLine();
        //scroll view
        backImage = reader.ReadLine();

        //image loads
        var shower = GameObject.FindWithTag("GUIDialogShower");
        // This needs the same tagged GUIDialogShower object as Import.
        GUIDialogShower guids = (GUIDialogShower)shower.GetComponent(typeof(GUIDialogShower));
        
        //vertical slider
        if (normalBack != "") {
            // The reserved number routes the later texture to gstyle.normal through ImageLoaded.
            iseqNormal = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqNormal;
            par.path=normalBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (hoverBack != "") {
            // The remaining states repeat the request with their own iseq fields.
            iseqHover = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqHover;
            par.path=hoverBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (activeBack != "") {
            iseqActive = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqActive;
            par.path=activeBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (focusBack != "") {
            iseqFocus = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqFocus;
            par.path=focusBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onNormalBack != "") {
            iseqOnNormal = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnNormal;
            par.path=onNormalBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onHoverBack != "") {
            iseqOnHover = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnHover;
            par.path=onHoverBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onFocusBack != "") {
            iseqOnFocus = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnFocus;
            par.path=onFocusBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onActiveBack != "") {
            iseqOnActive = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnActive;
            par.path=onActiveBack;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        
        //horizontal slider
        if (normalBack2 != "") {
            // Horizontal scrollbar image requests.
            iseqNormal2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqNormal2;
            par.path=normalBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (hoverBack2 != "") {
            iseqHover2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqHover2;
            par.path=hoverBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (activeBack2 != "") {
            iseqActive2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqActive2;
            par.path=activeBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (focusBack2 != "") {
            iseqFocus2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqFocus2;
            par.path=focusBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onNormalBack2 != "") {
            iseqOnNormal2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnNormal2;
            par.path=onNormalBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onHoverBack2 != "") {
            iseqOnHover2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnHover2;
            par.path=onHoverBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onFocusBack2 != "") {
            iseqOnFocus2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnFocus2;
            par.path=onFocusBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onActiveBack2 != "") {
            iseqOnActive2 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnActive2;
            par.path=onActiveBack2;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        
        //vertical thumb
        if (normalBack3 != "") {
            // Vertical thumb image requests.
            iseqNormal3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqNormal3;
            par.path=normalBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (hoverBack3 != "") {
            iseqHover3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqHover3;
            par.path=hoverBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (activeBack3 != "") {
            iseqActive3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqActive3;
            par.path=activeBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (focusBack3 != "") {
            iseqFocus3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqFocus3;
            par.path=focusBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onNormalBack3 != "") {
            iseqOnNormal3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnNormal3;
            par.path=onNormalBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onHoverBack3 != "") {
            iseqOnHover3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnHover3;
            par.path=onHoverBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onFocusBack3 != "") {
            iseqOnFocus3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnFocus3;
            par.path=onFocusBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onActiveBack3 != "") {
            iseqOnActive3 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnActive3;
            par.path=onActiveBack3;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        
        //horizontal thumb
        if (normalBack4 != "") {
            // Horizontal thumb image requests.
            iseqNormal4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqNormal4;
            par.path=normalBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (hoverBack4 != "") {
            iseqHover4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqHover4;
            par.path=hoverBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (activeBack4 != "") {
            iseqActive4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqActive4;
            par.path=activeBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (focusBack4 != "") {
            iseqFocus4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqFocus4;
            par.path=focusBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onNormalBack4 != "") {
            iseqOnNormal4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnNormal4;
            par.path=onNormalBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onHoverBack4 != "") {
            iseqOnHover4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnHover4;
            par.path=onHoverBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onFocusBack4 != "") {
            iseqOnFocus4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnFocus4;
            par.path=onFocusBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        if (onActiveBack4 != "") {
            iseqOnActive4 = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=iseqOnActive4;
            par.path=onActiveBack4;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }

        //scroll view        
        if (backImage != "") {
            // The background image request uses backImageSeq.
            backImageSeq = guids.GetSeqNum();
            Parameter par = new Parameter();
            par.seqnum=backImageSeq;
            par.path=backImage;
            par.obj=this;
            MessageReceiver.SendMessage("LoadImageLoad",par);
        }
        
        // The styles are applied after the image requests. ImageLoaded reapplies them as textures
        // arrive.
        StandardStyle = LoadBool(reader);
        if (!StandardStyle) {
            Element.SetGUIStyle(gstyle5,gstyle,gstyle2, gstyle3, gstyle4);
        }
        // The rect text comes from the file rather than from size, so it reappears exactly as
        // typed.
        sizex = reader.ReadLine();
        sizey = reader.ReadLine();
        sizewidth = reader.ReadLine();
        sizeheight = reader.ReadLine();

        // The style text is read into the fields without being parsed. The styles themselves came
        // from LoadGUIStyle.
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
        
        // Text for gstyle2.
        BLeft2 = reader.ReadLine();
        BRight2 = reader.ReadLine();
        BTop2 = reader.ReadLine();
        BBottom2 = reader.ReadLine();
        PLeft2 = reader.ReadLine();
        PRight2 = reader.ReadLine();
        PTop2 = reader.ReadLine();
        PBottom2 = reader.ReadLine();
        MLeft2 = reader.ReadLine();
        MRight2 = reader.ReadLine();
        MTop2 = reader.ReadLine();
        MBottom2 = reader.ReadLine();
        OLeft2 = reader.ReadLine();
        ORight2 = reader.ReadLine();
        OTop2 = reader.ReadLine();
        OBottom2 = reader.ReadLine();
        Cx2 = reader.ReadLine();
        Cy2 = reader.ReadLine();
        fixedWidth2 = reader.ReadLine();
        fixedHeight2 = reader.ReadLine();
        
        // Text for gstyle3.
        BLeft3 = reader.ReadLine();
        BRight3 = reader.ReadLine();
        BTop3 = reader.ReadLine();
        BBottom3 = reader.ReadLine();
        PLeft3 = reader.ReadLine();
        PRight3 = reader.ReadLine();
        PTop3 = reader.ReadLine();
        PBottom3 = reader.ReadLine();
        MLeft3 = reader.ReadLine();
        MRight3 = reader.ReadLine();
        MTop3 = reader.ReadLine();
        MBottom3 = reader.ReadLine();
        OLeft3 = reader.ReadLine();
        ORight3 = reader.ReadLine();
        OTop3 = reader.ReadLine();
        OBottom3 = reader.ReadLine();
        Cx3 = reader.ReadLine();
        Cy3= reader.ReadLine();
        fixedWidth3 = reader.ReadLine();
        fixedHeight3 = reader.ReadLine();
        
        // Text for gstyle4.
        BLeft4 = reader.ReadLine();
        BRight4 = reader.ReadLine();
        BTop4 = reader.ReadLine();
        BBottom4 = reader.ReadLine();
        PLeft4 = reader.ReadLine();
        PRight4 = reader.ReadLine();
        PTop4 = reader.ReadLine();
        PBottom4 = reader.ReadLine();
        MLeft4 = reader.ReadLine();
        MRight4 = reader.ReadLine();
        MTop4 = reader.ReadLine();
        MBottom4 = reader.ReadLine();
        OLeft4 = reader.ReadLine();
        ORight4 = reader.ReadLine();
        OTop4 = reader.ReadLine();
        OBottom4 = reader.ReadLine();
        Cx4 = reader.ReadLine();
        Cy4 = reader.ReadLine();
        fixedWidth4 = reader.ReadLine();
        fixedHeight4 = reader.ReadLine();
        
        // The background's 16 lines close the record.
        BLeft5 = reader.ReadLine();
        BRight5 = reader.ReadLine();
        BTop5 = reader.ReadLine();
        BBottom5 = reader.ReadLine();
        PLeft5 = reader.ReadLine();
        PRight5 = reader.ReadLine();
        PTop5 = reader.ReadLine();
        PBottom5 = reader.ReadLine();
        MLeft5 = reader.ReadLine();
        MRight5 = reader.ReadLine();
        MTop5 = reader.ReadLine();
        MBottom5 = reader.ReadLine();
        OLeft5 = reader.ReadLine();
        ORight5 = reader.ReadLine();
        OTop5 = reader.ReadLine();
        OBottom5 = reader.ReadLine();
    }

    /// <summary>
    /// Receives the result of an image dialog. A canceled dialog changes nothing. Otherwise the
    /// chosen file name is stored in the path field whose iseq number matches, and textures reach
    /// the styles only through ImageLoaded.
    /// </summary>
    public override void OpenPanelDidEnd(FileDialogResult result) {
        if (!result.canceled) {
            // LoadImage carries only the file name. The path fields set below are what Save and
            // Export write later.
            MessageReceiver.SendMessage("LoadImage", result.filename);
            // Checked in field order: the first field whose number equals result.seqnum takes the
            // path, and the rest are skipped. Fields never used still hold -1.
            if (result.seqnum == iseqNormal) normalBack = result.filename;
            else if (result.seqnum == iseqHover) hoverBack = result.filename;
            else if (result.seqnum == iseqActive) activeBack = result.filename;
            else if (result.seqnum == iseqFocus) focusBack = result.filename;
            else if (result.seqnum == iseqOnNormal) onNormalBack = result.filename;
            else if (result.seqnum == iseqOnHover) onHoverBack = result.filename;
            else if (result.seqnum == iseqOnActive) onActiveBack = result.filename;
            else if (result.seqnum == iseqOnFocus) onFocusBack = result.filename;
            
            else if (result.seqnum == iseqNormal2) normalBack2 = result.filename;
            else if (result.seqnum == iseqHover2) hoverBack2 = result.filename;
            else if (result.seqnum == iseqActive2) activeBack2 = result.filename;
            else if (result.seqnum == iseqFocus2) focusBack2 = result.filename;
            else if (result.seqnum == iseqOnNormal2) onNormalBack2 = result.filename;
            else if (result.seqnum == iseqOnHover2) onHoverBack2 = result.filename;
            else if (result.seqnum == iseqOnActive2) onActiveBack2 = result.filename;
            else if (result.seqnum == iseqOnFocus2) onFocusBack2 = result.filename;

            else if (result.seqnum == iseqNormal3) normalBack3 = result.filename;
            else if (result.seqnum == iseqHover3) hoverBack3 = result.filename;
            else if (result.seqnum == iseqActive3) activeBack3 = result.filename;
            else if (result.seqnum == iseqFocus3) focusBack3 = result.filename;
            else if (result.seqnum == iseqOnNormal3) onNormalBack3 = result.filename;
            else if (result.seqnum == iseqOnHover3) onHoverBack3 = result.filename;
            else if (result.seqnum == iseqOnActive3) onActiveBack3 = result.filename;
            else if (result.seqnum == iseqOnFocus3) onFocusBack3 = result.filename;

            else if (result.seqnum == iseqNormal4) normalBack4 = result.filename;
            else if (result.seqnum == iseqHover4) hoverBack4 = result.filename;
            else if (result.seqnum == iseqActive4) activeBack4 = result.filename;
            else if (result.seqnum == iseqFocus4) focusBack4 = result.filename;
            else if (result.seqnum == iseqOnNormal4) onNormalBack4 = result.filename;
            else if (result.seqnum == iseqOnHover4) onHoverBack4 = result.filename;
            else if (result.seqnum == iseqOnActive4) onActiveBack4 = result.filename;
            else if (result.seqnum == iseqOnFocus4) onFocusBack4 = result.filename;
            
            else if (result.seqnum == backImageSeq) backImage = result.filename;
        }
    }

    /// <summary>
    /// Puts a loaded texture into the state whose sequence number matches. The cast to Texture2D
    /// throws if the image is another Texture type. The full style set is pushed to the ScrollView
    /// unless Standard is on.
    /// </summary>
    public override void ImageLoaded(Texture image, int SeqNum) {
        // Changed is sent for every texture, matched or not. As in OpenPanelDidEnd, the first
        // matching number wins, and background images go only to gstyle5.normal.
        MessageReceiver.SendMessage("Changed");
        //vertical slider
        if (SeqNum == iseqNormal) gstyle.normal.background = (Texture2D)image;
        else if (SeqNum == iseqHover) gstyle.hover.background = (Texture2D)image;
        else if (SeqNum == iseqActive) gstyle.active.background = (Texture2D)image;
        else if (SeqNum == iseqFocus) gstyle.focused.background = (Texture2D)image;
        else if (SeqNum == iseqOnNormal) gstyle.onNormal.background = (Texture2D)image;
        else if (SeqNum == iseqOnHover ) gstyle.onHover.background = (Texture2D)image;
        else if (SeqNum == iseqOnActive) gstyle.onActive.background = (Texture2D)image;
        else if (SeqNum == iseqOnFocus ) gstyle.onFocused.background = (Texture2D)image;
        
        //horizontal slider
        else if (SeqNum == iseqNormal2) gstyle2.normal.background = (Texture2D)image;
        else if (SeqNum == iseqHover2) gstyle2.hover.background = (Texture2D)image;
        else if (SeqNum == iseqActive2) gstyle2.active.background = (Texture2D)image;
        else if (SeqNum == iseqFocus2) gstyle2.focused.background = (Texture2D)image;
        else if (SeqNum == iseqOnNormal2) gstyle2.onNormal.background = (Texture2D)image;
        else if (SeqNum == iseqOnHover2 ) gstyle2.onHover.background = (Texture2D)image;
        else if (SeqNum == iseqOnActive2) gstyle2.onActive.background = (Texture2D)image;
        else if (SeqNum == iseqOnFocus2 ) gstyle2.onFocused.background = (Texture2D)image;
        
        //vertical Thumb
        else if (SeqNum == iseqNormal3) gstyle3.normal.background = (Texture2D)image;
        else if (SeqNum == iseqHover3) gstyle3.hover.background = (Texture2D)image;
        else if (SeqNum == iseqActive3) gstyle3.active.background = (Texture2D)image;
        else if (SeqNum == iseqFocus3) gstyle3.focused.background = (Texture2D)image;
        else if (SeqNum == iseqOnNormal3) gstyle3.onNormal.background = (Texture2D)image;
        else if (SeqNum == iseqOnHover3 ) gstyle3.onHover.background = (Texture2D)image;
        else if (SeqNum == iseqOnActive3) gstyle3.onActive.background = (Texture2D)image;
        else if (SeqNum == iseqOnFocus3 ) gstyle3.onFocused.background = (Texture2D)image;
        
        //horizontal Thumb
        else if (SeqNum == iseqNormal4) gstyle4.normal.background = (Texture2D)image;
        else if (SeqNum == iseqHover4) gstyle4.hover.background = (Texture2D)image;
        else if (SeqNum == iseqActive4) gstyle4.active.background = (Texture2D)image;
        else if (SeqNum == iseqFocus4) gstyle4.focused.background = (Texture2D)image;
        else if (SeqNum == iseqOnNormal4) gstyle4.onNormal.background = (Texture2D)image;
        else if (SeqNum == iseqOnHover4 ) gstyle4.onHover.background = (Texture2D)image;
        else if (SeqNum == iseqOnActive4) gstyle4.onActive.background = (Texture2D)image;
        else if (SeqNum == iseqOnFocus4 ) gstyle4.onFocused.background = (Texture2D)image;
        
        //backGround
        else if (SeqNum == backImageSeq ) gstyle5.normal.background = (Texture2D)image;
        // Runs even when no number matched, so a custom-styled element is always refreshed with
        // the current five styles.
        if (!StandardStyle) {
            Element.SetGUIStyle(gstyle5,gstyle,gstyle2, gstyle3, gstyle4);
        }
    }

    /// <summary>
    /// This class opens only image and color panels, so a save-panel result needs no handling here.
    /// </summary>
    public override void SavePanelDidEnd(FileDialogResult result) {
    }

    /// <summary>
    /// Sets the text color of the state whose cseq number matches; the first match wins. It sends
    /// Changed but, unlike ImageLoaded, does not call SetGUIStyle itself.
    /// </summary>
    public override void ColorPanelChanged(ColorPanelResult result) {
        MessageReceiver.SendMessage("Changed");
        //vertical scrollbar
        if (result.seqnum == cseqNormal) gstyle.normal.textColor = result.color;
        else if (result.seqnum == cseqHover) gstyle.hover.textColor = result.color;
        else if (result.seqnum == cseqActive) gstyle.active.textColor = result.color;
        else if (result.seqnum == cseqFocus) gstyle.focused.textColor = result.color;
        else if (result.seqnum == cseqOnNormal) gstyle.onNormal.textColor = result.color;
        else if (result.seqnum == cseqOnHover) gstyle.onHover.textColor = result.color;
        else if (result.seqnum == cseqOnActive) gstyle.onActive.textColor = result.color;
        else if (result.seqnum == cseqOnFocus) gstyle.onFocused.textColor = result.color;
        //horizontal scrollbar
        else if (result.seqnum == cseqNormal2) gstyle2.normal.textColor = result.color;
        else if (result.seqnum == cseqHover2) gstyle2.hover.textColor = result.color;
        else if (result.seqnum == cseqActive2) gstyle2.active.textColor = result.color;
        else if (result.seqnum == cseqFocus2) gstyle2.focused.textColor = result.color;
        else if (result.seqnum == cseqOnNormal2) gstyle2.onNormal.textColor = result.color;
        else if (result.seqnum == cseqOnHover2) gstyle2.onHover.textColor = result.color;
        else if (result.seqnum == cseqOnActive2) gstyle2.onActive.textColor = result.color;
        else if (result.seqnum == cseqOnFocus2) gstyle2.onFocused.textColor = result.color;
        //vertical thumb
        else if (result.seqnum == cseqNormal3) gstyle3.normal.textColor = result.color;
        else if (result.seqnum == cseqHover3) gstyle3.hover.textColor = result.color;
        else if (result.seqnum == cseqActive3) gstyle3.active.textColor = result.color;
        else if (result.seqnum == cseqFocus3) gstyle3.focused.textColor = result.color;
        else if (result.seqnum == cseqOnNormal3) gstyle3.onNormal.textColor = result.color;
        else if (result.seqnum == cseqOnHover3) gstyle3.onHover.textColor = result.color;
        else if (result.seqnum == cseqOnActive3) gstyle3.onActive.textColor = result.color;
        else if (result.seqnum == cseqOnFocus3) gstyle3.onFocused.textColor = result.color;
        //horizontal thumb
        else if (result.seqnum == cseqNormal4) gstyle4.normal.textColor = result.color;
        else if (result.seqnum == cseqHover4) gstyle4.hover.textColor = result.color;
        else if (result.seqnum == cseqActive4) gstyle4.active.textColor = result.color;
        else if (result.seqnum == cseqFocus4) gstyle4.focused.textColor = result.color;
        else if (result.seqnum == cseqOnNormal4) gstyle4.onNormal.textColor = result.color;
        else if (result.seqnum == cseqOnHover4) gstyle4.onHover.textColor = result.color;
        else if (result.seqnum == cseqOnActive4) gstyle4.onActive.textColor = result.color;
        else if (result.seqnum == cseqOnFocus4) gstyle4.onFocused.textColor = result.color;
        
    }
}
