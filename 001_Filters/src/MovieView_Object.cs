/*
 * Wraps a movie view element so a GUI editor can place, drag, resize, style and persist it. Draw
 * handles mouse drag and resize while the object is selected, and Update nudges its position with
 * the arrow keys. InspectorDraw edits the settings and style as text fields, then pushes every
 * parsed value onto Element whenever any control changes. Movie and background files are requested
 * through MessageReceiver under a sequence number that the OpenPanelDidEnd, MovieLoaded and
 * ImageLoaded callbacks must match. Save/Load and Export/Import each read lines back in exactly
 * the order they were written.
 */
using UnityEngine;
using System.IO;
using System;

public class MovieView_Object : GUIObject {

  public bool visible = true;
  /// <summary>
  /// Custom style edited on the Style sheet; it is pushed to Element only while StandardStyle is
  /// false.
  /// </summary>
  public GUIStyle gstyle = new GUIStyle();

  /// <summary>
  /// Runtime view that receives every rect, border, style, movie and playback change made here.
  /// </summary>
  public MovieView Element;
  public MovieTexture m_movie;
  /// <summary>
  /// Path of the chosen movie; empty means none, and Export, Import and Load check for that before
  /// copying or requesting a load.
  /// </summary>
  public string moviePath = String.Empty;
  public bool hasBorder = true;
  public int borderSize = 4;
  public bool autoPlay;
  public string backImage;

  // Display stuff
  private Vector2 DragDiff = new Vector2();
  /// <summary>
  /// Style of the invisible repeat buttons that Draw uses as the drag area and the resize handle.
  /// </summary>
  public GUIStyle Main;
  public GUIStyle Hollow;
  private bool Drag;
  private bool Resize;

  /// <summary>
  /// Text mirrors of size shown in the inspector; Draw, Update and the constructor rewrite them
  /// whenever size changes, and InspectorDraw parses them back.
  /// </summary>
  private string sizex = String.Empty;
  private string sizey = String.Empty;
  private string sizewidth = String.Empty;
  private string sizeheight = String.Empty;
  // ScrollView stuff
  private Vector2 Scroller;
  // Inspector stuff
  private string[] Sheets = {"Settings", "Style"};
  /// <summary>
  /// Index into Sheets: 0 shows Settings and any other value shows Style.
  /// </summary>
  private int selectedSheet;
  /// <summary>
  /// Sequence number of the pending movie request; -1 until a dialog or load request assigns one,
  /// so no callback matches before that.
  /// </summary>
  private int openSeq = -1;
  /// <summary>
  /// Inspector text for borderSize, kept separate so partly typed input can be shown without
  /// changing the int.
  /// </summary>
  private string bordersize = "4";

  /// <summary>
  /// Gates the Play, Stop and Auto play controls; set once a movie has loaded or a movie path was
  /// restored.
  /// </summary>
  private bool hasMovie = false;

  // Style
  private bool StandardStyle = true;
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
  /// <summary>
  /// Sequence number of the pending background image request; -1 means none.
  /// </summary>
  private int backImageSeq = -1;

  /// <summary>
  /// Receives the Changed and InDialog notices and the load requests; also passed to the file
  /// dialogs as the target for their results.
  /// </summary>
  public GameObject MessageReceiver;

  public MovieView_Object(GameObject obj, Rect rect) {
    MessageReceiver = obj;
    size = rect;

    // The int cast truncates, so an x of 10.7 is shown as "10".
    sizex = String.Empty + ((int) size.x);
    sizey = String.Empty + ((int) size.y);
    sizewidth = String.Empty + ((int) size.width);
    sizeheight = String.Empty + ((int) size.height);
		
  }

  public override string getType() {
    return "MovieView";
  }

  public override void Draw (GUIObject selObj) {
		
    // Unity reports the mouse from the bottom left, so y is flipped to GUI coordinates and the
    // base scroll offset added to match size's space.
    Vector2 mouse = Input.mousePosition;
    mouse.y = Screen.height - Input.mousePosition.y;
    mouse.x += BaseScroller.x;
    mouse.y += BaseScroller.y;

    if (this == selObj) {

      // Body button is 2 pixels larger on every side; while it is held, the grab offset is
      // recorded so the object keeps its position under the cursor, e.g. size.x 100 grabbed at
      // mouse.x 130 gives DragDiff.x 30.
      if (GUI.RepeatButton(new Rect(size.x-2, size.y-2, size.width+4, size.height+4), String.Empty, Main)) {
        Drag = true;
        DragDiff.x = mouse.x - size.x;
        DragDiff.y = mouse.y - size.y;
      }

      // Resize handle is a 10x10 square starting 3 pixels inside the bottom-right corner.
      if (GUI.RepeatButton(new Rect(size.x + size.width - 3, size.y + size.height - 3, 10, 10), String.Empty, Main)) {
        Resize = true;       
      }

      // Drag and Resize stay set across frames until the mouse button is released, so movement
      // continues even if the cursor leaves the buttons; Changed is sent on every such frame.
      if (Drag) {
        MessageReceiver.SendMessage("Changed");
        // Continuing the example, mouse.x 150 minus DragDiff.x 30 places size.x at 120.
        size.x = mouse.x - DragDiff.x;
        size.y = mouse.y - DragDiff.y;
        Element.SetRect(size);
        sizex = String.Empty + ((int) size.x);
        sizey = String.Empty + ((int) size.y);
      }
      if (Resize) {
        MessageReceiver.SendMessage("Changed");
        // Size is the distance from the top-left corner to the cursor, clamped at zero, e.g.
        // size.x 100 with mouse.x 80 gives -20, stored as width 0.
        int tmpwidth = (int) (mouse.x - size.x);
        int tmpheight = (int) (mouse.y - size.y);
        if (tmpwidth < 0)
          tmpwidth = 0;
        if (tmpheight < 0)
          tmpheight = 0;
        size.width = tmpwidth;
        size.height = tmpheight;
        Element.SetRect(size);
        sizewidth = String.Empty + ((int) size.width);
        sizeheight = String.Empty + ((int) size.height);
      }
    }

    // Checked outside the selection test, so releasing the button ends a drag or resize even after
    // another object became selected.
    if (Input.GetMouseButtonUp(0)) {
      Drag = false;
      Resize = false;
    }

    // Element is drawn every frame whether or not this object is selected.
    Element.Draw();

  }

  public override void InspectorDraw () { 

    // Sheet selection
    selectedSheet = GUI.SelectionGrid(new Rect(15, 30, 150, 30), selectedSheet, Sheets, 2);

    // Sheet with settings
    if (selectedSheet == 0) {

      // Properties box
      GUI.Box (new Rect (15, 60, 170, 620), String.Empty);
      // Content is 270 wide inside a 170-wide view, so the wide comment field scrolls
      // horizontally; both sheets share Scroller, so the offset carries over when switching.
      Scroller = GUI.BeginScrollView(new Rect (15, 60, 170, 620), Scroller, new Rect (0, 0, 270, 620));

      GUI.Label (new Rect(5, 5, 40, 20), "Name:");
      // name and comment are inherited fields, so they are also what Save and Export write.
      name = GUI.TextField (new Rect(45, 5, 100, 20), name);

      GUI.Label (new Rect(5, 35, 60, 20), "Comment:");
      comment = GUI.TextField (new Rect(65, 35, 200, 20), comment);

      visible = GUI.Toggle (new Rect (5, 65, 200, 20), visible, "Visible");

      GUI.Label (new Rect(5, 95, 100, 20), "Rect:");
      GUI.Label (new Rect(5, 120, 40, 20), "x: ");
      sizex = GUI.TextField (new Rect(45, 120, 100, 20), sizex);
      GUI.Label (new Rect(5, 150, 40, 20), "y: ");
      sizey = GUI.TextField (new Rect(45, 150, 100, 20), sizey);
      GUI.Label (new Rect(5, 180, 40, 20), "width: ");
      sizewidth = GUI.TextField (new Rect(45, 180, 100, 20), sizewidth);
      GUI.Label (new Rect(5, 210, 40, 20), "height: ");
      sizeheight = GUI.TextField (new Rect(45, 210, 100, 20), sizeheight);
      hasBorder = GUI.Toggle (new Rect (5, 250, 100, 20), hasBorder, "Border");
      if (hasBorder) {
        GUI.Label (new Rect (5, 280, 60, 20), "Border size:");
        bordersize = GUI.TextField (new Rect (65, 280, 100, 20), bordersize);
      }
      if (GUI.Button (new Rect (25, 310, 80, 30), "Set Movie")) {
        MessageReceiver.SendMessage ("InDialog", SendMessageOptions.DontRequireReceiver);
        // The returned sequence number is kept so OpenPanelDidEnd can tell this movie dialog apart
        // from the background image dialog.
        openSeq = OpenPanel.Show(".ogg", "Open a movie", "Choose the movie for the MovieView you want to use.", MessageReceiver, null);
      }

      // Play, Stop and Auto play appear only once hasMovie is set, so Element is never told to
      // play before it has a movie.
      if (hasMovie) {
        if (GUI.Button (new Rect (5, 350, 60, 30), "Play")) {
          Element.Play ();
        }
        if (GUI.Button (new Rect (70, 350, 60, 30), "Stop")) {
          Element.Stop ();
        }
        autoPlay = GUI.Toggle (new Rect (5, 390, 100, 20), autoPlay, "Auto play");
      }

      GUI.EndScrollView();
    }

    // Sheet with Style Settings
    else {

      // Properties box
      GUI.Box (new Rect (15, 60, 170, 620), String.Empty);
      // Content is 800 tall, so the last Overflow rows, which end at 690, are reached by
      // scrolling.
      Scroller = GUI.BeginScrollView(new Rect (15, 60, 170, 620), Scroller, new Rect (0, 0, 160, 800));

      StandardStyle = GUI.Toggle (new Rect (5, 5, 100, 20), StandardStyle, "Standard");
			
      if (!StandardStyle) {
        GUI.Label (new Rect (5, 35, 100, 20), "Background image");
        if (GUI.Button (new Rect (5, 65, 60, 30), "Image")) {
          // Background choice is routed through OpenPanelDidEnd under backImageSeq, then loaded
          // and applied in ImageLoaded.
          backImageSeq = OpenPanel.Show(".png", "Open image", "Choose a image for the background.", MessageReceiver, null);
          MessageReceiver.SendMessage("InDialog");
        }
        // Clearing the background also empties backImage, so later Export, Save and Load steps see
        // no image.
        if (gstyle.normal.background != null) {
          if (GUI.Button (new Rect (70, 65, 60, 30), "None")) {
            gstyle.normal.background = null;
            backImage = String.Empty;
          }
        }

        GUI.Label (new Rect (5, 100, 100, 20), "Border");
        GUI.Label (new Rect (10, 130, 60, 20), "Left:");
        BLeft = GUI.TextField (new Rect (70, 130, 80, 20), BLeft);
        GUI.Label (new Rect (10, 160, 60, 20), "Right:");
        BRight = GUI.TextField (new Rect (70, 160, 80, 20), BRight);
        GUI.Label (new Rect (10, 190, 60, 20), "Top:");
        BTop = GUI.TextField (new Rect (70, 190, 80, 20), BTop);
        GUI.Label (new Rect (10, 220, 60, 20), "Bottom:");
        BBottom = GUI.TextField (new Rect (70, 220, 80, 20), BBottom);

        GUI.Label (new Rect (5, 250, 100, 20), "Padding");
        GUI.Label (new Rect (10, 280, 60, 20), "Left:");
        PLeft = GUI.TextField (new Rect (70, 280, 80, 20), PLeft);
        GUI.Label (new Rect (10, 310, 60, 20), "Right:");
        PRight = GUI.TextField (new Rect (70, 310, 80, 20), PRight);
        GUI.Label (new Rect (10, 340, 60, 20), "Top:");
        PTop = GUI.TextField (new Rect (70, 340, 80, 20), PTop);
        GUI.Label (new Rect (10, 370, 60, 20), "Bottom:");
        PBottom = GUI.TextField (new Rect (70, 370, 80, 20), PBottom);

        GUI.Label (new Rect (5, 400, 100, 20), "Margin");
        GUI.Label (new Rect (10, 430, 60, 20), "Left:");
        MLeft = GUI.TextField (new Rect (70, 430, 80, 20), MLeft);
        GUI.Label (new Rect (10, 460, 60, 20), "Right:");
        MRight = GUI.TextField (new Rect (70, 460, 80, 20), MRight);
        GUI.Label (new Rect (10, 490, 60, 20), "Top:");
        MTop = GUI.TextField (new Rect (70, 490, 80, 20), MTop);
        GUI.Label (new Rect (10, 520, 60, 20), "Bottom:");
        MBottom = GUI.TextField (new Rect (70, 520, 80, 20), MBottom);

        GUI.Label (new Rect (5, 550, 100, 20), "Overflow");
        GUI.Label (new Rect (10, 580, 60, 20), "Left:");
        OLeft = GUI.TextField (new Rect (70, 580, 80, 20), OLeft);
        GUI.Label (new Rect (10, 610, 60, 20), "Right:");
        ORight = GUI.TextField (new Rect (70, 610, 80, 20), ORight);
        GUI.Label (new Rect (10, 640, 60, 20), "Top:");
        OTop = GUI.TextField (new Rect (70, 640, 80, 20), OTop);
        GUI.Label (new Rect (10, 670, 60, 20), "Bottom:");
        OBottom = GUI.TextField (new Rect (70, 670, 80, 20), OBottom);

      }

      GUI.EndScrollView();
    }

    // Check what has changed and make all needed changes.
    if (GUI.changed) {

      /* We send this message to the scene to tell that the scene has
        been changed since its last save. */
      MessageReceiver.SendMessage("Changed");

      // Rect stuff.
      size.x = ParseOr(sizex, size.x);
      // GUI.changed covers every control drawn in this pass, so any edit, even a toggle,
      // re-applies the whole rect, border and style from the text fields.
      size.y = ParseOr(sizey, size.y);
      size.width = ParseOr(sizewidth, size.width);
      size.height = ParseOr(sizeheight, size.height);
      Element.SetRect(size);

      // Auto play is re-applied on every change, not only when its own toggle changes.
      Element.SetAutoPlay(autoPlay);
      int parsedBorderSize;
      // Like the rect fields, a border size that fails to parse keeps the last valid value
      // instead of throwing.
      if (int.TryParse(bordersize, out parsedBorderSize))
        borderSize = parsedBorderSize;
      // The size is applied before the border mode, and it is applied even when the border is
      // turned off.
      Element.SetBorderSize(borderSize);
      if (hasBorder)
        Element.SetBorder(BorderStyle.BORDER);
      else
        Element.SetBorder(BorderStyle.NONE);

      // Style stuf.
      if (StandardStyle)
        Element.RemoveGUIStyle();
      else {
        // The sixteen style fields are parsed only when the non-standard style is active, and any
        // non-integer entry keeps its current value.
        gstyle.border.left = ParseOr(BLeft, gstyle.border.left);
        // Values come from the text fields; Import fills those fields from gstyle, and Load reads
        // them back from the file.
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

        // The same gstyle instance is handed over on every change, after all sixteen values are
        // set.
        Element.SetGUIStyle(gstyle);
      }
    }
  }															 

  /// <summary>
  /// The plain arrow checks skip while shift is held, so shift+arrow moves 5 pixels per press.
  /// </summary>
  public override void Update () {

    // GetKeyDown fires once per press, so holding an arrow moves the object by one step only.
    if (Input.GetKeyDown("up") && !ShiftHeld()) {
      MessageReceiver.SendMessage("Changed");
      size.y-=1;
      Element.SetRect(size);
      // Only x and y change, so only those two text mirrors need rewriting; width and height are
      // left as they are.
      sizex = String.Empty + ((int) size.x);
      sizey = String.Empty + ((int) size.y);
    }

    if (Input.GetKeyDown("down") && !ShiftHeld()) {
      MessageReceiver.SendMessage("Changed");
      size.y+=1;
      Element.SetRect(size);
      sizex = String.Empty + ((int) size.x);
      sizey = String.Empty + ((int) size.y);
    }

    if (Input.GetKeyDown("left") && !ShiftHeld()) {
      MessageReceiver.SendMessage("Changed");
      size.x-=1;
      Element.SetRect(size);
      sizex = String.Empty + ((int) size.x);
      sizey = String.Empty + ((int) size.y);
    }

    if (Input.GetKeyDown("right") && !ShiftHeld()) {
      MessageReceiver.SendMessage("Changed");
      size.x+=1;
      Element.SetRect(size);
      sizex = String.Empty + ((int) size.x);
      sizey = String.Empty + ((int) size.y);
    }

    if (ShiftHeld()) {

      if (Input.GetKeyDown("up")) {
        MessageReceiver.SendMessage("Changed");
        // With shift held, each press moves 5 pixels, e.g. y 50 becomes 45 on shift+up.
        size.y-=5;
        Element.SetRect(size);
        sizex = String.Empty + ((int) size.x);
        sizey = String.Empty + ((int) size.y);
      }

      if (Input.GetKeyDown("down")) {
        MessageReceiver.SendMessage("Changed");
        size.y+=5;
        Element.SetRect(size);
        sizex = String.Empty + ((int) size.x);
        sizey = String.Empty + ((int) size.y);
      }

      if (Input.GetKeyDown("left")) {
        MessageReceiver.SendMessage("Changed");
        size.x-=5;
        Element.SetRect(size);
        sizex = String.Empty + ((int) size.x);
        sizey = String.Empty + ((int) size.y);
      }

      if (Input.GetKeyDown("right")) {
        MessageReceiver.SendMessage("Changed");
        size.x+=5;
        Element.SetRect(size);
        sizex = String.Empty + ((int) size.x);
        sizey = String.Empty + ((int) size.y);
      }

    }

  }

  /// <summary>
  /// Writes the same leading fields in the same order as Save, which Import reads back line for
  /// line.
  /// </summary>
  public override void Export (StreamWriter writer, string CopyPath, string imagePath) {
    writer.WriteLine("MovieView");
    writer.WriteLine(name);
    SaveRect(writer);
    writer.WriteLine(comment);
    SaveBool(visible, writer);
    SaveGUIStyle(gstyle, writer);
    if (File.Exists(moviePath))
      File.Copy(moviePath, CopyPath + Path.GetFileName(moviePath), true);
    writer.WriteLine(imagePath + Path.GetFileName(moviePath));
    SaveBool(hasBorder, writer);
    // borderSize is written as the int value; the inspector text is not exported.
    writer.WriteLine(String.Empty + borderSize);
    SaveBool(autoPlay, writer);
    if (File.Exists(backImage))
      File.Copy(backImage, CopyPath + Path.GetFileName(backImage), true);
    writer.WriteLine(imagePath + Path.GetFileName(backImage));
    SaveBool(StandardStyle, writer);
  }

  /// <summary>
  /// Reads exactly the fields Export writes, in that order; the inspector text fields are rebuilt
  /// afterwards from the parsed values instead of being read.
  /// </summary>
  public override void Import (StreamReader reader, string ImageFolder) {
    name = reader.ReadLine();
    LoadRect(reader);
    Element.SetRect(size);
    comment = reader.ReadLine();
    visible = LoadBool(reader);
    gstyle = LoadGUIStyle(reader);
    // A stored entry without a file name leaves moviePath empty, so the empty checks below skip
    // the load request.
    moviePath = ImportPath(ImageFolder, reader.ReadLine());
    hasBorder = LoadBool(reader);
    // A line that is not an integer makes int.Parse throw, and reading stops partway through the
    // object.
    borderSize = int.Parse(reader.ReadLine());
    Element.SetBorderSize(borderSize);
    autoPlay = LoadBool(reader);
    if (hasBorder)
      Element.SetBorder(BorderStyle.BORDER);
    else
      Element.SetBorder(BorderStyle.NONE);
    backImage = ImportPath(ImageFolder, reader.ReadLine());
    // Expects a tagged GUIDialogShower object in the scene to hand out sequence numbers for the
    // load requests.
    GameObject diag = GameObject.FindWithTag("GUIDialogShower");
    GUIDialogShower diago = (GUIDialogShower) diag.GetComponent(typeof(GUIDialogShower));
    if (backImage != String.Empty) {
      // Reserving a sequence number first lets ImageLoaded and MovieLoaded accept only the result
      // of this request.
      backImageSeq = diago.GetSeqNum();
      Parameter p = new Parameter();
      p.seqnum = backImageSeq;
      p.path = backImage;
      p.obj = this;
      MessageReceiver.SendMessage("LoadImageLoad", p);
    }
    if (moviePath != String.Empty) {
      openSeq = diago.GetSeqNum();
      Parameter p = new Parameter();
      p.seqnum = openSeq;
      p.path = moviePath;
      p.obj = this;
      MessageReceiver.SendMessage("LoadMovieLoad", p);
    }
    StandardStyle = LoadBool(reader);
    // With the standard style, the loaded gstyle is kept for editing but not applied to Element.
    if (!StandardStyle)
      Element.SetGUIStyle(gstyle);
    // Without the int cast used elsewhere, a fractional rect value shows with its decimals.
    sizex = String.Empty + size.x;
    sizey = String.Empty + size.y;
    sizewidth = String.Empty + size.width;
    sizeheight = String.Empty + size.height;
    bordersize = String.Empty + borderSize;

    // hasMovie is set as soon as a path exists, before the movie has finished loading.
    if (moviePath != String.Empty)
      hasMovie = true;

    BLeft = String.Empty + gstyle.border.left;
    BRight = String.Empty + gstyle.border.right;
    BTop = String.Empty + gstyle.border.top;
    BBottom = String.Empty + gstyle.border.bottom;
			 
    PLeft = String.Empty + gstyle.padding.left;
    PRight = String.Empty + gstyle.padding.right;
    PTop = String.Empty + gstyle.padding.top;
    PBottom = String.Empty + gstyle.padding.bottom;
			 
    MLeft = String.Empty + gstyle.margin.left;
    MRight = String.Empty + gstyle.margin.right;
    MTop = String.Empty + gstyle.margin.top;
    MBottom = String.Empty + gstyle.margin.bottom;
			 
    OLeft = String.Empty + gstyle.overflow.left;
    ORight = String.Empty + gstyle.overflow.right;
    OTop = String.Empty + gstyle.overflow.top;
    OBottom = String.Empty + gstyle.overflow.bottom;
  }

  /// <summary>
  /// Writes the Export fields with raw paths and no file copying, then the inspector text fields
  /// and hasMovie, so Load can restore text that was typed but not yet applied.
  /// </summary>
  public override void Save (StreamWriter writer) {
    writer.WriteLine("MovieView");
    writer.WriteLine(name);
    SaveRect(writer);
    writer.WriteLine(comment);
    SaveBool(visible, writer);
    SaveGUIStyle(gstyle, writer);
    writer.WriteLine(moviePath);
    SaveBool(hasBorder, writer);
    writer.WriteLine(String.Empty + borderSize);
    SaveBool(autoPlay, writer);
    writer.WriteLine(backImage);
    SaveBool(StandardStyle, writer);
    writer.WriteLine(sizex);
    writer.WriteLine(sizey);
    writer.WriteLine(sizewidth);
    writer.WriteLine(sizeheight);
    writer.WriteLine(bordersize);
    SaveBool(hasMovie, writer);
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
  }

  /// <summary>
  /// Must read in the same order Save writes; any mismatch shifts every later field.
  /// </summary>
  public override void Load (StreamReader reader) {
    name = reader.ReadLine();
    LoadRect(reader);
    Element.SetRect(size);
    comment = reader.ReadLine();
    visible = LoadBool(reader);
    gstyle = LoadGUIStyle(reader);
    moviePath = reader.ReadLine();
    hasBorder = LoadBool(reader);
    borderSize = int.Parse(reader.ReadLine());
    Element.SetBorderSize(borderSize);
    if (hasBorder)
      Element.SetBorder(BorderStyle.BORDER);
    else
      Element.SetBorder(BorderStyle.NONE);
    autoPlay = LoadBool(reader);
    backImage = reader.ReadLine();
    GameObject diag = GameObject.FindWithTag("GUIDialogShower");
    GUIDialogShower diago = (GUIDialogShower) diag.GetComponent(typeof(GUIDialogShower));
    // Load requests go out before StandardStyle and the text fields are read, so they are issued
    // with the style state read so far.
    if (backImage != String.Empty) {
      backImageSeq = diago.GetSeqNum();
      Parameter p = new Parameter();
      p.seqnum = backImageSeq;
      p.path = backImage;
      p.obj = this;
      MessageReceiver.SendMessage("LoadImageLoad", p);
    }
    if (moviePath != String.Empty) {
      openSeq = diago.GetSeqNum();
      Parameter p = new Parameter();
      p.seqnum = openSeq;
      p.path = moviePath;
      p.obj = this;
      MessageReceiver.SendMessage("LoadMovieLoad", p);
    }
    StandardStyle = LoadBool(reader);
    if (!StandardStyle)
      Element.SetGUIStyle(gstyle);
    // The text fields are restored as saved, not rebuilt from size, so they can differ from the
    // applied rect.
    sizex = reader.ReadLine();
    sizey = reader.ReadLine();
    sizewidth = reader.ReadLine();
    sizeheight = reader.ReadLine();
    bordersize = reader.ReadLine();
    hasMovie = LoadBool(reader);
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
  }

  /// <summary>
  /// Both dialogs report here; the sequence number decides whether the file is treated as the movie
  /// or the background, and canceled dialogs or unknown numbers are ignored.
  /// </summary>
  public override void OpenPanelDidEnd(FileDialogResult result) {
    if (!result.canceled) {
      if (result.seqnum == openSeq) {
        // Only the request is sent here; the texture arrives later through MovieLoaded, and
        // hasMovie is set there.
        MessageReceiver.SendMessage("LoadMovie", result.filename);
        moviePath = result.filename;
      } else if (result.seqnum == backImageSeq) {
        MessageReceiver.SendMessage("LoadImage", result.filename);
        backImage = result.filename;
      }
    }
  }

  public override void MovieLoaded (MovieTexture movie, int SeqNum) {
    // Changed is sent even when the sequence number does not match this object's pending request.
    MessageReceiver.SendMessage("Changed");

    // A result for another or outdated request leaves the current movie in place.
    if (openSeq == SeqNum) {
      m_movie = movie;
      Element.SetMovie(m_movie);
      hasMovie = true;
    }
  }

  public override void ImageLoaded (Texture image, int SeqNum) {
    MessageReceiver.SendMessage("Changed");
    if (backImageSeq == SeqNum)
      gstyle.normal.background = (Texture2D) image;
  }

  /// <summary>
  /// Save and color dialogs are not used by this object, so both callbacks do nothing.
  /// </summary>
  public override void SavePanelDidEnd(FileDialogResult result) {}

  public override void ColorPanelChanged (ColorPanelResult result) {}
}
