/*
 * Wraps one image element in a GUI layout editor. The user can move and resize it with the mouse
 * or arrow keys, edit its rect, border and custom style in an inspector panel, and save it. Each
 * interactive edit is pushed straight into Element and announced to MessageReceiver with a
 * "Changed" message. Images are picked through OpenPanel and arrive later. The sequence numbers in
 * openSeq and backImageSeq let OpenPanelDidEnd and ImageLoaded tell a main-image result from a
 * background-image result. Save/Load and Export/Import each use a line-by-line format, so each
 * reader must consume lines in exactly its writer's order.
 */
using UnityEngine;
using System.IO;

public class ImageView_Object : GUIObject {
	
	/// <summary>
	/// Every change is forwarded to Element, but this class never assigns it, so it must be set
	/// before Draw, Update, the inspector or loading run.
	/// </summary>
	public ImageView Element;
	/// <summary>
	/// Last main image delivered by ImageLoaded, also handed to Element.image.
	/// </summary>
	public Texture m_image;
	public GUIStyle Main;
	public GUIStyle Hollow;
	/// <summary>
	/// Drag and Resize stay true from the frame a handle is pressed until the left mouse button is
	/// released, so the element keeps following the mouse even after the pointer leaves the handle.
	/// </summary>
	private bool Drag;
	private bool Resize;
	/// <summary>
	/// Receives every SendMessage call here ("Changed", "InDialog", "LoadImage", "LoadImageLoad")
	/// and is passed to OpenPanel.Show.
	/// </summary>
	public GameObject MessageReceiver;
	
	public bool visible = true;
	/// <summary>
	/// Custom style, applied only while StandardStyle is off; the Style sheet edits its border,
	/// padding, margin, overflow and background.
	/// </summary>
	public GUIStyle gstyle = new GUIStyle();
	/// <summary>
	/// imagePath and backImage hold source file paths; an empty string means no image, and Load and
	/// Import then send no load request.
	/// </summary>
	public string imagePath = string.Empty;
	public bool hasBorder = true;
	public int borderSize = 4;
	public string backImage = string.Empty;
	
	/// <summary>
	/// Offset from the element's top-left corner to the grab point, which keeps that point under
	/// the cursor while dragging.
	/// </summary>
	private Vector2 DragDiff = new Vector2();
	

	/// <summary>
	/// Text mirrors of size for the inspector; drags, resizes and arrow keys rewrite them, and they
	/// are parsed back only when the GUI reports a change.
	/// </summary>
	private string sizex = string.Empty;
	private string sizey = string.Empty;
	private string sizewidth = string.Empty;
	private string sizeheight = string.Empty;
	private string[] Sheets = {"Settings", "Style"};
	private Vector2 Scroller;
	private int selectedSheet;
	/// <summary>
	/// Sequence number of the pending main-image request, -1 until one is issued; backImageSeq does
	/// the same for the background.
	/// </summary>
	private int openSeq = -1;
	
	private string bordersize = "4";
	
	/// <summary>
	/// While true the element uses its default style, and the sixteen style text fields below are
	/// not applied.
	/// </summary>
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
	
	private int backImageSeq = -1;
	
	/// <summary>
	/// Seeds the rect text fields with the rect truncated to whole numbers, e.g. x = 12.7 shows as
	/// "12".
	/// </summary>
	public ImageView_Object(GameObject obj, Rect rect) {
		MessageReceiver = obj;	
		size = rect;
		
		sizex = ""+(int)size.x;
		sizey = ""+(int)size.y;
		sizewidth = ""+(int)size.width;
		sizeheight = ""+(int)size.height;

	}
	
	/// <summary>
	/// Save and Export also write this tag as the first line of each record.
	/// </summary>
	public override string getType() {
		return "ImageView";
	}
	
	public override void Draw(GUIObject selObj) {
		// Mouse y is measured from the screen bottom; flipping it and adding the base scroll
		// offset gives a point comparable with size.
		Vector2 pos = Input.mousePosition;
		pos.y = Screen.height - Input.mousePosition.y;
		pos.x += BaseScroller.x;
		pos.y += BaseScroller.y;
		
		if(selObj == this) {
		// Move area, 2 pixels larger than the element on every side; pressing records the grab
		// offset, e.g. size.x = 100 and a press at 130 give DragDiff.x = 30.
		if(GUI.RepeatButton(new Rect(size.x-2, size.y-2, size.width+4, size.height+4), string.Empty, Main)) {
			Drag = true;
			DragDiff.x = pos.x-size.x;
			DragDiff.y = pos.y-size.y;
		}
		// Resize handle: a 10 by 10 button starting 3 pixels inside the bottom-right corner.
		if(GUI.RepeatButton(new Rect(size.x+size.width-3, size.y+size.height-3, 10, 10), string.Empty, Main)) {
			Resize = true;
		}
		
		if(Drag) {
			MessageReceiver.SendMessage("Changed");
			// Continuing the example, moving the mouse to x = 150 places the element at 150 - 30 =
			// 120.
			size.x = pos.x-DragDiff.x;
			size.y = pos.y-DragDiff.y;
			Element.SetRect(size);
			sizex = ""+(int)size.x;
			sizey = ""+(int)size.y;
		}
		
		if(Resize) {
			MessageReceiver.SendMessage("Changed");
			// The size runs from the fixed top-left corner to the mouse and is clamped to zero,
			// e.g. size.x = 100 and pos.x = 80 give w = -20, then 0.
			int w = (int)(pos.x-size.x); 
			int h = (int)(pos.y-size.y);
			
			if(w < 0)
				w = 0;
			if(h < 0)
				h = 0;
			
			
			size.width = w;
			size.height = h;
			
			Element.SetRect(size);
			sizewidth = ""+(int)size.width;
			sizeheight = ""+(int)size.height;
		}
		}

		// This is checked outside the selection test, so a release ends a drag or resize even if
		// another object became selected meanwhile.
		if(Input.GetMouseButtonUp(0)) {
			Drag = false;
			Resize = false;
		}
		
		Element.Draw();

	}


	/// <summary>
	/// The Settings sheet edits name, comment, visibility, rect, border and the main image; the
	/// Style sheet edits gstyle. Edits take effect only in the GUI.changed block at the end.
	/// </summary>
	public override void InspectorDraw() {		
		selectedSheet = GUI.SelectionGrid(new Rect(15, 30, 150, 30), selectedSheet, Sheets, 2);
		
		if(selectedSheet == 0) {
			GUI.Box(new Rect(15, 60, 170, 620), string.Empty);

			// Content is 270 wide inside a 170-wide view, so the comment field, which ends at 265,
			// can be reached by scrolling sideways.
			Scroller = GUI.BeginScrollView(new Rect(15, 60, 170, 620), Scroller, new Rect(0,0,270,620));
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
			
			hasBorder = GUI.Toggle(new Rect(5, 250, 100, 20), hasBorder, "Border");
			
			if(hasBorder) {
				GUI.Label(new Rect(5, 280, 60, 20), "Border size:");
				// The field is shown only while the border is on, but its text is still parsed on
				// every change.
				bordersize = GUI.TextField(new Rect(65, 280, 100, 20), bordersize);
			}
			
			if(GUI.Button(new Rect(25, 310, 80, 30), "Set Image")) {
				MessageReceiver.SendMessage("InDialog", SendMessageOptions.RequireReceiver);
				// OpenPanelDidEnd and ImageLoaded later match this sequence number to route the
				// chosen file to the main image.
				openSeq = OpenPanel.Show(".png", "Open a image", "Choose the image for the ImageView you want to use.", MessageReceiver, null); 
			}
			
			GUI.EndScrollView();
		} else {
			GUI.Box(new Rect(15, 60, 170, 620), string.Empty);
			// A content height of 800 leaves room for the last overflow field, which ends at 690.
			Scroller = GUI.BeginScrollView(new Rect(15, 60, 170, 620), Scroller, new Rect(0,0,160,800));
			
			StandardStyle = GUI.Toggle(new Rect(5, 5, 100, 20), StandardStyle, "Standard");
			
			if(!StandardStyle) {
				GUI.Label(new Rect(5, 35, 100, 20), "Background image");
				if(GUI.Button(new Rect(5, 65, 60, 30), "Image")) {
					backImageSeq = OpenPanel.Show(".png", "Open image", "Choose a image for the background.", MessageReceiver, null); 
					MessageReceiver.SendMessage("InDialog");
				}
				// "None" appears only while a background texture is set and clears both the
				// texture and its path, so a later save stores no background.
				if(gstyle.normal.background != null && GUI.Button(new Rect(70,65,60,30), "None")) {
					gstyle.normal.background = null;
					backImage = string.Empty;
				}
				
				GUI.Label(new Rect(5, 100, 100, 20), "Border");
				
				GUI.Label(new Rect(10, 130, 60, 20), "Left:");
				BLeft = GUI.TextField(new Rect(70, 130, 80, 20), BLeft);
				GUI.Label(new Rect(10, 160, 60, 20), "Right:");
				BRight = GUI.TextField(new Rect(70, 160, 80, 20), BRight);
				GUI.Label(new Rect(10, 190, 60, 20), "Top:");
				BTop = GUI.TextField(new Rect(70, 190, 80, 20), BTop);
				GUI.Label(new Rect(10, 220, 60, 20), "Bottom:");
				BBottom = GUI.TextField(new Rect(70, 220, 80, 20), BBottom);
				GUI.Label(new Rect(5, 250, 100, 20), "Padding");
				
				GUI.Label(new Rect(10, 280, 60, 20), "Left:");
				PLeft = GUI.TextField(new Rect(70, 280, 80, 20), PLeft);
				GUI.Label(new Rect(10, 310, 60, 20), "Right:");
				PRight = GUI.TextField(new Rect(70, 310, 80, 20), PRight);
				GUI.Label(new Rect(10, 340, 60, 20), "Top:");
				PTop = GUI.TextField(new Rect(70, 340, 80, 20), PTop);
				GUI.Label(new Rect(10, 370, 60, 20), "Bottom:");
				PBottom = GUI.TextField(new Rect(70, 370, 80, 20), PBottom);
				GUI.Label(new Rect(5, 400, 100, 20), "Margin");
				
				GUI.Label(new Rect(10, 430, 60, 20), "Left:");
				MLeft = GUI.TextField(new Rect(70, 430, 80, 20), MLeft);
				GUI.Label(new Rect(10, 460, 60, 20), "Right:");
				MRight = GUI.TextField(new Rect(70, 460, 80, 20), MRight);
				GUI.Label(new Rect(10, 490, 60, 20), "Top:");
				MTop = GUI.TextField(new Rect(70, 490, 80, 20), MTop);
				GUI.Label(new Rect(10, 520, 60, 20), "Bottom:");
				MBottom = GUI.TextField(new Rect(70, 520, 80, 20), MBottom);
				GUI.Label(new Rect(5, 550, 100, 20), "Overflow");
				
				GUI.Label(new Rect(10, 580, 60, 20), "Left:");
				OLeft = GUI.TextField(new Rect(70, 580, 80, 20), OLeft);
				GUI.Label(new Rect(10, 610, 60, 20), "Right:");
				ORight = GUI.TextField(new Rect(70, 610, 80, 20), ORight);
				GUI.Label(new Rect(10, 640, 60, 20), "Top:");
				OTop = GUI.TextField(new Rect(70, 640, 80, 20), OTop);
				GUI.Label(new Rect(10, 670, 60, 20), "Bottom:");
				OBottom = GUI.TextField(new Rect(70, 670, 80, 20), OBottom);
			}
			
			GUI.EndScrollView();
		}
		
		
		// Any inspector change reapplies every field, not just the one edited. A text field that
		// does not hold an integer keeps its current value.
		if(GUI.changed) {
			MessageReceiver.SendMessage("Changed");

			size.x = ParseOr(sizex, size.x);
			size.y = ParseOr(sizey, size.y);
			size.width = ParseOr(sizewidth, size.width);
			size.height = ParseOr(sizeheight, size.height);
			Element.SetRect(size);
			
			borderSize = ParseOr(bordersize, borderSize);
			Element.SetBorderSize(borderSize);
			
			if(hasBorder) {
				Element.SetBorder(BorderStyle.BORDER);
			} else {
				Element.SetBorder(BorderStyle.NONE);
			}
			
			if(StandardStyle) {
				// The custom style is removed from Element, but gstyle and the text fields are
				// kept, so switching back restores the same values.
				Element.RemoveGUIStyle();
			} else {
				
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
				
				Element.SetGUIStyle(gstyle);
			}
		}
	}
	
	public override void Update () {
		// Plain arrows nudge the element by 1 pixel and Shift plus an arrow by 5; y grows
		// downward, so "up" decreases it. Each move refreshes both position text fields.
		if(Input.GetKeyDown("up") && !ShiftHeld()) {
			MessageReceiver.SendMessage("Changed");
			
			size.y -= 1;
			Element.SetRect(size);
			sizex = ""+(int)size.x;
			sizey = ""+(int)size.y;
		}
		if(Input.GetKeyDown("down") && !ShiftHeld()) {
			MessageReceiver.SendMessage("Changed");
			
			size.y += 1;
			Element.SetRect(size);
			sizex = ""+(int)size.x;
			sizey = ""+(int)size.y;
		}
		if(Input.GetKeyDown("left") && !ShiftHeld()) {
			MessageReceiver.SendMessage("Changed");
			
			size.x -= 1;
			Element.SetRect(size);
			sizex = ""+(int)size.x;
			sizey = ""+(int)size.y;
		}
		if(Input.GetKeyDown("right") && !ShiftHeld()) {
			MessageReceiver.SendMessage("Changed");
			
			size.x += 1;
			Element.SetRect(size);
			sizex = ""+(int)size.x;
			sizey = ""+(int)size.y;
		}
		
		if(ShiftHeld()) {
			if(Input.GetKeyDown("up")) {
				MessageReceiver.SendMessage("Changed");
				
				size.y -= 5;
				Element.SetRect(size);
				sizex = ""+(int)size.x;
				sizey = ""+(int)size.y;
			}
			if(Input.GetKeyDown("down")) {
				MessageReceiver.SendMessage("Changed");
				
				size.y += 5;
				Element.SetRect(size);
				sizex = ""+(int)size.x;
				sizey = ""+(int)size.y;
			}
			if(Input.GetKeyDown("left")) {
				MessageReceiver.SendMessage("Changed");
				
				size.x -= 5;
				Element.SetRect(size);
				sizex = ""+(int)size.x;
				sizey = ""+(int)size.y;
			}
			if(Input.GetKeyDown("right")) {
				MessageReceiver.SendMessage("Changed");
				
				size.x += 5;
				Element.SetRect(size);
				sizex = ""+(int)size.x;
				sizey = ""+(int)size.y;
			}
		}
	}
	
	/// <summary>
	/// Each image is copied into CopyPath, overwriting any file of the same name, and its line
	/// holds ImagePath plus the bare file name instead of the source path; Import reads these lines
	/// in the same order.
	/// </summary>
	public override void Export(StreamWriter writer, string CopyPath, string ImagePath) {
		
		writer.WriteLine("ImageView");
		writer.WriteLine(name);
		SaveRect(writer);
		writer.WriteLine(comment);
		SaveBool(visible, writer);
		SaveGUIStyle(gstyle, writer);
		
		//Save the image
		if(File.Exists(imagePath))
			File.Copy(imagePath, CopyPath+ Path.GetFileName (imagePath), true);
		
		writer.WriteLine(ImagePath+Path.GetFileName (imagePath));
		
		SaveBool(hasBorder, writer);
		writer.WriteLine(""+borderSize);
		
		//Save the background image
		if(File.Exists(backImage))
			File.Copy(backImage, CopyPath+ Path.GetFileName (backImage), true);

		writer.WriteLine(ImagePath+Path.GetFileName (backImage));
		
		// No inspector text fields are written, so Import rebuilds them from the parsed values.
		SaveBool(StandardStyle, writer);
	}
	
	public override void Import(StreamReader reader, string ImageFolder) {
		name = reader.ReadLine();
		LoadRect(reader);
		Element.SetRect(size);
		comment = reader.ReadLine();
		visible = LoadBool(reader);
		gstyle = LoadGUIStyle(reader);
		imagePath = ImportPath(ImageFolder, reader.ReadLine());
		
		
		hasBorder = LoadBool(reader);
		// int.Parse throws if this line is not an integer, whereas the inspector keeps the old
		// value.
		borderSize = int.Parse(reader.ReadLine());
		Element.SetBorderSize(borderSize);
		
		if(hasBorder) {
			Element.SetBorder(BorderStyle.BORDER);
		} else {
			Element.SetBorder(BorderStyle.NONE);
		}
		
		backImage = ImportPath(ImageFolder, reader.ReadLine());
		
		// Requires an object tagged "GUIDialogShower"; its sequence numbers tag the load requests
		// so ImageLoaded can tell the two images apart.
		GameObject obj = GameObject.FindWithTag("GUIDialogShower");	
		GUIDialogShower dialog = (GUIDialogShower)obj.GetComponent(typeof(GUIDialogShower));
		
		if(backImage != string.Empty) {
			backImageSeq = dialog.GetSeqNum();
			Parameter para = new Parameter();
			para.seqnum = backImageSeq;
			para.path = backImage;
			para.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", para);
		}
		
		if(imagePath != string.Empty) {
			openSeq = dialog.GetSeqNum();
			Parameter para = new Parameter();
			para.seqnum = openSeq;
			para.path = imagePath;
			para.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", para);
		}
		
		StandardStyle = LoadBool(reader);
		
		if(!StandardStyle) {
			Element.SetGUIStyle(gstyle);
		}
		
		// Unlike the constructor and Draw, these conversions keep any fraction, because size is
		// not cast to int here.
		sizex = ""+size.x;
		sizey = ""+size.y;
		sizewidth = ""+size.width;
		sizeheight = ""+size.height;
		
		bordersize = ""+borderSize;
		
		BLeft = ""+gstyle.border.left;
		BRight = ""+gstyle.border.right;
		BTop = ""+gstyle.border.top;
		BBottom = ""+gstyle.border.bottom;
		
		PLeft = ""+gstyle.padding.left;
		PRight = ""+gstyle.padding.right;
		PTop = ""+gstyle.padding.top;
		PBottom = ""+gstyle.padding.bottom;
		
		MLeft = ""+gstyle.margin.left;
		MRight = ""+gstyle.margin.right;
		MTop = ""+gstyle.margin.top;
		MBottom = ""+gstyle.margin.bottom;
		
		OLeft = ""+gstyle.overflow.left;
		ORight = ""+gstyle.overflow.right;
		OTop = ""+gstyle.overflow.top;
		OBottom = ""+gstyle.overflow.bottom;
	}
	
	/// <summary>
	/// Same fields as Export, but source paths are kept and no files are copied. The 21 inspector
	/// text fields follow, so half-typed values survive a reload, and Load reads them back in this
	/// order.
	/// </summary>
	public override void Save(StreamWriter writer) {
		writer.WriteLine("ImageView");
		writer.WriteLine(name);
		SaveRect(writer);
		writer.WriteLine(comment);
		SaveBool(visible, writer);
		SaveGUIStyle(gstyle, writer);
		writer.WriteLine(imagePath);
		SaveBool(hasBorder, writer);
		writer.WriteLine(""+borderSize);
		writer.WriteLine(backImage);
		SaveBool(StandardStyle, writer);

		writer.WriteLine(sizex);
		writer.WriteLine(sizey);
		writer.WriteLine(sizewidth);
		writer.WriteLine(sizeheight);
		
		writer.WriteLine(bordersize);
		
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
	/// Mirrors Save line for line; unlike Import, it restores the inspector text fields as typed
	/// instead of rebuilding them.
	/// </summary>
	public override void Load(StreamReader reader) {
		name = reader.ReadLine();
		LoadRect(reader);
		Element.SetRect(size);
		comment = reader.ReadLine();
		visible = LoadBool(reader);
		gstyle = LoadGUIStyle(reader);
		imagePath = reader.ReadLine();

		hasBorder = LoadBool(reader);
		borderSize = int.Parse(reader.ReadLine());
		Element.SetBorderSize(borderSize);
		
		if(hasBorder) {
			Element.SetBorder(BorderStyle.BORDER);
		} else {
			Element.SetBorder(BorderStyle.NONE);
		}
		
		backImage = reader.ReadLine();
		
		GameObject obj = GameObject.FindWithTag("GUIDialogShower");	
		GUIDialogShower dialog = (GUIDialogShower)obj.GetComponent(typeof(GUIDialogShower));
		
		// The background request goes out before the main one, each with a fresh sequence number.
		if(backImage != string.Empty) {
			backImageSeq = dialog.GetSeqNum();
			Parameter para = new Parameter();
			para.seqnum = backImageSeq;
			para.path = backImage;
			para.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", para);
		}
		
		if(imagePath != string.Empty) {
			openSeq = dialog.GetSeqNum();
			Parameter para = new Parameter();
			para.seqnum = openSeq;
			para.path = imagePath;
			para.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", para);
		}
		
		StandardStyle = LoadBool(reader);
		
		if(!StandardStyle) {
			Element.SetGUIStyle(gstyle);
		}
		
		sizex = reader.ReadLine();
		sizey = reader.ReadLine();
		sizewidth = reader.ReadLine();
		sizeheight = reader.ReadLine();
		
		bordersize = reader.ReadLine();
		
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
	
	//###################################################
	//Delegate methods
	
	public override void OpenPanelDidEnd(FileDialogResult result) {
		// A canceled dialog changes nothing. Otherwise the file is loaded, and its path is stored
		// under whichever request the sequence number matches; the texture arrives later through
		// ImageLoaded.
		if(!result.canceled) {
			MessageReceiver.SendMessage("LoadImage", result.filename);
			if(result.seqnum == openSeq) {
				imagePath = result.filename;
			} else if (result.seqnum == backImageSeq) {
				backImage = result.filename;
			}
		}
	}
	
	/// <summary>
	/// "Changed" is sent for every delivered image, even one matching neither request. The two
	/// checks are independent, and the background only updates gstyle, which reaches Element
	/// through SetGUIStyle.
	/// </summary>
	public override void ImageLoaded(Texture image, int SeqNum) {
		MessageReceiver.SendMessage("Changed");
		if(openSeq == SeqNum) {
			m_image = image;
			Element.image = m_image;
		}
		if(backImageSeq == SeqNum) {
			// This explicit cast throws if the delivered texture is not a Texture2D.
			gstyle.normal.background = (Texture2D)image;
		}
	}
	
	/// <summary>
	/// Save and color dialog results are ignored by this element.
	/// </summary>
	public override void SavePanelDidEnd(FileDialogResult result) {
	}
	
	public override void ColorPanelChanged(ColorPanelResult result) {
	}
}
