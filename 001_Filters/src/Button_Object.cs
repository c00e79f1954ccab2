/*
 * Edits one button of a GUI layout: a Unity IMGUI element that can be moved and resized with the
 * mouse or the arrow keys, set up through an inspector with a settings sheet and a style sheet,
 * and written to or read from text streams. Each edit sends "Changed" to MessageReceiver and
 * passes the new rect, text, style or font to Element, which draws the button. The inspector's
 * numeric fields are kept as strings and are parsed back only when a GUI control changes. Image,
 * color and font choices go through panels that are opened with a sequence number, and the
 * matching callback later uses that number to pick the style state that gets the result. Save/Load
 * and Export/Import each write and read lines in one fixed order, so the two halves of a pair must
 * change together.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// Overrides GUIObject's drawing, input, persistence and panel-callback members for a button. The
/// fields size, name and comment used here are not declared in this class, so they come from the
/// base class.
/// </summary>
public class Button_Object : GUIObject {
	/// <summary>
	/// The drawable button that this editor mirrors. Every method here calls into it with no null
	/// check, so it must be assigned before Draw, InspectorDraw, Update, Import or Load runs.
	/// </summary>
	public Button Element;
	public string title = "Button";
	/// <summary>
	/// Text typed in the inspector and written out with the button. No code in this class calls it.
	/// </summary>
	public string calledFunc = string.Empty;
	public bool visible = true;
	/// <summary>
	/// Custom style edited on the Style sheet. It starts centered and reaches Element only while
	/// StandardStyle is off. Import and Load replace it with the style read from the stream.
	/// </summary>
	public GUIStyle gstyle = new GUIStyle();
	/// <summary>
	/// File paths of the background images for the eight style states, in the same order as the
	/// state blocks on the Style sheet. An empty string means no image. Save writes them as plain
	/// paths, and Export writes them as copied file names.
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
	/// Font choice returned by the font panel, kept as text. Export copies the font file only when
	/// fontname is an existing path.
	/// </summary>
	public string fontname = string.Empty;
	public string fontsize = string.Empty;
	/// <summary>
	/// Style for the selection frame and the resize handle drawn around the selected button.
	/// </summary>
	public GUIStyle Main;
	/// <summary>
	/// Style for the invisible button laid over each color swatch, so that a click on the swatch
	/// opens the color panel.
	/// </summary>
	public GUIStyle Hollow;
	
	/// <summary>
	/// Gets the "Changed", "InDialog", "LoadImage" and "LoadImageLoad" messages. It is also passed
	/// to the panels as the target of their results.
	/// </summary>
	public GameObject MessageReceiver;
	private Vector2 Scroller;
	private int selectedSheet;
	/// <summary>
	/// Tab captions. Index 0 shows the Settings sheet and any other index shows the Style sheet.
	/// </summary>
	private string[] Sheets = new string[] {"Settings", "Style"};
	/// <summary>
	/// When true, the style controls are hidden and a GUI change calls RemoveGUIStyle instead of
	/// applying gstyle.
	/// </summary>
	private bool StandardStyle = true;
	/// <summary>
	/// Set when the frame is pressed and cleared only when the left mouse button is released, so
	/// the drag goes on over later frames.
	/// </summary>
	private bool Drag = false;
	private bool Resize = false;
	/// <summary>
	/// Offset from the button's top-left corner to the cursor at the press, so the button keeps the
	/// same grip point while it is dragged.
	/// </summary>
	private Vector2 DragDiff = new Vector2(0, 0);
	
	/// <summary>
	/// Inspector text for the rect. It is kept as strings so that partly typed input survives
	/// between frames, and it is refreshed from size after each drag, resize or nudge.
	/// </summary>
	private string sizex = string.Empty;
	private string sizey = string.Empty;
	private string sizewidth = string.Empty;
	private string sizeheight = string.Empty;
	/// <summary>
	/// Text for the style's border, padding, margin, overflow, content offset and fixed size. It is
	/// parsed into gstyle only while the custom style is on.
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
	/// Request numbers from the open-image panel, one per style state. -1 means no request has been
	/// made. A result goes to the first state in the if-else chain whose number matches.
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
	/// Request numbers from the color panel, one per style state, compared in ColorPanelChanged.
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
	/// Request number from the font panel, compared in FontPanelChanged.
	/// </summary>
	private int fontseq = -1;

	/// <summary>
	/// A single white pixel. It is tinted through GUI.color to draw each text-color swatch, and
	/// because it is white the drawn color equals the tint.
	/// </summary>
	private Texture2D colTex = new Texture2D(1,1);

	/// <summary>
	/// Stores the receiver and the starting rect, and fills the rect text fields with truncated
	/// integers; for example, x 12.7 shows as "12". Apply commits the white pixel so that
	/// DrawTexture can show it.
	/// </summary>
	public Button_Object (GameObject obj, Rect rect) {
		MessageReceiver = obj;

		size = rect;
		sizex = "" + (int)size.x;
		sizey = "" + (int)size.y;
		sizewidth = "" + (int)size.width;
		sizeheight = "" + (int)size.height;

		gstyle.alignment = TextAnchor.MiddleCenter;

		colTex.SetPixel(0, 0, Color.white);
		colTex.Apply();
	}
	
	override public string getType() {
		return "Button";
	}
	
	/// <summary>
	/// Draws the button and, only when this object is the selected one, also its frame and handle,
	/// and applies any drag or resize.
	/// </summary>
	override public void Draw(GUIObject selObj) {
		Vector2 mPos = new Vector2();
		mPos = Input.mousePosition;

		// Input.mousePosition counts y from the bottom of the screen and GUI counts it from the
		// top, and BaseScroller shifts the point into the scrolled canvas. For example,
		// Screen.height 600, mouse y 100 and scroller y 20 give a GUI y of 520.
		mPos.y = Screen.height - Input.mousePosition.y;
		mPos.x = mPos.x + BaseScroller.x;
		mPos.y = mPos.y + BaseScroller.y;

		if (ReferenceEquals(selObj, this)) {
			// The frame is 2 pixels larger than the button on each side. Pressing it records the
			// grip offset and starts the drag.
			if (GUI.RepeatButton(new Rect(size.x-2, size.y-2, size.width+4, size.height+4), string.Empty, Main)) {
				Drag = true;	
				DragDiff.x = mPos.x - size.x;
				DragDiff.y = mPos.y - size.y;
			}
			
			// A 10 by 10 handle placed 3 pixels inside the bottom-right corner, so it straddles
			// the corner.
			if (GUI.RepeatButton(new Rect(size.x + size.width - 3, size.y + size.height - 3, 10, 10), string.Empty, Main)) {
				Resize = true;
			}

			// While dragging, the position follows the cursor minus the grip offset. For example,
			// a grip of (10,5) and a cursor at (210,105) put the button at (200,100).
			if (Drag) {
				MessageReceiver.SendMessage("Changed");
				size.x = mPos.x - DragDiff.x;
				size.y = mPos.y - DragDiff.y;
				Element.SetRect(size);
				sizex = "" + (int)size.x;
				sizey = "" + (int)size.y;
			}
			if (Resize) {
				MessageReceiver.SendMessage("Changed");
				// Width and height run from the top-left corner to the cursor and are clamped at
				// 0. For example, x 100 with cursor x 250 gives width 150, and cursor x 80 gives
				// 0.
				int newWidth = (int)(mPos.x - size.x);
				int newHeight = (int)(mPos.y - size.y);
				if (newWidth < 0) {
					newWidth = 0;
				}
				if (newHeight < 0) {
					newHeight = 0;
				}
				
				size.width = newWidth;
				size.height = newHeight;
				Element.SetRect(size);
				sizewidth = "" + (int)size.width;
				sizeheight = "" + (int)size.height;
			}
		}
		// The release is checked whether or not this button is selected.
		if (Input.GetMouseButtonUp(0)) {
			Drag = false;
			Resize = false;
		}
		
		// Element is drawn after the frame and handle, so it appears on top of them.
		Element.Draw();
	}
	
	/// <summary>
	/// Draws the inspector for the chosen sheet. Then, if any control changed this frame, it passes
	/// rect, title and style to Element. The panel buttons only open a panel and send "InDialog";
	/// their results arrive later in the callbacks further down.
	/// </summary>
	override public void InspectorDraw () {
		selectedSheet = GUI.SelectionGrid (new Rect(15,30,150,30), selectedSheet, Sheets, 2);
		
		if (selectedSheet == 0) {
			GUI.Box (new Rect(15,60,170,620), string.Empty);
			// The content is 270 wide inside a 170-wide view, so the Comment field, which ends at
			// 265, is reached by scrolling sideways.
			Scroller = GUI.BeginScrollView (new Rect(15,60,170,620), Scroller, new Rect (0, 0, 270, 620));
			
				GUI.Label (new Rect(5, 5, 40, 20), "Name:");
				name = GUI.TextField (new Rect(45, 5, 100, 20), name);
			
				GUI.Label (new Rect(5, 35, 60, 20), "Comment:");
				comment = GUI.TextField (new Rect(65, 35, 200, 20), comment);
			
				visible = GUI.Toggle (new Rect(5, 65, 200, 20), visible, "Visible");
			
				GUI.Label (new Rect(5, 95, 100, 20), "Rect:");
		
				GUI.Label (new Rect (5, 120, 40, 20), "x: ");
				// Typing here changes only the text. size changes when the GUI.changed block below
				// parses it.
				sizex = GUI.TextField(new Rect(45, 120, 100, 20), sizex);
				
				GUI.Label (new Rect (5, 150, 40, 20), "y: ");
				sizey = GUI.TextField(new Rect(45, 150, 100, 20), sizey);
				
				GUI.Label (new Rect (5, 180, 40, 20), "width: ");
				sizewidth = GUI.TextField(new Rect(45, 180, 100, 20), sizewidth);
				
				GUI.Label (new Rect (5, 210, 40, 20), "height: ");
				sizeheight = GUI.TextField(new Rect(45, 210, 100, 20), sizeheight);
				
				
				GUI.Label (new Rect(5, 250, 40, 20), "Title: ");
				title = GUI.TextField (new Rect (45, 250, 100, 20), title);
				
				GUI.Label (new Rect(5, 280, 100, 20), "Called function:");
				calledFunc = GUI.TextField(new Rect(5, 300, 150, 20), calledFunc);
				
				if (GUI.Button(new Rect(5, 340, 60, 30), "Font")) {
					// The panel gets the current name and size and returns a number that
					// FontPanelChanged compares later.
					fontseq = FontPanel.Show(this.MessageReceiver, fontname, fontsize);
					MessageReceiver.SendMessage("InDialog");
				}

				// The None button shows only while a font name is set. It clears both strings and
				// passes null to SetFont at once, without opening the panel.
				if (fontname != string.Empty) {
					if (GUI.Button (new Rect(75, 340, 60, 30), "None")) {
						fontname = string.Empty;
						fontsize = string.Empty;
						Element.SetFont(null);
					}
				}



			GUI.EndScrollView();
		} else {
			GUI.Box (new Rect(15,60,170,620), string.Empty);
			// The Style sheet's content is 1680 tall so that it can hold all eight state blocks
			// and the box-model fields below them.
			Scroller = GUI.BeginScrollView (new Rect(15,60,170,620), Scroller, new Rect (0, 0, 160, 1680));
			
				StandardStyle = GUI.Toggle (new Rect(5, 5, 100, 20), StandardStyle, "Standard");
			
				// Style controls are drawn only for the custom style. In standard mode only the
				// toggle shows.
				if (!StandardStyle) {
					GUI.Label (new Rect(5, 35, 100, 20), "Normal");
					if (GUI.Button (new Rect(5, 65, 60, 30), "Image")) {
						// Keeps the request number so that OpenPanelDidEnd and ImageLoaded send
						// the chosen file to the normal state. The seven blocks below repeat this
						// pattern with their own fields, further down the sheet.
						iseqNormal = OpenPanel.Show(".png", "Open image", "Choose a image for the normal state of the button.", this.MessageReceiver, null);
						MessageReceiver.SendMessage("InDialog");
					}
					// Clearing drops both the texture and the path, so a later Save or Export no
					// longer refers to the image.
					if (gstyle.normal.background != null) {
						if (GUI.Button (new Rect(70, 65, 60, 30), "None")) {
							gstyle.normal.background = null;
							normalBack = string.Empty;
						}
					}

					// The swatch tints the white pixel with the state's text color, then restores
					// GUI.color at once so that later controls are not tinted. colSave is reused
					// by all eight swatches.
					Color colSave = GUI.color;
					GUI.color = gstyle.normal.textColor;
					GUI.DrawTexture (new Rect (5, 100, 50, 20), colTex);
					GUI.color = colSave;

					// A Hollow button drawn over the swatch's rect makes the swatch clickable.
					if (GUI.Button (new Rect(5, 100, 50, 20), string.Empty, Hollow)) {
						cseqNormal = ColorPanel.Show(this.MessageReceiver);
						MessageReceiver.SendMessage("InDialog");
					}
			
			
					GUI.Label (new Rect(5, 130, 100, 20), "Hover");
					if (GUI.Button (new Rect(5, 160, 60, 30), "Image")) {
						iseqHover = OpenPanel.Show(".png", "Open image", "Choose a image for the hover state of the button.", this.MessageReceiver, null);
						MessageReceiver.SendMessage("InDialog");
					}
					if (gstyle.hover.background != null) {
						if (GUI.Button (new Rect(70, 160, 60, 30), "None")) {	
							gstyle.hover.background = null;
							hoverBack = string.Empty;
						}
					}

					GUI.color = gstyle.hover.textColor;
					GUI.DrawTexture (new Rect (5, 200, 50, 20), colTex);
					GUI.color = colSave;

					if (GUI.Button (new Rect(5, 200, 50, 20), string.Empty, Hollow)) {
						cseqHover = ColorPanel.Show(this.MessageReceiver);
						MessageReceiver.SendMessage("InDialog");
					}

			
					GUI.Label (new Rect(5, 230, 100, 20), "Active");
					if (GUI.Button (new Rect(5, 260, 60, 30), "Image")) {
						iseqActive = OpenPanel.Show(".png", "Open image", "Choose a image for the active state of the button.", this.MessageReceiver, null);
						MessageReceiver.SendMessage("InDialog");
					}
					if (gstyle.active.background != null) {
						if (GUI.Button (new Rect(70, 260, 60, 30), "None")) {
							gstyle.active.background = null;
							activeBack = string.Empty;
						}
					}

					GUI.color = gstyle.active.textColor;
					GUI.DrawTexture (new Rect (5, 300, 50, 20), colTex);
					GUI.color = colSave;

					if (GUI.Button (new Rect(5, 300, 50, 20), string.Empty, Hollow)) {
						cseqActive = ColorPanel.Show(this.MessageReceiver);
						MessageReceiver.SendMessage("InDialog");
					}

			
					GUI.Label (new Rect(5, 330, 100, 20), "Focused");
					if (GUI.Button (new Rect(5, 360, 60, 30), "Image")) {
						iseqFocus = OpenPanel.Show(".png", "Open image", "Choose a image for the focused state of the button.", this.MessageReceiver, null);
						MessageReceiver.SendMessage("InDialog");
					}
					if (gstyle.focused.background != null) {
						if (GUI.Button (new Rect(70, 360, 60, 30), "None")) {
							gstyle.focused.background = null;
							focusBack = string.Empty;
						}
					}

					GUI.color = gstyle.focused.textColor;
					GUI.DrawTexture (new Rect (5, 400, 50, 20), colTex);
					GUI.color = colSave;

					if (GUI.Button (new Rect(5, 400, 50, 20), string.Empty, Hollow)) {
						cseqFocus = ColorPanel.Show(this.MessageReceiver);
						MessageReceiver.SendMessage("InDialog");
					}

			
					GUI.Label (new Rect(5, 430, 100, 20), "On Normal");
					if (GUI.Button (new Rect(5, 460, 60, 30), "Image")) {
						iseqOnNormal = OpenPanel.Show(".png", "Open image", "Choose a image for the onNormal state of the button.", this.MessageReceiver, null);
						MessageReceiver.SendMessage("InDialog");
					}
					if (gstyle.onNormal.background != null) {
						if (GUI.Button (new Rect(70, 460, 60, 30), "None")) {
							gstyle.onNormal.background = null;
							onNormalBack = string.Empty;
						}
					}

					GUI.color = gstyle.onNormal.textColor;
					GUI.DrawTexture (new Rect (5, 500, 50, 20), colTex);
					GUI.color = colSave;

					if (GUI.Button (new Rect(5, 500, 50, 20), string.Empty, Hollow)) {
						cseqOnNormal = ColorPanel.Show(this.MessageReceiver);
						MessageReceiver.SendMessage("InDialog");
					}

					GUI.Label (new Rect(5, 530, 100, 20), "On Hover");
					if (GUI.Button (new Rect(5, 560, 60, 30), "Image")) {
						iseqOnHover = OpenPanel.Show(".png", "Open image", "Choose a image for the onHover state of the button.", this.MessageReceiver, null);
						MessageReceiver.SendMessage("InDialog");
					}
					if (gstyle.onHover.background != null) {
						if (GUI.Button (new Rect(70, 560, 60, 30), "None")) {
							gstyle.onHover.background = null;
							onHoverBack = string.Empty;
						}
					}

					GUI.color = gstyle.onHover.textColor;
					GUI.DrawTexture (new Rect (5, 600, 50, 20), colTex);
					GUI.color = colSave;
					
					if (GUI.Button (new Rect(5, 600, 50, 20), string.Empty, Hollow)) {
						cseqOnHover = ColorPanel.Show(this.MessageReceiver);
						MessageReceiver.SendMessage("InDialog");
					}
			
					GUI.Label (new Rect(5, 630, 100, 20), "On Active");
					if (GUI.Button (new Rect(5, 660, 60, 30), "Image")) {
						iseqOnActive = OpenPanel.Show(".png", "Open image", "Choose a image for the onActive state of the button.", this.MessageReceiver, null);
						MessageReceiver.SendMessage("InDialog");
					}
					if (gstyle.onActive.background != null) {
						if (GUI.Button (new Rect(70, 660, 60, 30), "None")) {
							gstyle.onActive.background = null;
							onActiveBack = string.Empty;
						}
					}

					GUI.color = gstyle.onActive.textColor;
					GUI.DrawTexture (new Rect (5, 700, 50, 20), colTex);
					GUI.color = colSave;

					if (GUI.Button (new Rect(5, 700, 50, 20), string.Empty, Hollow)) {
						cseqOnActive = ColorPanel.Show(this.MessageReceiver);
						MessageReceiver.SendMessage("InDialog");
					}
			
					GUI.Label (new Rect(5, 730, 100, 20), "On Focused");
					if (GUI.Button (new Rect(5, 760, 60, 30), "Image")) {
						iseqOnFocus = OpenPanel.Show(".png", "Open image", "Choose a image for the onFocused state of the button.", this.MessageReceiver, null);
						MessageReceiver.SendMessage("InDialog");
					}
					if (gstyle.onFocused.background != null) {
						if (GUI.Button (new Rect(70, 760, 60, 30), "None")) {
							gstyle.onFocused.background = null;
							onFocusBack = string.Empty;
						}
					}

					GUI.color = gstyle.onFocused.textColor;
					GUI.DrawTexture (new Rect (5, 800, 50, 20), colTex);
					GUI.color = colSave;

					if (GUI.Button (new Rect(5, 800, 50, 20), string.Empty, Hollow)) {
						cseqOnFocus = ColorPanel.Show(this.MessageReceiver);
						MessageReceiver.SendMessage("InDialog");
					}
			
					GUI.Label (new Rect(5, 830, 100, 20), "Border");
					GUI.Label (new Rect(10, 860, 60, 20), "Left:");
					BLeft = GUI.TextField (new Rect (70, 860, 80, 20), BLeft);
					GUI.Label (new Rect(10, 890, 60, 20), "Right:");
					BRight = GUI.TextField (new Rect (70, 890, 80, 20), BRight);
					GUI.Label (new Rect(10, 920, 60, 20), "Top:");
					BTop = GUI.TextField (new Rect (70, 920, 80, 20), BTop);
					GUI.Label (new Rect(10, 950, 60, 20), "Bottom:");
					BBottom = GUI.TextField (new Rect (70, 950, 80, 20), BBottom);

					GUI.Label (new Rect(5, 980, 100, 20), "Padding");
					GUI.Label (new Rect(10, 1010, 60, 20), "Left:");
					PLeft = GUI.TextField (new Rect (70, 1010, 80, 20), PLeft);
					GUI.Label (new Rect(10, 1030, 60, 20), "Right:");
					PRight = GUI.TextField (new Rect (70, 1030, 80, 20), PRight);
					GUI.Label (new Rect(10, 1060, 60, 20), "Top:");
					PTop = GUI.TextField (new Rect (70, 1060, 80, 20), PTop);
					GUI.Label (new Rect(10, 1090, 60, 20), "Bottom:");
					PBottom = GUI.TextField (new Rect (70, 1090, 80, 20), PBottom);
	
					GUI.Label (new Rect(5, 1120, 100, 20), "Margin");
					GUI.Label (new Rect(10, 1150, 60, 20), "Left:");
					MLeft = GUI.TextField (new Rect (70, 1150, 80, 20), MLeft);
					GUI.Label (new Rect(10, 1180, 60, 20), "Right:");
					MRight = GUI.TextField (new Rect (70, 1180, 80, 20), MRight);
					GUI.Label (new Rect(10, 1210, 60, 20), "Top:");
					MTop = GUI.TextField (new Rect (70, 1210, 80, 20), MTop);
					GUI.Label (new Rect(10, 1240, 60, 20), "Bottom:");
					MBottom = GUI.TextField (new Rect (70, 1240, 80, 20), MBottom);

					GUI.Label (new Rect(5, 1270, 100, 20), "Overflow");
					GUI.Label (new Rect(10, 1300, 60, 20), "Left:");
					OLeft = GUI.TextField (new Rect (70, 1300, 80, 20), OLeft);
					GUI.Label (new Rect(10, 1330, 60, 20), "Right:");
					ORight = GUI.TextField (new Rect (70, 1330, 80, 20), ORight);
					GUI.Label (new Rect(10, 1360, 60, 20), "Top:");
					OTop = GUI.TextField (new Rect (70, 1360, 80, 20), OTop);
					GUI.Label (new Rect(10, 1390, 60, 20), "Bottom:");
					OBottom = GUI.TextField (new Rect (70, 1390, 80, 20), OBottom);

					GUI.Label (new Rect(5, 1420, 100, 20), "Content Offset");
					GUI.Label (new Rect(10, 1450, 40, 20), "X:");
					Cx = GUI.TextField (new Rect (50, 1450, 80, 20), Cx);
					GUI.Label (new Rect(10, 1480, 40, 20), "Y:");
					Cy = GUI.TextField (new Rect (50, 1480, 80, 20), Cy);

					GUI.Label (new Rect(5, 1520, 100, 20), "Fixed Width");
					fixedWidth = GUI.TextField (new Rect(5, 1540, 100, 20), fixedWidth);
					GUI.Label (new Rect(5, 1570, 100, 20), "Fixed Height");
					fixedHeight = GUI.TextField (new Rect(5, 1590, 100, 20), fixedHeight);

					// The stretch toggles write straight into gstyle. The text fields, by
					// contrast, wait for the parse below, and both reach Element through
					// SetGUIStyle.
					gstyle.stretchWidth = GUI.Toggle (new Rect(5, 1620, 100, 20), gstyle.stretchWidth, "Stretch Width");
					gstyle.stretchHeight = GUI.Toggle (new Rect(5, 1650, 100, 20), gstyle.stretchHeight, "Stretch Height");
				}
			GUI.EndScrollView();
		}
		
		// GUI.changed is true if any control changed this frame. All text fields are then reparsed
		// together, and a field that does not hold integer text keeps its current value.
		if (GUI.changed) {
			// Sent before parsing, so the receiver hears of every change this frame, including a
			// switch between the two sheets.
			MessageReceiver.SendMessage("Changed");

			size.x = ParseOr(sizex, size.x);
			size.y = ParseOr(sizey, size.y);
			size.width = ParseOr(sizewidth, size.width);
			size.height = ParseOr(sizeheight, size.height);

			// The rect and title are applied again on every change, even when only a style field
			// was edited.
			Element.SetRect(size);
			Element.SetText(title);

			// In standard mode the style fields are not parsed. Their text waits until the custom
			// style is turned on and another change happens.
			if (StandardStyle) {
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

				// contentOffset is a Vector2 struct property, so it is copied, edited and assigned
				// back whole.
				Vector2 offset = new Vector2();
				offset = gstyle.contentOffset;
				offset.x = ParseOr(Cx, offset.x);
				offset.y = ParseOr(Cy, offset.y);
				gstyle.contentOffset = offset;

				gstyle.fixedWidth = ParseOr(fixedWidth, gstyle.fixedWidth);
				gstyle.fixedHeight = ParseOr(fixedHeight, gstyle.fixedHeight);


				Element.SetGUIStyle(gstyle);

			}
		}
	}
	
	/// <summary>
	/// Nudges the button with the arrow keys: one pixel per press, or five with shift. Each press
	/// sends "Changed", passes the rect to Element and refreshes both position fields, leaving
	/// width and height alone. GetKeyDown fires once per press, so holding a key moves the button
	/// only once.
	/// </summary>
	override public void Update () {
		if (Input.GetKeyDown("up") && !ShiftHeld()) {
			MessageReceiver.SendMessage("Changed");
			size.y = size.y - 1;
			Element.SetRect(size);
			sizex = "" + (int)size.x;
			sizey = "" + (int)size.y;
		}
		if (Input.GetKeyDown("down") && !ShiftHeld()) {
			MessageReceiver.SendMessage("Changed");
			size.y = size.y + 1;
			Element.SetRect(size);
			sizex = "" + (int)size.x;
			sizey = "" + (int)size.y;
		}
		if (Input.GetKeyDown("left") && !ShiftHeld()) {
			MessageReceiver.SendMessage("Changed");
			size.x = size.x - 1;
			Element.SetRect(size);
			sizex = "" + (int)size.x;
			sizey = "" + (int)size.y;
		}
		if (Input.GetKeyDown("right") && !ShiftHeld()) {
			MessageReceiver.SendMessage("Changed");
			size.x = size.x + 1;
			Element.SetRect(size);
			sizex = "" + (int)size.x;
			sizey = "" + (int)size.y;
		}

		// The plain arrow checks above skip while shift is held, so shift plus an arrow moves 5
		// pixels per press.
		if (ShiftHeld()) {
			if (Input.GetKeyDown("up")) {
				MessageReceiver.SendMessage("Changed");
				size.y = size.y - 5;
				Element.SetRect(size);
				sizex = "" + (int)size.x;
				sizey = "" + (int)size.y;
			}
			if (Input.GetKeyDown("down")) {
				MessageReceiver.SendMessage("Changed");
				size.y = size.y + 5;
				Element.SetRect(size);
				sizex = "" + (int)size.x;
				sizey = "" + (int)size.y;
			}
			if (Input.GetKeyDown("left")) {
				MessageReceiver.SendMessage("Changed");
				size.x = size.x - 5;
				Element.SetRect(size);
				sizex = "" + (int)size.x;
				sizey = "" + (int)size.y;
			}
			if (Input.GetKeyDown("right")) {
				MessageReceiver.SendMessage("Changed");
				size.x = size.x + 5;
				Element.SetRect(size);
				sizex = "" + (int)size.x;
				sizey = "" + (int)size.y;
			}

		}
	}
	
	/// <summary>
	/// Writes the button for an exported layout in the order Import reads it: type tag, name, rect,
	/// title, function, comment, visibility, style, eight image references, standard flag, font
	/// name and font size. Unlike Save, the image lines hold imagePath plus the file's name, and
	/// the files themselves are copied into CopyPath, overwriting any file of the same name.
	/// </summary>
	override public void Export (StreamWriter writer, string CopyPath, string imagePath) {
		writer.WriteLine ("Button");
		writer.WriteLine (name);
		
		SaveRect (writer);
		writer.WriteLine (title);
		writer.WriteLine (calledFunc);
		
		writer.WriteLine (comment);
		
		if (visible) {
			writer.WriteLine ("1");
		} else {
			writer.WriteLine ("0");
		}

		SaveGUIStyle (gstyle, writer);

		/* Images needs to be copied to the correct path and then the path to the image must be written to the file. */
		if (File.Exists(normalBack)) {
			File.Copy(normalBack, CopyPath + Path.GetFileName(normalBack), true);
		}
		if (File.Exists(hoverBack)) {
			File.Copy(hoverBack, CopyPath + Path.GetFileName(hoverBack), true);
		}
		if (File.Exists(activeBack)) {
			File.Copy(activeBack, CopyPath + Path.GetFileName(activeBack), true);
		}
		if (File.Exists(focusBack)) {
			File.Copy(focusBack, CopyPath + Path.GetFileName(focusBack), true);
		}
		if (File.Exists(onNormalBack)) {
			File.Copy(onNormalBack, CopyPath + Path.GetFileName(onNormalBack), true);
		}
		if (File.Exists(onHoverBack)) {
			File.Copy(onHoverBack, CopyPath + Path.GetFileName(onHoverBack), true);
		}
		if (File.Exists(onActiveBack)) {
			File.Copy(onActiveBack, CopyPath + Path.GetFileName(onActiveBack), true);
		}
		if (File.Exists(onFocusBack)) {
			File.Copy(onFocusBack, CopyPath + Path.GetFileName(onFocusBack), true);
		}

		writer.WriteLine(imagePath + Path.GetFileName(normalBack));
		writer.WriteLine(imagePath + Path.GetFileName(hoverBack));
		writer.WriteLine(imagePath + Path.GetFileName(activeBack));
		writer.WriteLine(imagePath + Path.GetFileName(focusBack));
		writer.WriteLine(imagePath + Path.GetFileName(onNormalBack));
		writer.WriteLine(imagePath + Path.GetFileName(onHoverBack));
		writer.WriteLine(imagePath + Path.GetFileName(onActiveBack));
		writer.WriteLine(imagePath + Path.GetFileName(onFocusBack));



		// The standard flag follows the eight image lines, matching the read order in Import.
		if (StandardStyle) {
			writer.WriteLine ("1");
		} else {
			writer.WriteLine ("0");
		}

		writer.WriteLine(fontname);
		writer.WriteLine(fontsize);

		// The font file goes to a Plugins folder beside the images folder. For example, a CopyPath
		// of "Out/images/" gives "Out/Plugins/".
		if (File.Exists(fontname)) {
			string plugPath = CopyPath.Substring(0, CopyPath.Length-7); // 7 = images/
			plugPath = plugPath + "Plugins/";
			File.Copy(fontname, plugPath + Path.GetFileName(fontname), true);
		}

	}
	
	/// <summary>
	/// Reads what Export wrote, starting after the type line, which the caller has already read,
	/// since reading begins with the name. Image references are resolved through ImportPath with
	/// ImageFolder. The panel text fields are not in the stream, so they are rebuilt from the
	/// loaded numbers at the end.
	/// </summary>
	override public void Import (StreamReader reader, string ImageFolder) {
		name = reader.ReadLine();
	
		// LoadRect fills size from the stream, and it is passed to Element at once.
		LoadRect(reader);
		Element.SetRect(size);
		
		title = reader.ReadLine();
		Element.SetText(title);
		calledFunc = reader.ReadLine();
		comment = reader.ReadLine();

		string tmp;
		
		tmp = reader.ReadLine();
		if (tmp == "1") {
			visible = true;
		} else {
			visible = false;
		}
		
		// The style is read before the image lines because that is the order Export writes them.
		gstyle = LoadGUIStyle(reader);

		/* Read the referenses to the images */
		normalBack = ImportPath(ImageFolder, reader.ReadLine());
		hoverBack = ImportPath(ImageFolder, reader.ReadLine());
		activeBack = ImportPath(ImageFolder, reader.ReadLine());
		focusBack = ImportPath(ImageFolder, reader.ReadLine());
		onNormalBack = ImportPath(ImageFolder, reader.ReadLine());
		onHoverBack = ImportPath(ImageFolder, reader.ReadLine());
		onActiveBack = ImportPath(ImageFolder, reader.ReadLine());
		onFocusBack = ImportPath(ImageFolder, reader.ReadLine());
		
		/* Now load the images */
		GameObject go = GameObject.FindWithTag("GUIDialogShower");
		GUIDialogShower dShower = (GUIDialogShower) go.GetComponent(typeof(GUIDialogShower));

		// ImageLoaded assigns a texture to the state whose number equals its SeqNum, so each
		// request's number is kept in that state's field. Empty paths make no request.
		if (normalBack != string.Empty) {
			iseqNormal = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqNormal;
			p.path = normalBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		if (hoverBack != string.Empty) {
			iseqHover = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqHover;
			p.path = hoverBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		if (activeBack != string.Empty) {
			iseqActive = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqActive;
			p.path = activeBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		if (focusBack != string.Empty) {
			iseqFocus = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqFocus;
			p.path = focusBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		if (onNormalBack != string.Empty) {
			iseqOnNormal = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqOnNormal;
			p.path = onNormalBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		if (onHoverBack != string.Empty) {
			iseqOnHover = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqOnHover;
			p.path = onHoverBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		// onFocused is requested before onActive here, the reverse of the write order. This
		// changes only the order of the requests, not which state each path goes to.
		if (onFocusBack != string.Empty) {
			iseqOnFocus = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqOnFocus;
			p.path = onFocusBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		if (onActiveBack != string.Empty) {
			iseqOnActive = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqOnActive;
			p.path = onActiveBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		
		tmp = reader.ReadLine();
		if (tmp == "1") {
			StandardStyle = true;
		} else {
			StandardStyle = false;
		}
		
		// The custom style is applied only when the flag is off. No style call is made in standard
		// mode.
		if (!StandardStyle) {
			Element.SetGUIStyle(gstyle);
		}

		fontname = reader.ReadLine();
		fontsize = reader.ReadLine();

		GameObject go2 = GameObject.FindWithTag("FontPlugin");
		FontPlugins fPlug = (FontPlugins) go2.GetComponent(typeof(FontPlugins));
		// The font is looked up by the stored name and size through the FontPlugins component.
		Element.SetFont(fPlug.getFont(fontname, fontsize));

		// These are built from floats without the int cast used elsewhere, so fractional values
		// keep their decimals; for example, 10.5 shows as "10.5".
		sizex = "" + size.x;
		sizey = "" + size.y;
		sizewidth = "" + size.width;
		sizeheight = "" + size.height;
		BLeft = "" + gstyle.border.left;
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
		Cx = "" + gstyle.contentOffset.x;
		Cy = "" + gstyle.contentOffset.y;

		fixedWidth = "" + gstyle.fixedWidth;
		fixedHeight = "" + gstyle.fixedHeight;
	}

	
	/// <summary>
	/// Writes the editor's own project format. It holds the same fields as Export up to the font,
	/// but image paths are stored as they are and no files are copied. Then come the 24 inspector
	/// text fields, so that edits not yet parsed survive a reload. Load reads in this exact order.
	/// </summary>
	override public void Save (StreamWriter writer) {
		writer.WriteLine ("Button");
		writer.WriteLine (name);
		
		SaveRect (writer);
		writer.WriteLine (title);
		writer.WriteLine (calledFunc);
		
		writer.WriteLine (comment);
		
		if (visible) {
			writer.WriteLine ("1");
		} else {
			writer.WriteLine ("0");
		}

		SaveGUIStyle (gstyle, writer);

		/* Paths to images */

		writer.WriteLine(normalBack);
		writer.WriteLine(hoverBack);
		writer.WriteLine(activeBack);
		writer.WriteLine(focusBack);
		writer.WriteLine(onNormalBack);
		writer.WriteLine(onHoverBack);
		writer.WriteLine(onActiveBack);
		writer.WriteLine(onFocusBack);

		if (StandardStyle) {
			writer.WriteLine ("1");
		} else {
			writer.WriteLine ("0");
		}		

		writer.WriteLine(fontname);
		writer.WriteLine(fontsize);

		/* Save the vars for the panels */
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
	/// Mirrors Save line for line, starting after the type line. Image paths are used as stored,
	/// without any folder. The panel strings are read back word for word, so text that differs from
	/// the numbers stays different until the next GUI change parses it again.
	/// </summary>
	override public void Load (StreamReader reader) {
		name = reader.ReadLine();
		
		LoadRect(reader);
		Element.SetRect(size);
		
		title = reader.ReadLine();
		Element.SetText(title);
		calledFunc = reader.ReadLine();
		comment = reader.ReadLine();

		string tmp;
		
		tmp = reader.ReadLine();
		if (tmp == "1") {
			visible = true;
		} else {
			visible = false;
		}
		
		gstyle = LoadGUIStyle(reader);

		/* Read the referenses to the images */
		normalBack = reader.ReadLine();
		hoverBack = reader.ReadLine();
		activeBack = reader.ReadLine();
		focusBack = reader.ReadLine();
		onNormalBack = reader.ReadLine();
		onHoverBack = reader.ReadLine();
		onActiveBack = reader.ReadLine();
		onFocusBack = reader.ReadLine();
		
		
		/* Now load the images */
		GameObject go = GameObject.FindWithTag("GUIDialogShower");
		GUIDialogShower dShower = (GUIDialogShower) go.GetComponent(typeof(GUIDialogShower));

		if (normalBack != string.Empty) {
			iseqNormal = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqNormal;
			p.path = normalBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		if (hoverBack != string.Empty) {
			iseqHover = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqHover;
			p.path = hoverBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		if (activeBack != string.Empty) {
			iseqActive = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqActive;
			p.path = activeBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		if (focusBack != string.Empty) {
			iseqFocus = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqFocus;
			p.path = focusBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		if (onNormalBack != string.Empty) {
			iseqOnNormal = dShower.GetSeqNum();

			Parameter p = new Parameter();
			p.seqnum = iseqOnNormal;
			p.path = onNormalBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		if (onHoverBack != string.Empty) {
			iseqOnHover = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqOnHover;
			p.path = onHoverBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		if (onFocusBack != string.Empty) {
			iseqOnFocus = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqOnFocus;
			p.path = onFocusBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		if (onActiveBack != string.Empty) {
			iseqOnActive = dShower.GetSeqNum();
		
			Parameter p = new Parameter();
			p.seqnum = iseqOnActive;
			p.path = onActiveBack;
			p.obj = this;
			MessageReceiver.SendMessage("LoadImageLoad", p);
		}
		
		
		tmp = reader.ReadLine();
		if (tmp == "1") {
			StandardStyle = true;
		} else {
			StandardStyle = false;
		}		
		
		if (!StandardStyle) {
			Element.SetGUIStyle(gstyle);
		}

		fontname = reader.ReadLine();
		fontsize = reader.ReadLine();

		GameObject go2 = GameObject.FindWithTag("FontPlugin");
		FontPlugins fPlug = (FontPlugins) go2.GetComponent(typeof(FontPlugins));
		Element.SetFont(fPlug.getFont(fontname, fontsize));

		/* Load the vars for the panels */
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
	/// Sends "Changed" for every font result. The name, size and font are applied only when the
	/// result answers this object's latest request.
	/// </summary>
	override public void FontPanelChanged(FontPanelResult result) {
		MessageReceiver.SendMessage("Changed");
		if (fontseq == result.seqnum) {
			fontname = result.fontname;
			fontsize = result.size;
			Element.SetFont(result.font);
		}
	}
	
	/// <summary>
	/// A canceled dialog changes nothing. Otherwise the file is sent on for loading and its path is
	/// stored in the first state whose request number matches. The texture itself is set later, in
	/// ImageLoaded.
	/// </summary>
	override public void OpenPanelDidEnd(FileDialogResult result) {
		if (!result.canceled) {
			MessageReceiver.SendMessage("LoadImage", result.filename);
			
			if (result.seqnum == iseqNormal) {
				normalBack = result.filename;
			} else if (result.seqnum == iseqHover) {
				hoverBack = result.filename;
			} else if (result.seqnum == iseqActive) {
				activeBack = result.filename;
			} else if (result.seqnum == iseqFocus) {
				focusBack = result.filename;
			} else if (result.seqnum == iseqOnNormal) {
				onNormalBack = result.filename;
			} else if (result.seqnum == iseqOnHover) {
				onHoverBack = result.filename;
			} else if (result.seqnum == iseqOnActive) {
				onActiveBack = result.filename;
			} else if (result.seqnum == iseqOnFocus) {
				onFocusBack = result.filename;
			}
		}
	}
		
	/// <summary>
	/// The image must be a Texture2D for the cast. When the custom style is selected, the whole
	/// style is reapplied so the new background shows at once.
	/// </summary>
	override public void ImageLoaded (Texture image, int SeqNum) {
		// Only the first matching state gets the image, and a number that matches no state still
		// sends "Changed".
		MessageReceiver.SendMessage("Changed");
		if (SeqNum == iseqNormal) {
			gstyle.normal.background = (Texture2D) image;
		} else if (SeqNum == iseqHover) {
			gstyle.hover.background = (Texture2D) image;
		} else if (SeqNum == iseqActive) {
			gstyle.active.background = (Texture2D) image;
		} else if (SeqNum == iseqFocus) {
			gstyle.focused.background = (Texture2D) image;
		} else if (SeqNum == iseqOnNormal) {
			gstyle.onNormal.background = (Texture2D) image;
		} else if (SeqNum == iseqOnHover) {
			gstyle.onHover.background = (Texture2D) image;
		} else if (SeqNum == iseqOnActive) {
			gstyle.onActive.background = (Texture2D) image;
		} else if (SeqNum == iseqOnFocus) {
			gstyle.onFocused.background = (Texture2D) image;
		}

		if (!StandardStyle) {
			Element.SetGUIStyle(gstyle);
		}
	}
	
	override public void SavePanelDidEnd(FileDialogResult result) {
		
	}
	
	/// <summary>
	/// Stores the color in the text color of the matching state in gstyle. No SetGUIStyle call is
	/// made here; the swatches, which read gstyle, show the new color on the next inspector draw.
	/// </summary>
	override public void ColorPanelChanged(ColorPanelResult result) {
		MessageReceiver.SendMessage("Changed");
		
		if (result.seqnum == cseqNormal) {
			gstyle.normal.textColor = result.color;
		} else if (result.seqnum == cseqHover) {
			gstyle.hover.textColor = result.color;
		} else if (result.seqnum == cseqActive) {
			gstyle.active.textColor = result.color;
		} else if (result.seqnum == cseqFocus) {
			gstyle.focused.textColor = result.color;
		} else if (result.seqnum == cseqOnNormal) {
			gstyle.onNormal.textColor = result.color;
		} else if (result.seqnum == cseqOnHover) {
			gstyle.onHover.textColor = result.color;
		} else if (result.seqnum == cseqOnActive) {
			gstyle.onActive.textColor = result.color;
		} else if (result.seqnum == cseqOnFocus) {
			gstyle.onFocused.textColor = result.color;
		}
	}
}
