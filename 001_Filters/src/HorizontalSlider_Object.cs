/*
 * Keeps a horizontal slider element (Element) in step with an editor: the user moves and resizes
 * it with the mouse or arrow keys and edits its range, value and two styles in an inspector, one
 * style for the slider and one for the thumb. Inspector edits land first in text fields, which are
 * parsed and pushed to Element through SetRect, SetRange and SetGUIStyle only when GUI.changed is
 * set. Image and colour choices work by request: OpenPanel.Show, ColorPanel.Show or GetSeqNum hand
 * out a sequence number that is stored per style state, and OpenPanelDidEnd, ImageLoaded and
 * ColorPanelChanged later match an incoming number against those fields. Save/Load and
 * Export/Import each write and read a fixed sequence of lines, so each reader must consume lines
 * in exactly the order its writer produced them.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class HorizontalSlider_Object : GUIObject 
{
	/// <summary>
	/// The runtime slider that this object drives. Position, range, value and style changes are all
	/// forwarded to it. It is not assigned in the constructor, so it must be set before Draw,
	/// InspectorDraw, Import or Load run.
	/// </summary>
	public HorizontalSlider Element;

	/// <summary>
	/// Toggled in the Settings sheet and written by Save and Export. Draw does not read it.
	/// </summary>
	public bool visible = true;
	
	/// <summary>
	/// Lower and upper ends of the slider range. The defaults of 0 and 100 match the initial smin
	/// and smax text.
	/// </summary>
	public float min; 
	public float max = 100.0f; 
	
	/// <summary>
	/// Current slider position. It is clamped into [min, max] only when the inspector applies
	/// changes; Load and Import take the stored number as it is.
	/// </summary>
	public float value; 

	/// <summary>
	/// Style for the slider track, edited state by state in the Style sheet and handed to Element
	/// together with gstyle2.
	/// </summary>
	public GUIStyle gstyle = new GUIStyle(); 

	/// <summary>
	/// Source file path of the background image for each of gstyle's eight states. Save and Load
	/// keep these paths, and Export copies the files. The None button resets a path to empty.
	/// </summary>
	public string normalBack, hoverBack, activeBack, focusBack, onNormalBack, onHoverBack, onActiveBack, onFocusBack;
	
	/// <summary>
	/// Style for the thumb, the second argument to Element.SetGUIStyle.
	/// </summary>
	public GUIStyle gstyle2 = new GUIStyle();

	/// <summary>
	/// Image paths for gstyle2's eight states. They follow the same rules as the slider-style paths
	/// above.
	/// </summary>
	public string normalBack2, hoverBack2, activeBack2, focusBack2, onNormalBack2, onHoverBack2, onActiveBack2, onFocusBack2;
	
	/// <summary>
	/// Offset from the element's top-left corner to the mouse when a drag starts. Keeping it stops
	/// the element from jumping so that its corner sits under the cursor.
	/// </summary>
	private Vector2 DragDiff = new Vector2();
	
	/// <summary>
	/// Text mirrors of size shown in the Settings sheet. The constructor, drag, resize and key
	/// nudges write them back, and they are parsed into size when GUI.changed is set.
	/// </summary>
	private string sizex = string.Empty, sizey = string.Empty, sizewidth = string.Empty, sizeheight = string.Empty;

	/// <summary>
	/// Main styles the selection frame and the resize handle in Draw. Hollow styles the button laid
	/// over each colour swatch in the Style sheet.
	/// </summary>
	public GUIStyle Main, Hollow;
	
	/// <summary>
	/// Drag and Resize are set when the frame or the handle is pressed and stay set until the left
	/// mouse button is released. Both can be true at the same time.
	/// </summary>
	private bool Drag = false, Resize = false;
	
	/// <summary>
	/// Target for SendMessage calls: "Changed" after any edit, "InDialog" when a panel opens, plus
	/// "LoadImage" and "LoadImageLoad". It is also passed to OpenPanel.Show and ColorPanel.Show.
	/// </summary>
	public GameObject MessageReceiver;
	
	/// <summary>
	/// Scroll position of the inspector. Both sheets share it, so switching sheets keeps the
	/// offset.
	/// </summary>
	Vector2 Scroller;
	
	/// <summary>
	/// Tab labels for the inspector. selectedSheet 0 shows Settings and 1 shows Style.
	/// </summary>
	private string[] Sheets = new string[] {"Settings","Style"};
	private int selectedSheet;
	
	/// <summary>
	/// Editable text for min, max and value. Save and Load keep this text as typed, even when it
	/// does not parse.
	/// </summary>
	string smin = "0.0", smax = "100.0", svalue = "0.0";
	
	/// <summary>
	/// When true, Element is told to drop its custom styles and the Style sheet shows only this
	/// toggle.
	/// </summary>
	private bool StandardStyle = true;
	
	/// <summary>
	/// Text for the slider style's border, padding, margin, overflow, content offset and fixed
	/// size. These are parsed into gstyle only while StandardStyle is off.
	/// </summary>
	private string BLeft = "0", BRight = "0", BTop = "0", BBottom = "0";
	private string PLeft = "0", PRight = "0", PTop = "0", PBottom = "0";
	private string MLeft = "0", MRight = "0", MTop = "0", MBottom = "0";
	private string OLeft = "0", ORight = "0", OTop = "0", OBottom = "0";
	private string Cx = "0", Cy = "0", fixedHeight = "0", fixedWidth = "0";
	
	/// <summary>
	/// Sequence numbers of pending image requests for each slider-style state. -1 is the starting
	/// value before any request.
	/// </summary>
	private int iseqNormal = -1, iseqHover = -1, iseqActive = -1, iseqFocus = -1;
	private int iseqOnNormal = -1, iseqOnHover = -1, iseqOnActive = -1, iseqOnFocus = -1;
	
	/// <summary>
	/// Sequence numbers returned by ColorPanel.Show for each slider-style state's text colour. They
	/// are matched in ColorPanelChanged.
	/// </summary>
	private int cseqNormal = -1, cseqHover = -1, cseqActive = -1, cseqFocus = -1;
	private int cseqOnNormal = -1, cseqOnHover = -1, cseqOnActive = -1, cseqOnFocus = -1;
	
	/// <summary>
	/// A 1x1 texture filled white in the constructor. GUI.color tints it, so drawing it shows the
	/// current text colour as a swatch.
	/// </summary>
	private	Texture2D colTex = new Texture2D(1,1);

	/// <summary>
	/// Thumb-style counterparts of the text fields above, parsed into gstyle2.
	/// </summary>
	private string BLeft2 = "0", BRight2 = "0", BTop2 = "0", BBottom2 = "0";
	private string PLeft2 = "0", PRight2 = "0", PTop2 = "0", PBottom2 = "0";
	private string MLeft2 = "0", MRight2 = "0", MTop2 = "0", MBottom2 = "0";
	private string OLeft2 = "0", ORight2 = "0", OTop2 = "0", OBottom2 = "0";
	private string Cx2 = "0", Cy2 = "0", fixedHeight2 = "0", fixedWidth2 = "0";
	
	/// <summary>
	/// Image request numbers for the thumb-style states.
	/// </summary>
	private int iseqNormal2 = -1, iseqHover2 = -1, iseqActive2 = -1, iseqFocus2 = -1;
	private int iseqOnNormal2 = -1, iseqOnHover2 = -1, iseqOnActive2 = -1, iseqOnFocus2 = -1;
	
	/// <summary>
	/// Colour request numbers for the thumb-style states.
	/// </summary>
	private int cseqNormal2 = -1, cseqHover2 = -1, cseqActive2 = -1, cseqFocus2 = -1;
	private int cseqOnNormal2 = -1, cseqOnHover2 = -1, cseqOnActive2 = -1, cseqOnFocus2 = -1;
	
	/// <summary>
	/// Stores the receiver and the starting rectangle, fills the text mirrors and prepares the
	/// swatch texture. Element is left unset.
	/// </summary>
	public HorizontalSlider_Object(GameObject obj, Rect rect)
	{
		MessageReceiver = obj;
		size = rect;
		
		// The casts truncate toward zero, so a rect x of 12.7 shows as "12" while size.x itself
		// keeps 12.7.
		sizex = string.Empty + (int)size.x;
		sizey = string.Empty + (int)size.y;
		sizewidth = string.Empty  + (int)size.width;
		sizeheight = string.Empty  + (int)size.height;
		
		// Apply pushes the pixel change to the texture. Without it the swatch would not draw as
		// white.
		colTex.SetPixel(0,0,Color.white);
		colTex.Apply();
	}

	/// <summary>
	/// Written as the first line by Save and Export. Import and Load start reading at the name, one
	/// line after this tag.
	/// </summary>
	public override string getType()
	{
		return "HorizontalSlider";
	}
	
	/// <summary>
	/// Runs each GUI pass. While this object is the selected one, it lets the mouse drag the
	/// element or resize it from a corner handle, then always draws Element. Drag and resize are
	/// held in fields, so they continue across frames until the mouse button is released.
	/// </summary>
	public override void Draw(GUIObject selObj)
	{	
		// Input.mousePosition counts y upward from the bottom of the screen while GUI rects count
		// downward from the top. Flipping y and adding the scroll offset puts the mouse in the
		// same space as size.
		Vector2 MousePos = (Vector2)Input.mousePosition;
		MousePos.y = Screen.height - Input.mousePosition.y;
		MousePos.x = MousePos.x + BaseScroller.x;
		MousePos.y = MousePos.y + BaseScroller.y;
		
		if(selObj==this)
		{
			// The frame button is 2 px larger than the element on every side: a size of (100, 50,
			// 200, 20) gives (98, 48, 204, 24). RepeatButton reports true on every frame it is
			// held, so DragDiff is retaken while it is pressed.
			if(GUI.RepeatButton(new Rect(size.x - 2, size.y - 2, size.width + 4, size.height + 4), string.Empty, Main))
			{
				Drag = true;
				// With size.x = 100 and the mouse at 130 when grabbed, DragDiff.x = 30. Later
				// frames then put size.x at mouse x - 30, which keeps the grab point under the
				// cursor.
				DragDiff.x = MousePos.x - size.x;
				DragDiff.y = MousePos.y - size.y;
			}
			// A 10x10 handle whose top-left corner sits 3 px inside the element's bottom-right
			// corner. For (100, 50, 200, 20) it is at (297, 67).
			if(GUI.RepeatButton(new Rect(size.x+size.width - 3, size.y+size.height - 3, 10, 10), string.Empty, Main))
			{
				Resize = true;
			}
			
			if(Drag)
			{
				// "Changed" is sent on every frame while dragging, not only when the position
				// actually moves.
				MessageReceiver.SendMessage("Changed");
				size.x = MousePos.x - DragDiff.x;
				size.y = MousePos.y - DragDiff.y;
				Element.SetRect(size);
				
				// Only x and y change during a drag, so only those two mirrors are refreshed.
				sizex = string.Empty + (int)size.x;
				sizey = string.Empty + (int)size.y;
			}
			if(Resize)
			{
				MessageReceiver.SendMessage("Changed");
				// The new size is measured from the fixed top-left corner to the mouse. Negative
				// results are clamped: size.x = 100 with the mouse at 80 gives w = -20, which
				// becomes 0.
				int w = (int)(MousePos.x - size.x); 
				int h = (int)(MousePos.y - size.y); 
				if(w<0) { w = 0; }
				if(h<0) { h = 0; }
				size.width = w;
				size.height = h;
				Element.SetRect(size);
				
				sizewidth = string.Empty  + (int)size.width;
				sizeheight = string.Empty  + (int)size.height;
			}
		}
		
		// This runs whether or not the object is selected, so releasing the button always ends a
		// drag or resize. Without it, both would continue after release.
		if(Input.GetMouseButtonUp(0))
		{
			Drag = false;
			Resize = false;
		}
		
		// Drawn after the handles, so the element renders on top of the selection frame.
		Element.Draw();
	}
	
	/// <summary>
	/// Draws the inspector for this object and applies edits. The Settings sheet edits name,
	/// comment, visibility, rect and range. The Style sheet edits both styles when StandardStyle is
	/// off. Text is only parsed into real values once GUI.changed is set.
	/// </summary>
	public override void InspectorDraw()
	{
		// A two-column grid with one row, so the two labels appear as side-by-side tabs.
		selectedSheet = GUI.SelectionGrid(new Rect(15,30,150,30), selectedSheet, Sheets, 2);
		
		if(selectedSheet == 0)
		{
		
		GUI.Box(new Rect(15, 60,170, 620), string.Empty);
		// The content is 270 wide inside a 170-wide view, so a horizontal scrollbar lets the
		// 200-wide comment field be reached.
		Scroller = GUI.BeginScrollView(new Rect(15, 60,170, 620), Scroller, new Rect(0, 0, 270, 620));
		
		GUI.Label(new Rect(5, 5, 40, 20), "Name:");
		name = GUI.TextField(new Rect(45, 5, 100, 20), name);
		
		GUI.Label(new Rect(5, 35,60, 20), "Comment:");
		comment = GUI.TextField(new Rect(65, 35, 200, 20), comment);
		
		visible = GUI.Toggle(new Rect(5, 65, 200, 20), visible, "Visible");
		
		GUI.Label(new Rect(5, 95,100, 20), "Rect:");		
		GUI.Label(new Rect(5, 120, 40, 20), "x: ");
		// These fields change only the strings. size is updated from them in the GUI.changed block
		// at the end of this method.
		sizex = GUI.TextField(new Rect(45,120, 100, 20), sizex);
		GUI.Label(new Rect(5,150,40, 20), "y: ");
		sizey = GUI.TextField(new Rect(45,150, 100, 20), sizey);
		GUI.Label(new Rect(5, 180, 40, 20), "width: ");
		sizewidth = GUI.TextField(new Rect(45, 180, 100, 20), sizewidth);
		GUI.Label(new Rect(5,210,40, 20), "height: ");
		sizeheight = GUI.TextField(new Rect(45, 210, 100, 20), sizeheight);		
		
		GUI.Label(new Rect(5, 250,40, 20), "Min:");
		smin = GUI.TextField(new Rect(45, 250, 100, 20), smin);		
		
		GUI.Label(new Rect(5, 280,40, 20), "Max:");
		smax = GUI.TextField(new Rect(45, 280, 100, 20), smax);
		
		GUI.Label(new Rect(5, 310,40, 20), "Value:");
		svalue = GUI.TextField(new Rect(45, 310, 100, 20), svalue);		
		
		GUI.EndScrollView();
		}
		else
		{
		
		GUI.Box(new Rect(15, 60,170, 620), string.Empty);
		// The content is 3390 tall, which is enough to fit the controls for both styles, down to
		// the thumb's Stretch Height toggle.
		Scroller = GUI.BeginScrollView(new Rect(15, 60,170, 620), Scroller, new Rect(0, 0, 160, 3390));
		
		
		StandardStyle = GUI.Toggle(new Rect(5, 5,100, 20), StandardStyle, "Standard");
		if(StandardStyle == false)
		{
		// The current GUI.color is saved so that each swatch can be tinted and the colour restored
		// straight afterwards. Without this, later controls would be tinted too.
		Color temp = GUI.color;
		
		GUI.Label(new Rect(35, 35,100, 20), "Slider Style");
		
		GUI.Label(new Rect(5, 65,100, 20), "Normal");		
		// The Image button requests a file. The returned sequence number is stored for this state
		// so that OpenPanelDidEnd and ImageLoaded can tell which state the chosen file belongs to.
		if(GUI.Button(new Rect(5,95,60,30),"Image"))
		{
			iseqNormal = OpenPanel.Show(".png","Open image","Choose a image for the normal state of the slider.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		// Because && short-circuits, the None button is only drawn, and can only be clicked, while
		// the state has a background. Clicking it clears both the texture and the stored path.
		if(gstyle.normal.background != null && GUI.Button(new Rect(70,95,60,30),"None"))
		{
			gstyle.normal.background = null;
			normalBack = string.Empty;
		}
		// Draws the swatch in this state's text colour. The Hollow button over the same rect opens
		// ColorPanel, and the resulting colour arrives through ColorPanelChanged under cseqNormal.
		GUI.color = gstyle.normal.textColor;
		GUI.DrawTexture(new Rect(5,130,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,130,50,20),string.Empty, Hollow))
		{
			cseqNormal = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 160,100, 20), "Hover");		
		if(GUI.Button(new Rect(5,190,60,30),"Image"))
		{
			iseqHover = OpenPanel.Show(".png","Open image","Choose a image for the hover state of the slider.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle.hover.background != null && GUI.Button(new Rect(70,190,60,30),"None"))
		{
			gstyle.hover.background = null;
			hoverBack = string.Empty;
		}
		GUI.color = gstyle.hover.textColor;
		GUI.DrawTexture(new Rect(5,230,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,230,50,20),string.Empty, Hollow))
		{
			cseqHover = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 260,100, 20), "Active");		
		if(GUI.Button(new Rect(5,290,60,30),"Image"))
		{
			iseqActive = OpenPanel.Show(".png","Open image","Choose a image for the active state of the slider.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle.active.background != null && GUI.Button(new Rect(70,290,60,30),"None"))
		{
			gstyle.active.background = null;
			activeBack = string.Empty;
		}
		GUI.color = gstyle.active.textColor;
		GUI.DrawTexture(new Rect(5,330,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,330,50,20),string.Empty, Hollow))
		{
			cseqActive = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 360,100, 20), "Focused");		
		if(GUI.Button(new Rect(5,390,60,30),"Image"))
		{
			iseqFocus = OpenPanel.Show(".png","Open image","Choose a image for the focused state of the slider.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle.focused.background != null && GUI.Button(new Rect(70,390,60,30),"None"))
		{
			gstyle.focused.background = null;
			focusBack = string.Empty;
		}
		GUI.color = gstyle.focused.textColor;
		GUI.DrawTexture(new Rect(5,430,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,430,50,20),string.Empty, Hollow))
		{
			cseqFocus = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 460,100, 20), "On Normal");
		if(GUI.Button(new Rect(5,490,60,30),"Image"))
		{
			iseqOnNormal = OpenPanel.Show(".png","Open image","Choose a image for the onNormal state of the slider.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle.onNormal.background != null && GUI.Button(new Rect(70,490,60,30),"None"))
		{
			gstyle.onNormal.background = null;
			onNormalBack = string.Empty;
		}
		GUI.color = gstyle.onNormal.textColor;
		GUI.DrawTexture(new Rect(5,530,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,530,50,20),string.Empty, Hollow))
		{
			cseqOnNormal = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 560,100, 20), "On Hover");
		if(GUI.Button(new Rect(5,590,60,30),"Image"))
		{
			iseqOnHover = OpenPanel.Show(".png","Open image","Choose a image for the onHover state of the slider.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle.onHover.background != null && GUI.Button(new Rect(70,590,60,30),"None"))
		{
			gstyle.onHover.background = null;
			onHoverBack = string.Empty;
		}
		GUI.color = gstyle.onHover.textColor;
		GUI.DrawTexture(new Rect(5,630,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,630,50,20),string.Empty, Hollow))
		{
			cseqOnHover = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 660,100, 20), "On Active");		
		if(GUI.Button(new Rect(5,690,60,30),"Image"))
		{
			iseqOnActive = OpenPanel.Show(".png","Open image","Choose a image for the onActive state of the slider.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle.onActive.background != null && GUI.Button(new Rect(70,690,60,30),"None"))
		{
			gstyle.onActive.background = null;
			onActiveBack = string.Empty;
		}
		GUI.color = gstyle.onActive.textColor;
		GUI.DrawTexture(new Rect(5,730,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,730,50,20),string.Empty, Hollow))
		{
			cseqOnActive = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 760,100, 20), "On Focused");		
		if(GUI.Button(new Rect(5,790,60,30),"Image"))
		{
			iseqOnFocus = OpenPanel.Show(".png","Open image","Choose a image for the onFocused state of the slider.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle.onFocused.background != null && GUI.Button(new Rect(70,790,60,30),"None"))
		{
			gstyle.onFocused.background = null;
			onFocusBack = string.Empty;
		}
		GUI.color = gstyle.onFocused.textColor;
		GUI.DrawTexture(new Rect(5,830,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,830,50,20),string.Empty, Hollow))
		{
			cseqOnFocus = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		// Box-offset fields for gstyle. Each holds text until the GUI.changed block parses it.
		GUI.Label(new Rect(5, 860,100, 20), "Border");
		GUI.Label(new Rect(10, 890, 60, 20), "Left:");
		BLeft = GUI.TextField(new Rect(70, 890, 80, 20), BLeft);
		GUI.Label(new Rect(10, 920, 60, 20), "Right:");
		BRight = GUI.TextField(new Rect(70, 920, 80, 20), BRight);
		GUI.Label(new Rect(10, 950, 60, 20), "Top:");
		BTop = GUI.TextField(new Rect(70, 950, 80, 20), BTop);
		GUI.Label(new Rect(10, 980, 60, 20), "Bottom:");
		BBottom = GUI.TextField(new Rect(70, 980, 80, 20), BBottom);
		
		GUI.Label(new Rect(5, 1010, 100, 20), "Padding");
		GUI.Label(new Rect(10, 1030, 60, 20), "Left:");
		PLeft = GUI.TextField(new Rect(70, 1030, 80, 20), PLeft);
		GUI.Label(new Rect(10, 1060, 60, 20), "Right:");
		PRight = GUI.TextField(new Rect(70, 1060, 80, 20), PRight);
		GUI.Label(new Rect(10, 1090, 60, 20), "Top:");
		PTop = GUI.TextField(new Rect(70, 1090, 80, 20), PTop);
		GUI.Label(new Rect(10, 1120, 60, 20), "Bottom:");
		PBottom = GUI.TextField(new Rect(70, 1120, 80, 20), PBottom);
	
		GUI.Label(new Rect(5, 1150, 100, 20), "Margin");
		GUI.Label(new Rect(10, 1180, 60, 20), "Left:");
		MLeft = GUI.TextField(new Rect(70, 1180, 80, 20), MLeft);
		GUI.Label(new Rect(10, 1210, 60, 20), "Right:");
		MRight = GUI.TextField(new Rect(70, 1210, 80, 20), MRight);
		GUI.Label(new Rect(10, 1240, 60, 20), "Top:");
		MTop = GUI.TextField(new Rect(70, 1240, 80, 20), MTop);
		GUI.Label(new Rect(10, 1270, 60, 20), "Bottom:");
		MBottom = GUI.TextField(new Rect(70, 1270, 80, 20), MBottom);
	
		GUI.Label(new Rect(5, 1300, 100, 20), "Overflow");
		GUI.Label(new Rect(10, 1330, 60, 20), "Left:");
		OLeft = GUI.TextField(new Rect(70, 1330, 80, 20), OLeft);
		GUI.Label(new Rect(10, 1360, 60, 20), "Right:");
		ORight = GUI.TextField(new Rect(70, 1360, 80, 20), ORight);
		GUI.Label(new Rect(10, 1390, 60, 20), "Top:");
		OTop = GUI.TextField(new Rect(70, 1390, 80, 20), OTop);
		GUI.Label(new Rect(10, 1420, 60, 20), "Bottom:");
		OBottom = GUI.TextField(new Rect(70, 1420, 80, 20), OBottom);
		
		GUI.Label(new Rect(5, 1450, 100, 20), "Content Offset");
		GUI.Label(new Rect(10, 1480, 40, 20), "X:");
		Cx = GUI.TextField(new Rect(50, 1480, 80, 20), Cx);
		GUI.Label(new Rect(10, 1520, 40, 20), "Y:");
		Cy = GUI.TextField(new Rect(50, 1520, 80, 20), Cy);
	
		GUI.Label(new Rect(5, 1540, 100, 20), "Fixed Width");
		fixedWidth = GUI.TextField(new Rect(5, 1560, 100, 20), fixedWidth);
		GUI.Label(new Rect(5, 1590, 100, 20), "Fixed Height");
		fixedHeight = GUI.TextField(new Rect(5, 1610, 100, 20), fixedHeight);
		
		// The stretch toggles write straight into gstyle, unlike the text fields, so they take
		// effect without parsing.
		gstyle.stretchWidth = GUI.Toggle(new Rect(5,1640,100,20),gstyle.stretchWidth,"Stretch Width");
		gstyle.stretchHeight = GUI.Toggle(new Rect(5,1670,100,20),gstyle.stretchHeight,"Stretch Height");
		
		// The thumb section repeats the slider section control for control, but writes into
		// gstyle2 and the fields ending in 2.
		GUI.Label(new Rect(35, 1710,100, 20), "Thumb Style");
		
		GUI.Label(new Rect(5, 1740,100, 20), "Normal");		
		if(GUI.Button(new Rect(5,1770,60,30),"Image"))
		{
			iseqNormal2 = OpenPanel.Show(".png","Open image","Choose a image for the normal state of the thumb.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle2.normal.background != null && GUI.Button(new Rect(70,1770,60,30),"None"))
		{
			gstyle2.normal.background = null;
			normalBack2 = string.Empty;
		}
		GUI.color = gstyle2.normal.textColor;
		GUI.DrawTexture(new Rect(5,1810,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,1810,50,20),string.Empty, Hollow))
		{
			cseqNormal2 = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 1840,100, 20), "Hover");		
		if(GUI.Button(new Rect(5,1870,60,30),"Image"))
		{
			iseqHover2 = OpenPanel.Show(".png","Open image","Choose a image for the hover state of the thumb.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle2.hover.background != null && GUI.Button(new Rect(70,1870,60,30),"None"))
		{
			gstyle2.hover.background = null;
			hoverBack2 = string.Empty;
		}
		GUI.color = gstyle2.hover.textColor;
		GUI.DrawTexture(new Rect(5,1910,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,1910,50,20),string.Empty, Hollow))
		{
			cseqHover2 = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 1940,100, 20), "Active");		
		if(GUI.Button(new Rect(5,1970,60,30),"Image"))
		{
			iseqActive2 = OpenPanel.Show(".png","Open image","Choose a image for the active state of the thumb.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle2.active.background != null && GUI.Button(new Rect(70,1970,60,30),"None"))
		{
			gstyle2.active.background = null;
			activeBack2 = string.Empty;
		}
		GUI.color = gstyle2.active.textColor;
		GUI.DrawTexture(new Rect(5,2010,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,2010,50,20),string.Empty, Hollow))
		{
			cseqActive2 = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 2040,100, 20), "Focused");		
		if(GUI.Button(new Rect(5,2070,60,30),"Image"))
		{
			iseqFocus2 = OpenPanel.Show(".png","Open image","Choose a image for the focused state of the thumb.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle2.focused.background != null && GUI.Button(new Rect(70,2070,60,30),"None"))
		{
			gstyle2.focused.background = null;
			focusBack2 = string.Empty;
		}
		GUI.color = gstyle2.focused.textColor;
		GUI.DrawTexture(new Rect(5,2110,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,2110,50,20),string.Empty, Hollow))
		{
			cseqFocus2 = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 2140,100, 20), "On Normal");
		if(GUI.Button(new Rect(5,2170,60,30),"Image"))
		{
			iseqOnNormal2 = OpenPanel.Show(".png","Open image","Choose a image for the onNormal state of the thumb.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle2.onNormal.background != null && GUI.Button(new Rect(70,2170,60,30),"None"))
		{
			gstyle2.onNormal.background = null;
			onNormalBack2 = string.Empty;
		}
		GUI.color = gstyle2.onNormal.textColor;
		GUI.DrawTexture(new Rect(5,2210,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,2210,50,20),string.Empty, Hollow))
		{
			cseqOnNormal2 = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 2240,100, 20), "On Hover");
		if(GUI.Button(new Rect(5,2270,60,30),"Image"))
		{
			iseqOnHover2 = OpenPanel.Show(".png","Open image","Choose a image for the onHover state of the thumb.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle2.onHover.background != null && GUI.Button(new Rect(70,2270,60,30),"None"))
		{
			gstyle2.onHover.background = null;
			onHoverBack2 = string.Empty;
		}
		GUI.color = gstyle2.onHover.textColor;
		GUI.DrawTexture(new Rect(5,2310,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,2310,50,20),string.Empty, Hollow))
		{
			cseqOnHover2 = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 2340,100, 20), "On Active");		
		if(GUI.Button(new Rect(5,2370,60,30),"Image"))
		{
			iseqOnActive2 = OpenPanel.Show(".png","Open image","Choose a image for the onActive state of the thumb.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle2.onActive.background != null && GUI.Button(new Rect(70,2370,60,30),"None"))
		{
			gstyle2.onActive.background = null;
			onActiveBack2 = string.Empty;
		}
		GUI.color = gstyle2.onActive.textColor;
		GUI.DrawTexture(new Rect(5,2410,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,2410,50,20),string.Empty, Hollow))
		{
			cseqOnActive2 = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 2440,100, 20), "On Focused");		
		if(GUI.Button(new Rect(5,2470,60,30),"Image"))
		{
			iseqOnFocus2 = OpenPanel.Show(".png","Open image","Choose a image for the onFocused state of the thumb.",MessageReceiver);
			MessageReceiver.SendMessage("InDialog");
		}
		if(gstyle2.onFocused.background != null && GUI.Button(new Rect(70,2470,60,30),"None"))
		{
			gstyle2.onFocused.background = null;
			onFocusBack2 = string.Empty;
		}
		GUI.color = gstyle2.onFocused.textColor;
		GUI.DrawTexture(new Rect(5,2510,50,20),colTex);
		GUI.color = temp;
		if(GUI.Button(new Rect(5,2510,50,20),string.Empty, Hollow))
		{
			cseqOnFocus2 = ColorPanel.Show((MessageReceiver));
			MessageReceiver.SendMessage("InDialog");
		}
		
		GUI.Label(new Rect(5, 2540,100, 20), "Border");
		GUI.Label(new Rect(10, 2570, 60, 20), "Left:");
		BLeft2 = GUI.TextField(new Rect(70, 2570, 80, 20), BLeft2);
		GUI.Label(new Rect(10, 2600, 60, 20), "Right:");
		BRight2 = GUI.TextField(new Rect(70, 2600, 80, 20), BRight2);
		GUI.Label(new Rect(10, 2630, 60, 20), "Top:");
		BTop2 = GUI.TextField(new Rect(70, 2630, 80, 20), BTop2);
		GUI.Label(new Rect(10, 2660, 60, 20), "Bottom:");
		BBottom2 = GUI.TextField(new Rect(70, 2660, 80, 20), BBottom2);
		
		GUI.Label(new Rect(5, 2690, 100, 20), "Padding");
		GUI.Label(new Rect(10, 2720, 60, 20), "Left:");
		PLeft2 = GUI.TextField(new Rect(70, 2720, 80, 20), PLeft2);
		GUI.Label(new Rect(10, 2750, 60, 20), "Right:");
		PRight2 = GUI.TextField(new Rect(70, 2750, 80, 20), PRight2);
		GUI.Label(new Rect(10, 2780, 60, 20), "Top:");
		PTop2 = GUI.TextField(new Rect(70, 2780, 80, 20), PTop2);
		GUI.Label(new Rect(10, 2810, 60, 20), "Bottom:");
		PBottom2 = GUI.TextField(new Rect(70, 2810, 80, 20), PBottom2);
	
		GUI.Label(new Rect(5, 2840, 100, 20), "Margin");
		GUI.Label(new Rect(10, 2870, 60, 20), "Left:");
		MLeft2 = GUI.TextField(new Rect(70, 2870, 80, 20), MLeft2);
		GUI.Label(new Rect(10, 2900, 60, 20), "Right:");
		MRight2 = GUI.TextField(new Rect(70, 2900, 80, 20), MRight2);
		GUI.Label(new Rect(10, 2930, 60, 20), "Top:");
		MTop2 = GUI.TextField(new Rect(70, 2930, 80, 20), MTop2);
		GUI.Label(new Rect(10, 2960, 60, 20), "Bottom:");
		MBottom2 = GUI.TextField(new Rect(70, 2960, 80, 20), MBottom2);
	
		GUI.Label(new Rect(5, 2990, 100, 20), "Overflow");
		GUI.Label(new Rect(10, 3020, 60, 20), "Left:");
		OLeft2 = GUI.TextField(new Rect(70, 3020, 80, 20), OLeft2);
		GUI.Label(new Rect(10, 3050, 60, 20), "Right:");
		ORight2 = GUI.TextField(new Rect(70, 3050, 80, 20), ORight2);
		GUI.Label(new Rect(10, 3080, 60, 20), "Top:");
		OTop2 = GUI.TextField(new Rect(70, 3080, 80, 20), OTop2);
		GUI.Label(new Rect(10, 3110, 60, 20), "Bottom:");
		OBottom2 = GUI.TextField(new Rect(70, 3110, 80, 20), OBottom2);
		
		GUI.Label(new Rect(5, 3140, 100, 20), "Content Offset");
		GUI.Label(new Rect(10, 3170, 40, 20), "X:");
		Cx2 = GUI.TextField(new Rect(50, 3170, 80, 20), Cx2);
		GUI.Label(new Rect(10, 3200, 40, 20), "Y:");
		Cy2 = GUI.TextField(new Rect(50, 3200, 80, 20), Cy2);
	
		GUI.Label(new Rect(5, 3230, 100, 20), "Fixed Width");
		fixedWidth2 = GUI.TextField(new Rect(5, 3250, 100, 20), fixedWidth2);
		GUI.Label(new Rect(5, 3280, 100, 20), "Fixed Height");
		fixedHeight2 = GUI.TextField(new Rect(5, 3300, 100, 20), fixedHeight2);
		
		gstyle2.stretchWidth = GUI.Toggle(new Rect(5,3330,100,20),gstyle2.stretchWidth,"Stretch Width");
		gstyle2.stretchHeight = GUI.Toggle(new Rect(5,3360,100,20),gstyle2.stretchHeight,"Stretch Height");
		
		}
		// Closes the scroll view that the Style branch opened, whether or not the custom-style
		// controls were drawn.
		GUI.EndScrollView();
		}
		
		
		// Every text field is parsed again whenever any control changed. A field that does not
		// hold a valid number at that moment keeps its current value.
		if(GUI.changed)
		{
			// One notification covers the whole batch of re-parsed values below.
			MessageReceiver.SendMessage("Changed");
			
			size.x = ParseOr(sizex, size.x);
			size.y = ParseOr(sizey, size.y);
			size.width = ParseOr(sizewidth, size.width);
			size.height = ParseOr(sizeheight, size.height);
			Element.SetRect(size);
			
			// float parsing follows the same rule: a non-numeric min keeps the previous min.
			min = ParseFloatOr(smin, min);
			max = ParseFloatOr(smax, max);
			value = ParseFloatOr(svalue, value);
			
			// value is clamped into [min, max], and the text is rewritten so the field shows the
			// clamped number. With min 0, max 100 and value 150, both become 100. If min exceeds
			// max, both checks fire: min 50, max 10 and value 30 gives 10 first, then 50.
			if(value > max) { value = max; svalue = string.Empty + max; }
			if(value < min) { value = min; svalue = string.Empty + min; }
			
			// The range is set before the value so that Element receives a value that fits the
			// range it has just been given.
			Element.SetRange(min,max);
			Element.value = value;
			
			// With StandardStyle on, the style text fields are not parsed and the element is told
			// to drop any custom style.
			if(StandardStyle == true)
			{
				Element.RemoveGUIStyle();
			}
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
				
				// contentOffset is a Vector2 struct returned by a property, so its x and y cannot
				// be set in place. A copy is edited and then assigned back.
				Vector2 v = gstyle.contentOffset;
				v.x = ParseOr(Cx, v.x);
				v.y = ParseOr(Cy, v.y);
				gstyle.contentOffset = v;
				
				gstyle.fixedWidth = ParseOr(fixedWidth, gstyle.fixedWidth);
				gstyle.fixedHeight = ParseOr(fixedHeight, gstyle.fixedHeight);
				
				
				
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
				
				Vector2 v2 = gstyle2.contentOffset;
				v2.x = ParseOr(Cx2, v2.x);
				v2.y = ParseOr(Cy2, v2.y);
				gstyle2.contentOffset = v2;
				
				gstyle2.fixedWidth = ParseOr(fixedWidth2, gstyle2.fixedWidth);
				gstyle2.fixedHeight = ParseOr(fixedHeight2, gstyle2.fixedHeight);
				
				
				// Both styles are passed together on every change, track style first and thumb
				// style second.
				Element.SetGUIStyle(gstyle, gstyle2);
			}
		}
		
	}
	
	
	/// <summary>
	/// Called every frame for keyboard nudging: an arrow moves 1 px; with shift held only the
	/// shift block fires, so Shift+Up moves 5 px.
	/// </summary>
	public override void Update()
	{
		// Each plain arrow branch sends "Changed", moves size, pushes it to Element and refreshes
		// both position mirrors. This method itself does not check whether the object is selected.
		if(Input.GetKeyDown(KeyCode.UpArrow) && !ShiftHeld())
		{
			MessageReceiver.SendMessage("Changed");
			size.y -= 1;
			Element.SetRect(size);
			
			sizex = string.Empty + (int)size.x;
			sizey = string.Empty + (int)size.y;
		}
		if(Input.GetKeyDown(KeyCode.DownArrow) && !ShiftHeld())
		{
			MessageReceiver.SendMessage("Changed");
			size.y += 1;
			Element.SetRect(size);
			
			sizex = string.Empty + (int)size.x;
			sizey = string.Empty + (int)size.y;
		}
		if(Input.GetKeyDown(KeyCode.LeftArrow) && !ShiftHeld())
		{
			MessageReceiver.SendMessage("Changed");
			size.x -= 1;
			Element.SetRect(size);
			
			sizex = string.Empty + (int)size.x;
			sizey = string.Empty + (int)size.y;
		}
		if(Input.GetKeyDown(KeyCode.RightArrow) && !ShiftHeld())
		{
			MessageReceiver.SendMessage("Changed");
			size.x += 1;
			Element.SetRect(size);
			
			sizex = string.Empty + (int)size.x;
			sizey = string.Empty + (int)size.y;
		}
		
		// Each shifted branch follows the same steps as the plain branches but moves by 5 instead
		// of 1. The size mirrors for width and height are untouched because nudges change only the
		// position.
		if(ShiftHeld())
		{
			if(Input.GetKeyDown(KeyCode.UpArrow))
			{
				MessageReceiver.SendMessage("Changed");
				size.y -= 5;
				Element.SetRect(size);
				
				sizex = string.Empty + (int)size.x;
				sizey = string.Empty + (int)size.y;
			}
			if(Input.GetKeyDown(KeyCode.DownArrow))
			{
				MessageReceiver.SendMessage("Changed");
				size.y += 5;
				Element.SetRect(size);
				
				sizex = string.Empty + (int)size.x;
				sizey = string.Empty + (int)size.y;
			}
			if(Input.GetKeyDown(KeyCode.LeftArrow))
			{
				MessageReceiver.SendMessage("Changed");
				size.x -= 5;
				Element.SetRect(size);
				
				sizex = string.Empty + (int)size.x;
				sizey = string.Empty + (int)size.y;
			}
			if(Input.GetKeyDown(KeyCode.RightArrow))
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
    /// Writes the object for use outside the editor. Each existing image file is copied into
    /// CopyPath, and the written paths point into imagePath by file name only. Unlike Save, it
    /// omits the inspector text, so Import rebuilds that text from the parsed values.
    /// </summary>
    public override void Export(StreamWriter writer, string CopyPath, string imagePath)
	{
        writer.WriteLine(getType());
        writer.WriteLine(name);
        SaveRect(writer);
        writer.WriteLine(comment);
        SaveBool(visible, writer);

        // Numbers are written with default float formatting. Import reads them back with
        // float.Parse.
        writer.WriteLine(string.Empty + min);
        writer.WriteLine(string.Empty + max);

        writer.WriteLine(string.Empty + value);

        // Both styles are written before any image path, and Import reads them in that order.
        SaveGUIStyle(gstyle, writer);
        SaveGUIStyle(gstyle2, writer);

        // The copy overwrites any file of the same name in CopyPath. A path that is empty or names
        // no existing file is skipped.
        if (File.Exists(normalBack)) File.Copy(normalBack, CopyPath + Path.GetFileName(normalBack), true);
        if (File.Exists(hoverBack)) File.Copy(hoverBack, CopyPath + Path.GetFileName(hoverBack), true);
        if (File.Exists(activeBack)) File.Copy(activeBack, CopyPath + Path.GetFileName(activeBack), true);
        if (File.Exists(focusBack)) File.Copy(focusBack, CopyPath + Path.GetFileName(focusBack), true);
        if (File.Exists(onNormalBack)) File.Copy(onNormalBack, CopyPath + Path.GetFileName(onNormalBack), true);
        if (File.Exists(onHoverBack)) File.Copy(onHoverBack, CopyPath + Path.GetFileName(onHoverBack), true);
        if (File.Exists(onActiveBack)) File.Copy(onActiveBack, CopyPath + Path.GetFileName(onActiveBack), true);
        if (File.Exists(onFocusBack)) File.Copy(onFocusBack, CopyPath + Path.GetFileName(onFocusBack), true);

        // For an empty path, Path.GetFileName returns an empty string, so the line written is
        // imagePath alone. Two images with the same file name in different folders would map to
        // one exported name.
        writer.WriteLine(imagePath + Path.GetFileName(normalBack));
        writer.WriteLine(imagePath + Path.GetFileName(hoverBack));
        writer.WriteLine(imagePath + Path.GetFileName(activeBack));
        writer.WriteLine(imagePath + Path.GetFileName(focusBack));
        writer.WriteLine(imagePath + Path.GetFileName(onNormalBack));
        writer.WriteLine(imagePath + Path.GetFileName(onHoverBack));
        writer.WriteLine(imagePath + Path.GetFileName(onActiveBack));
        writer.WriteLine(imagePath + Path.GetFileName(onFocusBack));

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

        // The last line Import reads. Import decides whether to apply the custom styles from it.
        SaveBool(StandardStyle, writer);
    }

    /// <summary>
    /// Reads the layout Export writes, starting after the type line. It requests each non-empty
    /// image again under a new sequence number, applies or removes the custom style, and rebuilds
    /// every inspector string from the loaded values.
    /// </summary>
    public override void Import(StreamReader reader, string ImageFolder)
	{
		name = reader.ReadLine();
		LoadRect(reader);
		Element.SetRect(size);
		comment = reader.ReadLine();
		visible = LoadBool(reader);
		
		// float.Parse throws a FormatException when the line is not a number, which stops the
		// import at this point.
		min = float.Parse(reader.ReadLine());
		max = float.Parse(reader.ReadLine());
		
        value = float.Parse(reader.ReadLine());
		
		Element.SetRange(min,max);
		Element.value = value;
		
		gstyle = LoadGUIStyle(reader);
		gstyle2 = LoadGUIStyle(reader);
		
		// Each stored path is passed through ImportPath with ImageFolder before it is kept.
		normalBack = ImportPath(ImageFolder, reader.ReadLine());
		hoverBack = ImportPath(ImageFolder, reader.ReadLine());
		activeBack = ImportPath(ImageFolder, reader.ReadLine());
		focusBack = ImportPath(ImageFolder, reader.ReadLine());
		onNormalBack = ImportPath(ImageFolder, reader.ReadLine());
		onHoverBack = ImportPath(ImageFolder, reader.ReadLine());
		onActiveBack = ImportPath(ImageFolder, reader.ReadLine());
		onFocusBack = ImportPath(ImageFolder, reader.ReadLine());
		
		normalBack2 = ImportPath(ImageFolder, reader.ReadLine());
		hoverBack2 = ImportPath(ImageFolder, reader.ReadLine());
		activeBack2 = ImportPath(ImageFolder, reader.ReadLine());
		focusBack2 = ImportPath(ImageFolder, reader.ReadLine());
		onNormalBack2 = ImportPath(ImageFolder, reader.ReadLine());
		onHoverBack2 = ImportPath(ImageFolder, reader.ReadLine());
		onActiveBack2 = ImportPath(ImageFolder, reader.ReadLine());
		onFocusBack2 = ImportPath(ImageFolder, reader.ReadLine());
		
		// GameObject.FindWithTag returns null when no object carries the tag, and GetComponent
		// would then throw. Sequence numbers for image loads come from this component.
		GameObject g = GameObject.FindWithTag("GUIDialogShower");
		GUIDialogShower GuiDialogShower = (GUIDialogShower)g.GetComponent(typeof(GUIDialogShower));
		
		// Each non-empty path gets a fresh sequence number stored in its iseq field, and a load
		// request carrying this object is sent. ImageLoaded matches the number later, so the
		// stored number must be set before the request goes out.
		if(normalBack != string.Empty)
		{
			iseqNormal = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqNormal;
			param.path = normalBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(hoverBack != string.Empty)
		{
			iseqHover = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqHover;
			param.path = hoverBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(activeBack != string.Empty)
		{
			iseqActive = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqActive;
			param.path = activeBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(focusBack != string.Empty)
		{
			iseqFocus = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqFocus;
			param.path = focusBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onNormalBack != string.Empty)
		{
			iseqOnNormal = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnNormal;
			param.path = onNormalBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onHoverBack != string.Empty)
		{
			iseqOnHover = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnHover;
			param.path = onHoverBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		// The on-focused image is requested before the on-active one. Matching is by number, so
		// the order does not change which state each image ends up in.
		if(onFocusBack != string.Empty)
		{
			iseqOnFocus = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnFocus;
			param.path = onFocusBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onActiveBack != string.Empty)
		{
			iseqOnActive = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnActive;
			param.path = onActiveBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		
		if(normalBack2 != string.Empty)
		{
			iseqNormal2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqNormal2;
			param.path = normalBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(hoverBack2 != string.Empty)
		{
			iseqHover2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqHover2;
			param.path = hoverBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(activeBack2 != string.Empty)
		{
			iseqActive2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqActive2;
			param.path = activeBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(focusBack2 != string.Empty)
		{
			iseqFocus2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqFocus2;
			param.path = focusBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onNormalBack2 != string.Empty)
		{
			iseqOnNormal2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnNormal2;
			param.path = onNormalBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onHoverBack2 != string.Empty)
		{
			iseqOnHover2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnHover2;
			param.path = onHoverBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onFocusBack2 != string.Empty)
		{
			iseqOnFocus2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnFocus2;
			param.path = onFocusBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onActiveBack2 != string.Empty)
		{
			iseqOnActive2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnActive2;
			param.path = onActiveBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		StandardStyle = LoadBool(reader);
		
		// Unlike Load, the standard case explicitly removes any custom style from the element.
		if(StandardStyle == false)
		{
			Element.SetGUIStyle(gstyle, gstyle2);
		}
		else
		{
			Element.RemoveGUIStyle();
		}
		
		// These mirrors are built without an int cast, so a size.x of 12.5 shows as "12.5" here,
		// while the constructor and drag code would show "12".
		sizex = string.Empty + size.x;
		sizey = string.Empty + size.y;
		sizewidth = string.Empty  + size.width;
		sizeheight = string.Empty  + size.height;
		
		smin = string.Empty + min;
		smax = string.Empty + max;
		svalue = string.Empty + value;
		
		// The style text fields are rebuilt from the loaded styles so that the next GUI.changed
		// parse reproduces the same values.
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
		
		BLeft2 = string.Empty + gstyle2.border.left;
		BRight2 = string.Empty + gstyle2.border.right;
		BTop2 = string.Empty + gstyle2.border.top;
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
	/// Writes the full editor state: the same leading fields as Export, then the raw image paths,
	/// StandardStyle, and every inspector text field exactly as typed. Load must read these lines
	/// in the same order, so adding a field means changing both methods at the same spot.
	/// </summary>
	public override void Save(StreamWriter writer)
	{
		writer.WriteLine(getType());
		writer.WriteLine(name);
		SaveRect(writer);
		writer.WriteLine(comment);
		SaveBool(visible, writer);
		
		writer.WriteLine(string.Empty + min);
		writer.WriteLine(string.Empty + max);
		
		writer.WriteLine(string.Empty + value);
		
		SaveGUIStyle(gstyle, writer);
		SaveGUIStyle(gstyle2, writer);
		
		// Full source paths are written as they are, with no copying, so Load expects those files
		// to still exist at the same locations.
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
		
		SaveBool(StandardStyle, writer);
		
		// The text mirrors are saved separately from the parsed values, so unparsed or half-typed
		// input survives a save and load.
		writer.WriteLine(sizex);
		writer.WriteLine(sizey);
		writer.WriteLine(sizewidth);
		writer.WriteLine(sizeheight);
		
		writer.WriteLine(smin);
		writer.WriteLine(smax);
		writer.WriteLine(svalue);
		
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
	}
	
	/// <summary>
	/// Reads what Save writes, after the type line. It reapplies rect, range and value to Element,
	/// requests each non-empty image under a new sequence number, applies custom styles when
	/// StandardStyle is off, and then restores the inspector text as saved.
	/// </summary>
	public override void Load(StreamReader reader)
	{
		name = reader.ReadLine();
		LoadRect(reader);
		Element.SetRect(size);
		comment = reader.ReadLine();
		visible = LoadBool(reader);
		
		// As in Import, a non-numeric line makes float.Parse throw and ends the load.
		min = float.Parse(reader.ReadLine());
		max = float.Parse(reader.ReadLine());

		value = float.Parse(reader.ReadLine());
		
		Element.SetRange(min,max);
		Element.value = value;
		
		gstyle = LoadGUIStyle(reader);
		gstyle2 = LoadGUIStyle(reader);
		
		// Paths are taken exactly as saved, with no folder mapping.
		normalBack = reader.ReadLine();
		hoverBack = reader.ReadLine();
		activeBack = reader.ReadLine();
		focusBack = reader.ReadLine();
		onNormalBack = reader.ReadLine();
		onHoverBack = reader.ReadLine();
		onActiveBack = reader.ReadLine();
		onFocusBack = reader.ReadLine();
		
		normalBack2 = reader.ReadLine();
		hoverBack2 = reader.ReadLine();
		activeBack2 = reader.ReadLine();
		focusBack2 = reader.ReadLine();
		onNormalBack2 = reader.ReadLine();
		onHoverBack2 = reader.ReadLine();
		onActiveBack2 = reader.ReadLine();
		onFocusBack2 = reader.ReadLine();
		
		// Same lookup and null behaviour as in Import. Each non-empty path below gets its own
		// sequence number before its load request is sent.
		GameObject g = GameObject.FindWithTag("GUIDialogShower");
		GUIDialogShower GuiDialogShower = (GUIDialogShower)g.GetComponent(typeof(GUIDialogShower));
		
		if(normalBack != string.Empty)
		{
			iseqNormal = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqNormal;
			param.path = normalBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(hoverBack != string.Empty)
		{
			iseqHover = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqHover;
			param.path = hoverBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(activeBack != string.Empty)
		{
			iseqActive = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqActive;
			param.path = activeBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(focusBack != string.Empty)
		{
			iseqFocus = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqFocus;
			param.path = focusBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onNormalBack != string.Empty)
		{
			iseqOnNormal = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnNormal;
			param.path = onNormalBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onHoverBack != string.Empty)
		{
			iseqOnHover = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnHover;
			param.path = onHoverBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onFocusBack != string.Empty)
		{
			iseqOnFocus = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnFocus;
			param.path = onFocusBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onActiveBack != string.Empty)
		{
			iseqOnActive = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnActive;
			param.path = onActiveBack;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		
		if(normalBack2 != string.Empty)
		{
			iseqNormal2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqNormal2;
			param.path = normalBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(hoverBack2 != string.Empty)
		{
			iseqHover2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqHover2;
			param.path = hoverBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(activeBack2 != string.Empty)
		{
			iseqActive2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqActive2;
			param.path = activeBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(focusBack2 != string.Empty)
		{
			iseqFocus2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqFocus2;
			param.path = focusBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onNormalBack2 != string.Empty)
		{
			iseqOnNormal2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnNormal2;
			param.path = onNormalBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onHoverBack2 != string.Empty)
		{
			iseqOnHover2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnHover2;
			param.path = onHoverBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onFocusBack2 != string.Empty)
		{
			iseqOnFocus2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnFocus2;
			param.path = onFocusBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onActiveBack2 != string.Empty)
		{
			iseqOnActive2 = GuiDialogShower.GetSeqNum();
			
			Parameter param = new Parameter();
			param.seqnum = iseqOnActive2;
			param.path = onActiveBack2;
			param.obj = this;
			
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		StandardStyle = LoadBool(reader);
		
		// Only the custom-style case touches the element's style here.
		if(StandardStyle == false)
		{
			Element.SetGUIStyle(gstyle, gstyle2);
		}
		
		// The inspector text is read last, in the order Save wrote it, and replaces the strings
		// without being parsed.
		sizex = reader.ReadLine();
		sizey = reader.ReadLine();
		sizewidth = reader.ReadLine();
		sizeheight = reader.ReadLine();
		
		smin = reader.ReadLine();
		smax = reader.ReadLine();
		svalue = reader.ReadLine();
		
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
	}
	
	/// <summary>
	/// Handles the result of an image file dialog. When not cancelled, it asks the receiver to load
	/// the file and records the path for the one state whose request number matches.
	/// </summary>
	public override void OpenPanelDidEnd(FileDialogResult result)
	{
		if(result.canceled == false)
		{
			// The path is recorded only in the matching field below. The texture itself is
			// assigned in ImageLoaded when a load reports back with the same sequence number.
			MessageReceiver.SendMessage("LoadImage", result.filename);
			
			// The else-if chain stops at the first match, so each result sets one path at most. If
			// two request fields hold the same number, such as -1 before any request, the earlier
			// state in this chain receives the result.
			if(result.seqnum == iseqNormal)
			{
				normalBack = result.filename;
			}
			else if(result.seqnum == iseqHover)
			{
				hoverBack = result.filename;
			}
			else if(result.seqnum == iseqActive)
			{
				activeBack = result.filename;
			}
			else if(result.seqnum == iseqFocus)
			{
				focusBack = result.filename;
			}
			else if(result.seqnum == iseqOnNormal)
			{
				onNormalBack = result.filename;
			}
			else if(result.seqnum == iseqOnHover)
			{
				onHoverBack = result.filename;
			}
			else if(result.seqnum == iseqOnActive)
			{
				onActiveBack = result.filename;
			}
			else if(result.seqnum == iseqOnFocus)
			{
				onFocusBack = result.filename;
			}
			else if(result.seqnum == iseqNormal2)
			{
				normalBack2 = result.filename;
			}
			else if(result.seqnum == iseqHover2)
			{
				hoverBack2 = result.filename;
			}
			else if(result.seqnum == iseqActive2)
			{
				activeBack2 = result.filename;
			}
			else if(result.seqnum == iseqFocus2)
			{
				focusBack2 = result.filename;
			}
			else if(result.seqnum == iseqOnNormal2)
			{
				onNormalBack2 = result.filename;
			}
			else if(result.seqnum == iseqOnHover2)
			{
				onHoverBack2 = result.filename;
			}
			else if(result.seqnum == iseqOnActive2)
			{
				onActiveBack2 = result.filename;
			}
			else if(result.seqnum == iseqOnFocus2)
			{
				onFocusBack2 = result.filename;
			}
			
			
		}
	}

	
	/// <summary>
	/// Places a loaded texture into the style state whose request number matches SeqNum. The slider
	/// states are checked first, then the thumb states, and the first match wins.
	/// </summary>
	public override void ImageLoaded(Texture image, int SeqNum)
	{
		MessageReceiver.SendMessage("Changed");
		
		if(SeqNum == iseqNormal)
		{
			// The explicit cast throws InvalidCastException if the texture is not a Texture2D. A
			// null image passes through and clears the background.
			gstyle.normal.background = (Texture2D)image;
		}

		else if(SeqNum == iseqHover)
		{
			gstyle.hover.background = (Texture2D)image;
		}

		else if(SeqNum == iseqActive)
		{
			gstyle.active.background = (Texture2D)image;
		}

		else if(SeqNum == iseqFocus)
		{
			gstyle.focused.background = (Texture2D)image;
		}

		else if(SeqNum == iseqOnNormal)
		{
			gstyle.onNormal.background = (Texture2D)image;
		}

		else if(SeqNum == iseqOnHover)
		{
			gstyle.onHover.background = (Texture2D)image;
		}

		else if(SeqNum == iseqOnActive)
		{
			gstyle.onActive.background = (Texture2D)image;
		}

		else if(SeqNum == iseqOnFocus)
		{
			gstyle.onFocused.background = (Texture2D)image;
		}
		else if(SeqNum == iseqNormal2)
		{
			gstyle2.normal.background = (Texture2D)image;
		}

		else if(SeqNum == iseqHover2)
		{
			gstyle2.hover.background = (Texture2D)image;
		}

		else if(SeqNum == iseqActive2)
		{
			gstyle2.active.background = (Texture2D)image;
		}

		else if(SeqNum == iseqFocus2)
		{
			gstyle2.focused.background = (Texture2D)image;
		}

		else if(SeqNum == iseqOnNormal2)
		{
			gstyle2.onNormal.background = (Texture2D)image;
		}

		else if(SeqNum == iseqOnHover2)
		{
			gstyle2.onHover.background = (Texture2D)image;
		}

		else if(SeqNum == iseqOnActive2)
		{
			gstyle2.onActive.background = (Texture2D)image;
		}

		else if(SeqNum == iseqOnFocus2)
		{
			gstyle2.onFocused.background = (Texture2D)image;
		}

		// The styles are pushed to the element unless StandardStyle is on.
		if(!StandardStyle)
		{
			Element.SetGUIStyle(gstyle, gstyle2);
		}
	} 
	
	/// <summary>
	/// Nothing in this class opens a save panel, so the override is empty.
	/// </summary>
	public override void SavePanelDidEnd(FileDialogResult result)
	{}
	
	/// <summary>
	/// Sets the text colour of the one style state whose colour request number matches the result.
	/// It does not call SetGUIStyle; the styles reach Element the next time ImageLoaded runs or the
	/// inspector applies changes with custom style on.
	/// </summary>
	public override void ColorPanelChanged(ColorPanelResult result)
	{
		MessageReceiver.SendMessage("Changed");
		
		// As with images, the first matching number wins, so a result numbered -1 would match
		// cseqNormal while that field is still unset.
		if(result.seqnum == cseqNormal)
		{
			gstyle.normal.textColor = result.color;
		}

		else if(result.seqnum == cseqHover)
		{
			gstyle.hover.textColor = result.color;
		}

		else if(result.seqnum == cseqActive)
		{
			gstyle.active.textColor = result.color;
		}

		else if(result.seqnum == cseqFocus)
		{
			gstyle.focused.textColor = result.color;
		}

		else if(result.seqnum == cseqOnNormal)
		{
			gstyle.onNormal.textColor = result.color;
		}

		else if(result.seqnum == cseqOnHover)
		{
			gstyle.onHover.textColor = result.color;
		}

		else if(result.seqnum == cseqOnActive)
		{
			gstyle.onActive.textColor = result.color;
		}

		else if(result.seqnum == cseqOnFocus)
		{
			gstyle.onFocused.textColor = result.color;
		}
		else if(result.seqnum == cseqNormal2)
		{
			gstyle2.normal.textColor = result.color;
		}

		else if(result.seqnum == cseqHover2)
		{
			gstyle2.hover.textColor = result.color;
		}

		else if(result.seqnum == cseqActive2)
		{
			gstyle2.active.textColor = result.color;
		}

		else if(result.seqnum == cseqFocus2)
		{
			gstyle2.focused.textColor = result.color;
		}

		else if(result.seqnum == cseqOnNormal2)
		{
			gstyle2.onNormal.textColor = result.color;
		}

		else if(result.seqnum == cseqOnHover2)
		{
			gstyle2.onHover.textColor = result.color;
		}

		else if(result.seqnum == cseqOnActive2)
		{
			gstyle2.onActive.textColor = result.color;
		}

		else if(result.seqnum == cseqOnFocus2)
		{
			gstyle2.onFocused.textColor = result.color;
		}
	}
	
	
}
