/*
 * Wraps a ListView element for an editor. It draws the element on the canvas, adds drag and resize
 * handles when it is selected, moves it with the arrow keys, and builds a two-tab inspector that
 * edits its rect, scrollbar behaviour, font, four scrollbar and thumb styles, a background style
 * and an item style. Inspector edits are first held as strings and as dialog sequence numbers. The
 * GUI.changed block parses the strings into the styles and pushes them to Element, while file,
 * colour and font dialog results come back later through the callback methods, which match them by
 * the stored sequence numbers. Save/Load and Export/Import write and read one value per line in a
 * fixed order, so each pair must change together. Every change is reported by sending "Changed" to
 * MessageReceiver.
 */
using UnityEngine;
using System.IO;

public class ListView_Object : GUIObject {

	//normal.background, hover.background, active.background, focused.background, onNormal.background, onHover.background, onActive.background, onFocused.background 
	public ListView Element = null;
	/// <summary>
	/// Set by the Visible toggle on the Settings sheet, written as a bool line by Save and Export,
	/// and read back by Load and Import.
	/// </summary>
	public bool visible = true;
	/// <summary>
	/// Mirrors the 'show Scrollbars allways' toggle. The GUI.changed block and Load/Import pass it
	/// to Element.SetShowScrollbarsAllways.
	/// </summary>
	public bool allwaysScrollers = false;
	/// <summary>
	/// Source file paths for the eight state backgrounds of gstyle, the vertical scrollbar style,
	/// in the order normal, hover, active, focused, onNormal, onHover, onActive, onFocused.
	/// OpenPanelDidEnd fills one when its request number matches. A None button empties it. Save
	/// writes it unchanged, and Export copies the file and writes a renamed path. Load and Import
	/// turn each non-empty path into an image load request. An empty string means no image.
	/// </summary>
	public string normalBack = string.Empty;
	public string hoverBack = string.Empty;
	public string activeBack = string.Empty;
	public string focusBack = string.Empty;
	public string onNormalBack = string.Empty;
	public string onHoverBack = string.Empty;
	public string onActiveBack = string.Empty;
	public string onFocusBack = string.Empty;
	/// <summary>
	/// The same eight state paths for gstyle2, the horizontal scrollbar style. They are handled
	/// like the first group but keyed by the iseq...2 request numbers.
	/// </summary>
	public string normalBack2 = string.Empty;
	public string hoverBack2 = string.Empty;
	public string activeBack2 = string.Empty;
	public string focusBack2 = string.Empty;
	public string onNormalBack2 = string.Empty;
	public string onHoverBack2 = string.Empty;
	public string onActiveBack2 = string.Empty;
	public string onFocusBack2 = string.Empty;
	/// <summary>
	/// State paths for gstyle3, the vertical thumb style, keyed by the iseq...3 request numbers.
	/// </summary>
	public string normalBack3 = string.Empty;
	public string hoverBack3 = string.Empty;
	public string activeBack3 = string.Empty;
	public string focusBack3 = string.Empty;
	public string onNormalBack3 = string.Empty;
	public string onHoverBack3 = string.Empty;
	public string onActiveBack3 = string.Empty;
	public string onFocusBack3 = string.Empty;
	/// <summary>
	/// State paths for gstyle4, the horizontal thumb style, keyed by the iseq...4 request numbers.
	/// </summary>
	public string normalBack4 = string.Empty;
	public string hoverBack4 = string.Empty;
	public string activeBack4 = string.Empty;
	public string focusBack4 = string.Empty;
	public string onNormalBack4 = string.Empty;
	public string onHoverBack4 = string.Empty;
	public string onActiveBack4 = string.Empty;
	public string onFocusBack4 = string.Empty;
	/// <summary>
	/// Path of the background image. Once it is loaded it becomes gstyle5.normal.background, which
	/// is the only state of the background style that this class edits.
	/// </summary>
	public string backImage = string.Empty;
	/// <summary>
	/// Path of the selected-item image. Once it is loaded it is set on the onNormal, onHover and
	/// onActive backgrounds of gstyle6 together.
	/// </summary>
	public string ListImage = string.Empty;
	/// <summary>
	/// Style of the two RepeatButtons that Draw places over the selected element as its drag area
	/// and resize handle. It is not assigned in this class.
	/// </summary>
	public GUIStyle Main = null;
	/// <summary>
	/// Style of the empty buttons laid over each colour swatch on the Style sheet, so that a click
	/// on a swatch opens ColorPanel. It is not assigned in this class.
	/// </summary>
	public GUIStyle Hollow = null;
	/// <summary>
	/// Set while the drag area reports a press and cleared by a left mouse-button release seen in
	/// Draw. While it is true, Draw moves the element to follow the pointer every frame.
	/// </summary>
	private bool Drag = false;
	/// <summary>
	/// Set while the resize handle reports a press and cleared on mouse-up. While it is true, Draw
	/// sets width and height from the pointer every frame.
	/// </summary>
	private bool Resize = false;
	/// <summary>
	/// Offset of the pointer from the element's top-left corner at the last frame the drag area
	/// reported a press. It keeps the grabbed point under the pointer instead of snapping the
	/// corner to it.
	/// </summary>
	private Vector2 DragDiff = new Vector2();
	/// <summary>
	/// Receives every notification this object sends: "Changed" after edits, "InDialog" when a
	/// dialog opens, and "LoadImage" or "LoadImageLoad" for images. It is the constructor's obj
	/// argument and is also passed to each dialog as its target.
	/// </summary>
	public GameObject MessageReceiver = null;
	/// <summary>
	/// Text shown in the Rect fields of the Settings sheet. It is rewritten from size whenever size
	/// moves by drag, resize or keys, and it is parsed back into size in the GUI.changed block.
	/// </summary>
	private string sizex = string.Empty;
	private string sizey = string.Empty;
	private string sizewidth = string.Empty;
	private string sizeheight = string.Empty;
	/// <summary>
	/// Scroll position of the inspector scroll view. Both sheets share it, so switching tabs keeps
	/// the current offset.
	/// </summary>
	private Vector2 Scroller = new Vector2();
	/// <summary>
	/// Labels of the two inspector tabs. Index 0 draws the Settings sheet and any other index draws
	/// the Style sheet.
	/// </summary>
	private string[] Sheets = new string[2]{"Settings","Style"};
	private int selectedSheet = 0;
	/// <summary>
	/// Editable styles given to Element. gstyle and gstyle2 are the vertical and horizontal
	/// scrollbar styles, and gstyle3 and gstyle4 are the vertical and horizontal thumb styles,
	/// which is also their argument order in SetScrollbarStyle. gstyle5 is the background style and
	/// gstyle6 the item style. Load and Import assign new values to these fields from LoadGUIStyle.
	/// </summary>
	public GUIStyle gstyle = new GUIStyle();
	public GUIStyle gstyle2 = new GUIStyle();
	public GUIStyle gstyle3 = new GUIStyle();
	public GUIStyle gstyle4 = new GUIStyle();
	public GUIStyle gstyle5 = new GUIStyle();
	public GUIStyle gstyle6 = new GUIStyle();
	/// <summary>
	/// Text colours of unselected and selected items. ColorPanelChanged sets them together with the
	/// matching text colours of gstyle6. The Style sheet uses them to tint its item swatches, and
	/// Save and Export write them.
	/// </summary>
	public Color ListColorUnselected = Color.black;
	public Color ListColorSelected = Color.black;
	/// <summary>
	/// When true, Element keeps its own default look and the GUI.changed block removes all custom
	/// styles. When false, the Style sheet shows its controls and every change pushes gstyle
	/// through gstyle6 to Element.
	/// </summary>
	private bool StandardStyle = true;
	/// <summary>
	/// The font chosen in FontPanel, kept as text. An empty fontname means no custom font. Both
	/// strings are passed back to FontPanel.Show and to FontPlugins.getFont in Load and Import.
	/// </summary>
	public string fontname = string.Empty;
	public string fontsize = string.Empty;
	
	/// <summary>
	/// Text of the gstyle fields for border, padding, margin and overflow, one string per side.
	/// They start at "0" and reach the style only when the GUI.changed block parses them in custom
	/// mode.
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
	/// <summary>
	/// Content offset X and Y of gstyle, as text.
	/// </summary>
	private string Cx = "0";
	private string Cy = "0";
	/// <summary>
	/// Fixed height and width of gstyle, as text. They are parsed into the style's float
	/// fixedHeight and fixedWidth.
	/// </summary>
	private string fixedHeight = "0";
	private string fixedWidth = "0";
	
	/// <summary>
	/// Request numbers for gstyle's eight state images. OpenPanel.Show returns one when an Image
	/// button is pressed, and Load and Import take one from GUIDialogShower.GetSeqNum.
	/// OpenPanelDidEnd and ImageLoaded compare incoming numbers with these to decide which path and
	/// which background to set. Each starts at -1 until a request is made.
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
	/// Request numbers returned by ColorPanel.Show for gstyle's eight text colours.
	/// ColorPanelChanged matches results against them.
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
	/// A 1x1 white texture that is drawn under a GUI.color tint to show each colour as a swatch.
	/// White multiplied by the tint yields the tint itself.
	/// </summary>
	private Texture2D colTex = new Texture2D(1,1);
	
	/// <summary>
	/// Box-model, content-offset and fixed-size text for gstyle2, laid out like the gstyle set.
	/// </summary>
	private string BLeft2 = "0";
	private string BRight2 = "0";
	private string BTop2 = "0";
	private string BBottom2 = "0";
	private string PLeft2 = "0";
	private string PRight2 = "0";
	private string PTop2 = "0";
	private string PBottom2 = "0";
	private string MLeft2 = "0";
	private string MRight2 = "0";
	private string MTop2 = "0";
	private string MBottom2 = "0";
	private string OLeft2 = "0";
	private string ORight2 = "0";
	private string OTop2 = "0";
	private string OBottom2 = "0";
	private string Cx2 = "0";
	private string Cy2 = "0";
	private string fixedHeight2 = "0";
	private string fixedWidth2 = "0";
	
	/// <summary>
	/// Image request numbers for gstyle2's eight states.
	/// </summary>
	private int iseqNormal2 = -1;
	private int iseqHover2 = -1;
	private int iseqActive2 = -1;
	private int iseqFocus2 = -1;
	private int iseqOnNormal2 = -1;
	private int iseqOnHover2 = -1;
	private int iseqOnActive2 = -1;
	private int iseqOnFocus2 = -1;
	
	/// <summary>
	/// Colour request numbers for gstyle2's eight states.
	/// </summary>
	private int cseqNormal2 = -1;
	private int cseqHover2 = -1;
	private int cseqActive2 = -1;
	private int cseqFocus2 = -1;
	private int cseqOnNormal2 = -1;
	private int cseqOnHover2 = -1;
	private int cseqOnActive2 = -1;
	private int cseqOnFocus2 = -1;
	
	/// <summary>
	/// Box-model, content-offset and fixed-size text for gstyle3.
	/// </summary>
	private string BLeft3 = "0";
	private string BRight3 = "0";
	private string BTop3 = "0";
	private string BBottom3 = "0";
	private string PLeft3 = "0";
	private string PRight3 = "0";
	private string PTop3 = "0";
	private string PBottom3 = "0";
	private string MLeft3 = "0";
	private string MRight3 = "0";
	private string MTop3 = "0";
	private string MBottom3 = "0";
	private string OLeft3 = "0";
	private string ORight3 = "0";
	private string OTop3 = "0";
	private string OBottom3 = "0";
	private string Cx3 = "0";
	private string Cy3 = "0";
	private string fixedHeight3 = "0";
	private string fixedWidth3 = "0";
	
	/// <summary>
	/// Image request numbers for gstyle3's eight states.
	/// </summary>
	private int iseqNormal3 = -1;
	private int iseqHover3 = -1;
	private int iseqActive3 = -1;
	private int iseqFocus3 = -1;
	private int iseqOnNormal3 = -1;
	private int iseqOnHover3 = -1;
	private int iseqOnActive3 = -1;
	private int iseqOnFocus3 = -1;
	
	/// <summary>
	/// Colour request numbers for gstyle3's eight states.
	/// </summary>
	private int cseqNormal3 = -1;
	private int cseqHover3 = -1;
	private int cseqActive3 = -1;
	private int cseqFocus3 = -1;
	private int cseqOnNormal3 = -1;
	private int cseqOnHover3 = -1;
	private int cseqOnActive3 = -1;
	private int cseqOnFocus3 = -1;
	
	/// <summary>
	/// Box-model, content-offset and fixed-size text for gstyle4.
	/// </summary>
	private string BLeft4 = "0";
	private string BRight4 = "0";
	private string BTop4 = "0";
	private string BBottom4 = "0";
	private string PLeft4 = "0";
	private string PRight4 = "0";
	private string PTop4 = "0";
	private string PBottom4 = "0";
	private string MLeft4 = "0";
	private string MRight4 = "0";
	private string MTop4 = "0";
	private string MBottom4 = "0";
	private string OLeft4 = "0";
	private string ORight4 = "0";
	private string OTop4 = "0";
	private string OBottom4 = "0";
	private string Cx4 = "0";
	private string Cy4 = "0";
	private string fixedHeight4 = "0";
	private string fixedWidth4 = "0";
	
	/// <summary>
	/// Image request numbers for gstyle4's eight states.
	/// </summary>
	private int iseqNormal4 = -1;
	private int iseqHover4 = -1;
	private int iseqActive4 = -1;
	private int iseqFocus4 = -1;
	private int iseqOnNormal4 = -1;
	private int iseqOnHover4 = -1;
	private int iseqOnActive4 = -1;
	private int iseqOnFocus4 = -1;
	
	/// <summary>
	/// Colour request numbers for gstyle4's eight states.
	/// </summary>
	private int cseqNormal4 = -1;
	private int cseqHover4 = -1;
	private int cseqActive4 = -1;
	private int cseqFocus4 = -1;
	private int cseqOnNormal4 = -1;
	private int cseqOnHover4 = -1;
	private int cseqOnActive4 = -1;
	private int cseqOnFocus4 = -1;
	
	/// <summary>
	/// Text for gstyle5. The background style is edited only for border, padding, margin and
	/// overflow, with no content offset, fixed size or colours.
	/// </summary>
	private string BLeft5 = "0";
	private string BRight5 = "0";
	private string BTop5 = "0";
	private string BBottom5 = "0";
	private string PLeft5 = "0";
	private string PRight5 = "0";
	private string PTop5 = "0";
	private string PBottom5 = "0";
	private string MLeft5 = "0";
	private string MRight5 = "0";
	private string MTop5 = "0";
	private string MBottom5 = "0";
	private string OLeft5 = "0";
	private string ORight5 = "0";
	private string OTop5 = "0";
	private string OBottom5 = "0";
	
	/// <summary>
	/// Request number for the background image. OpenPanelDidEnd and ImageLoaded match against it.
	/// </summary>
	private int backImageSeq = -1;
	
	/// <summary>
	/// A 1x1 fully transparent texture, used as gstyle6's normal, hover and active backgrounds.
	/// </summary>
	private Texture2D hollow = new Texture2D(1,1);
	
	
	/// <summary>
	/// Request number for the selected-item image.
	/// </summary>
	private int ListImageSeq = -1;
	
	
	
	
	
	
	/// <summary>
	/// Request numbers from ColorPanel for the two item text colours.
	/// </summary>
	private int cseqListColorUnSel = -1;
	private int cseqListColorSel = -1;
	
	/// <summary>
	/// Number returned by FontPanel.Show. FontPanelChanged ignores results that carry any other
	/// number.
	/// </summary>
	private int fontseq = -1;
	
	/// <summary>
	/// Stores the receiver and the rect, mirrors the rect into the text fields, and prepares the
	/// two 1x1 textures and the default item style. Element is not set here and must be assigned
	/// before this object is drawn or loaded.
	/// </summary>
	public ListView_Object(GameObject obj, Rect rect)
	{
		MessageReceiver = obj;
		size = rect;
		// The (int) casts truncate, so an x of 10.7 shows as "10". size itself keeps the fraction
		// until the next parse.
		sizex = string.Empty+(int)size.x;
		sizey = string.Empty+(int)size.y;
		sizewidth = string.Empty+(int)size.width;
		sizeheight = string.Empty+(int)size.height;
		// SetPixel only changes the CPU copy. Apply uploads it so that the texture really draws
		// white.
		colTex.SetPixel(0,0,Color.white);
		colTex.Apply();
		// Alpha 0 makes this texture invisible wherever it is drawn.
		hollow.SetPixel(0,0,new Color(0,0,0,0));
		hollow.Apply();
		// Unselected items get the transparent background in their plain states. The on states are
		// left for the selected-item image that the Style sheet or a load sets later.
		gstyle6.normal.background = hollow;
		gstyle6.hover.background = hollow;
		gstyle6.active.background = hollow;
		// Each item row is 20 pixels high, with its text centred both ways.
		gstyle6.fixedHeight = 20;
		gstyle6.alignment = TextAnchor.MiddleCenter;
	}
	
	/// <summary>
	/// Returns the same "ListView" tag that Save and Export write as their first line.
	/// </summary>
	public override string getType()
	{
		return "ListView";
	}
	
	/// <summary>
	/// Draws the element every frame. When selObj is this object, it also draws the drag area and
	/// resize handle and applies any drag or resize in progress. With the default null, only the
	/// element and the mouse-up reset run.
	/// </summary>
	public override void Draw(GUIObject selObj = null)
	{
		Vector2 mousePosition = Input.mousePosition;
		// Input.mousePosition counts y from the bottom of the screen, while GUI rects count from
		// the top, so y is flipped. BaseScroller is then added to reach the canvas coordinates
		// that size uses. Example: a screen height of 600, a mouse y of 100 and a BaseScroller of
		// (0, 40) give y = 600 - 100 + 40 = 540.
		mousePosition.y = Screen.height-Input.mousePosition.y;
		mousePosition.x = mousePosition.x + BaseScroller.x;
		mousePosition.y = mousePosition.y + BaseScroller.y;
		// The handles exist only for the selected object. The mouse-up reset below runs for every
		// object.
		if(selObj == this)
		{
			// The drag area is the element's rect grown by 2 pixels on each side. RepeatButton
			// keeps returning true while it is held, so DragDiff is captured again on each such
			// frame.
			if(GUI.RepeatButton(new Rect(size.x-2, size.y-2 , size.width+4, size.height+4),string.Empty,Main))
			{
				Drag = true;
				// Example: a size.x of 100 and a pointer x of 130 give a DragDiff.x of 30.
				DragDiff.x = mousePosition.x-size.x;
				DragDiff.y = mousePosition.y-size.y;
			}
			// The resize handle is a 10x10 square that starts 3 pixels inside the bottom-right
			// corner, so most of it sticks out past the corner.
			if(GUI.RepeatButton(new Rect(size.x+size.width-3, size.y+size.height-3 , 10, 10),string.Empty,Main))
			{
				Resize = true;
			}
			// Moves the top-left corner so that the pointer keeps its grab offset. Continuing the
			// example, when the pointer reaches x 180, size.x becomes 180 - 30 = 150.
			if(Drag)
			{
				// This is sent on every frame while dragging, not once per drag.
				MessageReceiver.SendMessage("Changed");
				size.x = mousePosition.x-DragDiff.x;
				size.y = mousePosition.y-DragDiff.y;
				// The element and the x and y text fields follow the new position. Width, height
				// and their text stay unchanged.
				Element.SetRect(size);
				sizex = string.Empty+(int)size.x;
				sizey = string.Empty+(int)size.y;
			}
			// Width and height become the pointer's distance from the top-left corner, so the
			// pointer always sits on the bottom-right corner.
			if(Resize)
			{
				MessageReceiver.SendMessage("Changed");
				// Example: a size.x of 100 and a pointer x of 250 give a width of 150. A pointer
				// at x 80 gives -20, which the checks below turn into 0.
				int diffx = (int)(mousePosition.x-(size.x));
				int diffy = (int)(mousePosition.y-(size.y));
				// Negative sizes are clamped to 0, so pulling past the top-left corner collapses
				// the element instead of flipping it.
				if(diffx < 0) diffx = 0;
				if(diffy < 0) diffy = 0;
				size.width = diffx;
				size.height = diffy;
				Element.SetRect(size);
				sizewidth = string.Empty+(int)size.width;
				sizeheight = string.Empty+(int)size.height;
			}
		}
		// A left-button release anywhere ends both drag and resize, even if the pointer has left
		// the handles or this object is no longer selected.
		if(Input.GetMouseButtonUp(0))
		{
			Drag = false;
			Resize = false;
		}
		// The element is drawn after the handle buttons, so in immediate-mode GUI it appears on
		// top of them.
		Element.Draw();
	}
	
	/// <summary>
	/// Draws this object's inspector as two tabs. If any control changed during this pass, it then
	/// copies the edited values into size and the styles and pushes them to Element. Dialog buttons
	/// only open a dialog, and their results arrive later through the callback methods.
	/// </summary>
	public override void InspectorDraw()
	{
		// Two tab buttons side by side in a 150x30 strip. The returned index picks which sheet is
		// drawn below and persists in selectedSheet between frames.
		selectedSheet = GUI.SelectionGrid(new Rect(15,30,150,30),selectedSheet, Sheets,2);
		if(selectedSheet == 0)
		{
			// Both sheets draw a box behind a 170x620 scroll view at the same place.
			GUI.Box(new Rect(15,60,170,620),string.Empty);
			// The content is 270 wide, wider than the 170-wide view, because the Comment field
			// reaches x 265. The view therefore scrolls sideways to reach it.
			Scroller = GUI.BeginScrollView(new Rect(15,60,170,620),Scroller,new Rect(0,0,270,620));
			
			GUI.Label(new Rect(5,5,40,20),"Name:");
			// name and comment are the base-class fields that Save and Export write right after
			// the type tag.
			name = GUI.TextField(new Rect(45,5,100,20),name);
			GUI.Label(new Rect(5,35,60,20),"Comment:");
			comment = GUI.TextField(new Rect(65,35,200,20),comment);
			visible = GUI.Toggle(new Rect(5,65,200,20),visible,"Visible");
			// Rect section: the x, y, width and height fields sit 30 pixels apart.
			GUI.Label(new Rect(5,95,100,20),"Rect:");
			GUI.Label(new Rect(5,120,40,20),"x: ");
			// The rect is edited as text. These strings are parsed as whole numbers further down.
			sizex = GUI.TextField(new Rect(45,120,100,20),sizex);
			GUI.Label(new Rect(5,150,40,20),"y: ");
			sizey = GUI.TextField(new Rect(45,150,100,20),sizey);
			GUI.Label(new Rect(5,180,40,20),"width: ");
			sizewidth = GUI.TextField(new Rect(45,180,100,20),sizewidth);
			GUI.Label(new Rect(5,210,40,20),"height: ");
			sizeheight = GUI.TextField(new Rect(45,210,100,20),sizeheight);
			
			// The toggle's state reaches Element only in the GUI.changed block below.
			allwaysScrollers = GUI.Toggle(new Rect(5,250,170,20),allwaysScrollers,"show Scrollbars allways");
			
			if(GUI.Button(new Rect(5,280,60,30),"Font"))
			{
				// Opens the font dialog with the current font as its starting value. The returned
				// number lets FontPanelChanged recognise its own result.
				fontseq = FontPanel.Show(MessageReceiver ,fontname,fontsize);
				// Tells the receiver that a dialog is now open.
				MessageReceiver.SendMessage("InDialog");
			}
			// The None button is drawn only while a font is set.
			if(fontname != string.Empty)
			{
				if(GUI.Button(new Rect(75,280,60,30),"None"))
				{
					// Clearing both strings makes Save and Export write empty font lines.
					// SetFont(null) removes the font from the element at once, without waiting for
					// GUI.changed.
					fontname = string.Empty;
					fontsize = string.Empty;
					Element.SetFont(null);
				}
			}
			
			
			// Closes the Settings scroll view. The GUI.changed block after the if/else runs for
			// both sheets.
			GUI.EndScrollView();
		}
		else
		{
			// Style sheet: the same box and view, but the content is 7600 tall to hold every
			// section. The last controls end at y 7590.
			GUI.Box(new Rect(15,60,170,620),string.Empty);
			Scroller = GUI.BeginScrollView(new Rect(15,60,170,620),Scroller,new Rect(0,0,160,7600));
			// With Standard on, none of the style controls are drawn. The stored styles and their
			// text are still kept and saved.
			StandardStyle = GUI.Toggle(new Rect(5,5,100,20),StandardStyle,"Standard");
			if(StandardStyle == false)
			{
				// The current GUI.color is saved so that each swatch tint can be undone right
				// after it is drawn.
				Color defCol = GUI.color;
				// Vertical scrollbar section. It has eight state blocks for gstyle, each with an
				// Image button, a None button shown only when needed, and a colour swatch. The
				// box-model text fields and stretch toggles follow.
				GUI.Label(new Rect(5,35,160,20),"Vertical Scrollbar Style");
				GUI.Label(new Rect(5,65,100,20),"Normal");
				if(GUI.Button(new Rect(5,95,60,30),"Image"))
				{
					// Opens a .png file dialog and keeps its request number in iseqNormal.
					// OpenPanelDidEnd stores the chosen file in normalBack, and ImageLoaded puts
					// the texture into gstyle.normal.background.
					iseqNormal = OpenPanel.Show(".png" , "Open image", "Choose a image for the normal state of the vertical scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				// None is drawn only while a background texture is set. It clears both the texture
				// and the stored path, so later saves and exports no longer refer to the image.
				if(gstyle.normal.background != null)
				{
					if(GUI.Button(new Rect(70,95,60,30),"None"))
					{
						gstyle.normal.background = null;
						normalBack = string.Empty;
					}
				}
				// Tints the white pixel with the state's current text colour to draw a swatch,
				// then restores the saved colour so that later controls are not tinted.
				GUI.color = gstyle.normal.textColor;
				GUI.DrawTexture(new Rect(5,130,50,20),colTex);
				GUI.color = defCol;
				// An empty button in the Hollow style covers the swatch exactly. Clicking it opens
				// ColorPanel and keeps the number in cseqNormal, which ColorPanelChanged matches
				// to set gstyle.normal.textColor.
				if(GUI.Button(new Rect(5,130,50,20),string.Empty,Hollow))
				{
					cseqNormal = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Hover block for gstyle.hover, tied to iseqHover, hoverBack and cseqHover. Each
				// state block sits about 100 pixels below the previous one.
				GUI.Label(new Rect(5,160,100,20),"Hover");
				if(GUI.Button(new Rect(5,190,60,30),"Image"))
				{
					iseqHover = OpenPanel.Show(".png" , "Open image", "Choose a image for the hover state of the vertical scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle.hover.background != null)
				{
					if(GUI.Button(new Rect(70,190,60,30),"None"))
					{
						gstyle.hover.background = null;
						hoverBack = string.Empty;
					}
				}
				GUI.color = gstyle.hover.textColor;
				GUI.DrawTexture(new Rect(5,230,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,230,50,20),string.Empty,Hollow))
				{
					cseqHover = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Active block for gstyle.active, tied to iseqActive, activeBack and cseqActive.
				GUI.Label(new Rect(5,260,100,20),"Active");
				if(GUI.Button(new Rect(5,290,60,30),"Image"))
				{
					iseqActive = OpenPanel.Show(".png" , "Open image", "Choose a image for the active state of the vertical scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle.active.background != null)
				{
					if(GUI.Button(new Rect(70,290,60,30),"None"))
					{
						gstyle.active.background = null;
						activeBack = string.Empty;
					}
				}
				GUI.color = gstyle.active.textColor;
				GUI.DrawTexture(new Rect(5,330,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,330,50,20),string.Empty,Hollow))
				{
					cseqActive = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Focused block for gstyle.focused, tied to iseqFocus, focusBack and cseqFocus.
				GUI.Label(new Rect(5,360,100,20),"Focused");
				if(GUI.Button(new Rect(5,390,60,30),"Image"))
				{
					iseqFocus = OpenPanel.Show(".png" , "Open image", "Choose a image for the focused state of the vertical scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle.focused.background != null)
				{
					if(GUI.Button(new Rect(70,390,60,30),"None"))
					{
						gstyle.focused.background = null;
						focusBack = string.Empty;
					}
				}
				GUI.color = gstyle.focused.textColor;
				GUI.DrawTexture(new Rect(5,430,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,430,50,20),string.Empty,Hollow))
				{
					cseqFocus = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Normal block for gstyle.onNormal, the state used while the control is on,
				// tied to iseqOnNormal, onNormalBack and cseqOnNormal.
				GUI.Label(new Rect(5,460,100,20),"On Normal");
				if(GUI.Button(new Rect(5,490,60,30),"Image"))
				{
					iseqOnNormal = OpenPanel.Show(".png" , "Open image", "Choose a image for the onNormal state of the vertical scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle.onNormal.background != null)
				{
					if(GUI.Button(new Rect(70,490,60,30),"None"))
					{
						gstyle.onNormal.background = null;
						onNormalBack = string.Empty;
					}
				}
				GUI.color = gstyle.onNormal.textColor;
				GUI.DrawTexture(new Rect(5,530,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,530,50,20),string.Empty,Hollow))
				{
					cseqOnNormal = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Hover block for gstyle.onHover, tied to iseqOnHover, onHoverBack and
				// cseqOnHover.
				GUI.Label(new Rect(5,560,100,20),"On Hover");
				if(GUI.Button(new Rect(5,590,60,30),"Image"))
				{
					iseqOnHover = OpenPanel.Show(".png" , "Open image", "Choose a image for the onHover state of the vertical scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle.onHover.background != null)
				{
					if(GUI.Button(new Rect(70,590,60,30),"None"))
					{
						gstyle.onHover.background = null;
						onHoverBack = string.Empty;
					}
				}
				GUI.color = gstyle.onHover.textColor;
				GUI.DrawTexture(new Rect(5,630,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,630,50,20),string.Empty,Hollow))
				{
					cseqOnHover = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Active block for gstyle.onActive, tied to iseqOnActive, onActiveBack and
				// cseqOnActive.
				GUI.Label(new Rect(5,660,100,20),"On Active");
				if(GUI.Button(new Rect(5,690,60,30),"Image"))
				{
					iseqOnActive = OpenPanel.Show(".png" , "Open image", "Choose a image for the onActive state of the vertical scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle.onActive.background != null)
				{
					if(GUI.Button(new Rect(70,690,60,30),"None"))
					{
						gstyle.onActive.background = null;
						onActiveBack = string.Empty;
					}
				}
				GUI.color = gstyle.onActive.textColor;
				GUI.DrawTexture(new Rect(5,730,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,730,50,20),string.Empty,Hollow))
				{
					cseqOnActive = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Focused block for gstyle.onFocused, tied to iseqOnFocus, onFocusBack and
				// cseqOnFocus. It is the last state block before the box-model fields.
				GUI.Label(new Rect(5,760,100,20),"On Focused");
				if(GUI.Button(new Rect(5,790,60,30),"Image"))
				{
					iseqOnFocus = OpenPanel.Show(".png" , "Open image", "Choose a image for the onFocused state of the vertical scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle.onFocused.background != null)
				{
					if(GUI.Button(new Rect(70,790,60,30),"None"))
					{
						gstyle.onFocused.background = null;
						onFocusBack = string.Empty;
					}
				}
				GUI.color = gstyle.onFocused.textColor;
				GUI.DrawTexture(new Rect(5,830,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,830,50,20),string.Empty,Hollow))
				{
					cseqOnFocus = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Border, padding, margin, overflow, content offset and fixed size are edited as
				// strings. They take effect only in the GUI.changed block, where each one is
				// parsed with ParseOr.
				GUI.Label(new Rect(5,860,100,20),"Border");
				GUI.Label(new Rect(10,890,60,20),"Left:");
				// The border strings feed the sides of gstyle.border, which are ints.
				BLeft = GUI.TextField(new Rect(70,890,80,20), BLeft);
				GUI.Label(new Rect(10,920,60,20),"Right:");
				BRight = GUI.TextField(new Rect(70,920,80,20), BRight);
				GUI.Label(new Rect(10,950,60,20),"Top:");
				BTop = GUI.TextField(new Rect(70,950,80,20), BTop);
				GUI.Label(new Rect(10,980,60,20),"Bottom:");
				BBottom = GUI.TextField(new Rect(70,980,80,20), BBottom);
				GUI.Label(new Rect(5,1010,100,20),"Padding");
				GUI.Label(new Rect(10,1030,60,20),"Left:");
				// The padding strings feed gstyle.padding, one int per side.
				PLeft = GUI.TextField(new Rect(70,1030,80,20), PLeft);
				GUI.Label(new Rect(10,1060,60,20),"Right:");
				PRight = GUI.TextField(new Rect(70,1060,80,20), PRight);
				GUI.Label(new Rect(10,1090,60,20),"Top:");
				PTop = GUI.TextField(new Rect(70,1090,80,20), PTop);
				GUI.Label(new Rect(10,1120,60,20),"Bottom:");
				PBottom = GUI.TextField(new Rect(70,1120,80,20), PBottom);
				GUI.Label(new Rect(5,1150,100,20),"Margin");
				GUI.Label(new Rect(10,1180,60,20),"Left:");
				// The margin strings feed gstyle.margin, one int per side.
				MLeft = GUI.TextField(new Rect(70,1180,80,20), MLeft);
				GUI.Label(new Rect(10,1210,60,20),"Right:");
				MRight = GUI.TextField(new Rect(70,1210,80,20), MRight);
				GUI.Label(new Rect(10,1240,60,20),"Top:");
				MTop = GUI.TextField(new Rect(70,1240,80,20), MTop);
				GUI.Label(new Rect(10,1270,60,20),"Bottom:");
				MBottom = GUI.TextField(new Rect(70,1270,80,20), MBottom);
				GUI.Label(new Rect(5,1300,100,20),"Overflow");
				GUI.Label(new Rect(10,1330,60,20),"Left:");
				// The overflow strings feed gstyle.overflow, one int per side.
				OLeft = GUI.TextField(new Rect(70,1330,80,20), OLeft);
				GUI.Label(new Rect(10,1360,60,20),"Right:");
				ORight = GUI.TextField(new Rect(70,1360,80,20), ORight);
				GUI.Label(new Rect(10,1390,60,20),"Top:");
				OTop = GUI.TextField(new Rect(70,1390,80,20), OTop);
				GUI.Label(new Rect(10,1420,60,20),"Bottom:");
				OBottom = GUI.TextField(new Rect(70,1420,80,20), OBottom);
				GUI.Label(new Rect(5,1450,100,20),"Content Offset");
				GUI.Label(new Rect(10,1480,40,20),"X:");
				// Content offset X and Y feed the two parts of a Vector2, so they may hold
				// fractions.
				Cx = GUI.TextField(new Rect(50,1480,80,20), Cx);
				GUI.Label(new Rect(10,1520,40,20),"Y:");
				Cy = GUI.TextField(new Rect(50,1520,80,20), Cy);
				GUI.Label(new Rect(5,1540,100,20),"Fixed Width");
				// Fixed width and height are floats on the style.
				fixedWidth = GUI.TextField(new Rect(5,1560,100,20), fixedWidth);
				GUI.Label(new Rect(5,1590,100,20),"Fixed Height");
				fixedHeight = GUI.TextField(new Rect(5,1610,100,20), fixedHeight);
				
				// The stretch toggles write straight into gstyle, unlike the text fields, so they
				// need no parsing. Element receives them with the next push of the styles.
				gstyle.stretchWidth = GUI.Toggle(new Rect(5,1640,100,20),gstyle.stretchWidth, "Stretch Width");
				gstyle.stretchHeight = GUI.Toggle(new Rect(5,1670,100,20),gstyle.stretchHeight, "Stretch Height");
				
				
				// Horizontal scrollbar section. It has the same layout for gstyle2, using the ...2
				// paths, request numbers and text fields, and starts at y 1710.
				GUI.Label(new Rect(5,1710,160,20),"Horizontal Scrollbar Style");
				// Normal block for gstyle2.normal, tied to iseqNormal2, normalBack2 and
				// cseqNormal2.
				GUI.Label(new Rect(5,1740,100,20),"Normal");
				if(GUI.Button(new Rect(5,1770,60,30),"Image"))
				{
					iseqNormal2 = OpenPanel.Show(".png" , "Open image", "Choose a image for the normal state of the horizontal scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle2.normal.background != null)
				{
					if(GUI.Button(new Rect(70,1770,60,30),"None"))
					{
						gstyle2.normal.background = null;
						normalBack2 = string.Empty;
					}
				}
				GUI.color = gstyle2.normal.textColor;
				GUI.DrawTexture(new Rect(5,1810,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,1810,50,20),string.Empty,Hollow))
				{
					cseqNormal2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Hover block for gstyle2.hover, tied to iseqHover2, hoverBack2 and cseqHover2.
				GUI.Label(new Rect(5,1840,100,20),"Hover");
				if(GUI.Button(new Rect(5,1870,60,30),"Image"))
				{
					iseqHover2 = OpenPanel.Show(".png" , "Open image", "Choose a image for the hover state of the horizontal scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle2.hover.background != null)
				{
					if(GUI.Button(new Rect(70,1870,60,30),"None"))
					{
						gstyle2.hover.background = null;
						hoverBack2 = string.Empty;
					}
				}
				GUI.color = gstyle2.hover.textColor;
				GUI.DrawTexture(new Rect(5,1910,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,1910,50,20),string.Empty,Hollow))
				{
					cseqHover2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Active block for gstyle2.active, tied to iseqActive2, activeBack2 and
				// cseqActive2.
				GUI.Label(new Rect(5,1940,100,20),"Active");
				if(GUI.Button(new Rect(5,1970,60,30),"Image"))
				{
					iseqActive2 = OpenPanel.Show(".png" , "Open image", "Choose a image for the active state of the horizontal scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle2.active.background != null)
				{
					if(GUI.Button(new Rect(70,1970,60,30),"None"))
					{
						gstyle2.active.background = null;
						activeBack2 = string.Empty;
					}
				}
				GUI.color = gstyle2.active.textColor;
				GUI.DrawTexture(new Rect(5,2010,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,2010,50,20),string.Empty,Hollow))
				{
					cseqActive2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Focused block for gstyle2.focused, tied to iseqFocus2, focusBack2 and
				// cseqFocus2.
				GUI.Label(new Rect(5,2040,100,20),"Focused");
				if(GUI.Button(new Rect(5,2070,60,30),"Image"))
				{
					iseqFocus2 = OpenPanel.Show(".png" , "Open image", "Choose a image for the focused state of the horizontal scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle2.focused.background != null)
				{
					if(GUI.Button(new Rect(70,2070,60,30),"None"))
					{
						gstyle2.focused.background = null;
						focusBack2 = string.Empty;
					}
				}
				GUI.color = gstyle2.focused.textColor;
				GUI.DrawTexture(new Rect(5,2110,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,2110,50,20),string.Empty,Hollow))
				{
					cseqFocus2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Normal block for gstyle2.onNormal, tied to iseqOnNormal2, onNormalBack2 and
				// cseqOnNormal2.
				GUI.Label(new Rect(5,2140,100,20),"On Normal");
				if(GUI.Button(new Rect(5,2170,60,30),"Image"))
				{
					iseqOnNormal2 = OpenPanel.Show(".png" , "Open image", "Choose a image for the onNormal state of the horizontal scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle2.onNormal.background != null)
				{
					if(GUI.Button(new Rect(70,2170,60,30),"None"))
					{
						gstyle2.onNormal.background = null;
						onNormalBack2 = string.Empty;
					}
				}
				GUI.color = gstyle2.onNormal.textColor;
				GUI.DrawTexture(new Rect(5,2210,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,2210,50,20),string.Empty,Hollow))
				{
					cseqOnNormal2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Hover block for gstyle2.onHover, tied to iseqOnHover2, onHoverBack2 and
				// cseqOnHover2.
				GUI.Label(new Rect(5,2240,100,20),"On Hover");
				if(GUI.Button(new Rect(5,2270,60,30),"Image"))
				{
					iseqOnHover2 = OpenPanel.Show(".png" , "Open image", "Choose a image for the onHover state of the horizontal scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle2.onHover.background != null)
				{
					if(GUI.Button(new Rect(70,2270,60,30),"None"))
					{
						gstyle2.onHover.background = null;
						onHoverBack2 = string.Empty;
					}
				}
				GUI.color = gstyle2.onHover.textColor;
				GUI.DrawTexture(new Rect(5,2310,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,2310,50,20),string.Empty,Hollow))
				{
					cseqOnHover2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Active block for gstyle2.onActive, tied to iseqOnActive2, onActiveBack2 and
				// cseqOnActive2.
				GUI.Label(new Rect(5,2340,100,20),"On Active");
				if(GUI.Button(new Rect(5,2370,60,30),"Image"))
				{
					iseqOnActive2 = OpenPanel.Show(".png" , "Open image", "Choose a image for the onActive state of the horizontal scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle2.onActive.background != null)
				{
					if(GUI.Button(new Rect(70,2370,60,30),"None"))
					{
						gstyle2.onActive.background = null;
						onActiveBack2 = string.Empty;
					}
				}
				GUI.color = gstyle2.onActive.textColor;
				GUI.DrawTexture(new Rect(5,2410,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,2410,50,20),string.Empty,Hollow))
				{
					cseqOnActive2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Focused block for gstyle2.onFocused, tied to iseqOnFocus2, onFocusBack2 and
				// cseqOnFocus2.
				GUI.Label(new Rect(5,2440,100,20),"On Focused");
				if(GUI.Button(new Rect(5,2470,60,30),"Image"))
				{
					iseqOnFocus2 = OpenPanel.Show(".png" , "Open image", "Choose a image for the onFocused state of the horizontal scrollbar.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle2.onFocused.background != null)
				{
					if(GUI.Button(new Rect(70,2470,60,30),"None"))
					{
						gstyle2.onFocused.background = null;
						onFocusBack2 = string.Empty;
					}
				}
				GUI.color = gstyle2.onFocused.textColor;
				GUI.DrawTexture(new Rect(5,2510,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,2510,50,20),string.Empty,Hollow))
				{
					cseqOnFocus2 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Box-model, content-offset and fixed-size text for gstyle2. It is parsed into the
				// style only in the GUI.changed block, like the gstyle fields.
				GUI.Label(new Rect(5,2540,100,20),"Border");
				GUI.Label(new Rect(10,2570,60,20),"Left:");
				BLeft2 = GUI.TextField(new Rect(70,2570,80,20), BLeft2);
				GUI.Label(new Rect(10,2600,60,20),"Right:");
				BRight2 = GUI.TextField(new Rect(70,2600,80,20), BRight2);
				GUI.Label(new Rect(10,2630,60,20),"Top:");
				BTop2 = GUI.TextField(new Rect(70,2630,80,20), BTop2);
				GUI.Label(new Rect(10,2660,60,20),"Bottom:");
				BBottom2 = GUI.TextField(new Rect(70,2660,80,20), BBottom2);
				GUI.Label(new Rect(5,2690,100,20),"Padding");
				GUI.Label(new Rect(10,2720,60,20),"Left:");
				PLeft2 = GUI.TextField(new Rect(70,2720,80,20), PLeft2);
				GUI.Label(new Rect(10,2750,60,20),"Right:");
				PRight2 = GUI.TextField(new Rect(70,2750,80,20), PRight2);
				GUI.Label(new Rect(10,2780,60,20),"Top:");
				PTop2 = GUI.TextField(new Rect(70,2780,80,20), PTop2);
				GUI.Label(new Rect(10,2810,60,20),"Bottom:");
				PBottom2 = GUI.TextField(new Rect(70,2810,80,20), PBottom2);
				GUI.Label(new Rect(5,2840,100,20),"Margin");
				GUI.Label(new Rect(10,2870,60,20),"Left:");
				MLeft2 = GUI.TextField(new Rect(70,2870,80,20), MLeft2);
				GUI.Label(new Rect(10,2900,60,20),"Right:");
				MRight2 = GUI.TextField(new Rect(70,2900,80,20), MRight2);
				GUI.Label(new Rect(10,2930,60,20),"Top:");
				MTop2 = GUI.TextField(new Rect(70,2930,80,20), MTop2);
				GUI.Label(new Rect(10,2960,60,20),"Bottom:");
				MBottom2 = GUI.TextField(new Rect(70,2960,80,20), MBottom2);
				GUI.Label(new Rect(5,2990,100,20),"Overflow");
				GUI.Label(new Rect(10,3020,60,20),"Left:");
				OLeft2 = GUI.TextField(new Rect(70,3020,80,20), OLeft2);
				GUI.Label(new Rect(10,3050,60,20),"Right:");
				ORight2 = GUI.TextField(new Rect(70,3050,80,20), ORight2);
				GUI.Label(new Rect(10,3080,60,20),"Top:");
				OTop2 = GUI.TextField(new Rect(70,3080,80,20), OTop2);
				GUI.Label(new Rect(10,3110,60,20),"Bottom:");
				OBottom2 = GUI.TextField(new Rect(70,3110,80,20), OBottom2);
				GUI.Label(new Rect(5,3140,100,20),"Content Offset");
				GUI.Label(new Rect(10,3170,40,20),"X:");
				Cx2 = GUI.TextField(new Rect(50,3170,80,20), Cx2);
				GUI.Label(new Rect(10,3200,40,20),"Y:");
				Cy2 = GUI.TextField(new Rect(50,3200,80,20), Cy2);
				GUI.Label(new Rect(5,3230,100,20),"Fixed Width");
				fixedWidth2 = GUI.TextField(new Rect(5,3250,100,20), fixedWidth2);
				GUI.Label(new Rect(5,3280,100,20),"Fixed Height");
				fixedHeight2 = GUI.TextField(new Rect(5,3300,100,20), fixedHeight2);
				
				// gstyle2's stretch flags also change the style directly.
				gstyle2.stretchWidth = GUI.Toggle(new Rect(5,3330,100,20),gstyle2.stretchWidth, "Stretch Width");
				gstyle2.stretchHeight = GUI.Toggle(new Rect(5,3360,100,20),gstyle2.stretchHeight, "Stretch Height");
				
				
				// Vertical thumb section for gstyle3, starting at y 3390, with the same block
				// layout.
				GUI.Label(new Rect(5,3390,160,20),"Vertical Thumb Style");
				// Normal block for gstyle3.normal, tied to iseqNormal3, normalBack3 and
				// cseqNormal3.
				GUI.Label(new Rect(5,3420,100,20),"Normal");
				if(GUI.Button(new Rect(5,3450,60,30),"Image"))
				{
					iseqNormal3 = OpenPanel.Show(".png" , "Open image", "Choose a image for the normal state of the vertical thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle3.normal.background != null)
				{
					if(GUI.Button(new Rect(70,3450,60,30),"None"))
					{
						gstyle3.normal.background = null;
						normalBack3 = string.Empty;
					}
				}
				GUI.color = gstyle3.normal.textColor;
				GUI.DrawTexture(new Rect(5,3490,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,3490,50,20),string.Empty,Hollow))
				{
					cseqNormal3 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Hover block for gstyle3.hover, tied to iseqHover3, hoverBack3 and cseqHover3.
				GUI.Label(new Rect(5,3520,100,20),"Hover");
				if(GUI.Button(new Rect(5,3550,60,30),"Image"))
				{
					iseqHover3 = OpenPanel.Show(".png" , "Open image", "Choose a image for the hover state of the vertical thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle3.hover.background != null)
				{
					if(GUI.Button(new Rect(70,3550,60,30),"None"))
					{
						gstyle3.hover.background = null;
						hoverBack3 = string.Empty;
					}
				}
				GUI.color = gstyle3.hover.textColor;
				GUI.DrawTexture(new Rect(5,3590,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,3590,50,20),string.Empty,Hollow))
				{
					cseqHover3 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Active block for gstyle3.active, tied to iseqActive3, activeBack3 and
				// cseqActive3.
				GUI.Label(new Rect(5,3620,100,20),"Active");
				if(GUI.Button(new Rect(5,3650,60,30),"Image"))
				{
					iseqActive3 = OpenPanel.Show(".png" , "Open image", "Choose a image for the active state of the vertical thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle3.active.background != null)
				{
					if(GUI.Button(new Rect(70,3650,60,30),"None"))
					{
						gstyle3.active.background = null;
						activeBack3 = string.Empty;
					}
				}
				GUI.color = gstyle3.active.textColor;
				GUI.DrawTexture(new Rect(5,3690,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,3690,50,20),string.Empty,Hollow))
				{
					cseqActive3 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Focused block for gstyle3.focused, tied to iseqFocus3, focusBack3 and
				// cseqFocus3.
				GUI.Label(new Rect(5,3720,100,20),"Focused");
				if(GUI.Button(new Rect(5,3750,60,30),"Image"))
				{
					iseqFocus3 = OpenPanel.Show(".png" , "Open image", "Choose a image for the focused state of the vertical thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle3.focused.background != null)
				{
					if(GUI.Button(new Rect(70,3750,60,30),"None"))
					{
						gstyle3.focused.background = null;
						focusBack3 = string.Empty;
					}
				}
				GUI.color = gstyle3.focused.textColor;
				GUI.DrawTexture(new Rect(5,3790,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,3790,50,20),string.Empty,Hollow))
				{
					cseqFocus3 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Normal block for gstyle3.onNormal, tied to iseqOnNormal3, onNormalBack3 and
				// cseqOnNormal3.
				GUI.Label(new Rect(5,3820,100,20),"On Normal");
				if(GUI.Button(new Rect(5,3850,60,30),"Image"))
				{
					iseqOnNormal3 = OpenPanel.Show(".png" , "Open image", "Choose a image for the onNormal state of the vertical thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle3.onNormal.background != null)
				{
					if(GUI.Button(new Rect(70,3850,60,30),"None"))
					{
						gstyle3.onNormal.background = null;
						onNormalBack3 = string.Empty;
					}
				}
				GUI.color = gstyle3.onNormal.textColor;
				GUI.DrawTexture(new Rect(5,3890,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,3890,50,20),string.Empty,Hollow))
				{
					cseqOnNormal3 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Hover block for gstyle3.onHover, tied to iseqOnHover3, onHoverBack3 and
				// cseqOnHover3.
				GUI.Label(new Rect(5,3920,100,20),"On Hover");
				if(GUI.Button(new Rect(5,3950,60,30),"Image"))
				{
					iseqOnHover3 = OpenPanel.Show(".png" , "Open image", "Choose a image for the onHover state of the vertical thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle3.onHover.background != null)
				{
					if(GUI.Button(new Rect(70,3950,60,30),"None"))
					{
						gstyle3.onHover.background = null;
						onHoverBack3 = string.Empty;
					}
				}
				GUI.color = gstyle3.onHover.textColor;
				GUI.DrawTexture(new Rect(5,3990,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,3990,50,20),string.Empty,Hollow))
				{
					cseqOnHover3 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Active block for gstyle3.onActive, tied to iseqOnActive3, onActiveBack3 and
				// cseqOnActive3.
				GUI.Label(new Rect(5,4020,100,20),"On Active");
				if(GUI.Button(new Rect(5,4050,60,30),"Image"))
				{
					iseqOnActive3 = OpenPanel.Show(".png" , "Open image", "Choose a image for the onActive state of the vertical thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle3.onActive.background != null)
				{
					if(GUI.Button(new Rect(70,4050,60,30),"None"))
					{
						gstyle3.onActive.background = null;
						onActiveBack3 = string.Empty;
					}
				}
				GUI.color = gstyle3.onActive.textColor;
				GUI.DrawTexture(new Rect(5,4090,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,4090,50,20),string.Empty,Hollow))
				{
					cseqOnActive3 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Focused block for gstyle3.onFocused, tied to iseqOnFocus3, onFocusBack3 and
				// cseqOnFocus3.
				GUI.Label(new Rect(5,4120,100,20),"On Focused");
				if(GUI.Button(new Rect(5,4150,60,30),"Image"))
				{
					iseqOnFocus3 = OpenPanel.Show(".png" , "Open image", "Choose a image for the onFocused state of the vertical thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle3.onFocused.background != null)
				{
					if(GUI.Button(new Rect(70,4150,60,30),"None"))
					{
						gstyle3.onFocused.background = null;
						onFocusBack3 = string.Empty;
					}
				}
				GUI.color = gstyle3.onFocused.textColor;
				GUI.DrawTexture(new Rect(5,4190,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,4190,50,20),string.Empty,Hollow))
				{
					cseqOnFocus3 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Box-model, content-offset and fixed-size text for gstyle3.
				GUI.Label(new Rect(5,4220,100,20),"Border");
				GUI.Label(new Rect(10,4250,60,20),"Left:");
				BLeft3 = GUI.TextField(new Rect(70,4250,80,20), BLeft3);
				GUI.Label(new Rect(10,4280,60,20),"Right:");
				BRight3 = GUI.TextField(new Rect(70,4280,80,20), BRight3);
				GUI.Label(new Rect(10,4310,60,20),"Top:");
				BTop3 = GUI.TextField(new Rect(70,4310,80,20), BTop3);
				GUI.Label(new Rect(10,4340,60,20),"Bottom:");
				BBottom3 = GUI.TextField(new Rect(70,4340,80,20), BBottom3);
				GUI.Label(new Rect(5,4370,100,20),"Padding");
				GUI.Label(new Rect(10,4400,60,20),"Left:");
				PLeft3 = GUI.TextField(new Rect(70,4400,80,20), PLeft3);
				GUI.Label(new Rect(10,4430,60,20),"Right:");
				PRight3 = GUI.TextField(new Rect(70,4430,80,20), PRight3);
				GUI.Label(new Rect(10,4460,60,20),"Top:");
				PTop3 = GUI.TextField(new Rect(70,4460,80,20), PTop3);
				GUI.Label(new Rect(10,4490,60,20),"Bottom:");
				PBottom3 = GUI.TextField(new Rect(70,4490,80,20), PBottom3);
				GUI.Label(new Rect(5,4520,100,20),"Margin");
				GUI.Label(new Rect(10,4550,60,20),"Left:");
				MLeft3 = GUI.TextField(new Rect(70,4550,80,20), MLeft3);
				GUI.Label(new Rect(10,4580,60,20),"Right:");
				MRight3 = GUI.TextField(new Rect(70,4580,80,20), MRight3);
				GUI.Label(new Rect(10,4610,60,20),"Top:");
				MTop3 = GUI.TextField(new Rect(70,4610,80,20), MTop3);
				GUI.Label(new Rect(10,4640,60,20),"Bottom:");
				MBottom3 = GUI.TextField(new Rect(70,4640,80,20), MBottom3);
				GUI.Label(new Rect(5,4670,100,20),"Overflow");
				GUI.Label(new Rect(10,4700,60,20),"Left:");
				OLeft3 = GUI.TextField(new Rect(70,4700,80,20), OLeft3);
				GUI.Label(new Rect(10,4730,60,20),"Right:");
				ORight3 = GUI.TextField(new Rect(70,4730,80,20), ORight3);
				GUI.Label(new Rect(10,4760,60,20),"Top:");
				OTop3 = GUI.TextField(new Rect(70,4760,80,20), OTop3);
				GUI.Label(new Rect(10,4790,60,20),"Bottom:");
				OBottom3 = GUI.TextField(new Rect(70,4790,80,20), OBottom3);
				GUI.Label(new Rect(5,4820,100,20),"Content Offset");
				GUI.Label(new Rect(10,4850,40,20),"X:");
				Cx3 = GUI.TextField(new Rect(50,4850,80,20), Cx3);
				GUI.Label(new Rect(10,4880,40,20),"Y:");
				Cy3 = GUI.TextField(new Rect(50,4880,80,20), Cy3);
				GUI.Label(new Rect(5,4910,100,20),"Fixed Width");
				fixedWidth3 = GUI.TextField(new Rect(5,4930,100,20), fixedWidth3);
				GUI.Label(new Rect(5,4960,100,20),"Fixed Height");
				fixedHeight3 = GUI.TextField(new Rect(5,4980,100,20), fixedHeight3);
				
				// gstyle3's stretch flags change the style directly.
				gstyle3.stretchWidth = GUI.Toggle(new Rect(5,5010,100,20),gstyle3.stretchWidth, "Stretch Width");
				gstyle3.stretchHeight = GUI.Toggle(new Rect(5,5040,100,20),gstyle3.stretchHeight, "Stretch Height");
				
				
				// Horizontal thumb section for gstyle4, starting at y 5070, with the same block
				// layout.
				GUI.Label(new Rect(5,5070,160,20),"Horizontal Thumb Style");
				// Normal block for gstyle4.normal, tied to iseqNormal4, normalBack4 and
				// cseqNormal4.
				GUI.Label(new Rect(5,5100,100,20),"Normal");
				if(GUI.Button(new Rect(5,5130,60,30),"Image"))
				{
					iseqNormal4 = OpenPanel.Show(".png" , "Open image", "Choose a image for the normal state of the horizontal thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle4.normal.background != null)
				{
					if(GUI.Button(new Rect(70,5130,60,30),"None"))
					{
						gstyle4.normal.background = null;
						normalBack4 = string.Empty;
					}
				}
				GUI.color = gstyle4.normal.textColor;
				GUI.DrawTexture(new Rect(5,5170,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,5170,50,20),string.Empty,Hollow))
				{
					cseqNormal4 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Hover block for gstyle4.hover, tied to iseqHover4, hoverBack4 and cseqHover4.
				GUI.Label(new Rect(5,5200,100,20),"Hover");
				if(GUI.Button(new Rect(5,5230,60,30),"Image"))
				{
					iseqHover4 = OpenPanel.Show(".png" , "Open image", "Choose a image for the hover state of the horizontal thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle4.hover.background != null)
				{
					if(GUI.Button(new Rect(70,5230,60,30),"None"))
					{
						gstyle4.hover.background = null;
						hoverBack4 = string.Empty;
					}
				}
				GUI.color = gstyle4.hover.textColor;
				GUI.DrawTexture(new Rect(5,5270,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,5270,50,20),string.Empty,Hollow))
				{
					cseqHover4 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Active block for gstyle4.active, tied to iseqActive4, activeBack4 and
				// cseqActive4.
				GUI.Label(new Rect(5,5300,100,20),"Active");
				if(GUI.Button(new Rect(5,5330,60,30),"Image"))
				{
					iseqActive4 = OpenPanel.Show(".png" , "Open image", "Choose a image for the active state of the horizontal thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle4.active.background != null)
				{
					if(GUI.Button(new Rect(70,5330,60,30),"None"))
					{
						gstyle4.active.background = null;
						activeBack4 = string.Empty;
					}
				}
				GUI.color = gstyle4.active.textColor;
				GUI.DrawTexture(new Rect(5,5370,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,5370,50,20),string.Empty,Hollow))
				{
					cseqActive4 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Focused block for gstyle4.focused, tied to iseqFocus4, focusBack4 and
				// cseqFocus4.
				GUI.Label(new Rect(5,5400,100,20),"Focused");
				if(GUI.Button(new Rect(5,5430,60,30),"Image"))
				{
					iseqFocus4 = OpenPanel.Show(".png" , "Open image", "Choose a image for the focused state of the horizontal thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle4.focused.background != null)
				{
					if(GUI.Button(new Rect(70,5430,60,30),"None"))
					{
						gstyle4.focused.background = null;
						focusBack4 = string.Empty;
					}
				}
				GUI.color = gstyle4.focused.textColor;
				GUI.DrawTexture(new Rect(5,5470,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,5470,50,20),string.Empty,Hollow))
				{
					cseqFocus4 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Normal block for gstyle4.onNormal, tied to iseqOnNormal4, onNormalBack4 and
				// cseqOnNormal4.
				GUI.Label(new Rect(5,5500,100,20),"On Normal");
				if(GUI.Button(new Rect(5,5530,60,30),"Image"))
				{
					iseqOnNormal4 = OpenPanel.Show(".png" , "Open image", "Choose a image for the onNormal state of the horizontal thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle4.onNormal.background != null)
				{
					if(GUI.Button(new Rect(70,5530,60,30),"None"))
					{
						gstyle4.onNormal.background = null;
						onNormalBack4 = string.Empty;
					}
				}
				GUI.color = gstyle4.onNormal.textColor;
				GUI.DrawTexture(new Rect(5,5570,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,5570,50,20),string.Empty,Hollow))
				{
					cseqOnNormal4 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Hover block for gstyle4.onHover, tied to iseqOnHover4, onHoverBack4 and
				// cseqOnHover4.
				GUI.Label(new Rect(5,5600,100,20),"On Hover");
				if(GUI.Button(new Rect(5,5630,60,30),"Image"))
				{
					iseqOnHover4 = OpenPanel.Show(".png" , "Open image", "Choose a image for the onHover state of the horizontal thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle4.onHover.background != null)
				{
					if(GUI.Button(new Rect(70,5630,60,30),"None"))
					{
						gstyle4.onHover.background = null;
						onHoverBack4 = string.Empty;
					}
				}
				GUI.color = gstyle4.onHover.textColor;
				GUI.DrawTexture(new Rect(5,5670,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,5670,50,20),string.Empty,Hollow))
				{
					cseqOnHover4 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Active block for gstyle4.onActive, tied to iseqOnActive4, onActiveBack4 and
				// cseqOnActive4.
				GUI.Label(new Rect(5,5700,100,20),"On Active");
				if(GUI.Button(new Rect(5,5730,60,30),"Image"))
				{
					iseqOnActive4 = OpenPanel.Show(".png" , "Open image", "Choose a image for the onActive state of the horizontal thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle4.onActive.background != null)
				{
					if(GUI.Button(new Rect(70,5730,60,30),"None"))
					{
						gstyle4.onActive.background = null;
						onActiveBack4 = string.Empty;
					}
				}
				GUI.color = gstyle4.onActive.textColor;
				GUI.DrawTexture(new Rect(5,5770,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,5770,50,20),string.Empty,Hollow))
				{
					cseqOnActive4 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// On Focused block for gstyle4.onFocused, tied to iseqOnFocus4, onFocusBack4 and
				// cseqOnFocus4.
				GUI.Label(new Rect(5,5800,100,20),"On Focused");
				if(GUI.Button(new Rect(5,5830,60,30),"Image"))
				{
					iseqOnFocus4 = OpenPanel.Show(".png" , "Open image", "Choose a image for the onFocused state of the horizontal thumb.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				if(gstyle4.onFocused.background != null)
				{
					if(GUI.Button(new Rect(70,5830,60,30),"None"))
					{
						gstyle4.onFocused.background = null;
						onFocusBack4 = string.Empty;
					}
				}
				GUI.color = gstyle4.onFocused.textColor;
				GUI.DrawTexture(new Rect(5,5870,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,5870,50,20),string.Empty,Hollow))
				{
					cseqOnFocus4 = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				// Box-model, content-offset and fixed-size text for gstyle4.
				GUI.Label(new Rect(5,5900,100,20),"Border");
				GUI.Label(new Rect(10,5930,60,20),"Left:");
				BLeft4 = GUI.TextField(new Rect(70,5930,80,20), BLeft4);
				GUI.Label(new Rect(10,5960,60,20),"Right:");
				BRight4 = GUI.TextField(new Rect(70,5960,80,20), BRight4);
				GUI.Label(new Rect(10,5990,60,20),"Top:");
				BTop4 = GUI.TextField(new Rect(70,5990,80,20), BTop4);
				GUI.Label(new Rect(10,6020,60,20),"Bottom:");
				BBottom4 = GUI.TextField(new Rect(70,6020,80,20), BBottom4);
				GUI.Label(new Rect(5,6050,100,20),"Padding");
				GUI.Label(new Rect(10,6080,60,20),"Left:");
				PLeft4 = GUI.TextField(new Rect(70,6080,80,20), PLeft4);
				GUI.Label(new Rect(10,6110,60,20),"Right:");
				PRight4 = GUI.TextField(new Rect(70,6110,80,20), PRight4);
				GUI.Label(new Rect(10,6140,60,20),"Top:");
				PTop4 = GUI.TextField(new Rect(70,6140,80,20), PTop4);
				GUI.Label(new Rect(10,6170,60,20),"Bottom:");
				PBottom4 = GUI.TextField(new Rect(70,6170,80,20), PBottom4);
				GUI.Label(new Rect(5,6200,100,20),"Margin");
				GUI.Label(new Rect(10,6230,60,20),"Left:");
				MLeft4 = GUI.TextField(new Rect(70,6230,80,20), MLeft4);
				GUI.Label(new Rect(10,6260,60,20),"Right:");
				MRight4 = GUI.TextField(new Rect(70,6260,80,20), MRight4);
				GUI.Label(new Rect(10,6290,60,20),"Top:");
				MTop4 = GUI.TextField(new Rect(70,6290,80,20), MTop4);
				GUI.Label(new Rect(10,6320,60,20),"Bottom:");
				MBottom4 = GUI.TextField(new Rect(70,6320,80,20), MBottom4);
				GUI.Label(new Rect(5,6340,100,20),"Overflow");
				GUI.Label(new Rect(10,6370,60,20),"Left:");
				OLeft4 = GUI.TextField(new Rect(70,6370,80,20), OLeft4);
				GUI.Label(new Rect(10,6400,60,20),"Right:");
				ORight4 = GUI.TextField(new Rect(70,6400,80,20), ORight4);
				GUI.Label(new Rect(10,6430,60,20),"Top:");
				OTop4 = GUI.TextField(new Rect(70,6430,80,20), OTop4);
				GUI.Label(new Rect(10,6460,60,20),"Bottom:");
				OBottom4 = GUI.TextField(new Rect(70,6460,80,20), OBottom4);
				GUI.Label(new Rect(5,6490,100,20),"Content Offset");
				GUI.Label(new Rect(10,6520,40,20),"X:");
				Cx4 = GUI.TextField(new Rect(50,6520,80,20), Cx4);
				GUI.Label(new Rect(10,6550,40,20),"Y:");
				Cy4 = GUI.TextField(new Rect(50,6550,80,20), Cy4);
				GUI.Label(new Rect(5,6580,100,20),"Fixed Width");
				fixedWidth4 = GUI.TextField(new Rect(5,6600,100,20), fixedWidth4);
				GUI.Label(new Rect(5,6630,100,20),"Fixed Height");
				fixedHeight4 = GUI.TextField(new Rect(5,6650,100,20), fixedHeight4);
				
				// gstyle4's stretch flags change the style directly.
				gstyle4.stretchWidth = GUI.Toggle(new Rect(5,6680,100,20),gstyle4.stretchWidth, "Stretch Width");
				gstyle4.stretchHeight = GUI.Toggle(new Rect(5,6710,100,20),gstyle4.stretchHeight, "Stretch Height");
				
				
				// Background section for gstyle5. It offers only an image for the normal state and
				// the four box-model groups, with no colour swatch.
				GUI.Label(new Rect(5,6740,100,20),"Background image");
				if(GUI.Button(new Rect(5,6770,60,30),"Image"))
				{
					// The request number goes to backImageSeq. The chosen file ends up in
					// backImage and gstyle5.normal.background.
					backImageSeq = OpenPanel.Show(".png" , "Open image", "Choose a image for the background.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				// None clears the background texture and its path together.
				if(gstyle5.normal.background != null)
				{
					if(GUI.Button(new Rect(70,6770,60,30),"None"))
					{
						gstyle5.normal.background = null;
						backImage = string.Empty;
					}
				}
				// Box-model text for gstyle5. It has no content-offset or fixed-size fields.
				GUI.Label(new Rect(5,6810,100,20),"Border");
				GUI.Label(new Rect(10,6840,60,20),"Left:");
				BLeft5 = GUI.TextField(new Rect(70,6840,80,20), BLeft5);
				GUI.Label(new Rect(10,6870,60,20),"Right:");
				BRight5 = GUI.TextField(new Rect(70,6870,80,20), BRight5);
				GUI.Label(new Rect(10,6900,60,20),"Top:");
				BTop5 = GUI.TextField(new Rect(70,6900,80,20), BTop5);
				GUI.Label(new Rect(10,6930,60,20),"Bottom:");
				BBottom5 = GUI.TextField(new Rect(70,6930,80,20), BBottom5);
				GUI.Label(new Rect(5,6960,100,20),"Padding");
				GUI.Label(new Rect(10,6990,60,20),"Left:");
				PLeft5 = GUI.TextField(new Rect(70,6990,80,20), PLeft5);
				GUI.Label(new Rect(10,7020,60,20),"Right:");
				PRight5 = GUI.TextField(new Rect(70,7020,80,20), PRight5);
				GUI.Label(new Rect(10,7050,60,20),"Top:");
				PTop5 = GUI.TextField(new Rect(70,7050,80,20), PTop5);
				GUI.Label(new Rect(10,7080,60,20),"Bottom:");
				PBottom5 = GUI.TextField(new Rect(70,7080,80,20), PBottom5);
				GUI.Label(new Rect(5,7110,100,20),"Margin");
				GUI.Label(new Rect(10,7140,60,20),"Left:");
				MLeft5 = GUI.TextField(new Rect(70,7140,80,20), MLeft5);
				GUI.Label(new Rect(10,7170,60,20),"Right:");
				MRight5 = GUI.TextField(new Rect(70,7170,80,20), MRight5);
				GUI.Label(new Rect(10,7200,60,20),"Top:");
				MTop5 = GUI.TextField(new Rect(70,7200,80,20), MTop5);
				GUI.Label(new Rect(10,7230,60,20),"Bottom:");
				MBottom5 = GUI.TextField(new Rect(70,7230,80,20), MBottom5);
				GUI.Label(new Rect(5,7260,100,20),"Overflow");
				GUI.Label(new Rect(10,7290,60,20),"Left:");
				OLeft5 = GUI.TextField(new Rect(70,7290,80,20), OLeft5);
				GUI.Label(new Rect(10,7320,60,20),"Right:");
				ORight5 = GUI.TextField(new Rect(70,7320,80,20), ORight5);
				GUI.Label(new Rect(10,7350,60,20),"Top:");
				OTop5 = GUI.TextField(new Rect(70,7350,80,20), OTop5);
				GUI.Label(new Rect(10,7380,60,20),"Bottom:");
				OBottom5 = GUI.TextField(new Rect(70,7380,80,20), OBottom5);
				// Item style section for gstyle6. It offers one image for the selected states and
				// the two item text colours.
				GUI.Label(new Rect(5,7410,100,20),"Item Style");
				if(GUI.Button(new Rect(5,7440,60,30),"Image"))
				{
					// The request number goes to ListImageSeq. ImageLoaded later spreads the
					// texture over three on states.
					ListImageSeq = OpenPanel.Show(".png" , "Open image", "Choose a image for the selected state of the items.", MessageReceiver, null);
					MessageReceiver.SendMessage("InDialog");
				}
				// None clears all three on-state backgrounds and the path. The plain states keep
				// the transparent texture set in the constructor.
				if(gstyle6.onNormal.background != null)
				{
					if(GUI.Button(new Rect(70,7440,60,30),"None"))
					{
						gstyle6.onNormal.background = null;
						gstyle6.onHover.background = null; 
						gstyle6.onActive.background = null;
						ListImage = string.Empty;
					}
				}
				
				// The swatch shows ListColorUnselected rather than a colour read from gstyle6.
				// ColorPanelChanged keeps the two equal when it sets them.
				GUI.Label(new Rect(5,7480,150,20),"Textcolor unselected"); 
				GUI.color = ListColorUnselected;
				GUI.DrawTexture(new Rect(5,7510,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,7510,50,20),string.Empty,Hollow))
				{
					// ColorPanelChanged matches this number to set the unselected colour.
					cseqListColorUnSel = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				
				// The selected-item swatch works the same way with ListColorSelected and
				// cseqListColorSel.
				GUI.Label(new Rect(5,7540,150,20),"Textcolor selected"); 
				GUI.color = ListColorSelected;
				GUI.DrawTexture(new Rect(5,7570,50,20),colTex);
				GUI.color = defCol;
				if(GUI.Button(new Rect(5,7570,50,20),string.Empty,Hollow))
				{
					cseqListColorSel = ColorPanel.Show(MessageReceiver);
					MessageReceiver.SendMessage("InDialog");
				}
				
				
				
			}
			
			
			
			// Closes the Style scroll view whether or not its controls were drawn.
			GUI.EndScrollView();
		}
		
		// GUI.changed is true when a control changed its value during this pass, on either sheet.
		// In that case every field is parsed and pushed again, not just the edited one.
		if(GUI.changed)
		{
			// Sent before parsing, so the receiver hears of the change even when no string parses.
			MessageReceiver.SendMessage("Changed");
			// Empty text, non-numeric text and values outside the int range keep the current value.
			size.x = ParseOr(sizex, size.x);
			// Example: a sizey of "40" sets size.y to 40, while "4o" leaves size.y where it was.
			size.y = ParseOr(sizey, size.y);
			size.width = ParseOr(sizewidth, size.width);
			size.height = ParseOr(sizeheight, size.height);
			// The rect and scrollbar visibility are pushed on every change, whichever style mode
			// is active.
			Element.SetRect(size);
			Element.SetShowScrollbarsAllways(allwaysScrollers);
			// Standard mode strips all three custom styles on every change, so switching Standard
			// back on restores the element's default look at once.
			if(StandardStyle == true)
			{
				Element.RemoveScrollbarStyle();
				Element.RemoveBackgroundStyle();
				Element.RemoveItemStyle();
			}
			// Custom mode parses every text field into its style and then pushes all the styles.
			if(StandardStyle == false)
			{
				// border, padding, margin and overflow are RectOffset objects held by the style,
				// so setting their sides changes the style in place.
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
				// contentOffset is a Vector2 property, a struct returned by value, so its parts
				// cannot be set through the property. The value is copied, changed and assigned
				// back.
				Vector2 ccg = gstyle.contentOffset;
				ccg.x = ParseOr(Cx, ccg.x);
				ccg.y = ParseOr(Cy, ccg.y);
				gstyle.contentOffset = ccg;
				// Fixed sizes are floats, so the style's current float is the fallback.
				gstyle.fixedWidth = ParseOr(fixedWidth, gstyle.fixedWidth);
				gstyle.fixedHeight = ParseOr(fixedHeight, gstyle.fixedHeight);
				
				// gstyle2 gets the same treatment from its ...2 strings.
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
				Vector2 ccg2 = gstyle2.contentOffset;
				ccg2.x = ParseOr(Cx2, ccg2.x);
				ccg2.y = ParseOr(Cy2, ccg2.y);
				gstyle2.contentOffset = ccg2;
				gstyle2.fixedWidth = ParseOr(fixedWidth2, gstyle2.fixedWidth);
				gstyle2.fixedHeight = ParseOr(fixedHeight2, gstyle2.fixedHeight);
				
				// gstyle3 from its ...3 strings.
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
				// ccg is reused for gstyle3 and gstyle4. It is reloaded from each style first, so
				// no offset carries over from one style to the next.
				ccg = gstyle3.contentOffset;
				ccg.x = ParseOr(Cx3, ccg.x);
				ccg.y = ParseOr(Cy3, ccg.y);
				gstyle3.contentOffset = ccg;
				gstyle3.fixedWidth = ParseOr(fixedWidth3, gstyle3.fixedWidth);
				gstyle3.fixedHeight = ParseOr(fixedHeight3, gstyle3.fixedHeight);
				
				// gstyle4 from its ...4 strings.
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
				ccg = gstyle4.contentOffset;
				ccg.x = ParseOr(Cx4, ccg.x);
				ccg.y = ParseOr(Cy4, ccg.y);
				gstyle4.contentOffset = ccg;
				gstyle4.fixedWidth = ParseOr(fixedWidth4, gstyle4.fixedWidth);
				gstyle4.fixedHeight = ParseOr(fixedHeight4, gstyle4.fixedHeight);
				
				// gstyle5 takes only the four box-model groups.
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
				
				// Pushed in the order vertical scrollbar, horizontal scrollbar, vertical thumb,
				// horizontal thumb, matching the sections of the Style sheet. Background and item
				// styles follow.
				Element.SetScrollbarStyle(gstyle, gstyle2, gstyle3, gstyle4);
				Element.SetBackgroundStyle(gstyle5);
				Element.SetItemStyle(gstyle6);
				
			}
			
			
		}
	}
	
	/// <summary>
	/// Arrow keys move the element 1 pixel on each key press. With Shift held, only the 5-pixel
	/// branch runs.
	/// </summary>
	public override void Update()
	{
		// GetKeyDown is true only on the frame a key goes down, so holding an arrow key moves the
		// element once, not repeatedly.
		if(Input.GetKeyDown("up") && !ShiftHeld())
		{
			MessageReceiver.SendMessage("Changed");
			// Up lowers y because GUI y grows downward.
			size.y-=1;
			Element.SetRect(size);
			// Both position fields are refreshed although only one changed. The width and height
			// text stays as it is.
			sizex = string.Empty+(int)size.x;
			sizey = string.Empty+(int)size.y;
		}
		if(Input.GetKeyDown("down") && !ShiftHeld())
		{
			MessageReceiver.SendMessage("Changed");
			size.y+=1;
			Element.SetRect(size);
			sizex = string.Empty+(int)size.x;
			sizey = string.Empty+(int)size.y;
		}
		if(Input.GetKeyDown("left") && !ShiftHeld())
		{
			MessageReceiver.SendMessage("Changed");
			// Left lowers x by one pixel.
			size.x-=1;
			Element.SetRect(size);
			sizex = string.Empty+(int)size.x;
			sizey = string.Empty+(int)size.y;
		}
		if(Input.GetKeyDown("right") && !ShiftHeld())
		{
			MessageReceiver.SendMessage("Changed");
			size.x+=1;
			Element.SetRect(size);
			sizex = string.Empty+(int)size.x;
			sizey = string.Empty+(int)size.y;
		}
		// Example: a size.x of 100 with Shift and right arrow gives 105 in one press.
		if(ShiftHeld())
		{
			if(Input.GetKeyDown("up"))
			{
				MessageReceiver.SendMessage("Changed");
				// Each Shift step notifies the receiver and updates Element, just like the 1-pixel
				// steps.
				size.y-=5;
				Element.SetRect(size);
				sizex = string.Empty+(int)size.x;
				sizey = string.Empty+(int)size.y;
			}
			if(Input.GetKeyDown("down"))
			{
				MessageReceiver.SendMessage("Changed");
				size.y+=5;
				Element.SetRect(size);
				sizex = string.Empty+(int)size.x;
				sizey = string.Empty+(int)size.y;
			}
			if(Input.GetKeyDown("left"))
			{
				MessageReceiver.SendMessage("Changed");
				size.x-=5;
				Element.SetRect(size);
				sizex = string.Empty+(int)size.x;
				sizey = string.Empty+(int)size.y;
			}
			if(Input.GetKeyDown("right"))
			{
				MessageReceiver.SendMessage("Changed");
				size.x+=5;
				Element.SetRect(size);
				sizex = string.Empty+(int)size.x;
				sizey = string.Empty+(int)size.y;
			}
		}
	}
	
	/// <summary>
	/// Writes this object for export. The field order matches Save up to the font lines, but every
	/// image path is rewritten to imagePath plus its file name, and each existing image file is
	/// copied into CopyPath. It stops after fontsize, without the inspector text that Save adds, so
	/// Import rebuilds that text from the styles.
	/// </summary>
	public override void Export(StreamWriter writer, string CopyPath, string imagePath)
	{
		// The type tag is read by the caller, since Import starts with the name line.
		writer.WriteLine("ListView");
		writer.WriteLine(name);
		// The base-class Save* helpers used here must stay paired with their Load* counterparts in
		// Import, line for line.
		SaveRect(writer);
		writer.WriteLine(comment);
		SaveBool(visible,writer);
		SaveBool(allwaysScrollers,writer);
		
		// Six styles in the fixed order gstyle to gstyle6. Import reads them back in the same
		// order.
		SaveGUIStyle(gstyle, writer);
		SaveGUIStyle(gstyle2, writer);
		SaveGUIStyle(gstyle3, writer);
		SaveGUIStyle(gstyle4, writer);
		SaveGUIStyle(gstyle5, writer);
		SaveGUIStyle(gstyle6, writer);
		
				
		//copy image files
		if(File.Exists(normalBack)) File.Copy(normalBack, CopyPath+Path.GetFileName(normalBack), true);
		// File.Exists returns false for an empty path, so unset images are skipped. The true
		// argument overwrites any earlier copy in CopyPath.
		if(File.Exists(hoverBack)) File.Copy(hoverBack, CopyPath+Path.GetFileName(hoverBack), true);
		if(File.Exists(activeBack)) File.Copy(activeBack, CopyPath+Path.GetFileName(activeBack), true);
		if(File.Exists(focusBack)) File.Copy(focusBack, CopyPath+Path.GetFileName(focusBack), true);
		if(File.Exists(onNormalBack)) File.Copy(onNormalBack, CopyPath+Path.GetFileName(onNormalBack), true);
		if(File.Exists(onHoverBack)) File.Copy(onHoverBack, CopyPath+Path.GetFileName(onHoverBack), true);
		if(File.Exists(onActiveBack)) File.Copy(onActiveBack, CopyPath+Path.GetFileName(onActiveBack), true);
		if(File.Exists(onFocusBack)) File.Copy(onFocusBack, CopyPath+Path.GetFileName(onFocusBack), true);
		// Each written path is imagePath plus the bare file name. For example, an imagePath of
		// "img/" and a normalBack of "art/bar.png" give "img/bar.png". An empty path writes
		// imagePath alone, because Path.GetFileName returns an empty string for it.
		writer.WriteLine(imagePath+Path.GetFileName(normalBack));
		writer.WriteLine(imagePath+Path.GetFileName(hoverBack));
		writer.WriteLine(imagePath+Path.GetFileName(activeBack));
		writer.WriteLine(imagePath+Path.GetFileName(focusBack));
		writer.WriteLine(imagePath+Path.GetFileName(onNormalBack));
		writer.WriteLine(imagePath+Path.GetFileName(onHoverBack));
		writer.WriteLine(imagePath+Path.GetFileName(onActiveBack));
		writer.WriteLine(imagePath+Path.GetFileName(onFocusBack));
		// The same copy-then-write pattern applies to gstyle2's eight paths.
		if(File.Exists(normalBack2)) File.Copy(normalBack2, CopyPath+Path.GetFileName(normalBack2), true);
		if(File.Exists(hoverBack2)) File.Copy(hoverBack2, CopyPath+Path.GetFileName(hoverBack2), true);
		if(File.Exists(activeBack2)) File.Copy(activeBack2, CopyPath+Path.GetFileName(activeBack2), true);
		if(File.Exists(focusBack2)) File.Copy(focusBack2, CopyPath+Path.GetFileName(focusBack2), true);
		if(File.Exists(onNormalBack2)) File.Copy(onNormalBack2, CopyPath+Path.GetFileName(onNormalBack2), true);
		if(File.Exists(onHoverBack2)) File.Copy(onHoverBack2, CopyPath+Path.GetFileName(onHoverBack2), true);
		if(File.Exists(onActiveBack2)) File.Copy(onActiveBack2, CopyPath+Path.GetFileName(onActiveBack2), true);
		if(File.Exists(onFocusBack2)) File.Copy(onFocusBack2, CopyPath+Path.GetFileName(onFocusBack2), true);
		writer.WriteLine(imagePath+Path.GetFileName(normalBack2));
		writer.WriteLine(imagePath+Path.GetFileName(hoverBack2));
		writer.WriteLine(imagePath+Path.GetFileName(activeBack2));
		writer.WriteLine(imagePath+Path.GetFileName(focusBack2));
		writer.WriteLine(imagePath+Path.GetFileName(onNormalBack2));
		writer.WriteLine(imagePath+Path.GetFileName(onHoverBack2));
		writer.WriteLine(imagePath+Path.GetFileName(onActiveBack2));
		writer.WriteLine(imagePath+Path.GetFileName(onFocusBack2));
		// Copy and write for gstyle3's eight paths.
		if(File.Exists(normalBack3)) File.Copy(normalBack3, CopyPath+Path.GetFileName(normalBack3), true);
		if(File.Exists(hoverBack3)) File.Copy(hoverBack3, CopyPath+Path.GetFileName(hoverBack3), true);
		if(File.Exists(activeBack3)) File.Copy(activeBack3, CopyPath+Path.GetFileName(activeBack3), true);
		if(File.Exists(focusBack3)) File.Copy(focusBack3, CopyPath+Path.GetFileName(focusBack3), true);
		if(File.Exists(onNormalBack3)) File.Copy(onNormalBack3, CopyPath+Path.GetFileName(onNormalBack3), true);
		if(File.Exists(onHoverBack3)) File.Copy(onHoverBack3, CopyPath+Path.GetFileName(onHoverBack3), true);
		if(File.Exists(onActiveBack3)) File.Copy(onActiveBack3, CopyPath+Path.GetFileName(onActiveBack3), true);
		if(File.Exists(onFocusBack3)) File.Copy(onFocusBack3, CopyPath+Path.GetFileName(onFocusBack3), true);
		writer.WriteLine(imagePath+Path.GetFileName(normalBack3));
		writer.WriteLine(imagePath+Path.GetFileName(hoverBack3));
		writer.WriteLine(imagePath+Path.GetFileName(activeBack3));
		writer.WriteLine(imagePath+Path.GetFileName(focusBack3));
		writer.WriteLine(imagePath+Path.GetFileName(onNormalBack3));
		writer.WriteLine(imagePath+Path.GetFileName(onHoverBack3));
		writer.WriteLine(imagePath+Path.GetFileName(onActiveBack3));
		writer.WriteLine(imagePath+Path.GetFileName(onFocusBack3));
		// Copy and write for gstyle4's eight paths.
		if(File.Exists(normalBack4)) File.Copy(normalBack4, CopyPath+Path.GetFileName(normalBack4), true);
		if(File.Exists(hoverBack4)) File.Copy(hoverBack4, CopyPath+Path.GetFileName(hoverBack4), true);
		if(File.Exists(activeBack4)) File.Copy(activeBack4, CopyPath+Path.GetFileName(activeBack4), true);
		if(File.Exists(focusBack4)) File.Copy(focusBack4, CopyPath+Path.GetFileName(focusBack4), true);
		if(File.Exists(onNormalBack4)) File.Copy(onNormalBack4, CopyPath+Path.GetFileName(onNormalBack4), true);
		if(File.Exists(onHoverBack4)) File.Copy(onHoverBack4, CopyPath+Path.GetFileName(onHoverBack4), true);
		if(File.Exists(onActiveBack4)) File.Copy(onActiveBack4, CopyPath+Path.GetFileName(onActiveBack4), true);
		if(File.Exists(onFocusBack4)) File.Copy(onFocusBack4, CopyPath+Path.GetFileName(onFocusBack4), true);
		writer.WriteLine(imagePath+Path.GetFileName(normalBack4));
		writer.WriteLine(imagePath+Path.GetFileName(hoverBack4));
		writer.WriteLine(imagePath+Path.GetFileName(activeBack4));
		writer.WriteLine(imagePath+Path.GetFileName(focusBack4));
		writer.WriteLine(imagePath+Path.GetFileName(onNormalBack4));
		writer.WriteLine(imagePath+Path.GetFileName(onHoverBack4));
		writer.WriteLine(imagePath+Path.GetFileName(onActiveBack4));
		writer.WriteLine(imagePath+Path.GetFileName(onFocusBack4));
		// Background and item images follow the 32 state paths, copied and renamed the same way.
		if(File.Exists(backImage)) File.Copy(backImage, CopyPath+Path.GetFileName(backImage), true);
		if(File.Exists(this.ListImage)) File.Copy(this.ListImage, CopyPath+Path.GetFileName(this.ListImage), true);
		writer.WriteLine(imagePath+Path.GetFileName(backImage));
		writer.WriteLine(imagePath+Path.GetFileName(this.ListImage));
		// The colours, StandardStyle, fontname and fontsize close the export record.
		SaveColor(ListColorUnselected, writer);
		SaveColor(ListColorSelected, writer);
		
		SaveBool(StandardStyle,writer);
		writer.WriteLine(fontname);
		writer.WriteLine(fontsize);
		// A font given as an existing file path is copied too, but not into CopyPath.
		if(File.Exists(fontname)==true)
		{
			// The destination drops the last seven characters of CopyPath and appends "Plugins/".
			// CopyPath must therefore be at least seven characters long, or Substring throws.
			string dest = CopyPath.Substring(0,CopyPath.Length-7);
			dest+="Plugins/";
			File.Copy(fontname, dest+Path.GetFileName(fontname), true);
		}
		
	}
	
	/// <summary>
	/// Reads a record written by Export. Besides restoring fields, it turns every non-empty image
	/// path into a load request and rebuilds all inspector text fields from the loaded values,
	/// because Export does not store them.
	/// </summary>
	public override void Import(StreamReader reader, string ImageFolder)
	{
		name = reader.ReadLine();
		LoadRect(reader);
		// Element gets the current size right after LoadRect, so the element matches the rect just
		// read.
		Element.SetRect(size);
		comment = reader.ReadLine();
		visible = LoadBool(reader);
		allwaysScrollers = LoadBool(reader);
		// The scrollbar flag reaches Element here rather than waiting for an inspector change.
		Element.SetShowScrollbarsAllways(allwaysScrollers);
		// Each style field gets the object returned by LoadGUIStyle, in Export's order.
		gstyle = LoadGUIStyle(reader);
		gstyle2 = LoadGUIStyle(reader);
		gstyle3 = LoadGUIStyle(reader);
		gstyle4 = LoadGUIStyle(reader);
		gstyle5 = LoadGUIStyle(reader);
		gstyle6 = LoadGUIStyle(reader);
		// Each of the 32 path lines passes through ImportPath together with ImageFolder, in
		// Export's group order.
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
		normalBack3 = ImportPath(ImageFolder, reader.ReadLine());
		hoverBack3 = ImportPath(ImageFolder, reader.ReadLine());
		activeBack3 = ImportPath(ImageFolder, reader.ReadLine());
		focusBack3 = ImportPath(ImageFolder, reader.ReadLine());
		onNormalBack3 = ImportPath(ImageFolder, reader.ReadLine());
		onHoverBack3 = ImportPath(ImageFolder, reader.ReadLine());
		onActiveBack3 = ImportPath(ImageFolder, reader.ReadLine());
		onFocusBack3 = ImportPath(ImageFolder, reader.ReadLine());
		normalBack4 = ImportPath(ImageFolder, reader.ReadLine());
		hoverBack4 = ImportPath(ImageFolder, reader.ReadLine());
		activeBack4 = ImportPath(ImageFolder, reader.ReadLine());
		focusBack4 = ImportPath(ImageFolder, reader.ReadLine());
		onNormalBack4 = ImportPath(ImageFolder, reader.ReadLine());
		onHoverBack4 = ImportPath(ImageFolder, reader.ReadLine());
		onActiveBack4 = ImportPath(ImageFolder, reader.ReadLine());
		onFocusBack4 = ImportPath(ImageFolder, reader.ReadLine());
		
		// A GameObject tagged "GUIDialogShower" must exist. FindWithTag returns null otherwise,
		// and the GetComponent call then throws. The shower hands out the request numbers.
		GameObject temp = GameObject.FindWithTag("GUIDialogShower");
		GUIDialogShower shower = (GUIDialogShower)temp.GetComponent(typeof(GUIDialogShower));
		Parameter param;
		// For each non-empty path, the code takes a fresh request number, keeps it in the matching
		// iseq field, and sends a Parameter with the number, the path and this object to the
		// receiver as "LoadImageLoad". ImageLoaded later matches the number to put the texture
		// into the right state.
		if(normalBack != string.Empty)
		{
			iseqNormal = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqNormal;
			param.path = normalBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(hoverBack != string.Empty)
		{
			iseqHover = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqHover;
			param.path = hoverBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(activeBack != string.Empty)
		{
			iseqActive = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqActive;
			param.path = activeBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(focusBack != string.Empty)
		{
			iseqFocus = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqFocus;
			param.path = focusBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onNormalBack != string.Empty)
		{
			iseqOnNormal = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnNormal;
			param.path = onNormalBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onHoverBack != string.Empty)
		{
			iseqOnHover = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnHover;
			param.path = onHoverBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		// onFocused is requested before onActive here. The order only affects which numbers each
		// one gets.
		if(onFocusBack != string.Empty)
		{
			iseqOnFocus = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnFocus;
			param.path = onFocusBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onActiveBack != string.Empty)
		{
			iseqOnActive = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnActive;
			param.path = onActiveBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		// Load requests for gstyle2's states, stored in the iseq...2 fields.
		if(normalBack2 != string.Empty)
		{
			iseqNormal2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqNormal2;
			param.path = normalBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(hoverBack2 != string.Empty)
		{
			iseqHover2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqHover2;
			param.path = hoverBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(activeBack2 != string.Empty)
		{
			iseqActive2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqActive2;
			param.path = activeBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(focusBack2 != string.Empty)
		{
			iseqFocus2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqFocus2;
			param.path = focusBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onNormalBack2 != string.Empty)
		{
			iseqOnNormal2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnNormal2;
			param.path = onNormalBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onHoverBack2 != string.Empty)
		{
			iseqOnHover2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnHover2;
			param.path = onHoverBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onFocusBack2 != string.Empty)
		{
			iseqOnFocus2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnFocus2;
			param.path = onFocusBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onActiveBack2 != string.Empty)
		{
			iseqOnActive2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnActive2;
			param.path = onActiveBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		// Load requests for gstyle3's states, stored in the iseq...3 fields.
		if(normalBack3 != string.Empty)
		{
			iseqNormal3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqNormal3;
			param.path = normalBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(hoverBack3 != string.Empty)
		{
			iseqHover3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqHover3;
			param.path = hoverBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(activeBack3 != string.Empty)
		{
			iseqActive3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqActive3;
			param.path = activeBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(focusBack3 != string.Empty)
		{
			iseqFocus3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqFocus3;
			param.path = focusBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onNormalBack3 != string.Empty)
		{
			iseqOnNormal3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnNormal3;
			param.path = onNormalBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onHoverBack3 != string.Empty)
		{
			iseqOnHover3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnHover3;
			param.path = onHoverBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onFocusBack3 != string.Empty)
		{
			iseqOnFocus3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnFocus3;
			param.path = onFocusBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onActiveBack3 != string.Empty)
		{
			iseqOnActive3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnActive3;
			param.path = onActiveBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		// Load requests for gstyle4's states, stored in the iseq...4 fields.
		if(normalBack4 != string.Empty)
		{
			iseqNormal4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqNormal4;
			param.path = normalBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(hoverBack4 != string.Empty)
		{
			iseqHover4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqHover4;
			param.path = hoverBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(activeBack4 != string.Empty)
		{
			iseqActive4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqActive4;
			param.path = activeBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(focusBack4 != string.Empty)
		{
			iseqFocus4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqFocus4;
			param.path = focusBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onNormalBack4 != string.Empty)
		{
			iseqOnNormal4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnNormal4;
			param.path = onNormalBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onHoverBack4 != string.Empty)
		{
			iseqOnHover4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnHover4;
			param.path = onHoverBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onFocusBack4 != string.Empty)
		{
			iseqOnFocus4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnFocus4;
			param.path = onFocusBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onActiveBack4 != string.Empty)
		{
			iseqOnActive4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnActive4;
			param.path = onActiveBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		// The background and item image paths come after the 32 state paths in the record, so they
		// are read only now.
		backImage = ImportPath(ImageFolder, reader.ReadLine());
		ListImage = ImportPath(ImageFolder, reader.ReadLine());
		if(backImage != string.Empty)
		{
			backImageSeq = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = backImageSeq;
			param.path = backImage;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		// The item image request uses ListImageSeq, which ImageLoaded spreads over gstyle6's three
		// on states.
		if(ListImage != string.Empty)
		{
			ListImageSeq = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = ListImageSeq;
			param.path = ListImage;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		// The colour lines, then StandardStyle, in Export's order.
		ListColorUnselected = LoadColor(reader);
		ListColorSelected = LoadColor(reader);
		StandardStyle = LoadBool(reader);
		// Custom styles are pushed only in custom mode. In standard mode Element keeps whatever
		// styles it had.
		if(StandardStyle == false)
		{
			Element.SetItemStyle(gstyle6);
			Element.SetScrollbarStyle(gstyle, gstyle2, gstyle3, gstyle4);
			Element.SetBackgroundStyle(gstyle5);
		}
		fontname = reader.ReadLine();
		fontsize = reader.ReadLine();
		// A GameObject tagged "FontPlugin" must exist, for the same reason as the dialog shower.
		// getFont is called even when fontname is empty.
		GameObject temp2 = GameObject.FindWithTag("FontPlugin");
		FontPlugins fp = (FontPlugins)temp2.GetComponent(typeof(FontPlugins));
		Element.SetFont(fp.getFont(fontname,fontsize));
		
		// Export stores no inspector text, so it is rebuilt from the values just loaded. size is
		// formatted without an int cast here, so an x of 12.5 shows as "12.5".
		sizex = string.Empty+size.x;
		sizey = string.Empty+size.y;
		sizewidth = string.Empty+size.width;
		sizeheight = string.Empty+size.height;
		// Each style's box-model ints, content offset and fixed sizes are turned back into text,
		// so the Style sheet shows what was loaded.
		BLeft = string.Empty+gstyle.border.left;
		BRight = string.Empty+gstyle.border.right;
		BTop = string.Empty+gstyle.border.top;
		BBottom = string.Empty+gstyle.border.bottom;
		PLeft = string.Empty+gstyle.padding.left;
		PRight = string.Empty+gstyle.padding.right;
		PTop = string.Empty+gstyle.padding.top;
		PBottom = string.Empty+gstyle.padding.bottom;
		MLeft = string.Empty+gstyle.margin.left;
		MRight = string.Empty+gstyle.margin.right;
		MTop = string.Empty+gstyle.margin.top;
		MBottom = string.Empty+gstyle.margin.bottom;
		OLeft = string.Empty+gstyle.overflow.left;
		ORight = string.Empty+gstyle.overflow.right;
		OTop = string.Empty+gstyle.overflow.top;
		OBottom = string.Empty+gstyle.overflow.bottom;
		Cx = string.Empty+gstyle.contentOffset.x;
		Cy = string.Empty+gstyle.contentOffset.y;
		fixedWidth = string.Empty+gstyle.fixedWidth;
		fixedHeight = string.Empty+gstyle.fixedHeight;
		
		// Text rebuilt from gstyle2.
		BLeft2 = string.Empty+gstyle2.border.left;
		BRight2 = string.Empty+gstyle2.border.right;
		BTop2 = string.Empty+gstyle2.border.top;
		BBottom2 = string.Empty+gstyle2.border.bottom;
		PLeft2 = string.Empty+gstyle2.padding.left;
		PRight2 = string.Empty+gstyle2.padding.right;
		PTop2 = string.Empty+gstyle2.padding.top;
		PBottom2 = string.Empty+gstyle2.padding.bottom;
		MLeft2 = string.Empty+gstyle2.margin.left;
		MRight2 = string.Empty+gstyle2.margin.right;
		MTop2 = string.Empty+gstyle2.margin.top;
		MBottom2 = string.Empty+gstyle2.margin.bottom;
		OLeft2 = string.Empty+gstyle2.overflow.left;
		ORight2 = string.Empty+gstyle2.overflow.right;
		OTop2 = string.Empty+gstyle2.overflow.top;
		OBottom2 = string.Empty+gstyle2.overflow.bottom;
		Cx2 = string.Empty+gstyle2.contentOffset.x;
		Cy2 = string.Empty+gstyle2.contentOffset.y;
		fixedWidth2 = string.Empty+gstyle2.fixedWidth;
		fixedHeight2 = string.Empty+gstyle2.fixedHeight;
		
		// Text rebuilt from gstyle3.
		BLeft3 = string.Empty+gstyle3.border.left;
		BRight3 = string.Empty+gstyle3.border.right;
		BTop3 = string.Empty+gstyle3.border.top;
		BBottom3 = string.Empty+gstyle3.border.bottom;
		PLeft3 = string.Empty+gstyle3.padding.left;
		PRight3 = string.Empty+gstyle3.padding.right;
		PTop3 = string.Empty+gstyle3.padding.top;
		PBottom3 = string.Empty+gstyle3.padding.bottom;
		MLeft3 = string.Empty+gstyle3.margin.left;
		MRight3 = string.Empty+gstyle3.margin.right;
		MTop3 = string.Empty+gstyle3.margin.top;
		MBottom3 = string.Empty+gstyle3.margin.bottom;
		OLeft3 = string.Empty+gstyle3.overflow.left;
		ORight3 = string.Empty+gstyle3.overflow.right;
		OTop3 = string.Empty+gstyle3.overflow.top;
		OBottom3 = string.Empty+gstyle3.overflow.bottom;
		Cx3 = string.Empty+gstyle3.contentOffset.x;
		Cy3 = string.Empty+gstyle3.contentOffset.y;
		fixedWidth3 = string.Empty+gstyle3.fixedWidth;
		fixedHeight3 = string.Empty+gstyle3.fixedHeight;
		
		// Text rebuilt from gstyle4.
		BLeft4 = string.Empty+gstyle4.border.left;
		BRight4 = string.Empty+gstyle4.border.right;
		BTop4 = string.Empty+gstyle4.border.top;
		BBottom4 = string.Empty+gstyle4.border.bottom;
		PLeft4 = string.Empty+gstyle4.padding.left;
		PRight4 = string.Empty+gstyle4.padding.right;
		PTop4 = string.Empty+gstyle4.padding.top;
		PBottom4 = string.Empty+gstyle4.padding.bottom;
		MLeft4 = string.Empty+gstyle4.margin.left;
		MRight4 = string.Empty+gstyle4.margin.right;
		MTop4 = string.Empty+gstyle4.margin.top;
		MBottom4 = string.Empty+gstyle4.margin.bottom;
		OLeft4 = string.Empty+gstyle4.overflow.left;
		ORight4 = string.Empty+gstyle4.overflow.right;
		OTop4 = string.Empty+gstyle4.overflow.top;
		OBottom4 = string.Empty+gstyle4.overflow.bottom;
		Cx4 = string.Empty+gstyle4.contentOffset.x;
		Cy4 = string.Empty+gstyle4.contentOffset.y;
		fixedWidth4 = string.Empty+gstyle4.fixedWidth;
		fixedHeight4 = string.Empty+gstyle4.fixedHeight;
		
		// Text rebuilt from gstyle5's four box-model groups only, matching what the sheet edits
		// for it.
		BLeft5 = string.Empty+gstyle5.border.left;
		BRight5 = string.Empty+gstyle5.border.right;
		BTop5 = string.Empty+gstyle5.border.top;
		BBottom5 = string.Empty+gstyle5.border.bottom;
		PLeft5 = string.Empty+gstyle5.padding.left;
		PRight5 = string.Empty+gstyle5.padding.right;
		PTop5 = string.Empty+gstyle5.padding.top;
		PBottom5 = string.Empty+gstyle5.padding.bottom;
		MLeft5 = string.Empty+gstyle5.margin.left;
		MRight5 = string.Empty+gstyle5.margin.right;
		MTop5 = string.Empty+gstyle5.margin.top;
		MBottom5 = string.Empty+gstyle5.margin.bottom;
		OLeft5 = string.Empty+gstyle5.overflow.left;
		ORight5 = string.Empty+gstyle5.overflow.right;
		OTop5 = string.Empty+gstyle5.overflow.top;
		OBottom5 = string.Empty+gstyle5.overflow.bottom;
	
		
	}
	
	/// <summary>
	/// Writes the full editing state. It has the same head as Export but leaves image paths
	/// unchanged, and it then writes all inspector text fields verbatim: 100 lines from sizex to
	/// OBottom5. Load reads exactly this order.
	/// </summary>
	public override void Save(StreamWriter writer)
	{
		writer.WriteLine("ListView");
		writer.WriteLine(name);
		SaveRect(writer);
		writer.WriteLine(comment);
		SaveBool(visible,writer);
		SaveBool(allwaysScrollers,writer);
		
		SaveGUIStyle(gstyle, writer);
		SaveGUIStyle(gstyle2, writer);
		SaveGUIStyle(gstyle3, writer);
		SaveGUIStyle(gstyle4, writer);
		SaveGUIStyle(gstyle5, writer);
		SaveGUIStyle(gstyle6, writer);
		
		// Paths are written as stored, so the saved record still points at the images where they
		// were chosen, and no file is copied.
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
		writer.WriteLine(normalBack3);
		writer.WriteLine(hoverBack3);
		writer.WriteLine(activeBack3);
		writer.WriteLine(focusBack3);
		writer.WriteLine(onNormalBack3);
		writer.WriteLine(onHoverBack3);
		writer.WriteLine(onActiveBack3);
		writer.WriteLine(onFocusBack3);
		writer.WriteLine(normalBack4);
		writer.WriteLine(hoverBack4);
		writer.WriteLine(activeBack4);
		writer.WriteLine(focusBack4);
		writer.WriteLine(onNormalBack4);
		writer.WriteLine(onHoverBack4);
		writer.WriteLine(onActiveBack4);
		writer.WriteLine(onFocusBack4);
		writer.WriteLine(backImage);
		writer.WriteLine(this.ListImage);
		// The colours, then StandardStyle and the font strings, in the same order as Export.
		SaveColor(ListColorUnselected, writer);
		SaveColor(ListColorSelected, writer);
		
		SaveBool(StandardStyle,writer);
		writer.WriteLine(fontname);
		writer.WriteLine(fontsize);
		// Text fields are saved as typed, including text that does not parse, so Load restores the
		// inspector exactly as it was left.
		writer.WriteLine(sizex);
		writer.WriteLine(sizey);
		writer.WriteLine(sizewidth);
		writer.WriteLine(sizeheight);
		// gstyle's box-model, content-offset and fixed-size text, followed by the same twenty
		// values for gstyle2 to gstyle4 and sixteen for gstyle5.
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
	/// Reads a record written by Save, in its order. Unlike Import, it takes paths as written and
	/// reads the colours before making load requests, and it takes the inspector text from the file
	/// instead of rebuilding it.
	/// </summary>
	public override void Load(StreamReader reader)
	{
		name = reader.ReadLine();
		LoadRect(reader);
		Element.SetRect(size);
		comment = reader.ReadLine();
		visible = LoadBool(reader);
		allwaysScrollers = LoadBool(reader);
		Element.SetShowScrollbarsAllways(allwaysScrollers);
		gstyle = LoadGUIStyle(reader);
		gstyle2 = LoadGUIStyle(reader);
		gstyle3 = LoadGUIStyle(reader);
		gstyle4 = LoadGUIStyle(reader);
		gstyle5 = LoadGUIStyle(reader);
		gstyle6 = LoadGUIStyle(reader);
		// Raw paths in Save's group order, with no ImportPath step.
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
		normalBack3 = reader.ReadLine();
		hoverBack3 = reader.ReadLine();
		activeBack3 = reader.ReadLine();
		focusBack3 = reader.ReadLine();
		onNormalBack3 = reader.ReadLine();
		onHoverBack3 = reader.ReadLine();
		onActiveBack3 = reader.ReadLine();
		onFocusBack3 = reader.ReadLine();
		normalBack4 = reader.ReadLine();
		hoverBack4 = reader.ReadLine();
		activeBack4 = reader.ReadLine();
		focusBack4 = reader.ReadLine();
		onNormalBack4 = reader.ReadLine();
		onHoverBack4 = reader.ReadLine();
		onActiveBack4 = reader.ReadLine();
		onFocusBack4 = reader.ReadLine();
		
		// Background and item paths, then the two colours, come before any load request is made.
		backImage = reader.ReadLine();
		ListImage = reader.ReadLine();
		ListColorUnselected = LoadColor(reader);
		ListColorSelected = LoadColor(reader);
		// The same precondition as in Import: a GameObject tagged "GUIDialogShower" must exist.
		GameObject temp = GameObject.FindWithTag("GUIDialogShower");
		GUIDialogShower shower = (GUIDialogShower)temp.GetComponent(typeof(GUIDialogShower));
		Parameter param;
		// The same request pattern as Import: a fresh number per non-empty path, kept in its iseq
		// field and sent with "LoadImageLoad".
		if(normalBack != string.Empty)
		{
			iseqNormal = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqNormal;
			param.path = normalBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(hoverBack != string.Empty)
		{
			iseqHover = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqHover;
			param.path = hoverBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(activeBack != string.Empty)
		{
			iseqActive = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqActive;
			param.path = activeBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(focusBack != string.Empty)
		{
			iseqFocus = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqFocus;
			param.path = focusBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onNormalBack != string.Empty)
		{
			iseqOnNormal = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnNormal;
			param.path = onNormalBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onHoverBack != string.Empty)
		{
			iseqOnHover = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnHover;
			param.path = onHoverBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onFocusBack != string.Empty)
		{
			iseqOnFocus = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnFocus;
			param.path = onFocusBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onActiveBack != string.Empty)
		{
			iseqOnActive = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnActive;
			param.path = onActiveBack;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		// Requests for gstyle2's states.
		if(normalBack2 != string.Empty)
		{
			iseqNormal2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqNormal2;
			param.path = normalBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(hoverBack2 != string.Empty)
		{
			iseqHover2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqHover2;
			param.path = hoverBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(activeBack2 != string.Empty)
		{
			iseqActive2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqActive2;
			param.path = activeBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(focusBack2 != string.Empty)
		{
			iseqFocus2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqFocus2;
			param.path = focusBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onNormalBack2 != string.Empty)
		{
			iseqOnNormal2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnNormal2;
			param.path = onNormalBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onHoverBack2 != string.Empty)
		{
			iseqOnHover2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnHover2;
			param.path = onHoverBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onFocusBack2 != string.Empty)
		{
			iseqOnFocus2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnFocus2;
			param.path = onFocusBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onActiveBack2 != string.Empty)
		{
			iseqOnActive2 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnActive2;
			param.path = onActiveBack2;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		// Requests for gstyle3's states.
		if(normalBack3 != string.Empty)
		{
			iseqNormal3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqNormal3;
			param.path = normalBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(hoverBack3 != string.Empty)
		{
			iseqHover3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqHover3;
			param.path = hoverBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(activeBack3 != string.Empty)
		{
			iseqActive3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqActive3;
			param.path = activeBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(focusBack3 != string.Empty)
		{
			iseqFocus3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqFocus3;
			param.path = focusBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onNormalBack3 != string.Empty)
		{
			iseqOnNormal3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnNormal3;
			param.path = onNormalBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onHoverBack3 != string.Empty)
		{
			iseqOnHover3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnHover3;
			param.path = onHoverBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onFocusBack3 != string.Empty)
		{
			iseqOnFocus3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnFocus3;
			param.path = onFocusBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onActiveBack3 != string.Empty)
		{
			iseqOnActive3 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnActive3;
			param.path = onActiveBack3;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		// Requests for gstyle4's states.
		if(normalBack4 != string.Empty)
		{
			iseqNormal4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqNormal4;
			param.path = normalBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(hoverBack4 != string.Empty)
		{
			iseqHover4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqHover4;
			param.path = hoverBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(activeBack4 != string.Empty)
		{
			iseqActive4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqActive4;
			param.path = activeBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(focusBack4 != string.Empty)
		{
			iseqFocus4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqFocus4;
			param.path = focusBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onNormalBack4 != string.Empty)
		{
			iseqOnNormal4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnNormal4;
			param.path = onNormalBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onHoverBack4 != string.Empty)
		{
			iseqOnHover4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnHover4;
			param.path = onHoverBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onFocusBack4 != string.Empty)
		{
			iseqOnFocus4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnFocus4;
			param.path = onFocusBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		
		if(onActiveBack4 != string.Empty)
		{
			iseqOnActive4 = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = iseqOnActive4;
			param.path = onActiveBack4;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		// Requests for the background and item images use backImageSeq and ListImageSeq.
		if(backImage != string.Empty)
		{
			backImageSeq = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = backImageSeq;
			param.path = backImage;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		if(ListImage != string.Empty)
		{
			ListImageSeq = shower.GetSeqNum();
			param = new Parameter();
			param.seqnum = ListImageSeq;
			param.path = ListImage;
			param.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", param);
		}
		// StandardStyle and the font lines follow the colours in Save's order. The load requests
		// in between read nothing from the file.
		StandardStyle = LoadBool(reader);
		fontname = reader.ReadLine();
		fontsize = reader.ReadLine();
		// A GameObject tagged "FontPlugin" must exist, and getFont is called even with an empty
		// fontname.
		GameObject temp2 = GameObject.FindWithTag("FontPlugin");
		FontPlugins fp = (FontPlugins)temp2.GetComponent(typeof(FontPlugins));
		Element.SetFont(fp.getFont(fontname,fontsize));
		// The styles are pushed only in custom mode, after the font has been applied.
		if(StandardStyle == false)
		{
			Element.SetItemStyle(gstyle6);
			Element.SetScrollbarStyle(gstyle, gstyle2, gstyle3, gstyle4);
			Element.SetBackgroundStyle(gstyle5);
		}
		// These strings overwrite the inspector fields directly. Fields that do not hold whole
		// numbers keep the current value at the next parse in InspectorDraw.
		sizex = reader.ReadLine();
		sizey = reader.ReadLine();
		sizewidth = reader.ReadLine();
		sizeheight = reader.ReadLine();
		// The box-model text for gstyle to gstyle5 follows in Save's order. The styles themselves
		// already came from LoadGUIStyle, so these strings affect them only at the next parse.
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
		Cy3 = reader.ReadLine();
		fixedWidth3 = reader.ReadLine();
		fixedHeight3 = reader.ReadLine();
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
	/// Handles a font dialog result. "Changed" is sent before the number check, so it fires for any
	/// result. Only a matching fontseq updates the font strings and the element.
	/// </summary>
	public override void FontPanelChanged(FontPanelResult result)
	{
		MessageReceiver.SendMessage("Changed");
		if(fontseq == result.seqnum)
		{
			fontname = result.fontname;
			fontsize = result.size;
			Element.SetFont(result.font);
		}
	}
	
	/// <summary>
	/// Handles a file dialog result. A cancelled dialog does nothing. Otherwise the file is first
	/// sent to the receiver as "LoadImage", and the request number then picks which path field
	/// stores the filename. The first match returns, and a number matching no field still leaves
	/// the load message sent.
	/// </summary>
	public override void OpenPanelDidEnd(FileDialogResult result)
	{
		if(result.canceled == false)
		{
			MessageReceiver.SendMessage("LoadImage", result.filename);
			// The checks run in the order of the fields, four groups of eight followed by the
			// background and item numbers.
			if(result.seqnum == iseqNormal){ normalBack = result.filename; return;}
			if(result.seqnum == iseqHover){ hoverBack = result.filename; return;}
			if(result.seqnum == iseqActive){ activeBack = result.filename; return;}
			if(result.seqnum == iseqFocus){ focusBack = result.filename; return;}
			if(result.seqnum == iseqOnNormal){ onNormalBack = result.filename; return;}
			if(result.seqnum == iseqOnHover){ onHoverBack = result.filename; return;}
			if(result.seqnum == iseqOnActive){ onActiveBack = result.filename; return;}
			if(result.seqnum == iseqOnFocus){ onFocusBack = result.filename; return;}
			if(result.seqnum == iseqNormal2){ normalBack2 = result.filename; return;}
			if(result.seqnum == iseqHover2){ hoverBack2 = result.filename; return;}
			if(result.seqnum == iseqActive2){ activeBack2 = result.filename; return;}
			if(result.seqnum == iseqFocus2){ focusBack2 = result.filename; return;}
			if(result.seqnum == iseqOnNormal2){ onNormalBack2 = result.filename; return;}
			if(result.seqnum == iseqOnHover2){ onHoverBack2 = result.filename; return;}
			if(result.seqnum == iseqOnActive2){ onActiveBack2 = result.filename; return;}
			if(result.seqnum == iseqOnFocus2){ onFocusBack2 = result.filename; return;}
			if(result.seqnum == iseqNormal3){ normalBack3 = result.filename; return;}
			if(result.seqnum == iseqHover3){ hoverBack3 = result.filename; return;}
			if(result.seqnum == iseqActive3){ activeBack3 = result.filename; return;}
			if(result.seqnum == iseqFocus3){ focusBack3 = result.filename; return;}
			if(result.seqnum == iseqOnNormal3){ onNormalBack3 = result.filename; return;}
			if(result.seqnum == iseqOnHover3){ onHoverBack3 = result.filename; return;}
			if(result.seqnum == iseqOnActive3){ onActiveBack3 = result.filename; return;}
			if(result.seqnum == iseqOnFocus3){ onFocusBack3 = result.filename; return;}
			if(result.seqnum == iseqNormal4){ normalBack4 = result.filename; return;}
			if(result.seqnum == iseqHover4){ hoverBack4 = result.filename; return;}
			if(result.seqnum == iseqActive4){ activeBack4 = result.filename; return;}
			if(result.seqnum == iseqFocus4){ focusBack4 = result.filename; return;}
			if(result.seqnum == iseqOnNormal4){ onNormalBack4 = result.filename; return;}
			if(result.seqnum == iseqOnHover4){ onHoverBack4 = result.filename; return;}
			if(result.seqnum == iseqOnActive4){ onActiveBack4 = result.filename; return;}
			if(result.seqnum == iseqOnFocus4){ onFocusBack4 = result.filename; return;}
			if(result.seqnum == backImageSeq){ backImage = result.filename; return;}
			if(result.seqnum == ListImageSeq){ ListImage = result.filename; return;}
		}
		
	}
	
	/// <summary>
	/// Puts a loaded texture into the style state whose request number matches SeqNum, checking in
	/// the same order as OpenPanelDidEnd. "Changed" is sent even when nothing matches. The explicit
	/// cast to Texture2D throws InvalidCastException for any other texture type.
	/// </summary>
	public override void ImageLoaded(Texture image, int SeqNum)
	{
		MessageReceiver.SendMessage("Changed");
		if(SeqNum == iseqNormal){ gstyle.normal.background = (Texture2D)image; return;}
		if(SeqNum == iseqHover){ gstyle.hover.background = (Texture2D)image; return;}
		if(SeqNum == iseqActive){ gstyle.active.background = (Texture2D)image; return;}
		if(SeqNum == iseqFocus){ gstyle.focused.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnNormal){ gstyle.onNormal.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnHover){ gstyle.onHover.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnActive){ gstyle.onActive.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnFocus){ gstyle.onFocused.background = (Texture2D)image; return;}
		if(SeqNum == iseqNormal2){ gstyle2.normal.background = (Texture2D)image; return;}
		if(SeqNum == iseqHover2){ gstyle2.hover.background = (Texture2D)image; return;}
		if(SeqNum == iseqActive2){ gstyle2.active.background = (Texture2D)image; return;}
		if(SeqNum == iseqFocus2){ gstyle2.focused.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnNormal2){ gstyle2.onNormal.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnHover2){ gstyle2.onHover.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnActive2){ gstyle2.onActive.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnFocus2){ gstyle2.onFocused.background = (Texture2D)image; return;}
		if(SeqNum == iseqNormal3){ gstyle3.normal.background = (Texture2D)image; return;}
		if(SeqNum == iseqHover3){ gstyle3.hover.background = (Texture2D)image; return;}
		if(SeqNum == iseqActive3){ gstyle3.active.background = (Texture2D)image; return;}
		if(SeqNum == iseqFocus3){ gstyle3.focused.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnNormal3){ gstyle3.onNormal.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnHover3){ gstyle3.onHover.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnActive3){ gstyle3.onActive.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnFocus3){ gstyle3.onFocused.background = (Texture2D)image; return;}
		if(SeqNum == iseqNormal4){ gstyle4.normal.background = (Texture2D)image; return;}
		if(SeqNum == iseqHover4){ gstyle4.hover.background = (Texture2D)image; return;}
		if(SeqNum == iseqActive4){ gstyle4.active.background = (Texture2D)image; return;}
		if(SeqNum == iseqFocus4){ gstyle4.focused.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnNormal4){ gstyle4.onNormal.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnHover4){ gstyle4.onHover.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnActive4){ gstyle4.onActive.background = (Texture2D)image; return;}
		if(SeqNum == iseqOnFocus4){ gstyle4.onFocused.background = (Texture2D)image; return;}
		// The background image fills only the normal state of gstyle5.
		if(SeqNum == backImageSeq){ gstyle5.normal.background = (Texture2D)image; return;}
		// The item image fills the three selected states at once, so a selected item looks the
		// same whether idle, hovered or pressed.
		if(SeqNum == ListImageSeq)
		{ gstyle6.onNormal.background = (Texture2D)image;
		gstyle6.onHover.background = (Texture2D)image;
		gstyle6.onActive.background = (Texture2D)image;
		return;}
	}
	
	/// <summary>
	/// Required by the base class. No code here opens a save dialog, so the body is empty.
	/// </summary>
	public override void SavePanelDidEnd(FileDialogResult result)
	{
	}
	
	/// <summary>
	/// Applies a colour dialog result to the text colour whose cseq number matches. The first match
	/// wins and returns, and "Changed" is sent before matching.
	/// </summary>
	public override void ColorPanelChanged(ColorPanelResult result)
	{
		MessageReceiver.SendMessage("Changed");
		if(result.seqnum == cseqNormal){ gstyle.normal.textColor = result.color; return;}
		if(result.seqnum == cseqHover){ gstyle.hover.textColor = result.color;  return;}
		if(result.seqnum == cseqActive){ gstyle.active.textColor = result.color;  return;}
		if(result.seqnum == cseqFocus){ gstyle.focused.textColor = result.color;  return;}
		if(result.seqnum == cseqOnNormal){ gstyle.onNormal.textColor = result.color;  return;}
		if(result.seqnum == cseqOnHover){ gstyle.onHover.textColor = result.color;  return;}
		if(result.seqnum == cseqOnActive){ gstyle.onActive.textColor = result.color;  return;}
		if(result.seqnum == cseqOnFocus){ gstyle.onFocused.textColor = result.color;  return;}
		if(result.seqnum == cseqNormal2){ gstyle2.normal.textColor = result.color; return;}
		if(result.seqnum == cseqHover2){ gstyle2.hover.textColor = result.color;  return;}
		if(result.seqnum == cseqActive2){ gstyle2.active.textColor = result.color;  return;}
		if(result.seqnum == cseqFocus2){ gstyle2.focused.textColor = result.color;  return;}
		if(result.seqnum == cseqOnNormal2){ gstyle2.onNormal.textColor = result.color;  return;}
		if(result.seqnum == cseqOnHover2){ gstyle2.onHover.textColor = result.color;  return;}
		if(result.seqnum == cseqOnActive2){ gstyle2.onActive.textColor = result.color;  return;}
		if(result.seqnum == cseqOnFocus2){ gstyle2.onFocused.textColor = result.color;  return;}
		if(result.seqnum == cseqNormal3){ gstyle3.normal.textColor = result.color; return;}
		if(result.seqnum == cseqHover3){ gstyle3.hover.textColor = result.color;  return;}
		if(result.seqnum == cseqActive3){ gstyle3.active.textColor = result.color;  return;}
		if(result.seqnum == cseqFocus3){ gstyle3.focused.textColor = result.color;  return;}
		if(result.seqnum == cseqOnNormal3){ gstyle3.onNormal.textColor = result.color;  return;}
		if(result.seqnum == cseqOnHover3){ gstyle3.onHover.textColor = result.color;  return;}
		if(result.seqnum == cseqOnActive3){ gstyle3.onActive.textColor = result.color;  return;}
		if(result.seqnum == cseqOnFocus3){ gstyle3.onFocused.textColor = result.color;  return;}
		if(result.seqnum == cseqNormal4){ gstyle4.normal.textColor = result.color; return;}
		if(result.seqnum == cseqHover4){ gstyle4.hover.textColor = result.color;  return;}
		if(result.seqnum == cseqActive4){ gstyle4.active.textColor = result.color;  return;}
		if(result.seqnum == cseqFocus4){ gstyle4.focused.textColor = result.color;  return;}
		if(result.seqnum == cseqOnNormal4){ gstyle4.onNormal.textColor = result.color;  return;}
		if(result.seqnum == cseqOnHover4){ gstyle4.onHover.textColor = result.color;  return;}
		if(result.seqnum == cseqOnActive4){ gstyle4.onActive.textColor = result.color;  return;}
		if(result.seqnum == cseqOnFocus4){ gstyle4.onFocused.textColor = result.color;  return; }
		
		
		// Item colours are stored twice: in the Color field that drives the swatch and is saved,
		// and in the three plain states of gstyle6.
		if(result.seqnum == cseqListColorUnSel)
		{
			ListColorUnselected = result.color;
			gstyle6.normal.textColor = result.color;
			gstyle6.hover.textColor = result.color;
			gstyle6.active.textColor = result.color;
			return;
		}
		// The selected colour goes to the three on states, which are the same states that the item
		// image fills.
		if(result.seqnum == cseqListColorSel)
		{
			ListColorSelected = result.color;
			gstyle6.onNormal.textColor = result.color;
			gstyle6.onHover.textColor = result.color;
			gstyle6.onActive.textColor = result.color;
			return;
		}
	}

}
