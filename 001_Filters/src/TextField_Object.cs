/*
 * Edits one text field in a GUI layout tool: Draw renders the element and lets the selected one be
 * dragged or resized with the mouse, Update nudges it with the arrow keys, and InspectorDraw shows
 * a Settings tab and a Style tab whose text fields are parsed back into size and gstyle whenever
 * the GUI changes. Font, color and image choices go through separate panels. Each request stores
 * the sequence number its panel returns, and the matching callback (FontPanelChanged,
 * ColorPanelChanged, OpenPanelDidEnd, ImageLoaded) compares that number to decide which setting
 * the result belongs to. Edits send "Changed" to MessageReceiver, and opening a panel sends
 * "InDialog". Save and Load keep a full record that includes the inspector text. Export writes
 * image paths relative to an output folder and copies the files there, and Import reads that
 * format back and rebuilds the inspector text from the loaded values.
 */
using UnityEngine;

public class TextField_Object : GUIObject
{
    public bool visible = true;
    /// <summary>
    /// The runtime text field being edited. Changes to size, style, font and selection color reach
    /// it only through its setters, so it has to be assigned before Draw or any other method here
    /// runs.
    /// </summary>
    public TextField Element;
    /// <summary>
    /// Custom style built in the Style tab. It is pushed to Element only while StandardStyle is
    /// false.
    /// </summary>
    public GUIStyle gstyle = new GUIStyle();
    /// <summary>
    /// Path of the background image for each of the eight style states. OpenPanelDidEnd sets it,
    /// and Save and Export write it out. A state stays unset until an image is chosen or loaded.
    /// </summary>
    public string normalBack, hoverBack, activeBack, focusBack, onNormalBack, onHoverBack, onActiveBack, onFocusBack;
    /// <summary>
    /// Font chosen through FontPanel. An empty fontname means no custom font, and it also hides the
    /// Settings tab's None button.
    /// </summary>
    public string fontname = string.Empty, fontsize = string.Empty;
    /// <summary>
    /// Highlight color given to Element.SetSelectionColor and shown as a swatch in the Settings
    /// tab.
    /// </summary>
    public Color selectionColor = new Color(1.0f, 0.38431373f, 0.0f, 0.7f);
    /// <summary>
    /// Main draws the drag and resize handles in Draw. Hollow draws the invisible buttons laid over
    /// the color swatches, so the tint underneath stays visible.
    /// </summary>
    public GUIStyle Main, Hollow;
    
    /// <summary>
    /// Mouse offset from the element's top-left corner at the moment of grabbing, so the same point
    /// of the element stays under the cursor while it moves.
    /// </summary>
    private Vector2 DragDiff = new Vector2();      
    /// <summary>
    /// Set by the handles in Draw and cleared only when the left button is released, so a gesture
    /// goes on even after the cursor leaves its handle.
    /// </summary>
    private bool Drag;
    private bool Resize;
    public GameObject MessageReceiver;
    
    /// <summary>
    /// One scroll position shared by both inspector tabs, so switching tabs keeps the same offset.
    /// </summary>
    private Vector2 Scroller;    
    /// <summary>
    /// Index into Sheets. 0 shows Settings, and any other value shows Style.
    /// </summary>
    private int selectedSheet;
    
    /// <summary>
    /// Text mirrors of size that the inspector edits. InspectorDraw parses them back as whole
    /// numbers.
    /// </summary>
    private string sizex = string.Empty;
    private string sizey = string.Empty;
    private string sizewidth = string.Empty;
    private string sizeheight = string.Empty;   
    private string[] Sheets = new string[2] {"Settings", "Style"};
    
    /// <summary>
    /// When true, the element keeps its default look through RemoveGUIStyle and the Style tab hides
    /// its controls. When false, gstyle is built from the text fields below and applied.
    /// </summary>
    private bool StandardStyle = true;
    /// <summary>
    /// Text mirrors of gstyle's border, padding, margin and overflow offsets, its content offset
    /// and its fixed size. They are edited in the Style tab and turned into numbers only in
    /// InspectorDraw's GUI.changed block.
    /// </summary>
    private string BLeft = "0";
    private string BRight = "0";
    private string BTop = "0";
    private string BBottom = "0";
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
    private string Cx = "0";
    private string Cy = "0";
    private string fixedHeight = "0";
    private string fixedWidth = "0";
    
    /// <summary>
    /// Sequence numbers of image requests, one per state. OpenPanelDidEnd and ImageLoaded compare
    /// incoming numbers against these. Each holds -1 until a request is made for that state.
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
    /// Sequence numbers of color requests for each state's text color, matched in
    /// ColorPanelChanged.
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
    /// A 1x1 texture that the constructor turns white. Drawn under a tinted GUI.color and
    /// stretched, it gives a solid swatch of that color.
    /// </summary>
    private Texture2D colTex = new Texture2D(1, 1);
    /// <summary>
    /// Sequence numbers of the last font request and the last selection-color request.
    /// </summary>
    private int fontseq = -1;
    private int selcolseq = -1;
    
    /// <summary>
    /// The rect is stored in the inherited size field, and the text mirrors start as truncated
    /// whole numbers: x = 12.7 becomes "12", and x = -3.5 becomes "-3".
    /// </summary>
    public TextField_Object(GameObject obj, Rect rect)
    {
        MessageReceiver = obj;
        size = rect;        
        sizex = string.Empty + (int)size.x;
        sizey = string.Empty + (int)size.y;
        sizewidth = string.Empty + (int)size.width;
        sizeheight = string.Empty + (int)size.height;
        // New text starts left-aligned and vertically centered when the custom style is used.
        gstyle.alignment = TextAnchor.MiddleLeft;
        // SetPixel changes only the texture's CPU copy. Apply uploads it, and without that call
        // the swatch would not draw white.
        colTex.SetPixel(0, 0, Color.white);
        colTex.Apply();
    }
    
    /// <summary>
    /// The same tag that Save and Export write as their first line.
    /// </summary>
    public override string getType()
    {
        return "TextField";
    }
    
    /// <summary>
    /// Draws the element each frame. While this object is the selected one, it also turns mouse
    /// input on two handles into a move or a resize.
    /// </summary>
    public override void Draw(GUIObject selObj)
    {                
        // Input.mousePosition counts y up from the bottom of the screen, while GUI rects count
        // down from the top, so y is flipped. Adding BaseScroller then moves the point into the
        // scrolled canvas. Example: screen height 600, mouse y 100 and scroll y 40 give GUI y 540.
        Vector2 mouse = (Vector2)Input.mousePosition;
        mouse.y = Screen.height - Input.mousePosition.y;
        mouse.x += BaseScroller.x;
        mouse.y += BaseScroller.y;
        
        // Handles exist only for the selected object. Other objects are drawn without them.
        if (selObj == this)
        {
            // The drag handle covers the element plus 2 pixels on every side. RepeatButton reports
            // true on each frame the button is held, not only on the first press.
            if (GUI.RepeatButton(new Rect(size.x - 2, size.y - 2, size.width + 4, size.height + 4), string.Empty, this.Main))
            {
                Drag = true;
                // Example: with the element at (100, 50) and the mouse at (130, 60), DragDiff
                // becomes (30, 10). A later mouse position of (200, 90) then places the element at
                // (170, 80).
                DragDiff.x = mouse.x - size.x;
                DragDiff.y = mouse.y - size.y;
            }
            // The resize handle is a 10x10 square whose top-left corner sits 3 pixels inside the
            // element's bottom-right corner. It is drawn after the drag handle, so it appears over
            // it.
            if (GUI.RepeatButton(new Rect(size.x + size.width - 3, size.y + size.height - 3, 10, 10), string.Empty, this.Main))
            {
                Resize = true;
            }
            // Changed is sent on every frame of a drag, not once per gesture. The x and y mirrors
            // are rewritten so the inspector follows the move.
            if (Drag)
            {
                MessageReceiver.SendMessage("Changed");
                size.x = mouse.x - DragDiff.x;
                size.y = mouse.y - DragDiff.y;
                Element.SetRect(size);
                sizex = string.Empty + (int)size.x;
                sizey = string.Empty + (int)size.y;
            }            
            if (Resize)
            {
                MessageReceiver.SendMessage("Changed");
                // The new size is the distance from the top-left corner to the mouse, floored at
                // zero. Example: x = 100 with the mouse at x = 80 gives -20, which becomes width
                // 0.
                int val1 = (int)(mouse.x - size.x);
                int val2 = (int)(mouse.y - size.y);             
                if (val1 < 0) val1 = 0;
                if (val2 < 0) val2 = 0;
                size.width = val1;
                size.height = val2;
                Element.SetRect(size);
                sizewidth = string.Empty + (int)size.width;
                sizeheight = string.Empty + (int)size.height;
            }
        }        
        // Checked whether or not this object is selected, so releasing the button anywhere ends
        // both gestures.
        if (Input.GetMouseButtonUp(0))
        {
            this.Drag = false;
            this.Resize = false;
        }        
        // The element itself is drawn whether or not it is selected.
        Element.Draw();
    }
    
    /// <summary>
    /// Draws the inspector in two tabs. When any control changes this frame, it parses the text
    /// mirrors and pushes the rect and the style to Element.
    /// </summary>
    public override void InspectorDraw()
    {                   
        // Two buttons in one row. The returned index decides which tab's controls are drawn below.
        this.selectedSheet = GUI.SelectionGrid(new Rect(15, 30, 150, 30), this.selectedSheet, this.Sheets, 2);       
        if (this.selectedSheet == 0)
        {            
            GUI.Box(new Rect(15, 60, 170, 620), string.Empty);
            // The content rect is 270 wide inside a view 170 wide, so the Comment field, which
            // reaches x = 265, is brought into view by scrolling sideways.
            this.Scroller = GUI.BeginScrollView(new Rect(15, 60, 170, 620), Scroller, new Rect(0, 0, 270, 620));  
                        
            GUI.Label( new Rect(5, 5, 40, 20), "Name:");
            // name and comment are inherited fields, edited here directly and written out by Save
            // and Export.
            this.name = GUI.TextField( new Rect(45, 5, 100, 20), this.name);            
            GUI.Label( new Rect(5, 35, 60, 20), "Comment:");
            this.comment = GUI.TextField( new Rect(65, 35, 200, 20), this.comment);
            this.visible = GUI.Toggle( new Rect(5, 65, 200, 20), this.visible, "Visible");
     
            GUI.Label(new Rect(5, 95, 100, 20), "Rect:");            
            GUI.Label( new Rect(5, 120, 40, 20), "x: ");
            // These texts only become numbers in the GUI.changed block at the end. Draw and Update
            // overwrite them after mouse or key moves.
            this.sizex = GUI.TextField( new Rect(45, 120, 100, 20), this.sizex);
            GUI.Label( new Rect(5, 150, 40, 20), "y: ");
            this.sizey = GUI.TextField( new Rect(45, 150, 100, 20), this.sizey);                            
            GUI.Label( new Rect(5, 180, 40, 20), "width: ");
            this.sizewidth = GUI.TextField( new Rect(45, 180, 100, 20), this.sizewidth);
            GUI.Label( new Rect(5, 210, 40, 20), "height: ");
            this.sizeheight = GUI.TextField( new Rect(45, 210, 100, 20), this.sizeheight);          
            
            if (GUI.Button(new Rect(5, 280, 60, 30), "Font"))
            {                
                // Show returns a sequence number. FontPanelChanged applies a result only when it
                // carries this same number.
                this.fontseq = FontPanel.Show(MessageReceiver, fontname, fontsize);
                MessageReceiver.SendMessage("InDialog");
            }
            
            // Shown only while a font is set, since there is nothing to clear otherwise.
            if (fontname != string.Empty)
                if (GUI.Button(new Rect(75, 280, 60, 30), "None"))
                {                    
                    // Both strings are emptied, so Save and Export write empty font lines.
                    this.fontname = string.Empty;
                    this.fontsize = string.Empty;
                    Element.SetFont(null);
                }
            
            GUI.Label(new Rect(5, 340, 200, 20), "Selection color:");
            // The current tint is saved and restored around the swatch. Otherwise every control
            // drawn after it would take the selection color.
            Color colo = GUI.color;
            GUI.color = selectionColor;                              
            GUI.DrawTexture(new Rect(5, 360, 50, 20), colTex);
            GUI.color = colo;
            // A button in the Hollow style is laid exactly over the swatch, so clicking the
            // colored area opens the color panel.
            if (GUI.Button(new Rect(5, 360, 50, 20), string.Empty, this.Hollow))
            {
                // ColorPanelChanged applies a returned color to the selection color only when its
                // number equals selcolseq.
                selcolseq = ColorPanel.Show(MessageReceiver);
                MessageReceiver.SendMessage("InDialog");        
            }
            GUI.EndScrollView();
        }
        else
        {
            GUI.Box(new Rect(15, 60, 170, 620), string.Empty);
            // The content is 1680 tall, enough for the last toggle, which sits at y = 1650 with
            // height 20.
            this.Scroller = GUI.BeginScrollView(new Rect(15, 60, 170, 620), Scroller, new Rect(0, 0, 160, 1680));                              
            this.StandardStyle = GUI.Toggle(new Rect(5, 5, 100, 20), this.StandardStyle, "Standard");
            // The per-state controls are hidden while the standard style is on, but the values
            // already in gstyle and in the text mirrors are kept.
            if (!this.StandardStyle)
            {      
                GUI.Label( new Rect(5, 35, 100, 20), "Normal");
                // Every state repeats the same block. Image opens a file dialog and stores its
                // number, None clears the texture and path at once, and the swatch opens a color
                // panel for that state's text color.
                if (GUI.Button(new Rect(5, 65, 60, 30), "Image"))
                {                  
                    this.iseqNormal = OpenPanel.Show(".png", "Open image", "Choose a image for the normal state of the textfield.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.normal.background != null)
                    if (GUI.Button(new Rect(70, 65, 60, 30), "None"))
                    {                        
                        // The path is cleared together with the texture, so Save and Export no
                        // longer write this image.
                        this.gstyle.normal.background = null;
                        this.normalBack = string.Empty;
                    }
                // The tint saved here is restored after each of the eight swatches below.
                Color colo = GUI.color;  
                GUI.color = gstyle.normal.textColor;                              
                GUI.DrawTexture(new Rect(5, 100, 50, 20), colTex);
                GUI.color = colo;
                if (GUI.Button(new Rect(5, 100, 50, 20), string.Empty, this.Hollow))
                {
                    this.cseqNormal = ColorPanel.Show(MessageReceiver);                    
                    MessageReceiver.SendMessage("InDialog");
                }
                GUI.Label( new Rect(5, 130, 100, 20), "Hover");
                if (GUI.Button(new Rect(5, 160, 60, 30), "Image"))
                {                    
                    this.iseqHover = OpenPanel.Show(".png", "Open image", "Choose a image for the hover state of the textfield.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.hover.background != null)
                    if (GUI.Button(new Rect(70, 160, 60, 30), "None"))
                    {                        
                        this.gstyle.hover.background = null;
                        this.hoverBack = string.Empty;
                    }
                GUI.color = gstyle.hover.textColor;                             
                GUI.DrawTexture(new Rect(5, 200, 50, 20), colTex);
                GUI.color = colo;
                if (GUI.Button(new Rect(5, 200, 50, 20), string.Empty, this.Hollow))
                {
                    this.cseqHover = ColorPanel.Show(MessageReceiver);                    
                    MessageReceiver.SendMessage("InDialog");
                }
                GUI.Label( new Rect(5, 230, 100, 20), "Active");
                if (GUI.Button(new Rect(5, 260, 60, 30), "Image"))
                {                    
                    this.iseqActive = OpenPanel.Show(".png", "Open image", "Choose a image for the active state of the textfield.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.active.background != null)
                    if (GUI.Button(new Rect(70, 260, 60, 30), "None"))
                    {                        
                        this.gstyle.active.background = null;
                        this.activeBack = string.Empty;
                    }
                GUI.color = gstyle.active.textColor;  
                GUI.DrawTexture(new Rect(5, 300, 50, 20), colTex);
                GUI.color = colo;                
                if (GUI.Button(new Rect(5, 300, 50, 20), string.Empty, this.Hollow))
                {
                    this.cseqActive = ColorPanel.Show(MessageReceiver);                    
                    MessageReceiver.SendMessage("InDialog");
                }
                GUI.Label( new Rect(5, 330, 100, 20), "Focused");
                if (GUI.Button(new Rect(5, 360, 60, 30), "Image"))
                {                    
                    this.iseqFocus = OpenPanel.Show(".png", "Open image", "Choose a image for the focused state of the textfield.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.focused.background != null)
                    if (GUI.Button(new Rect(70, 360, 60, 30), "None"))
                    {                        
                        this.gstyle.focused.background = null;
                        this.focusBack = string.Empty;
                    }
                GUI.color = gstyle.focused.textColor;                             
                GUI.DrawTexture(new Rect(5, 400, 50, 20), colTex);
                GUI.color = colo;                
                if (GUI.Button(new Rect(5, 400, 50, 20), string.Empty, this.Hollow))
                {
                    this.cseqFocus = ColorPanel.Show(MessageReceiver);                    
                    MessageReceiver.SendMessage("InDialog");
                }
                // The On states are the GUIStyle states used while the control is switched on.
                // They follow the same pattern with their own iseq and cseq fields.
                GUI.Label( new Rect(5, 430, 100, 20), "On Normal");
                if (GUI.Button(new Rect(5, 460, 60, 30), "Image"))
                {                    
                    this.iseqOnNormal = OpenPanel.Show(".png", "Open image", "Choose a image for the onNormal state of the textfield.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.onNormal.background != null)
                    if (GUI.Button(new Rect(70, 460, 60, 30), "None"))
                    {                        
                        this.gstyle.onNormal.background = null;
                        this.onNormalBack = string.Empty;
                    }
                GUI.color = gstyle.onNormal.textColor;                             
                GUI.DrawTexture(new Rect(5, 500, 50, 20), colTex);
                GUI.color = colo;                
                if (GUI.Button(new Rect(5, 500, 50, 20), string.Empty, this.Hollow))
                {
                    this.cseqOnNormal = ColorPanel.Show(MessageReceiver);                    
                    MessageReceiver.SendMessage("InDialog");
                }
                GUI.Label( new Rect(5, 530, 100, 20), "On Hover");
                if (GUI.Button(new Rect(5, 560, 60, 30), "Image"))
                {                    
                    this.iseqOnHover = OpenPanel.Show(".png", "Open image", "Choose a image for the onHover state of the textfield.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.onHover.background != null)
                    if (GUI.Button(new Rect(70, 560, 60, 30), "None"))
                    {                        
                        this.gstyle.onHover.background = null;
                        this.onHoverBack = string.Empty;
                    }
                GUI.color = gstyle.onHover.textColor;                             
                GUI.DrawTexture(new Rect(5, 600, 50, 20), colTex);
                GUI.color = colo;                
                if (GUI.Button(new Rect(5, 600, 50, 20), string.Empty, this.Hollow))
                {
                    this.cseqOnHover = ColorPanel.Show(MessageReceiver);
                    MessageReceiver.SendMessage("InDialog");
                }
                GUI.Label( new Rect(5, 630, 100, 20), "On Active");
                if (GUI.Button(new Rect(5, 660, 60, 30), "Image"))
                {                    
                    this.iseqOnActive = OpenPanel.Show(".png", "Open image", "Choose a image for the onActive state of the textfield.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.onActive.background != null)
                    if (GUI.Button(new Rect(70, 660, 60, 30), "None"))
                    {                        
                        this.gstyle.onActive.background = null;
                        this.onActiveBack = string.Empty;
                    }
                GUI.color = gstyle.onActive.textColor;                             
                GUI.DrawTexture(new Rect(5, 700, 50, 20), colTex);
                GUI.color = colo;                
                if (GUI.Button(new Rect(5, 700, 50, 20), string.Empty, this.Hollow))
                {
                    this.cseqOnActive = ColorPanel.Show(MessageReceiver);                    
                    MessageReceiver.SendMessage("InDialog");
                }
                GUI.Label( new Rect(5, 730, 100, 20), "On Focused");
                if (GUI.Button(new Rect(5, 760, 60, 30), "Image"))
                {                    
                    this.iseqOnFocus = OpenPanel.Show(".png", "Open image", "Choose a image for the onFocused state of the textfield.", MessageReceiver, null);
                    MessageReceiver.SendMessage("InDialog");
                }
                if (gstyle.onFocused.background != null)
                    if (GUI.Button(new Rect(70, 760, 60, 30), "None"))
                    {                        
                        this.gstyle.onFocused.background = null;
                        this.onFocusBack = string.Empty;
                    }
                GUI.color = gstyle.onFocused.textColor;                             
                GUI.DrawTexture(new Rect(5, 800, 50, 20), colTex);
                GUI.color = colo;                
                if (GUI.Button(new Rect(5, 800, 50, 20), string.Empty, this.Hollow))
                {
                    this.cseqOnFocus = ColorPanel.Show(MessageReceiver);                    
                    MessageReceiver.SendMessage("InDialog");
                }
                // Border, padding, margin and overflow each take four texts. They reach gstyle
                // only in the GUI.changed block below, and a text that is not a whole number
                // leaves its value as it was.
                GUI.Label( new Rect(5, 830, 100, 20), "Border");
                GUI.Label( new Rect(10, 860, 60, 20), "Left:");
                this.BLeft = GUI.TextField( new Rect(70, 860, 80, 20), this.BLeft);
                GUI.Label( new Rect(10, 890, 60, 20), "Right:");
                this.BRight = GUI.TextField( new Rect(70, 890, 80, 20), this.BRight);
                GUI.Label( new Rect(10, 920, 60, 20), "Top:");
                this.BTop = GUI.TextField( new Rect(70, 920, 80, 20), this.BTop);
                GUI.Label( new Rect(10, 950, 60, 20), "Bottom:");
                this.BBottom = GUI.TextField( new Rect(70, 950, 80, 20), this.BBottom);
                GUI.Label( new Rect(5, 980, 100, 20), "Padding");
                GUI.Label( new Rect(10, 1010, 60, 20), "Left:");
                this.PLeft = GUI.TextField( new Rect(70, 1010, 80, 20), this.PLeft);
                GUI.Label( new Rect(10, 1030, 60, 20), "Right:");
                this.PRight = GUI.TextField( new Rect(70, 1030, 80, 20), this.PRight);
                GUI.Label( new Rect(10, 1060, 60, 20), "Top:");
                this.PTop = GUI.TextField( new Rect(70, 1060, 80, 20), this.PTop);
                GUI.Label( new Rect(10, 1090, 60, 20), "Bottom:");
                this.PBottom = GUI.TextField( new Rect(70, 1090, 80, 20), this.PBottom);
                GUI.Label( new Rect(5, 1120, 100, 20), "Margin");
                GUI.Label( new Rect(10, 1150, 60, 20), "Left:");
                this.MLeft = GUI.TextField( new Rect(70, 1150, 80, 20), this.MLeft);
                GUI.Label( new Rect(10, 1180, 60, 20), "Right:");
                this.MRight = GUI.TextField( new Rect(70, 1180, 80, 20), this.MRight);
                GUI.Label( new Rect(10, 1210, 60, 20), "Top:");
                this.MTop = GUI.TextField( new Rect(70, 1210, 80, 20), this.MTop);
                GUI.Label( new Rect(10, 1240, 60, 20), "Bottom:");
                this.MBottom = GUI.TextField( new Rect(70, 1240, 80, 20), this.MBottom);
                GUI.Label( new Rect(5, 1270, 100, 20), "Overflow");
                GUI.Label( new Rect(10, 1300, 60, 20), "Left:");
                this.OLeft = GUI.TextField( new Rect(70, 1300, 80, 20), this.OLeft);
                GUI.Label( new Rect(10, 1330, 60, 20), "Right:");
                this.ORight = GUI.TextField( new Rect(70, 1330, 80, 20), this.ORight);
                GUI.Label( new Rect(10, 1360, 60, 20), "Top:");
                this.OTop = GUI.TextField( new Rect(70, 1360, 80, 20), this.OTop);
                GUI.Label( new Rect(10, 1390, 60, 20), "Bottom:");
                this.OBottom = GUI.TextField( new Rect(70, 1390, 80, 20), this.OBottom);                                
                // Cx and Cy are the texts for gstyle.contentOffset's x and y.
                GUI.Label(new Rect(5, 1420, 100, 20), "Content Offset");
                GUI.Label(new Rect(10, 1450, 40, 20), "X:");
                this.Cx = GUI.TextField(new Rect(50, 1450, 80, 20), this.Cx);
                GUI.Label(new Rect(10, 1480, 40, 20), "Y:");
                this.Cy = GUI.TextField(new Rect(50, 1480, 80, 20), this.Cy);
                // For a GUIStyle, a fixed width or height of 0 means that dimension is not fixed.
                GUI.Label(new Rect(5, 1520, 100, 20), "Fixed Width");
                this.fixedWidth = GUI.TextField(new Rect(5, 1540, 100, 20), this.fixedWidth);
                GUI.Label(new Rect(5, 1570, 100, 20), "Fixed Height");
                this.fixedHeight = GUI.TextField(new Rect(5, 1590, 100, 20), this.fixedHeight);
                // The stretch toggles write into gstyle directly, so they need no text mirror or
                // parsing.
                gstyle.stretchWidth = GUI.Toggle(new Rect(5, 1620, 100, 20), gstyle.stretchWidth, "Stretch Width");
                gstyle.stretchHeight = GUI.Toggle(new Rect(5, 1650, 100, 20), gstyle.stretchHeight, "Stretch Height");                
            }
            GUI.EndScrollView();
        }   
        // GUI.changed covers every control drawn above, including the tab grid and the toggles.
        // A field below that does not hold an integer keeps its current value.
        if (GUI.changed)
        {
            // Changed is sent for any change in the frame, even when every parse fails and no
            // value ends up different.
            MessageReceiver.SendMessage("Changed");
            // The rect is reparsed and reapplied on every change, including edits made only to the
            // style.
            size.x = ParseOr(sizex, size.x);
            size.y = ParseOr(sizey, size.y);
            size.width = ParseOr(sizewidth, size.width);
            size.height = ParseOr(sizeheight, size.height);
            Element.SetRect(size);
            // Switching to standard style removes the custom style from Element but keeps gstyle,
            // so switching back brings the same settings again.
            if (StandardStyle)
                Element.RemoveGUIStyle();
            else
            {                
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
                // contentOffset is a Vector2 property, so a copy is edited and assigned back.
                // Setting a component of gstyle.contentOffset in place would not compile, because
                // the property returns a struct.
                Vector2 cont = gstyle.contentOffset;
                cont.x = ParseOr(Cx, cont.x);
                cont.y = ParseOr(Cy, cont.y);
                gstyle.contentOffset = cont;
                gstyle.fixedWidth = ParseOr(fixedWidth, gstyle.fixedWidth);
                gstyle.fixedHeight = ParseOr(fixedHeight, gstyle.fixedHeight);
                // The whole style is pushed again, so image and color changes stored in gstyle
                // earlier also reach Element at this point.
                Element.SetGUIStyle(gstyle);
            }
        }
    }
    
    /// <summary>
    /// Arrow keys nudge the element by 1 pixel, or by 5 with Shift. GetKeyDown fires only on the
    /// frame a key goes down, so holding a key does not repeat the move.
    /// </summary>
    public override void Update()
    {
        // Example: pressing up with y at 40 gives y = 39. Changed is sent before the rect moves.
        if (Input.GetKeyDown("up") && !ShiftHeld())
        {
            MessageReceiver.SendMessage("Changed");
            size.y -= 1;
            Element.SetRect(size);                        
            // Both position mirrors are refreshed after any nudge, so the inspector shows the new
            // place. The width and height mirrors are untouched, because nudges never resize.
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
        // The plain arrow checks above skip while Shift is held, so a Shift+arrow press moves
        // by 5.
        if (ShiftHeld())
        {
            // Example: Shift+up with y at 40 gives y = 35, and Shift+right with x at 100 gives x =
            // 105.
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
    
    /// <summary>
    /// Writes the same leading fields as Save. Image entries become imagePath plus the bare file
    /// name, and the files themselves are copied into CopyPath, replacing any earlier copies. The
    /// inspector text mirrors are not written.
    /// </summary>
    public override void Export(System.IO.StreamWriter writer, string CopyPath, string imagePath)
    {                
        writer.WriteLine("TextField");
        writer.WriteLine(name);
        // The rect, bool, style and color helpers are shared with Save, so both formats encode
        // these fields the same way.
        SaveRect(writer);
        writer.WriteLine(comment);
        SaveBool(visible, writer);
        SaveGUIStyle(gstyle, writer);
        // File.Exists returns false for a null or empty path, so a state without an image copies
        // nothing.
        if (System.IO.File.Exists(normalBack))
            System.IO.File.Copy(normalBack, CopyPath + System.IO.Path.GetFileName(normalBack), true);
        if (System.IO.File.Exists(hoverBack))
            System.IO.File.Copy(hoverBack, CopyPath + System.IO.Path.GetFileName(hoverBack), true);
        if (System.IO.File.Exists(activeBack))
            System.IO.File.Copy(activeBack, CopyPath + System.IO.Path.GetFileName(activeBack), true);
        if (System.IO.File.Exists(focusBack))
            System.IO.File.Copy(focusBack, CopyPath + System.IO.Path.GetFileName(focusBack), true);
        if (System.IO.File.Exists(onNormalBack))
            System.IO.File.Copy(onNormalBack, CopyPath + System.IO.Path.GetFileName(onNormalBack), true);
        if (System.IO.File.Exists(onHoverBack))
            System.IO.File.Copy(onHoverBack, CopyPath + System.IO.Path.GetFileName(onHoverBack), true);
        if (System.IO.File.Exists(onActiveBack))
            System.IO.File.Copy(onActiveBack, CopyPath + System.IO.Path.GetFileName(onActiveBack), true);
        if (System.IO.File.Exists(onFocusBack))
            System.IO.File.Copy(onFocusBack, CopyPath + System.IO.Path.GetFileName(onFocusBack), true);
        // A line is written for every state even when no image is set. GetFileName("") is "", so
        // that line is just imagePath, which Import reads back as no image.
        writer.WriteLine(imagePath + System.IO.Path.GetFileName(normalBack));
        writer.WriteLine(imagePath + System.IO.Path.GetFileName(hoverBack));
        writer.WriteLine(imagePath + System.IO.Path.GetFileName(activeBack));
        writer.WriteLine(imagePath + System.IO.Path.GetFileName(focusBack));
        writer.WriteLine(imagePath + System.IO.Path.GetFileName(onNormalBack));
        writer.WriteLine(imagePath + System.IO.Path.GetFileName(onHoverBack));
        writer.WriteLine(imagePath + System.IO.Path.GetFileName(onActiveBack));
        writer.WriteLine(imagePath + System.IO.Path.GetFileName(onFocusBack));
        // This order matches what Import reads: the style flag, then the font name and size, then
        // the selection color.
        SaveBool(StandardStyle, writer);
        // The font name is written as stored, not made relative like the image paths.
        writer.WriteLine(fontname);
        writer.WriteLine(fontsize);
        // The font file is copied into a Plugins folder. Its path is made by dropping the last
        // seven characters of CopyPath, so CopyPath must be at least seven characters long or
        // Substring throws.
        if (System.IO.File.Exists(fontname))
        {            
            string copyPath = CopyPath.Substring(0, CopyPath.Length - 7);
            copyPath += "Plugins/";
            System.IO.File.Copy(fontname, copyPath + System.IO.Path.GetFileName(fontname), true);                            
        }
        SaveColor(selectionColor, writer);
    }
        
    /// <summary>
    /// Reads the format written by Export. Image lines become ImageFolder plus the stored name, or
    /// empty where no file name is stored. The inspector text fields are then rebuilt from the
    /// loaded values, because Export does not store them.
    /// </summary>
    public override void Import(System.IO.StreamReader reader, string ImageFolder)
    {        
        // Reading starts at the name. The type line that Export writes first is not read here.
        name = reader.ReadLine();
        LoadRect(reader);
        // The rect is applied at once, before the rest of the record is read.
        Element.SetRect(size);
        comment = reader.ReadLine();
        visible = LoadBool(reader);
        // gstyle is replaced by the loaded style. Textures are filled in later by ImageLoaded as
        // requests complete.
        gstyle = LoadGUIStyle(reader);
        // ReadLine returns null at end of stream, which reads as no image.
        normalBack = ImportPath(ImageFolder, reader.ReadLine());
        hoverBack = ImportPath(ImageFolder, reader.ReadLine());
        activeBack = ImportPath(ImageFolder, reader.ReadLine());
        focusBack = ImportPath(ImageFolder, reader.ReadLine());
        onNormalBack = ImportPath(ImageFolder, reader.ReadLine());
        onHoverBack = ImportPath(ImageFolder, reader.ReadLine());
        onActiveBack = ImportPath(ImageFolder, reader.ReadLine());
        onFocusBack = ImportPath(ImageFolder, reader.ReadLine());
        // An object tagged GUIDialogShower must exist, or gobj is null and GetComponent throws.
        // Each stored image gets a fresh number from it and a LoadImageLoad request. The texture
        // comes back through ImageLoaded, which uses that number to pick the state.
        GameObject gobj = GameObject.FindWithTag("GUIDialogShower");
        Parameter pm;
        GUIDialogShower gd = (GUIDialogShower)gobj.GetComponent(typeof(GUIDialogShower));
        if (normalBack != string.Empty)
        {
            iseqNormal = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqNormal;
            pm.path = normalBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        if (hoverBack != string.Empty)
        {
            iseqHover = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqHover;
            pm.path = hoverBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        if (activeBack != string.Empty)
        {
            iseqActive = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqActive;
            pm.path = activeBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        if (focusBack != string.Empty)
        {
            iseqFocus = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqFocus;
            pm.path = focusBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        if (onNormalBack != string.Empty)
        {
            iseqOnNormal = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqOnNormal;
            pm.path = onNormalBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        if (onHoverBack != string.Empty)
        {
            iseqOnHover = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqOnHover;
            pm.path = onHoverBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        // The requests go out in a slightly different order from the fields, which only changes
        // which numbers each state receives. The stream has already been read past the image
        // lines.
        if (onFocusBack != string.Empty)
        {
            iseqOnFocus = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqOnFocus;
            pm.path = onFocusBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        if (onActiveBack != string.Empty)
        {
            iseqOnActive = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqOnActive;
            pm.path = onActiveBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        // Read after the eight image lines, matching the order Export writes. The loaded style
        // reaches Element only in custom-style mode.
        StandardStyle = LoadBool(reader);
        if (!StandardStyle)
            Element.SetGUIStyle(gstyle);
        fontname = reader.ReadLine();
        fontsize = reader.ReadLine();        
        // An object tagged FontPlugin must exist. getFont turns the stored name and size back into
        // a font for Element.
        GameObject gobj2 = GameObject.FindWithTag("FontPlugin");        
        FontPlugins fp = (FontPlugins)gobj2.GetComponent(typeof(FontPlugins));           
        Element.SetFont(fp.getFont(fontname, fontsize));
        selectionColor = LoadColor(reader);
        Element.SetSelectionColor(selectionColor);
        
        // No int cast here, so a fractional value would produce text such as "12.5", which
        // InspectorDraw does not parse back.
        sizex = string.Empty + size.x;
        sizey = string.Empty + size.y;
        sizewidth = string.Empty + size.width;
        sizeheight = string.Empty + size.height;
        // The Style tab texts come from the loaded gstyle, so the inspector shows exactly what was
        // imported.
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
    
    /// <summary>
    /// Writes the type tag, the name, rect, comment and visibility, the style, the eight image
    /// paths, the style flag, the font name and size and the selection color, then the 24 inspector
    /// text mirrors.
    /// </summary>
    public override void Save(System.IO.StreamWriter writer)
    {
        writer.WriteLine("TextField");
        writer.WriteLine(name);
        SaveRect(writer);
        writer.WriteLine(comment);
        SaveBool(visible, writer);
        SaveGUIStyle(gstyle, writer);
        // Paths are written as chosen, unlike Export, which shortens them to file names under
        // imagePath.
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
        SaveColor(selectionColor, writer);                
        // The mirrors are stored as text, so a half-typed or invalid entry comes back exactly as
        // it was left.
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
    
    /// <summary>
    /// Reads the layout Save writes, field by field in the same order. Any change to one method's
    /// order has to be made in the other.
    /// </summary>
    public override void Load(System.IO.StreamReader reader)
    {
        name = reader.ReadLine();
        LoadRect(reader);
        Element.SetRect(size);
        comment = reader.ReadLine();
        visible = LoadBool(reader);
        gstyle = LoadGUIStyle(reader);
        // Each image path is read as stored. Any path that is not empty triggers a LoadImageLoad
        // request below.
        normalBack = reader.ReadLine();
        hoverBack = reader.ReadLine();
        activeBack = reader.ReadLine();
        focusBack = reader.ReadLine();
        onNormalBack = reader.ReadLine();
        onHoverBack = reader.ReadLine();
        onActiveBack = reader.ReadLine();
        onFocusBack = reader.ReadLine();
        // The same image-request sequence as Import, and it needs the same tagged GUIDialogShower
        // object to exist.
        GameObject gobj = GameObject.FindWithTag("GUIDialogShower");
        Parameter pm;
        GUIDialogShower gd = (GUIDialogShower)gobj.GetComponent(typeof(GUIDialogShower));
        if (normalBack != string.Empty)
        {
            iseqNormal = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqNormal;
            pm.path = normalBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        if (hoverBack != string.Empty)
        {
            iseqHover = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqHover;
            pm.path = hoverBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        if (activeBack != string.Empty)
        {
            iseqActive = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqActive;
            pm.path = activeBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        if (focusBack != string.Empty)
        {
            iseqFocus = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqFocus;
            pm.path = focusBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        if (onNormalBack != string.Empty)
        {
            iseqOnNormal = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqOnNormal;
            pm.path = onNormalBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        if (onHoverBack != string.Empty)
        {
            iseqOnHover = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqOnHover;
            pm.path = onHoverBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        if (onFocusBack != string.Empty)
        {
            iseqOnFocus = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqOnFocus;
            pm.path = onFocusBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        if (onActiveBack != string.Empty)
        {
            iseqOnActive = gd.GetSeqNum();
            pm = new Parameter();
            pm.seqnum = iseqOnActive;
            pm.path = onActiveBack;
            pm.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", pm);
        }
        StandardStyle = LoadBool(reader);
        fontname = reader.ReadLine();        
        fontsize = reader.ReadLine();
        GameObject gobj2 = GameObject.FindWithTag("FontPlugin");        
        FontPlugins fp = (FontPlugins)gobj2.GetComponent(typeof(FontPlugins));           
        Element.SetFont(fp.getFont(fontname, fontsize));
        selectionColor = LoadColor(reader);
        Element.SetSelectionColor(selectionColor);
        // The custom style is applied after the font and selection color have been set on Element.
        if (!StandardStyle)
            Element.SetGUIStyle(gstyle);        
        // Unlike Import, the mirrors are read from the file rather than rebuilt from the loaded
        // values, so text that never parsed is kept.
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
    
    /// <summary>
    /// Changed is sent for every result. The font fields change only when the result's number
    /// equals fontseq.
    /// </summary>
    public override void FontPanelChanged(FontPanelResult result)
    {
        MessageReceiver.SendMessage("Changed");
        if (fontseq == result.seqnum)
        {
            fontname = result.fontname;
            fontsize = result.size;
            // The font object comes straight from the panel, so no FontPlugins lookup is needed
            // here, unlike Load and Import.
            this.Element.SetFont(result.font);           
        }
    }
    
    /// <summary>
    /// Runs when the file dialog closes. A dialog that was not canceled sends LoadImage for the
    /// chosen file, and the state whose iseq matches keeps the path. The texture arrives later
    /// through ImageLoaded.
    /// </summary>
    public override void OpenPanelDidEnd(FileDialogResult result)
    {
        if (!result.canceled)
        {
            MessageReceiver.SendMessage("LoadImage", result.filename);
            // If two state fields hold the same number, only the first matching branch in this
            // chain takes the path.
            if (result.seqnum == iseqNormal)
                this.normalBack = result.filename;
            else if (result.seqnum == iseqHover)
                this.hoverBack = result.filename;
            else if (result.seqnum == iseqActive)
                this.activeBack = result.filename;
            else if (result.seqnum == iseqFocus)
                this.focusBack = result.filename;
            else if (result.seqnum == iseqOnNormal)
                this.onNormalBack = result.filename;
            else if (result.seqnum == iseqOnHover)
                this.onHoverBack = result.filename;
            else if (result.seqnum == iseqOnActive)
                this.onActiveBack = result.filename;
            else if (result.seqnum == iseqOnFocus)
                this.onFocusBack = result.filename;
        }         
    }
    
    /// <summary>
    /// Puts a loaded texture into the state whose image number matches SeqNum. The explicit cast
    /// throws InvalidCastException if image is not a Texture2D.
    /// </summary>
    public override void ImageLoaded(Texture image, int SeqNum)
    {
        MessageReceiver.SendMessage("Changed");
        if (SeqNum == iseqNormal)
            gstyle.normal.background = (Texture2D)image;
        else if (SeqNum == iseqHover)
            gstyle.hover.background = (Texture2D)image;
        else if (SeqNum == iseqActive)
            gstyle.active.background = (Texture2D)image;
        else if (SeqNum == iseqFocus)
            gstyle.focused.background = (Texture2D)image;
        else if (SeqNum == iseqOnNormal)
            gstyle.onNormal.background = (Texture2D)image;
        else if (SeqNum == iseqOnHover)
            gstyle.onHover.background = (Texture2D)image;
        else if (SeqNum == iseqOnActive)
            gstyle.onActive.background = (Texture2D)image;
        else if (SeqNum == iseqOnFocus)
            gstyle.onFocused.background = (Texture2D)image;
        // The style is pushed to the element even if no state matched, unless standard style is on.
        if (!StandardStyle)
            Element.SetGUIStyle(gstyle);
    }
    
    public override void SavePanelDidEnd(FileDialogResult result)
    {
        
    }
    
    /// <summary>
    /// Routes a color to the text color of the state whose cseq matches, or to the selection color.
    /// A state's text color changes only gstyle. Element sees it the next time SetGUIStyle runs, as
    /// in InspectorDraw or ImageLoaded.
    /// </summary>
    public override void ColorPanelChanged(ColorPanelResult result)
    {
        MessageReceiver.SendMessage("Changed");
        if (result.seqnum == cseqNormal)
        {            
            this.gstyle.normal.textColor = result.color;            
        }
        else if (result.seqnum == cseqHover)
        {            
            this.gstyle.hover.textColor = result.color;            
        }
        else if (result.seqnum == cseqActive)
        {            
            this.gstyle.active.textColor = result.color;            
        }
        else if (result.seqnum == cseqFocus)
        {            
            this.gstyle.focused.textColor = result.color; 
        }        
        else if (result.seqnum == cseqOnNormal)
        {            
            this.gstyle.onNormal.textColor = result.color;            
        }
        else if (result.seqnum == cseqOnHover)
        {            
            this.gstyle.onHover.textColor = result.color;            
        }
        else if (result.seqnum == cseqOnActive)
        {            
            this.gstyle.onActive.textColor = result.color;            
        }
        else if (result.seqnum == cseqOnFocus)
        {            
            this.gstyle.onFocused.textColor = result.color; 
        }      
        else if (result.seqnum == selcolseq)
        {                     
            // The selection color, unlike the text colors, is pushed to Element at once.
            this.selectionColor = result.color;            
            this.Element.SetSelectionColor(result.color);
        }        
    }
}
