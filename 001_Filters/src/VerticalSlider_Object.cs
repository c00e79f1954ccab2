/*
 * Wraps a live VerticalSlider so it can be edited on screen. It draws the slider, lets the user
 * move and resize it with the mouse or the arrow keys, and edits its rect, range, value and two
 * GUI styles in an inspector: the slider track and the thumb. Inspector edits land in string
 * fields first. When GUI.changed is set, those strings are parsed and pushed to Element, so every
 * path that moves the rect also rewrites the matching strings. Images and colours come through
 * OpenPanel and ColorPanel: the sequence number each Show call returns is kept per style state,
 * and the callbacks match incoming results against it. Save and Load keep a project form that
 * includes the raw inspector strings. Export and Import write a shorter form and copy the image
 * files alongside it.
 */
using UnityEngine;

/// <summary>
/// The class overrides GUIObject's drawing, inspector, input, persistence and panel callbacks.
/// size, name and comment are used throughout but are not declared in this class.
/// </summary>
public class VerticalSlider_Object : GUIObject
{
	/// <summary>
	/// Element is the slider being edited. Every change to rect, range, value or style reaches it
	/// through SetRect, SetRange, value, SetGUIStyle or RemoveGUIStyle. It is not assigned in the
	/// constructor, and Draw and InspectorDraw call it unconditionally, so it has to be set before
	/// either runs.
	/// </summary>
	public VerticalSlider Element;
	/// <summary>
	/// visible is edited in the inspector and written by Save and Export. Nothing in this class
	/// reads it when drawing.
	/// </summary>
	public bool visible = true;
	/// <summary>
	/// min, max and value are the parsed numbers. smin, smax and svalue are their editable text
	/// copies, and value is clamped into min..max on every inspector change.
	/// </summary>
	public float min ;
	public float max = 100.0F;
	public float value;
	/// <summary>
	/// These are file paths of the slider track backgrounds, one per GUIStyle state. An empty
	/// string means no image. OpenPanelDidEnd sets them, the None buttons clear them, and Save,
	/// Export, Load and Import read or write them.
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
	/// The same eight paths exist for the thumb style, gstyle2.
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
	/// gstyle is edited under "Slider Style" and gstyle2 under "Thumb Style". Both are handed to
	/// Element together by SetGUIStyle.
	/// </summary>
	public GUIStyle gstyle =new GUIStyle() ;
	public GUIStyle gstyle2 =new GUIStyle() ;
	/// <summary>
	/// Main draws the move frame and resize handle in Draw. Hollow is the style of the buttons laid
	/// over the colour swatches in the inspector.
	/// </summary>
	public GUIStyle Main;
	public GUIStyle Hollow;
	
	
	/// <summary>
	/// Drag state persists across Draw calls. DragDiff is the grab offset inside the rect, and Drag
	/// and Resize stay set until the mouse button goes up.
	/// </summary>
	Vector2 DragDiff = new Vector2();
	bool Drag = false;
	bool Resize = false;
	/// <summary>
	/// MessageReceiver receives the "Changed", "InDialog", "LoadImage" and "LoadImageLoad" messages
	/// sent through SendMessage, and it is also passed to both panels.
	/// </summary>
	public GameObject MessageReceiver;
	
	//Inspector
	
	string sizex = string.Empty;
	/// <summary>
	/// These are text mirrors of size for the inspector. The constructor, Draw and Update write
	/// them as truncated ints, and the GUI.changed block parses them back into size.
	/// </summary>
	string sizey = string.Empty;
	string sizewidth = string.Empty;
	string sizeheight = string.Empty;
	
	/// <summary>
	/// Scroller is the single scroll position used by both sheets, so it carries over when the user
	/// switches between Settings and Style.
	/// </summary>
	Vector2 Scroller;
	int selectedSheet = 0;
	string[] Sheets = {
		"Settings",
		"Style"
	};
	
	
	
	/// <summary>
	/// The defaults match the field defaults min 0 and max 100, so the first parse leaves the range
	/// unchanged.
	/// </summary>
	string smin = "0.0";
	string smax = "100.0";
	string svalue = "0.0";
	
	/// <summary>
	/// While StandardStyle is true, Element is told to drop its custom style. gstyle and gstyle2
	/// keep their values so they can be applied again when it is turned off.
	/// </summary>
	bool StandardStyle = true;
	/// <summary>
	/// These are text mirrors of gstyle's border, padding, margin, overflow, content offset and
	/// fixed size. They are parsed only in the GUI.changed block, and only while StandardStyle is
	/// false.
	/// </summary>
	string  BLeft = "0";
	string  BRight = "0";
	string  BTop= "0";
	string  BBottom = "0";
	string  PLeft = "0";
	string  PRight= "0";
	string  PTop = "0";
	string  PBottom = "0";
	string  MLeft = "0";
	string  MRight = "0";
	string  MTop = "0";
	string  MBottom = "0";
	string  OLeft = "0";
	string  ORight = "0";
	string  OTop = "0";
	string  OBottom = "0";
	string  Cx = "0";
	string  Cy = "0";
	string  fixedHeight = "0";
	string  fixedWidth = "0";
	/// <summary>
	/// These hold image sequence numbers, one per slider state, and start at -1. OpenPanel.Show or
	/// GetSeqNum fills them, and OpenPanelDidEnd and ImageLoaded match results against them.
	/// </summary>
	int iseqNormal = -1;
	int iseqHover = -1;
	int iseqActive = -1;
	int iseqFocus = -1;
	int iseqOnNormal = -1;
	int iseqOnHover = -1;
	int iseqOnActive = -1;
	int iseqOnFocus = -1;
	/// <summary>
	/// These hold colour sequence numbers from ColorPanel.Show, one per slider state.
	/// ColorPanelChanged matches results against them.
	/// </summary>
	int cseqNormal = -1;
	int cseqHover = -1;
	int cseqActive = -1;
	int cseqFocus = -1;
	int cseqOnNormal = -1;
	int cseqOnHover = -1;
	int cseqOnActive = -1;
	int cseqOnFocus = -1;
	/// <summary>
	/// colTex is a 1 by 1 texture that the constructor fills with white. It is drawn under
	/// GUI.color so each swatch shows a solid tint.
	/// </summary>
	Texture2D colTex =new Texture2D(1,1);
	/// <summary>
	/// These are the thumb's text mirrors, parsed into gstyle2 in the same way the unsuffixed ones
	/// go into gstyle.
	/// </summary>
	string  BLeft2 = "0";
	string  BRight2 = "0";
	string  BTop2= "0";
	string  BBottom2 = "0";
	string  PLeft2 = "0";
	string  PRight2= "0";
	string  PTop2 = "0";
	string  PBottom2 = "0";
	string  MLeft2 = "0";
	string  MRight2 = "0";
	string  MTop2 = "0";
	string  MBottom2 = "0";
	string  OLeft2 = "0";
	string  ORight2 = "0";
	string  OTop2 = "0";
	string  OBottom2 = "0";
	string  Cx2 = "0";
	string  Cy2 = "0";
	string  fixedHeight2 = "0";
	string  fixedWidth2 = "0";
	/// <summary>
	/// These are the thumb's image and colour sequence numbers, checked after all slider fields in
	/// each callback chain.
	/// </summary>
	int iseqNormal2 = -1;
	int iseqHover2 = -1;
	int iseqActive2 = -1;
	int iseqFocus2 = -1;
	int iseqOnNormal2 = -1;
	int iseqOnHover2 = -1;
	int iseqOnActive2 = -1;
	int iseqOnFocus2 = -1;
	int cseqNormal2= -1;
	int cseqHover2 = -1;
	int cseqActive2 = -1;
	int cseqFocus2 = -1;
	int cseqOnNormal2 = -1;
	int cseqOnHover2 = -1;
	int cseqOnActive2 = -1;
	int cseqOnFocus2 = -1;
	
	
	
	/// <summary>
	/// The constructor stores the receiver and rect and seeds the rect mirrors with truncated ints:
	/// an x of 10.7 shows as "10".
	/// </summary>
	public VerticalSlider_Object(GameObject obj, Rect rect)
	{
		MessageReceiver = obj;
		this.size = rect;
		sizex = string.Empty + (int)size.x;
		sizey = string.Empty + (int)size.y;
		sizewidth = string.Empty + (int)size.width;
		sizeheight = string.Empty + (int)size.height;
		// SetPixel only changes the CPU copy of the texture. Apply uploads it so the white pixel
		// is there when the swatches draw.
		colTex.SetPixel(0,0,Color.white);
		colTex.Apply();
	}
	
	
	/// <summary>
	/// getType returns the same tag that Save and Export write as their first line.
	/// </summary>
	public override string getType()
	{
		return "VerticalSlider";
	}
	
	/// <summary>
	/// Draw moves or resizes the object with the mouse while it is selected, then draws Element.
	/// </summary>
	public override void Draw(GUIObject selObj)
	{
		Vector2 MPos = Input.mousePosition;
		// Input.mousePosition counts y from the bottom of the screen, while GUI rects count from
		// the top, so y is flipped. With a Screen.height of 600 and a mouse y of 100, MPos.y
		// becomes 500 before BaseScroller is added.
		MPos.y = Screen.height - Input.mousePosition.y;
		// MPos is offset by BaseScroller on both axes. Every use of MPos below is relative to
		// size, so this offset passes straight into the new x, y, width and height.
		MPos.x = MPos.x + BaseScroller.x;
		MPos.y = MPos.y + BaseScroller.y ;
		
		
		// The frame and handle exist only while this object is selected. A drag in progress also
		// needs selObj to stay this object to keep updating.
		if (selObj == this)
		{
			// RepeatButton returns true on every frame it is held. It is drawn 2 pixels larger
			// than the rect on each side with Main. A press starts a drag and records where inside
			// the object it was grabbed.
			if (GUI.RepeatButton(new Rect(this.size.x - 2,this.size.y -2, this.size.width +4,this.size.height + 4),string.Empty ,Main))
			{
				Drag = true;
				// DragDiff keeps the object from jumping to the cursor. With size.x at 100 and
				// MPos.x at 130, DragDiff.x is 30, and a later MPos.x of 150 puts size.x at 120.
				DragDiff.x = MPos.x - size.x;
				DragDiff.y = MPos.y - size.y;
			}
			// This is a 10 by 10 handle whose top left sits 3 pixels inside the bottom right
			// corner of the rect. Holding it switches on resizing.
			if (GUI.RepeatButton(new Rect(this.size.x + this.size.width - 3,this.size.y + this.size.height - 3,10,10) ,string.Empty ,Main))
			{
				Resize = true;
			}
			
			
			// Once set, Drag stays true even after the pointer leaves the frame. Only the mouse-up
			// check below clears it.
			if (Drag)
			{
				// "Changed" is sent on every Draw call while dragging, even if the mouse has not
				// moved.
				MessageReceiver.SendMessage("Changed");
				this.size.x = MPos.x - DragDiff.x;				
				this.size.y = MPos.y - DragDiff.y;
				// The position mirrors are refreshed right after the move. The inspector reparses
				// every mirror when GUI.changed is set, and stale text there would put the old
				// position back.
				Element.SetRect(size);
				sizex = string.Empty + (int)size.x;
				sizey = string.Empty + (int)size.y;
			}
			if (Resize)
			{
				MessageReceiver.SendMessage("Changed");
				// Width and height become the distance from the rect's top left to the mouse,
				// truncated to int and clamped at 0. With size.x at 100, an MPos.x of 80 gives
				// -20, which becomes a width of 0.
				int tempx = (int)(MPos.x - size.x);
				int tempy = (int)(MPos.y - size.y);
				if (tempx < 0)
				{
					tempx = 0;
				}
				if (tempy < 0)
				{
					tempy = 0;
				}
				this.size.width = tempx;
				this.size.height = tempy;
				Element.SetRect(size);
				// The size mirrors are kept in step for the same reason as the position mirrors
				// during a drag.
				sizewidth= string.Empty + (int)size.width;
				sizeheight = string.Empty + (int)size.height;
			}
		}
		// Both flags are cleared on mouse-up whether or not this object is selected, so a drag or
		// resize never outlives the press.
		if (Input.GetMouseButtonUp(0))
		{
			Drag = false;
			Resize = false;
		}
		
		
		
		// Element is drawn on every call, after any move or resize above, so the new rect shows in
		// the same frame.
		Element.Draw();
	}
	
	/// <summary>
	/// InspectorDraw draws the two inspector sheets. Edits go into mirrors and are applied in the
	/// GUI.changed block at the end.
	/// </summary>
	public override void InspectorDraw()
	{
		// Index 0 shows the Settings sheet. Any other index shows the Style sheet.
		selectedSheet = GUI.SelectionGrid(new Rect(15,30,150,30),selectedSheet,Sheets,2);
		
		if (selectedSheet == 0)
		{
			GUI.Box(new Rect(15,60,170,620),string.Empty);
			// The content rect is 270 wide so that the 200-pixel comment field starting at x 65
			// fits. That makes this 170-wide view scroll sideways.
			Scroller = GUI.BeginScrollView(new Rect(15,60,170,620),Scroller,new Rect(0,0,270,620));
			
			
			GUI.Label(new Rect(5,5,40,20),"Name:");
			// name and comment are assigned directly as the user types. The rect, range and value
			// go through string mirrors that are parsed later.
			name = GUI.TextField(new Rect(45,5,100,20),name);	

			GUI.Label(new Rect(5,35,60,20),"Comment:");
			comment = GUI.TextField(new Rect(65,35,200,20),comment);
			visible = GUI.Toggle(new Rect(5,65,200,20),visible,"Visible");
			
			GUI.Label(new Rect(5,95,100,20),"Rect:");
			GUI.Label(new Rect(5,120,40,20),"x: ");
			// These fields edit only the mirrors. size itself changes in the GUI.changed block.
			sizex = GUI.TextField(new Rect(45,120,100,20),sizex);
			GUI.Label(new Rect(5,150,40,20),"y: ");
			sizey = GUI.TextField(new Rect(45,150,100,20),sizey);
			GUI.Label(new Rect(5,180,40,20),"width: ");
			sizewidth = GUI.TextField(new Rect(45,180,100,20),sizewidth);
			GUI.Label(new Rect(5,210,40,20),"height: ");
			sizeheight = GUI.TextField(new Rect(45,210,100,20),sizeheight);
			
			GUI.Label(new Rect(5,250,40,20),"Min:");
			// Range and value are typed as text. The GUI.changed block parses them and clamps
			// value into min..max.
			smin = GUI.TextField(new Rect(45,250,100,20),smin);
			GUI.Label(new Rect(5,280,40,20),"Max:");
			smax = GUI.TextField(new Rect(45,280,100,20),smax);
			GUI.Label(new Rect(5,310,40,20),"Value:");
			svalue = GUI.TextField(new Rect(45,310,100,20),svalue);
			
			
			
			
			GUI.EndScrollView();
		} else
		{
			GUI.Box(new Rect(15,60,170,620),string.Empty);
			// The content is 3390 tall, enough for the last thumb toggle at y 3360 with its
			// 20-pixel height.
			Scroller = GUI.BeginScrollView(new Rect(15,60,170,620),Scroller,new Rect(0,0,160,3390));
			
			// With Standard on, the custom editors are hidden and the GUI.changed block calls
			// RemoveGUIStyle. Turning it off shows the editors again, and the next change pushes
			// the kept styles.
			StandardStyle = GUI.Toggle(new Rect (5,5,100,20), StandardStyle,"Standard");
			
			
			
			
			
			if (!StandardStyle)
			{
				// GUI.color is saved once so each swatch below can tint and then restore it before
				// its button is drawn.
				Color  OldColor = GUI.color;
				GUI.Label(new Rect(35,35,100,20),"Slider Style");
				GUI.Label(new Rect(5,65,100,20),"Normal");
				if (GUI.Button(new Rect(5,95,60,30),"Image"))
				{
					// The sequence number from Show is kept in iseqNormal. OpenPanelDidEnd
					// compares result.seqnum against it to know the chosen file belongs to the
					// normal state. "InDialog" is sent right after the panel opens.
					iseqNormal = OpenPanel.Show(".png","Open image","Choose a image for the normal state of the slider." , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Because && short-circuits, the None button is drawn only while a background is
				// set. An emptied path makes Export skip the file copy and makes Load skip the
				// reload.
				if (gstyle.normal.background != null && GUI.Button(new Rect(70,95,60,30),"None"))
				{
					gstyle.normal.background = null;
					normalBack = string.Empty;
				}
				// colTex is stretched to 50 by 20 under GUI.color, so it shows normal.textColor as
				// a solid block. OldColor is restored before the Hollow button so the button is
				// not tinted.
				GUI.color = gstyle.normal.textColor;
				GUI.DrawTexture(new Rect(5,130,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,130,50,20),string.Empty,Hollow))
				{
					// ColorPanel.Show returns a sequence number that is stored in cseqNormal.
					// ColorPanelChanged matches against it to set this state's textColor.
					cseqNormal = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				// The hover, active, focused and four on-state blocks repeat the normal block
				// about 100 pixels further down each time, each with its own path, iseq and cseq
				// field.
				GUI.Label(new Rect(5,160,100,20),"Hover");
				if (GUI.Button(new Rect(5,190,60,30),"Image"))
				{
					iseqHover = OpenPanel.Show(".png","Open image","Choose a image for the hover state of the slider."  , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle.hover.background != null && GUI.Button(new Rect(70,190,60,30),"None"))
				{
					gstyle.hover.background = null;
					hoverBack = string.Empty;
				}
				GUI.color = gstyle.hover.textColor;
				GUI.DrawTexture(new Rect(5,230,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,230,50,20),string.Empty,Hollow))
				{
					cseqHover = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				GUI.Label(new Rect(5,260,100,20),"Active");
				if (GUI.Button(new Rect(5,290,60,30),"Image"))
				{
					iseqActive = OpenPanel.Show(".png","Open image","Choose a image for the active state of the slider."   , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle.active.background != null &&GUI.Button(new Rect(70,290,60,30),"None"))
				{
					gstyle.active.background = null;
					activeBack= string.Empty;
				}
				GUI.color = gstyle.active.textColor;
				GUI.DrawTexture(new Rect(5,330,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,330,50,20),string.Empty,Hollow))
				{
					cseqActive = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				GUI.Label(new Rect(5,360,100,20),"Focused");
				if (GUI.Button(new Rect(5,390,60,30),"Image"))
				{
					iseqFocus = OpenPanel.Show(".png","Open image","Choose a image for the focused state of the slider." , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle.focused.background != null &&  GUI.Button(new Rect(70,390,60,30),"None"))
				{
					gstyle.focused.background = null;
					focusBack = string.Empty;
				}
				GUI.color = gstyle.focused.textColor;
				GUI.DrawTexture(new Rect(5,430,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,430,50,20),string.Empty,Hollow))
				{
					cseqFocus = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				GUI.Label(new Rect(5,460,100,20),"On Normal");
				if (GUI.Button(new Rect(5,490,60,30),"Image"))
				{
					iseqOnNormal = OpenPanel.Show(".png","Open image","Choose a image for the onNormal state of the slider." , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle.onNormal.background != null && GUI.Button(new Rect(70,490,60,30),"None"))
				{
					gstyle.onNormal.background = null;
					onNormalBack = string.Empty;
				}
				GUI.color = gstyle.onNormal.textColor;
				GUI.DrawTexture(new Rect(5,530,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,530,50,20),string.Empty,Hollow))
				{
					cseqOnNormal = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				GUI.Label(new Rect(5,560,100,20),"On Hover");
				if (GUI.Button(new Rect(5,590,60,30),"Image"))
				{
					iseqOnHover = OpenPanel.Show(".png","Open image","Choose a image for the onHover state of the slider."  , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle.onHover.background != null && GUI.Button(new Rect(70,590,60,30),"None"))
				{
					gstyle.onHover.background = null;
					onHoverBack = string.Empty;
				}
				GUI.color = gstyle.onHover.textColor;
				GUI.DrawTexture(new Rect(5,630,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,630,50,20),string.Empty,Hollow))
				{
					cseqOnHover = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				GUI.Label(new Rect(5,660,100,20),"On Active");
				if (GUI.Button(new Rect(5,690,60,30),"Image"))
				{
					iseqOnActive = OpenPanel.Show(".png","Open image","Choose a image for the onActive state of the slider."  , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle.onActive.background != null && GUI.Button(new Rect(70,690,60,30),"None"))
				{
					gstyle.onActive.background = null;
					onActiveBack = string.Empty;
				}
				GUI.color = gstyle.onActive.textColor;
				GUI.DrawTexture(new Rect(5,730,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,730,50,20),string.Empty,Hollow))
				{
					cseqOnActive = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				GUI.Label(new Rect(5,760,100,20),"On Focused");
				if (GUI.Button(new Rect(5,790,60,30),"Image"))
				{
					iseqOnFocus = OpenPanel.Show(".png","Open image","Choose a image for the onFocused state of the slider." , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle.onFocused.background != null && GUI.Button(new Rect(70,790,60,30),"None"))
				{
					gstyle.onFocused.background = null;
					onFocusBack = string.Empty;
				}
				GUI.color = gstyle.onFocused.textColor;
				GUI.DrawTexture(new Rect(5,830,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,830,50,20),string.Empty,Hollow))
				{
					cseqOnFocus = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				
				
				// Border, padding, margin and overflow are edited only as text here. The
				// GUI.changed block writes them into gstyle.
				GUI.Label(new Rect(5,860,100,20),"Border");
				GUI.Label(new Rect(10,890,60,20),"Left:");
				BLeft = GUI.TextField(new Rect(70,890,80,20),BLeft);
				GUI.Label(new Rect(10,920,60,20),"Right:");
				BRight = GUI.TextField(new Rect(70,920,80,20),BRight);
				GUI.Label(new Rect(10,950,60,20),"Top:");
				BTop = GUI.TextField(new Rect(70,950,80,20),BTop);
				GUI.Label(new Rect(10,980,60,20),"Bottom:");
				BBottom = GUI.TextField(new Rect(70,980,80,20),BBottom);
				
				GUI.Label(new Rect(5,1010,100,20),"Padding");
				GUI.Label(new Rect(10,1030,60,20),"Left:");
				PLeft = GUI.TextField(new Rect(70,1030,80,20),PLeft);
				GUI.Label(new Rect(10,1060,60,20),"Right:");
				PRight = GUI.TextField(new Rect(70,1060,80,20),PRight);
				GUI.Label(new Rect(10,1090,60,20),"Top:");
				PTop = GUI.TextField(new Rect(70,1090,80,20),PTop);
				GUI.Label(new Rect(10,1120,60,20),"Bottom:");
				PBottom = GUI.TextField(new Rect(70,1120,80,20),PBottom);
				
				GUI.Label(new Rect(5,1150,100,20),"Margin");
				GUI.Label(new Rect(10,1180,60,20),"Left:");
				MLeft = GUI.TextField(new Rect(70,1180,80,20),MLeft);
				GUI.Label(new Rect(10,1210,60,20),"Right:");
				MRight = GUI.TextField(new Rect(70,1210,80,20),MRight);
				GUI.Label(new Rect(10,1240,60,20),"Top:");
				MTop = GUI.TextField(new Rect(70,1240,80,20),MTop);
				GUI.Label(new Rect(10,1270,60,20),"Bottom:");
				MBottom = GUI.TextField(new Rect(70,1270,80,20),MBottom);
				
				GUI.Label(new Rect(5,1300,100,20),"Overflow");
				GUI.Label(new Rect(10,1330,60,20),"Left:");
				OLeft = GUI.TextField(new Rect(70,1330,80,20),OLeft);
				GUI.Label(new Rect(10,1360,60,20),"Right:");
				ORight = GUI.TextField(new Rect(70,1360,80,20),ORight);
				GUI.Label(new Rect(10,1390,60,20),"Top:");
				OTop = GUI.TextField(new Rect(70,1390,80,20),OTop);
				GUI.Label(new Rect(10,1420,60,20),"Bottom:");
				OBottom = GUI.TextField(new Rect(70,1420,80,20),OBottom);
				
				// The content offset and fixed size fields follow the same rule: they are text
				// until the GUI.changed block parses them.
				GUI.Label(new Rect(5,1450,100,20),"Content Offset");
				GUI.Label(new Rect(10,1480,40,20),"X:");
				Cx = GUI.TextField(new Rect(50,1480,80,20),Cx);
				GUI.Label(new Rect(10,1520,40,20),"Y:");
				Cy = GUI.TextField(new Rect(50,1520,80,20),Cy);
				GUI.Label(new Rect(5,1540,100,20),"Fixed Width");
				fixedWidth = GUI.TextField(new Rect(5,1560,100,20),fixedWidth);
				GUI.Label(new Rect(5,1590,100,20),"Fixed Height");
				fixedHeight = GUI.TextField(new Rect(5,1610,100,20),fixedHeight);
				
				// The stretch toggles are the only style settings written straight into gstyle
				// here. They reach Element with the next SetGUIStyle call.
				gstyle.stretchWidth = GUI.Toggle(new Rect(5,1640,100,20),gstyle.stretchWidth,"Stretch Width");
				gstyle.stretchHeight = GUI.Toggle(new Rect(5,1670,100,20),gstyle.stretchHeight,"Stretch Height");
				
				
				
				
				
				
				
				
				
				
				
				
				
				// The thumb section repeats the slider section field for field, using the fields
				// with a 2 suffix and gstyle2.
				GUI.Label(new Rect(35,1710,100,20),"Thumb Style");
				GUI.Label(new Rect(5,1740,100,20),"Normal");
				if (GUI.Button(new Rect(5,1770,60,30),"Image"))
				{
					// Thumb image numbers go into the iseq fields with a 2 suffix, which
					// OpenPanelDidEnd and ImageLoaded check after all the slider fields.
					iseqNormal2 = OpenPanel.Show(".png","Open image","Choose a image for the normal state of the thumb." , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle2.normal.background != null && GUI.Button(new Rect(70,1770,60,30),"None"))
				{
					gstyle2.normal.background = null;
					normalBack2 = string.Empty;
				}
				GUI.color = gstyle2.normal.textColor;
				GUI.DrawTexture(new Rect(5,1810,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,1810,50,20),string.Empty,Hollow))
				{
					cseqNormal2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				GUI.Label(new Rect(5,1840,100,20),"Hover");
				if (GUI.Button(new Rect(5,1870,60,30),"Image"))
				{
					iseqHover2 = OpenPanel.Show(".png","Open image","Choose a image for the hover state of the thumb."  , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle2.hover.background != null && GUI.Button(new Rect(70,1870,60,30),"None"))
				{
					gstyle2.hover.background = null;
					hoverBack2 = string.Empty;
				}
				GUI.color = gstyle2.hover.textColor;
				GUI.DrawTexture(new Rect(5,1910,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,1910,50,20),string.Empty,Hollow))
				{
					cseqHover2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				GUI.Label(new Rect(5,1940,100,20),"Active");
				if (GUI.Button(new Rect(5,1970,60,30),"Image"))
				{
					iseqActive2 = OpenPanel.Show(".png","Open image","Choose a image for the active state of the thumb."  , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle2.active.background != null &&GUI.Button(new Rect(70,1970,60,30),"None"))
				{
					gstyle2.active.background = null;
					activeBack2 = string.Empty;
				}
				GUI.color = gstyle2.active.textColor;
				GUI.DrawTexture(new Rect(5,2010,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,2010,50,20),string.Empty,Hollow))
				{
					cseqActive2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				GUI.Label(new Rect(5,2040,100,20),"Focused");
				if (GUI.Button(new Rect(5,2070,60,30),"Image"))
				{
					iseqFocus2 = OpenPanel.Show(".png","Open image","Choose a image for the focused state of the thumb." , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle2.focused.background != null &&  GUI.Button(new Rect(70,2070,60,30),"None"))
				{
					gstyle2.focused.background = null;
					focusBack2 = string.Empty;
				}
				GUI.color = gstyle2.focused.textColor;
				GUI.DrawTexture(new Rect(5,2110,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,2110,50,20),string.Empty,Hollow))
				{
					cseqFocus2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				GUI.Label(new Rect(5,2140,100,20),"On Normal");
				if (GUI.Button(new Rect(5,2170,60,30),"Image"))
				{
					iseqOnNormal2 = OpenPanel.Show(".png","Open image","Choose a image for the onNormal state of the thumb." , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle2.onNormal.background != null && GUI.Button(new Rect(70,2170,60,30),"None"))
				{
					gstyle2.onNormal.background = null;
					onNormalBack2 = string.Empty;
				}
				GUI.color = gstyle2.onNormal.textColor;
				GUI.DrawTexture(new Rect(5,2210,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,2210,50,20),string.Empty,Hollow))
				{
					cseqOnNormal2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				GUI.Label(new Rect(5,2240,100,20),"On Hover");
				if (GUI.Button(new Rect(5,2270,60,30),"Image"))
				{
					iseqOnHover2 = OpenPanel.Show(".png","Open image","Choose a image for the onHover state of the thumb."  , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle2.onHover.background != null && GUI.Button(new Rect(70,2270,60,30),"None"))
				{
					gstyle2.onHover.background = null;
					onHoverBack2 = string.Empty;
				}
				GUI.color = gstyle2.onHover.textColor;
				GUI.DrawTexture(new Rect(5,2310,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,2310,50,20),string.Empty,Hollow))
				{
					cseqOnHover2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				GUI.Label(new Rect(5,2340,100,20),"On Active");
				if (GUI.Button(new Rect(5,2370,60,30),"Image"))
				{
					iseqOnActive2 = OpenPanel.Show(".png","Open image","Choose a image for the onActive state of the thumb."  , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle2.onActive.background != null && GUI.Button(new Rect(70,2370,60,30),"None"))
				{
					gstyle2.onActive.background = null;
					onActiveBack2 = string.Empty;
				}
				GUI.color = gstyle2.onActive.textColor;
				GUI.DrawTexture(new Rect(5,2410,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,2410,50,20),string.Empty,Hollow))
				{
					cseqOnActive2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				GUI.Label(new Rect(5,2440,100,20),"On Focused");
				if (GUI.Button(new Rect(5,2470,60,30),"Image"))
				{
					iseqOnFocus2 = OpenPanel.Show(".png","Open image","Choose a image for the onFocused state of the thumb." , MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				if (gstyle2.onFocused.background != null && GUI.Button(new Rect(70,2470,60,30),"None"))
				{
					gstyle2.onFocused.background = null;
					onFocusBack2 = string.Empty;
				}
				GUI.color = gstyle2.onFocused.textColor;
				GUI.DrawTexture(new Rect(5,2510,50,20),colTex);
				GUI.color = OldColor;
				if (GUI.Button(new Rect(5,2510,50,20),string.Empty,Hollow))
				{
					cseqOnFocus2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				
				
				GUI.Label(new Rect(5,2540,100,20),"Border");
				GUI.Label(new Rect(10,2570,60,20),"Left:");
				BLeft2 = GUI.TextField(new Rect(70,2570,80,20),BLeft2);
				GUI.Label(new Rect(10,2600,60,20),"Right:");
				BRight2 = GUI.TextField(new Rect(70,2600,80,20),BRight2);
				GUI.Label(new Rect(10,2630,60,20),"Top:");
				BTop2 = GUI.TextField(new Rect(70,2630,80,20),BTop2);
				GUI.Label(new Rect(10,2660,60,20),"Bottom:");
				BBottom2 = GUI.TextField(new Rect(70,2660,80,20),BBottom2);
				
				GUI.Label(new Rect(5,2690,100,20),"Padding");
				GUI.Label(new Rect(10,2720,60,20),"Left:");
				PLeft2 = GUI.TextField(new Rect(70,2720,80,20),PLeft2);
				GUI.Label(new Rect(10,2750,60,20),"Right:");
				PRight2 = GUI.TextField(new Rect(70,2750,80,20),PRight2);
				GUI.Label(new Rect(10,2780,60,20),"Top:");
				PTop2 = GUI.TextField(new Rect(70,2780,80,20),PTop2);
				GUI.Label(new Rect(10,2810,60,20),"Bottom:");
				PBottom2 = GUI.TextField(new Rect(70,2810,80,20),PBottom2);
				
				GUI.Label(new Rect(5,2840,100,20),"Margin");
				GUI.Label(new Rect(10,2870,60,20),"Left:");
				MLeft2 = GUI.TextField(new Rect(70,2870,80,20),MLeft2);
				GUI.Label(new Rect(10,2900,60,20),"Right:");
				MRight2 = GUI.TextField(new Rect(70,2900,80,20),MRight2);
				GUI.Label(new Rect(10,2930,60,20),"Top:");
				MTop2 = GUI.TextField(new Rect(70,2930,80,20),MTop2);
				GUI.Label(new Rect(10,2960,60,20),"Bottom:");
				MBottom2 = GUI.TextField(new Rect(70,2960,80,20),MBottom2);
				
				GUI.Label(new Rect(5,2990,100,20),"Overflow");
				GUI.Label(new Rect(10,3020,60,20),"Left:");
				OLeft2 = GUI.TextField(new Rect(70,3020,80,20),OLeft2);
				GUI.Label(new Rect(10,3050,60,20),"Right:");
				ORight2 = GUI.TextField(new Rect(70,3050,80,20),ORight2);
				GUI.Label(new Rect(10,3080,60,20),"Top:");
				OTop2 = GUI.TextField(new Rect(70,3080,80,20),OTop2);
				GUI.Label(new Rect(10,3110,60,20),"Bottom:");
				OBottom2 = GUI.TextField(new Rect(70,3110,80,20),OBottom2);
				
				GUI.Label(new Rect(5,3140,100,20),"Content Offset");
				GUI.Label(new Rect(10,3170,40,20),"X:");
				Cx2 = GUI.TextField(new Rect(50,3170,80,20),Cx2);
				GUI.Label(new Rect(10,3200,40,20),"Y:");
				Cy2 = GUI.TextField(new Rect(50,3200,80,20),Cy2);
				GUI.Label(new Rect(5,3230,100,20),"Fixed Width");
				fixedWidth2 = GUI.TextField(new Rect(5,3250,100,20),fixedWidth2);
				GUI.Label(new Rect(5,3280,100,20),"Fixed Height");
				fixedHeight2 = GUI.TextField(new Rect(5,3300,100,20),fixedHeight2);
				
				gstyle2.stretchWidth = GUI.Toggle(new Rect(5,3330,100,20),gstyle2.stretchWidth,"Stretch Width");
				gstyle2.stretchHeight = GUI.Toggle(new Rect(5,3360,100,20),gstyle2.stretchHeight,"Stretch Height");
				
				
				
			}
			
			
			GUI.EndScrollView();
		}
		
		// GUI.changed is true after any control above was edited during this event. At that point
		// every text field is parsed again, not just the one that changed. Text that does not
		// parse leaves the previous value in place.
		if (GUI.changed)
		{
			// "Changed" is sent once for the event, before any field is parsed.
			MessageReceiver.SendMessage("Changed");
			// All four rect values are parsed from their mirrors, and Element receives the whole
			// rect once, after the last one.
			this.size.x = ParseOr(sizex, this.size.x);
			this.size.y = ParseOr(sizey, this.size.y);
			this.size.width = ParseOr(sizewidth, this.size.width);
			this.size.height = ParseOr(sizeheight, this.size.height);
			Element.SetRect(size);
			
			// min, max and value are parsed independently. A field that fails to parse keeps its
			// old number while its text still shows what was typed.
			min = ParseFloatOr(smin, min);
			max = ParseFloatOr(smax, max);
			value = ParseFloatOr(svalue, value);
			// max is checked before min, so when min is above max the result is min. With min 10,
			// max 5 and value 7, value becomes 5 and then 10. svalue is rewritten so the field
			// shows the clamped number.
			if (value >max)
			{
				value = max;
				svalue = string.Empty +max;
			}
			if (value < min)
			{
				value = min;
				svalue = string.Empty +min;
			}
			
			// SetRange runs first, so the value Element receives next has already been clamped to
			// that range here.
			Element.SetRange(min,max);
			Element.value = value;

			// Style text is parsed only while Standard is off. With it on, Element just drops its
			// custom style.
			if (StandardStyle)
			{
				Element.RemoveGUIStyle();
			} else
			{
				// These fields hold whole pixels. A decimal such as "1.5" keeps the current value.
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
				
				// contentOffset is a Vector2, a struct returned by a property, so its fields
				// cannot be assigned through the property. It is copied, changed and assigned
				// back.
				Vector2 temp = gstyle.contentOffset;
				temp.x = ParseOr(Cx, temp.x);
				temp.y = ParseOr(Cy, temp.y);
				gstyle.contentOffset=temp;
				gstyle.fixedWidth = ParseOr(fixedWidth, gstyle.fixedWidth);
				gstyle.fixedHeight = ParseOr(fixedHeight, gstyle.fixedHeight);
				
				
				
				
				
				
				// The thumb style is filled from the fields with a 2 suffix in the same way as the
				// slider style above.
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
				
				// The same copy-and-assign step is needed for gstyle2's content offset.
				temp = gstyle2.contentOffset;
				temp.x = ParseOr(Cx2, temp.x);
				temp.y = ParseOr(Cy2, temp.y);
				gstyle2.contentOffset=temp;
				gstyle2.fixedWidth = ParseOr(fixedWidth2, gstyle2.fixedWidth);
				gstyle2.fixedHeight = ParseOr(fixedHeight2, gstyle2.fixedHeight);
				
				// Both styles are pushed together, after every field of each has been parsed.
				Element.SetGUIStyle(gstyle,gstyle2);
			}
			
			
			
			
			
			
			
		}
	}
	/// <summary>
	/// Arrow keys nudge the selected object by 1 pixel. With shift held, only the shift block
	/// fires, so shift+up moves the object 5 pixels up.
	/// </summary>
	public override void Update ()
	{
		if (Input.GetKeyDown("up") && !ShiftHeld())
		{
			// Each nudge sends "Changed", moves size, pushes it to Element and refreshes both
			// position mirrors. The mirrors must follow because the next inspector change reparses
			// them.
			MessageReceiver.SendMessage("Changed");
			this.size.y = this.size.y -1;
			Element.SetRect(size);
			sizex = string.Empty + (int)size.x;
			sizey = string.Empty + (int)size.y;
		}
		if (Input.GetKeyDown("down") && !ShiftHeld())
		{
			MessageReceiver.SendMessage("Changed");
			this.size.y = this.size.y +1;
			Element.SetRect(size);
			sizex = string.Empty + (int)size.x;
			sizey = string.Empty + (int)size.y;
		}
		if (Input.GetKeyDown("left") && !ShiftHeld())
		{
			MessageReceiver.SendMessage("Changed");
			// Left and right change x. Up and down change y, where up means a smaller y in GUI
			// coordinates.
			this.size.x = this.size.x -1;
			Element.SetRect(size);
			sizex = string.Empty + (int)size.x;
			sizey = string.Empty + (int)size.y;
		}
		if (Input.GetKeyDown("right") && !ShiftHeld())
		{
			MessageReceiver.SendMessage("Changed");
			this.size.x = this.size.x +1;
			Element.SetRect(size);
			sizex = string.Empty + (int)size.x;
			sizey = string.Empty + (int)size.y;
		}
		// GetKeyDown is true only in the frame a key goes down, so holding an arrow key moves the
		// object once per press.
		if (ShiftHeld())
		{
			if (Input.GetKeyDown("up"))
			{
				MessageReceiver.SendMessage("Changed");
				this.size.y = this.size.y -5;
				Element.SetRect(size);
				sizex = string.Empty + (int)size.x;
				sizey = string.Empty + (int)size.y;
			}
			if (Input.GetKeyDown("down"))
			{
				MessageReceiver.SendMessage("Changed");
				this.size.y = this.size.y +5;
				Element.SetRect(size);
				sizex = string.Empty + (int)size.x;
				sizey = string.Empty + (int)size.y;
			}
			if (Input.GetKeyDown("left"))
			{
				MessageReceiver.SendMessage("Changed");
				this.size.x = this.size.x -5;
				Element.SetRect(size);
				sizex = string.Empty + (int)size.x;
				sizey = string.Empty + (int)size.y;
			}
			if (Input.GetKeyDown("right"))
			{
				MessageReceiver.SendMessage("Changed");
				this.size.x = this.size.x +5;
				Element.SetRect(size);
				sizex = string.Empty + (int)size.x;
				sizey = string.Empty + (int)size.y;
			}
		}
	}
	
	
	/// <summary>
	/// Export writes the export form and copies existing image files into CopyPath. The image lines
	/// it writes point at imagePath.
	/// </summary>
	public override void Export(System.IO.StreamWriter writer, string CopyPath,string imagePath)
	{
		// The order is type tag, name, rect, comment, visibility, min, max, value, then both
		// styles. Import reads the same order starting from the name line.
		writer.WriteLine("VerticalSlider");
		writer.WriteLine(name);
		SaveRect(writer);
		writer.WriteLine(comment);
		SaveBool(visible,writer);
		writer.WriteLine(string.Empty + min);
		writer.WriteLine(string.Empty + max);
		writer.WriteLine(string.Empty +value);
		SaveGUIStyle(gstyle,writer);
		SaveGUIStyle(gstyle2,writer);
		
		
		// Each slider image that exists on disk is copied into CopyPath under its file name,
		// overwriting any file with that name. CopyPath is joined by plain concatenation, so it
		// needs its trailing separator. Two images with the same file name from different folders
		// end up as a single file.
		if (System.IO.File.Exists(normalBack))
		{
			System.IO.File.Copy(normalBack, CopyPath + System.IO.Path.GetFileName(normalBack),true);
		}
		if (System.IO.File.Exists(hoverBack))
		{
			System.IO.File.Copy(hoverBack, CopyPath + System.IO.Path.GetFileName(hoverBack),true);
		}
		if (System.IO.File.Exists(activeBack))
		{
			System.IO.File.Copy(activeBack, CopyPath + System.IO.Path.GetFileName(activeBack),true);
		}
		if (System.IO.File.Exists(focusBack))
		{
			System.IO.File.Copy(focusBack, CopyPath + System.IO.Path.GetFileName(focusBack),true);
		}
		
		if (System.IO.File.Exists(onNormalBack))
		{
			System.IO.File.Copy(onNormalBack, CopyPath + System.IO.Path.GetFileName(onNormalBack),true);
		}
		if (System.IO.File.Exists(onHoverBack))
		{
			System.IO.File.Copy(onHoverBack, CopyPath + System.IO.Path.GetFileName(onHoverBack),true);
		}
		if (System.IO.File.Exists(onActiveBack))
		{
			System.IO.File.Copy(onActiveBack, CopyPath + System.IO.Path.GetFileName(onActiveBack),true);
		}
		if (System.IO.File.Exists(onFocusBack))
		{
			System.IO.File.Copy(onFocusBack, CopyPath + System.IO.Path.GetFileName(onFocusBack),true);
		}
		// A line is written for each of the eight states even when its path is empty. GetFileName
		// of an empty string is empty, so such a line holds only imagePath.
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(normalBack));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(hoverBack));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(activeBack));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(focusBack));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(onNormalBack));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(onHoverBack));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(onActiveBack));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(onFocusBack));
		
		
		
		
		
		
		
		// Thumb images get the same copy step, after all eight slider path lines have been
		// written.
		if (System.IO.File.Exists(normalBack2))
		{
			System.IO.File.Copy(normalBack2, CopyPath + System.IO.Path.GetFileName(normalBack2),true);
		}
		if (System.IO.File.Exists(hoverBack2))
		{
			System.IO.File.Copy(hoverBack2, CopyPath + System.IO.Path.GetFileName(hoverBack2),true);
		}
		if (System.IO.File.Exists(activeBack2))
		{
			System.IO.File.Copy(activeBack2, CopyPath + System.IO.Path.GetFileName(activeBack2),true);
		}
		if (System.IO.File.Exists(focusBack2))
		{
			System.IO.File.Copy(focusBack2, CopyPath + System.IO.Path.GetFileName(focusBack2),true);
		}
		
		if (System.IO.File.Exists(onNormalBack2))
		{
			System.IO.File.Copy(onNormalBack2, CopyPath + System.IO.Path.GetFileName(onNormalBack2),true);
		}
		if (System.IO.File.Exists(onHoverBack2))
		{
			System.IO.File.Copy(onHoverBack2, CopyPath + System.IO.Path.GetFileName(onHoverBack2),true);
		}
		if (System.IO.File.Exists(onActiveBack2))
		{
			System.IO.File.Copy(onActiveBack2, CopyPath + System.IO.Path.GetFileName(onActiveBack2),true);
		}
		if (System.IO.File.Exists(onFocusBack2))
		{
			System.IO.File.Copy(onFocusBack2, CopyPath + System.IO.Path.GetFileName(onFocusBack2),true);
		}
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(normalBack2));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(hoverBack2));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(activeBack2));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(focusBack2));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(onNormalBack2));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(onHoverBack2));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(onActiveBack2));
		writer.WriteLine(imagePath + System.IO.Path.GetFileName(onFocusBack2));
		// StandardStyle is the last line. Export leaves out the inspector strings that Save writes
		// after it.
		SaveBool(StandardStyle,writer);
		
	}
	
	/// <summary>
	/// Import reads the export form and turns each image line into a stored path. It then requests
	/// a texture load for each non-empty path.
	/// </summary>
	public override void Import(System.IO.StreamReader reader,string ImageFolder)
	{
		// Import begins at the name line. The type tag that Export writes first is not read here.
		name = reader.ReadLine();
		LoadRect(reader);
		// Element receives the rect read by LoadRect before anything else is read.
		Element.SetRect(size);
		comment = reader.ReadLine();
		visible =LoadBool(reader);
		// float.Parse throws on a line that is not a number, which stops the import partway with
		// the earlier fields already assigned.
		min = float.Parse(reader.ReadLine());
		max = float.Parse(reader.ReadLine());
		value = float.Parse(reader.ReadLine());
		Element.SetRange(min,max);
		Element.value = value;
		// The styles read here replace gstyle and gstyle2. Their backgrounds are set only when
		// ImageLoaded receives a matching sequence number.
		gstyle=LoadGUIStyle(reader);
		gstyle2=LoadGUIStyle(reader);
		// Each path line goes through ImportPath with ImageFolder before it is stored. The eight
		// slider paths come first, then the eight thumb paths, as Export writes them.
		normalBack = ImportPath(ImageFolder, reader.ReadLine());
		hoverBack= ImportPath(ImageFolder, reader.ReadLine());
		activeBack= ImportPath(ImageFolder, reader.ReadLine());
		focusBack= ImportPath(ImageFolder, reader.ReadLine());
		onNormalBack= ImportPath(ImageFolder, reader.ReadLine());
		onHoverBack= ImportPath(ImageFolder, reader.ReadLine());
		onActiveBack= ImportPath(ImageFolder, reader.ReadLine());
		onFocusBack= ImportPath(ImageFolder, reader.ReadLine());
		
		normalBack2 = ImportPath(ImageFolder, reader.ReadLine());
		hoverBack2= ImportPath(ImageFolder, reader.ReadLine());
		activeBack2= ImportPath(ImageFolder, reader.ReadLine());
		focusBack2= ImportPath(ImageFolder, reader.ReadLine());
		onNormalBack2= ImportPath(ImageFolder, reader.ReadLine());
		onHoverBack2= ImportPath(ImageFolder, reader.ReadLine());
		onActiveBack2= ImportPath(ImageFolder, reader.ReadLine());
		onFocusBack2= ImportPath(ImageFolder, reader.ReadLine());
		// The GUIDialogShower is found by tag. Its GetSeqNum supplies the numbers that label each
		// image load request.
		GameObject Tempobj = GameObject.FindWithTag("GUIDialogShower");
		GUIDialogShower diaShow = Tempobj.GetComponent(typeof(GUIDialogShower)) as GUIDialogShower;
		// For each non-empty path, a new sequence number is stored in that state's iseq field and
		// sent with the path and this object in a Parameter through "LoadImageLoad". ImageLoaded
		// matches the same number to place the texture.
		if (normalBack != string.Empty)
		{
			iseqNormal = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqNormal;
			p.path = normalBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (hoverBack != string.Empty)
		{
			iseqHover = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqHover;
			p.path = hoverBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (activeBack != string.Empty)
		{
			iseqActive = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqActive;
			p.path = activeBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (focusBack != string.Empty)
		{
			iseqFocus = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqFocus;
			p.path = focusBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onNormalBack != string.Empty)
		{
			iseqOnNormal = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnNormal;
			p.path = onNormalBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onHoverBack != string.Empty)
		{
			iseqOnHover = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnHover;
			p.path = onHoverBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		// Focused is requested before active here. Each request carries its own number, so the
		// texture still reaches the right state.
		if (onFocusBack != string.Empty)
		{
			iseqOnFocus = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnFocus;
			p.path = onFocusBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onActiveBack != string.Empty)
		{
			iseqOnActive= diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnActive;
			p.path = onActiveBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		
		// Thumb paths are requested the same way, with numbers stored in the iseq fields with a 2
		// suffix.
		if (normalBack2 != string.Empty)
		{
			iseqNormal2 = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqNormal2;
			p.path = normalBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (hoverBack2 != string.Empty)
		{
			iseqHover2= diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqHover2;
			p.path = hoverBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (activeBack2 != string.Empty)
		{
			iseqActive2 = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqActive2;
			p.path = activeBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (focusBack2 != string.Empty)
		{
			iseqFocus2 = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqFocus2;
			p.path = focusBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onNormalBack2 != string.Empty)
		{
			iseqOnNormal2 = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnNormal2;
			p.path = onNormalBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onHoverBack2 != string.Empty)
		{
			iseqOnHover2 = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnHover2;
			p.path = onHoverBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onFocusBack2 != string.Empty)
		{
			iseqOnFocus2= diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnFocus2;
			p.path = onFocusBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onActiveBack2 != string.Empty)
		{
			iseqOnActive2 = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnActive2;
			p.path = onActiveBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		// StandardStyle decides whether Element takes the loaded styles or drops custom styling.
		StandardStyle = LoadBool(reader);
		if (!StandardStyle)
		{
			Element.SetGUIStyle(gstyle,gstyle2);
		} else
		{
			Element.RemoveGUIStyle();
		}
		
		// Unlike the constructor and Draw, these use the float values without an int cast. A
		// fractional rect shows its decimals, and that text does not parse back.
		sizex = string.Empty + size.x;
		sizey = string.Empty + size.y;
		sizewidth = string.Empty + size.width;
		sizeheight = string.Empty + size.height;
		
		// The range and style mirrors are rebuilt from the loaded values so the inspector shows
		// what was imported. Border, padding, margin and overflow print as whole numbers.
		smin = string.Empty + min;
		smax = string.Empty + max;
		svalue = string.Empty + value;
		
		BLeft = string.Empty + gstyle.border.left;
		BRight = string.Empty + gstyle.border.right;
		BTop= string.Empty + gstyle.border.top;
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
		
		
		BLeft2 = string.Empty + gstyle2.border.left;
		BRight2 = string.Empty + gstyle2.border.right;
		BTop2= string.Empty + gstyle2.border.top;
		BBottom2 = string.Empty + gstyle2.border.bottom;
		PLeft2 = string.Empty + gstyle2.padding.left;
		PRight2 = string.Empty + gstyle2.padding.right;
		PTop2 = string.Empty + gstyle2.padding.top;
		PBottom2 = string.Empty + gstyle2.padding.bottom;
		MLeft2 = string.Empty + gstyle2.margin.left;
		MRight2 = string.Empty + gstyle2.margin.right;
		MTop2 = string.Empty + gstyle2.margin.top;
		MBottom2 = string.Empty + gstyle2.margin.bottom;
		OLeft2 = string.Empty + gstyle2.overflow.left;
		ORight2 = string.Empty + gstyle2.overflow.right;
		OTop2 = string.Empty + gstyle2.overflow.top;
		OBottom2 = string.Empty + gstyle2.overflow.bottom;
		Cx2 = string.Empty + gstyle2.contentOffset.x;
		Cy2 = string.Empty + gstyle2.contentOffset.y;
		fixedWidth2 = string.Empty + gstyle2.fixedWidth;
		fixedHeight2 = string.Empty + gstyle2.fixedHeight;
		
		
	}
	
	/// <summary>
	/// Save writes the project form, which keeps full image paths and every inspector string.
	/// </summary>
	public override void Save(System.IO.StreamWriter writer)
	{
		// The project form matches the export form up to the two styles. It then stores the
		// sixteen image paths as they are instead of copying files.
		writer.WriteLine("VerticalSlider");
		writer.WriteLine(name);
		SaveRect(writer);
		writer.WriteLine(comment);
		SaveBool(visible,writer);
		writer.WriteLine(string.Empty + min);
		writer.WriteLine(string.Empty + max);
		writer.WriteLine(string.Empty +value);
		SaveGUIStyle(gstyle,writer);
		SaveGUIStyle(gstyle2,writer);
		writer.WriteLine(normalBack);
		writer.WriteLine(hoverBack);
		writer.WriteLine(activeBack);
		writer.WriteLine(focusBack);
		writer.WriteLine(onNormalBack);
		writer.WriteLine(onHoverBack);
		writer.WriteLine(onActiveBack);
		writer.WriteLine(onFocusBack);
		writer.WriteLine(normalBack2);
		writer.WriteLine(hoverBack2);
		writer.WriteLine(activeBack2);
		writer.WriteLine(focusBack2);
		writer.WriteLine(onNormalBack2);
		writer.WriteLine(onHoverBack2);
		writer.WriteLine(onActiveBack2);
		writer.WriteLine(onFocusBack2);
		// After StandardStyle, all 47 inspector strings are written exactly as typed, so text that
		// never parsed survives a save and load.
		SaveBool(StandardStyle,writer);
		writer.WriteLine(sizex);
		writer.WriteLine(sizey);
		writer.WriteLine(sizewidth);
		writer.WriteLine(sizeheight);
		writer.WriteLine(smin);
		writer.WriteLine(smax);
		writer.WriteLine(svalue);
		writer.WriteLine(BLeft);
		writer.WriteLine( BRight);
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
		writer.WriteLine( ORight);
		writer.WriteLine(OTop);
		writer.WriteLine(OBottom);
		writer.WriteLine(Cx);
		writer.WriteLine(Cy);
		writer.WriteLine(fixedWidth);
		writer.WriteLine(fixedHeight);	
		writer.WriteLine(BLeft2);
		writer.WriteLine( BRight2);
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
		writer.WriteLine( ORight2);
		writer.WriteLine(OTop2);
		writer.WriteLine(OBottom2);
		writer.WriteLine(Cx2);
		writer.WriteLine(Cy2);
		writer.WriteLine(fixedWidth2);
		writer.WriteLine(fixedHeight2);	
	}
	
	/// <summary>
	/// Load reads Save's layout back line for line. A change to either method has to be made in
	/// both.
	/// </summary>
	public override void Load(System.IO.StreamReader reader)
	{
		// Load begins at the name line. The tag line Save writes first is not read here.
		name = reader.ReadLine();
		LoadRect(reader);
		Element.SetRect(size);
		comment = reader.ReadLine();
		visible =LoadBool(reader);
		min = float.Parse(reader.ReadLine());
		max = float.Parse(reader.ReadLine());
		value = float.Parse(reader.ReadLine());
		Element.SetRange(min,max);
		Element.value = value;
		gstyle=LoadGUIStyle(reader);
		gstyle2=LoadGUIStyle(reader);
		// Paths are taken as stored, without ImportPath.
		normalBack = reader.ReadLine();
		hoverBack= reader.ReadLine();
		activeBack= reader.ReadLine();
		focusBack= reader.ReadLine();
		onNormalBack= reader.ReadLine();
		onHoverBack= reader.ReadLine();
		onActiveBack= reader.ReadLine();
		onFocusBack= reader.ReadLine();
		
		normalBack2 = reader.ReadLine();
		hoverBack2= reader.ReadLine();
		activeBack2= reader.ReadLine();
		focusBack2= reader.ReadLine();
		onNormalBack2= reader.ReadLine();
		onHoverBack2= reader.ReadLine();
		onActiveBack2= reader.ReadLine();
		onFocusBack2= reader.ReadLine();
		GameObject Tempobj = GameObject.FindWithTag("GUIDialogShower");
		GUIDialogShower diaShow = Tempobj.GetComponent(typeof(GUIDialogShower)) as GUIDialogShower;
		// Images are requested the same way as in Import, with one new sequence number per
		// non-empty path.
		if (normalBack != string.Empty)
		{
			iseqNormal = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqNormal;
			p.path = normalBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (hoverBack != string.Empty)
		{
			iseqHover = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqHover;
			p.path = hoverBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (activeBack != string.Empty)
		{
			iseqActive = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqActive;
			p.path = activeBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (focusBack != string.Empty)
		{
			iseqFocus = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqFocus;
			p.path = focusBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onNormalBack != string.Empty)
		{
			iseqOnNormal = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnNormal;
			p.path = onNormalBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onHoverBack != string.Empty)
		{
			iseqOnHover = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnHover;
			p.path = onHoverBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onFocusBack != string.Empty)
		{
			iseqOnFocus = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnFocus;
			p.path = onFocusBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onActiveBack != string.Empty)
		{
			iseqOnActive= diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnActive;
			p.path = onActiveBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		
		if (normalBack2 != string.Empty)
		{
			iseqNormal2 = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqNormal2;
			p.path = normalBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (hoverBack2 != string.Empty)
		{
			iseqHover2= diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqHover2;
			p.path = hoverBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (activeBack2 != string.Empty)
		{
			iseqActive2 = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqActive2;
			p.path = activeBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (focusBack2 != string.Empty)
		{
			iseqFocus2 = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqFocus2;
			p.path = focusBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onNormalBack2 != string.Empty)
		{
			iseqOnNormal2 = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnNormal2;
			p.path = onNormalBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onHoverBack2 != string.Empty)
		{
			iseqOnHover2 = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnHover2;
			p.path = onHoverBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onFocusBack2 != string.Empty)
		{
			iseqOnFocus2= diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnFocus2;
			p.path = onFocusBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		if (onActiveBack2 != string.Empty)
		{
			iseqOnActive2 = diaShow.GetSeqNum();
			Parameter p = new Parameter();
			p.seqnum = iseqOnActive2;
			p.path = onActiveBack2;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad",p);
		}
		// A custom style is pushed to Element only when Standard is off. With Standard on, no
		// style call is made here.
		StandardStyle = LoadBool(reader);
		if (!StandardStyle)
		{
			Element.SetGUIStyle(gstyle,gstyle2);
		} 
		
		// The mirrors are read back as text and not parsed. Each field shows its saved text while
		// gstyle and gstyle2 keep the values LoadGUIStyle read, and the two meet again at the next
		// GUI.changed.
		sizex = reader.ReadLine();;
		sizey =reader.ReadLine();;
		sizewidth =reader.ReadLine();;
		sizeheight = reader.ReadLine();;
		
		smin = reader.ReadLine();
		smax = reader.ReadLine();
		svalue =reader.ReadLine();
		
		BLeft =reader.ReadLine();
		BRight =reader.ReadLine();;
		BTop=reader.ReadLine();
		BBottom =reader.ReadLine();
		PLeft =reader.ReadLine(); 
		PRight=reader.ReadLine(); 
		PTop =reader.ReadLine(); 
		PBottom =reader.ReadLine(); 
		MLeft =reader.ReadLine(); 
		MRight =reader.ReadLine();
		MTop =reader.ReadLine();
		MBottom =reader.ReadLine();
		OLeft =reader.ReadLine();
		ORight =reader.ReadLine();
		OTop =reader.ReadLine();
		OBottom =reader.ReadLine();
		Cx =reader.ReadLine();
		Cy =reader.ReadLine();
		fixedWidth =reader.ReadLine();
		fixedHeight =reader.ReadLine(); 
		
		
		BLeft2 = reader.ReadLine();
		BRight2 = reader.ReadLine();;
		BTop2= reader.ReadLine();
		BBottom2 = reader.ReadLine();
		PLeft2 = reader.ReadLine(); 
		PRight2= reader.ReadLine(); 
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
		
		
		
		
		
	}
	
	/// <summary>
	/// OpenPanelDidEnd records the chosen file against whichever image state opened the panel.
	/// </summary>
	public override void OpenPanelDidEnd(FileDialogResult result)
	{
		// A canceled dialog changes nothing.
		if (!result.canceled)
		{
			// "LoadImage" is sent with the chosen file before the path is recorded. The texture
			// itself is assigned in ImageLoaded.
			MessageReceiver.SendMessage("LoadImage",result.filename);
			// The sequence number picks one path field to set. The chain stops at the first match,
			// so a number matching no iseq field leaves every path unchanged.
			if (result.seqnum == iseqNormal)
			{
				normalBack = result.filename;
			} else if (result.seqnum == iseqHover)
			{
				hoverBack = result.filename;
			} else if (result.seqnum == iseqActive)
			{
				activeBack = result.filename;
			} else if (result.seqnum == iseqFocus)
			{
				focusBack = result.filename;
			} else if (result.seqnum == iseqOnNormal)
			{
				onNormalBack = result.filename;
			} else if (result.seqnum == iseqOnHover)
			{
				onHoverBack = result.filename;
			} else if (result.seqnum == iseqOnActive)
			{
				onActiveBack = result.filename;
			} else if (result.seqnum == iseqOnFocus)
			{
				onFocusBack = result.filename;
			}else if (result.seqnum == iseqNormal2)
			{
				normalBack2 = result.filename;
			} else if (result.seqnum == iseqHover2)
			{
				hoverBack2 = result.filename;
			} else if (result.seqnum == iseqActive2)
			{
				activeBack2 = result.filename;
			} else if (result.seqnum == iseqFocus2)
			{
				focusBack2 = result.filename;
			} else if (result.seqnum == iseqOnNormal2)
			{
				onNormalBack2 = result.filename;
			} else if (result.seqnum == iseqOnHover2)
			{
				onHoverBack2 = result.filename;
			} else if (result.seqnum == iseqOnActive2)
			{
				onActiveBack2 = result.filename;
			} else if (result.seqnum == iseqOnFocus2)
			{
				onFocusBack2 = result.filename;
			}
		}
	}
	
	/// <summary>
	/// ImageLoaded places a loaded texture into the style state whose iseq field equals SeqNum.
	/// </summary>
	public override void ImageLoaded(Texture image,int SeqNum)
	{
		// "Changed" is sent before matching, even when SeqNum matches none of the iseq fields.
		MessageReceiver.SendMessage("Changed");
		
		if (SeqNum == iseqNormal)
		{
			// The explicit cast throws InvalidCastException when image is not a Texture2D.
			gstyle.normal.background = (Texture2D)image;
		} else if (SeqNum == iseqHover)
		{
			gstyle.hover.background = (Texture2D)image;
		} else if (SeqNum == iseqActive)
		{
			gstyle.active.background = (Texture2D)image;
		} else if (SeqNum == iseqFocus)
		{
			gstyle.focused.background = (Texture2D)image;
		} else if (SeqNum == iseqOnNormal)
		{
			gstyle.onNormal.background = (Texture2D)image;
		} else if (SeqNum == iseqOnHover)
		{
			gstyle.onHover.background = (Texture2D)image;
		} else if (SeqNum == iseqOnActive)
		{
			gstyle.onActive.background = (Texture2D)image;
		} else if (SeqNum == iseqOnFocus)
		{
			gstyle.onFocused.background = (Texture2D)image;
		} else if (SeqNum == iseqNormal2)
		{
			gstyle2.normal.background = (Texture2D)image;
		} else if (SeqNum == iseqHover2)
		{
			gstyle2.hover.background = (Texture2D)image;
		} else if (SeqNum == iseqActive2)
		{
			gstyle2.active.background = (Texture2D)image;
		} else if (SeqNum == iseqFocus2)
		{
			gstyle2.focused.background = (Texture2D)image;
		} else if (SeqNum == iseqOnNormal2)
		{
			gstyle2.onNormal.background = (Texture2D)image;
		} else if (SeqNum == iseqOnHover2)
		{
			gstyle2.onHover.background = (Texture2D)image;
		} else if (SeqNum == iseqOnActive2)
		{
			gstyle2.onActive.background = (Texture2D)image;
		} else if (SeqNum == iseqOnFocus2)
		{
			gstyle2.onFocused.background = (Texture2D)image;
		}
		// The texture reaches Element right away only while custom styling is on. With Standard
		// on, it waits in gstyle or gstyle2.
		if (!StandardStyle)
		{
			Element.SetGUIStyle(gstyle,gstyle2);
		}
	}
	
	/// <summary>
	/// The save-panel callback is empty. This object reacts only to the open and colour panels.
	/// </summary>
	public override void SavePanelDidEnd(FileDialogResult result)
	{
	}
	
	/// <summary>
	/// ColorPanelChanged sets the text colour of the style state whose cseq field equals the
	/// result's sequence number.
	/// </summary>
	public override void ColorPanelChanged(ColorPanelResult result)
	{
		// "Changed" is sent before matching, even for a number that matches no cseq field.
		MessageReceiver.SendMessage("Changed");
		// The colour goes into the matching state's textColor. This method does not call
		// SetGUIStyle itself; InspectorDraw and ImageLoaded are where the styles are pushed.
		if (result.seqnum == cseqNormal)
		{
			gstyle.normal.textColor = result.color;
		} else if (result.seqnum == cseqHover)
		{
			gstyle.hover.textColor = result.color;
		} else if (result.seqnum == cseqActive)
		{
			gstyle.active.textColor = result.color;
		} else if (result.seqnum == cseqFocus)
		{
			gstyle.focused.textColor = result.color;
		} else if (result.seqnum == cseqOnNormal)
		{
			gstyle.onNormal.textColor = result.color;
		} else if (result.seqnum == cseqOnHover)
		{
			gstyle.onHover.textColor = result.color;
		} else if (result.seqnum == cseqOnActive)
		{
			gstyle.onActive.textColor = result.color;
		} else if (result.seqnum == cseqOnFocus)
		{
			gstyle.onFocused.textColor = result.color;
		}else if (result.seqnum == cseqNormal2)
		{
			gstyle2.normal.textColor = result.color;
		} else if (result.seqnum == cseqHover2)
		{
			gstyle2.hover.textColor = result.color;
		} else if (result.seqnum == cseqActive2)
		{
			gstyle2.active.textColor = result.color;
		} else if (result.seqnum == cseqFocus2)
		{
			gstyle2.focused.textColor = result.color;
		} else if (result.seqnum == cseqOnNormal2)
		{
			gstyle2.onNormal.textColor = result.color;
		} else if (result.seqnum == cseqOnHover2)
		{
			gstyle2.onHover.textColor = result.color;
		} else if (result.seqnum == cseqOnActive2)
		{
			gstyle2.onActive.textColor = result.color;
		} else if (result.seqnum == cseqOnFocus2)
		{
			gstyle2.onFocused.textColor = result.color;
		}
	}
}
