/*
 * Wraps a TextView element for an editor that can move and resize it on screen. It also holds the
 * text values an editing panel reads, for up to five style sets. The constructor copies the
 * starting rectangle into size and into its integer text copies. Each Draw call works in three
 * steps. First, if this object is the selected one, it turns held mouse buttons into drag or
 * resize states. Next, it applies those states to size, sends "Changed" to MessageReceiver, and
 * passes the new rectangle to Element. Last, it draws Element. Mouse button 0 going up clears both
 * states.
 */
using PDFjet.NET;
using System;
using UnityEngine;

/// <summary>
/// Template Object
/// </summary>
public partial class TextView_Object : GUIObject  {

    /// <summary>
    /// Template instance
    ///Main UI Element
    /// </summary>
    public TextView Element;

    /// <summary>
    /// flag, true when the user using the layouter
    /// </summary>
    public bool ReadOnly = false;

    /// <summary>
    /// Is scroller always visible
    /// </summary>
    public bool allwaysScroller = false;

    ///visible or not
    public bool visible = true;

    /// <summary>
    /// Texts
    /// </summary>
    public string text = string.Empty, normalBack = string.Empty, hoverBack = string.Empty, activeBack = string.Empty, focusBack = string.Empty,
        onNormalBack = string.Empty, onHoverBack = string.Empty, onActiveBack = string.Empty, onFocusBack = string.Empty,
        normalBack2 = string.Empty, hoverBack2 = string.Empty, activeBack2 = string.Empty, focusBack2 = string.Empty,
        onNormalBack2 = string.Empty, onHoverBack2 = string.Empty, onActiveBack2 = string.Empty, onFocusBack2 = string.Empty,
        normalBack3 = string.Empty, hoverBack3 = string.Empty, activeBack3 = string.Empty, focusBack3 = string.Empty,
        onNormalBack3 = string.Empty, onHoverBack3 = string.Empty, onActiveBack3 = string.Empty, onFocusBack3 = string.Empty,
        normalBack4 = string.Empty, hoverBack4 = string.Empty, activeBack4 = string.Empty, focusBack4 = string.Empty,
        onNormalBack4 = string.Empty, onHoverBack4 = string.Empty, onActiveBack4 = string.Empty, onFocusBack4 = string.Empty,
        normalBack5 = string.Empty, hoverBack5 = string.Empty, activeBack5 = string.Empty, focusBack5 = string.Empty,
        onNormalBack5 = string.Empty, onHoverBack5 = string.Empty, onActiveBack5 = string.Empty, onFocusBack5 = string.Empty;

    /// <summary>
    /// Text copies of size, truncated to whole numbers; the constructor and Draw rewrite them
    /// whenever size changes.
    /// </summary>
    private string sizex = string.Empty, sizey = string.Empty, sizewidth = string.Empty, sizeheight = string.Empty;

    public string fontname = string.Empty, fontsize = string.Empty;

    /// <summary>
    /// Flag for used standard style or not
    /// </summary>
    private bool StandardStyle = true;

    /// <summary>
    /// Per-side values for the first style set, kept as text with "0" as the starting value; the
    /// numbered sets below follow the same layout.
    /// </summary>
    private string BLeft = "0", BRight = "0", BTop = "0", BBottom = "0",
        PLeft = "0", PRight = "0", PTop = "0", PBottom = "0",
        MLeft = "0", MRight = "0", MTop = "0", MBottom = "0",
        OLeft = "0", ORight = "0", OTop = "0", OBottom = "0",
        Cx = "0", Cy = "0", fixedHeight = "0", fixedWidth = "0";

    /// <summary>
    /// All of these start at -1, including fontseq.
    /// </summary>
    private int iseqNormal = -1, iseqHover = -1, iseqActive = -1, iseqFocus = -1,
        iseqOnNormal = -1, iseqOnHover = -1, iseqOnActive = -1, iseqOnFocus = -1, fontseq=-1;

    private int cseqNormal = -1, cseqHover = -1, cseqActive = -1, cseqFocus = -1,
        cseqOnNormal = -1, cseqOnHover = -1, cseqOnActive = -1, cseqOnFocus = -1;

    /// <summary>
    /// A 1x1 texture that the constructor fills with a single white pixel.
    /// </summary>
    private Texture2D colTex = new Texture2D(1, 1);

    /// <summary>
    /// StandardStyle = false
    /// 2. style set
    /// </summary>
    public GUIStyle gstyle = new GUIStyle();

    private string BLeft2 = "0", BRight2 = "0", BTop2 = "0", BBottom2 = "0",
        PLeft2 = "0", PRight2 = "0", PTop2 = "0", PBottom2 = "0",
        MLeft2 = "0", MRight2 = "0", MTop2 = "0", MBottom2 = "0",
        OLeft2 = "0", ORight2 = "0", OTop2 = "0", OBottom2 = "0",
        Cx2 = "0", Cy2 = "0", fixedHeight2 = "0", fixedWidth2 = "0";

    private int iseqNormal2 = -1, iseqHover2 = -1, iseqActive2 = -1, iseqFocus2 = -1,
        iseqOnNormal2 = -1, iseqOnHover2 = -1, iseqOnActive2 = -1, iseqOnFocus2 = -1;

    private int cseqNormal2 = -1, cseqHover2 = -1, cseqActive2 = -1, cseqFocus2 = -1,
        cseqOnNormal2 = -1, cseqOnHover2 = -1, cseqOnActive2 = -1, cseqOnFocus2 = -1;

    /// <summary>
    /// 3. style set
    /// </summary>
    public GUIStyle gstyle2 = new GUIStyle();

    private string BLeft3 = "0", BRight3 = "0", BTop3 = "0", BBottom3 = "0",
        PLeft3 = "0", PRight3 = "0", PTop3 = "0", PBottom3 = "0",
        MLeft3 = "0", MRight3 = "0", MTop3 = "0", MBottom3 = "0",
        OLeft3 = "0", ORight3 = "0", OTop3 = "0", OBottom3 = "0",
        Cx3 = "0", Cy3 = "0", fixedHeight3 = "0", fixedWidth3 = "0";

    private int iseqNormal3 = -1, iseqHover3 = -1, iseqActive3 = -1, iseqFocus3 = -1,
        iseqOnNormal3 = -1, iseqOnHover3 = -1, iseqOnActive3 = -1, iseqOnFocus3 = -1;

    private int cseqNormal3 = -1, cseqHover3 = -1, cseqActive3 = -1, cseqFocus3 = -1,
        cseqOnNormal3 = -1, cseqOnHover3 = -1, cseqOnActive3 = -1, cseqOnFocus3 = -1;

    /// <summary>
    /// 4. style set
    /// </summary>
    public GUIStyle gstyle3 = new GUIStyle();

    private string BLeft4 = "0", BRight4 = "0", BTop4 = "0", BBottom4 = "0",
        PLeft4 = "0", PRight4 = "0", PTop4 = "0", PBottom4 = "0",
        MLeft4 = "0", MRight4 = "0", MTop4 = "0", MBottom4 = "0",
        OLeft4 = "0", ORight4 = "0", OTop4 = "0", OBottom4 = "0",
        Cx4 = "0", Cy4 = "0", fixedHeight4 = "0", fixedWidth4 = "0";

    private int iseqNormal4 = -1, iseqHover4 = -1, iseqActive4 = -1, iseqFocus4 = -1,
        iseqOnNormal4 = -1, iseqOnHover4 = -1, iseqOnActive4 = -1, iseqOnFocus4 = -1;

    private int cseqNormal4 = -1, cseqHover4 = -1, cseqActive4 = -1, cseqFocus4 = -1,
        cseqOnNormal4 = -1, cseqOnHover4 = -1, cseqOnActive4 = -1, cseqOnFocus4 = -1;

    /// <summary>
    /// 5. style set
    /// </summary>
    public GUIStyle gstyle4 = new GUIStyle();

    private string BLeft5 = "0", BRight5 = "0", BTop5 = "0", BBottom5 = "0",
        PLeft5 = "0", PRight5 = "0", PTop5 = "0", PBottom5 = "0",
        MLeft5 = "0", MRight5 = "0", MTop5 = "0", MBottom5 = "0",
        OLeft5 = "0", ORight5 = "0", OTop5 = "0", OBottom5 = "0",
        Cx5 = "0", Cy5 = "0", fixedHeight5 = "0", fixedWidth5 = "0";

    private int iseqNormal5 = -1, iseqHover5 = -1, iseqActive5 = -1, iseqFocus5 = -1,
        iseqOnNormal5 = -1, iseqOnHover5 = -1, iseqOnActive5 = -1, iseqOnFocus5 = -1;

    private int cseqNormal5 = -1, cseqHover5 = -1, cseqActive5 = -1, cseqFocus5 = -1,
        cseqOnNormal5 = -1, cseqOnHover5 = -1, cseqOnActive5 = -1, cseqOnFocus5 = -1;

    /// <summary>
    /// 6. style set
    /// </summary>
    public GUIStyle gstyle5 = new GUIStyle();

    /// <summary>
    /// GUI Style for the UI element
    /// </summary>
    public GUIStyle Main;

    /// <summary>
    /// Not assigned in this class, unlike Main, which Draw uses as the style of both handle
    /// buttons.
    /// </summary>
    public GUIStyle Hollow;

    /// <summary>
    /// Move of the UI element
    /// </summary>
    private bool Drag = false;

    /// <summary>
    /// Flag of u resize the element
    /// </summary>
    private bool Resize = false;

    /// <summary>
    /// Offset from the element's top-left corner to the cursor, taken when dragging begins, so the
    /// element keeps its grip point instead of jumping its corner to the cursor.
    /// </summary>
    private Vector2 DragDiff = new Vector2();

    public GameObject MessageReceiver;

    private Vector2 Scroller = new Vector2();

    /// <summary>
    /// Two sheet names; selectedSheet starts at 0, which is "Settings".
    /// </summary>
    private string[] Sheets = new string[] { "Settings", "Style" };

    private int selectedSheet = 0;

    /// <summary>
    /// Constructor for constructing from saved state
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="rect"></param>
    public TextView_Object(GameObject obj, Rect rect) {

        // Draw calls SendMessage on this object, so it must not be null once this object is
        // selected and dragged or resized.
        MessageReceiver = obj;

        size = rect;
        // The cast truncates toward zero, so 12.7 becomes "12" and -3.5 becomes "-3".
        sizex = string.Empty + (int)size.x;
        sizey = string.Empty + (int)size.y;
        sizewidth = string.Empty + (int)size.width;
        sizeheight = string.Empty + (int)size.height;

        // Apply is needed to upload the SetPixel change so the white pixel is actually used when
        // the texture is drawn.
        colTex.SetPixel(0, 0, Color.white);
        colTex.Apply();

    }

    /// <summary>
    /// Orange-red at 70% alpha; selcolseq below starts at -1.
    /// </summary>
    public Color selectionColor = new Color(1f, 0.38431373f,0f,0.7f);
    private int selcolseq = -1;
    /// <summary>
    /// draw the component
    /// </summary>
    /// <param name="selObj">selected Object</param>
    public override void Draw(GUIObject selObj) {

        // Input.mousePosition counts y up from the bottom, while GUI rectangles count y down from
        // the top. With Screen.height 600 and a mouse y of 100, the GUI y is 500. Adding
        // BaseScroller then moves the point into the scrolled content space that size uses.
        Vector2 mp = Input.mousePosition;
        mp.y = Screen.height - Input.mousePosition.y;
        mp.x = mp.x + BaseScroller.x;
        mp.y = mp.y + BaseScroller.y;

        //is selected
        if (selObj == this) {

            //move
            if (GUI.RepeatButton(new Rect(size.x - 2, size.y - 2, size.width + 4, size.height + 4), string.Empty, Main)) {
                // RepeatButton returns true on every frame the button is held over this rectangle,
                // which is 2 pixels larger than the element on each side. Dragging therefore
                // continues only through the Drag flag once the cursor leaves it.
                Drag = true;
                // Example: with size.x at 100 and a click at 130, the offset is 30, so moving the
                // mouse to 200 puts the element at 170.
                DragDiff.x = mp.x - size.x;
                DragDiff.y = mp.y - size.y;
            }

            //resize
            if (GUI.RepeatButton(new Rect(size.x + size.width - 3, size.y + size.height - 3, 10, 10), string.Empty, Main)) {
                // The 10x10 handle sits over the bottom-right corner and reaches 7 pixels past the
                // element's edge.
                Resize = true;
            }

            //do move
            if (Drag) {
                // Sent on every frame the drag lasts, before the position is updated.
                MessageReceiver.SendMessage("Changed");
                size.x = mp.x - DragDiff.x;
                size.y = mp.y - DragDiff.y;

                // Element gets the same rectangle, so the drawn element follows the frame.
                Element.SetRect(size);

                //update field values
                sizex = string.Empty + (int)size.x;
                sizey = string.Empty + (int)size.y;
            }

            //do resize
            if (Resize) {
                // As with dragging, the notice is sent on every frame of the resize.
                MessageReceiver.SendMessage("Changed");
                int w, h;

                w = (int)(mp.x - size.x);
                h = (int)(mp.y - size.y);
                // The cursor sets the bottom-right corner directly, and a negative result clamps
                // to 0. With size.x at 100 and the mouse at 80, w is -20 and becomes 0, so the
                // element cannot flip past its top-left corner.
                if (w < 0)
                    w = 0;
                if (h < 0)
                    h = 0;

                size.width = w;
                size.height = h;

                Element.SetRect(size);

                //update field values
                sizewidth = string.Empty + (int)size.width;
                sizeheight = string.Empty + (int)size.height;
            }

        }

        //end of move and resizing
        if (Input.GetMouseButtonUp(0)) {
            // Checked on every call, selected or not, so releasing the button anywhere ends both
            // drag and resize.
            Drag = false;
            Resize = false;
        }

        // Drawn after the handles on every call, whether or not this object is selected.
        Element.Draw();

    }

    /// <summary>
    /// return type of the UI element
    /// </summary>
    /// <returns></returns>
    public override string getType() {
        // A fixed string naming the element kind, overriding the GUIObject method.
        return "TextView";
    }
}
