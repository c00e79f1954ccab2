/*
 * Draws the inspector for a text view element with Unity's immediate-mode GUI and pushes the edits
 * back to that element. A two-entry selection grid switches between two sheets. The general sheet
 * covers name, comment, visibility, rect, scrollbar and read-only flags, text, font and selection
 * color. The style sheet edits five GUIStyle objects field by field. Numeric entries are kept as
 * strings in members of this class, and they are only turned into numbers and sent through the
 * Element calls when GUI.changed is set at the end of the draw. Fonts, colors and images are
 * chosen in separate panels opened through FontPanel, ColorPanel and OpenPanel, and each opening
 * is followed by an InDialog message to MessageReceiver.
 */
using UnityEngine;

public partial class TextView_Object : GUIObject
{
	/// <summary>
	/// The GUI calls here only work while Unity is processing an OnGUI event. Each call redraws
	/// every control and reads its value back, so all state that must outlive one event sits in
	/// fields of this class, such as selectedSheet, Scroller, the entry strings and the gstyle
	/// objects.
	/// </summary>
	public override void InspectorDraw()
	{
		// SelectionGrid returns the index of the chosen entry from Sheets, laid out two per row in
		// a 150 by 30 strip. The index is written back to selectedSheet so the choice holds
		// between events. Index 0 shows the general sheet, and any other value falls to the style
		// sheet in the else branch.
		this.selectedSheet = GUI.SelectionGrid(new Rect(15f, 30f, 150f, 30f), this.selectedSheet, this.Sheets, 2);
		if (this.selectedSheet == 0)
		{
			// The empty Box only draws a frame. It uses the same 15, 60, 170 by 620 rect as the
			// scroll viewport on the next line, so the frame and the viewport line up.
			GUI.Box(new Rect(15f, 60f, 170f, 620f), string.Empty);
			// The content is 270 by 720 inside a 170 by 620 viewport, so both directions scroll.
			// The comment field runs from x 65 to 265, and the selection color swatch ends at y
			// 710. Scroller carries the scroll position between events and is also used by the
			// style sheet, so switching sheets keeps the same offset.
			this.Scroller = GUI.BeginScrollView(new Rect(15f, 60f, 170f, 620f), this.Scroller, new Rect(0f, 0f, 270f, 720f));
			GUI.Label(new Rect(5f, 5f, 40f, 20f), "Name:");
			this.name = GUI.TextField(new Rect(45f, 5f, 100f, 20f), this.name);
			GUI.Label(new Rect(5f, 35f, 60f, 20f), "Comment:");
			// The comment field is 200 px wide starting at x 65. It is the widest control on this
			// sheet and the reason the content rect is 270 wide.
			this.comment = GUI.TextField(new Rect(65f, 35f, 200f, 20f), this.comment);
			this.visible = GUI.Toggle(new Rect(5f, 65f, 200f, 20f), this.visible, "Visible");
			GUI.Label(new Rect(5f, 95f, 100f, 20f), "Rect:");
			GUI.Label(new Rect(5f, 120f, 40f, 20f), "x: ");
			// The four rect entries stay raw strings in sizex, sizey, sizewidth and sizeheight. A
			// half-typed value such as "-" or "1." is kept exactly as typed between events, and
			// only the GUI.changed block below reads these strings into size.
			this.sizex = GUI.TextField(new Rect(45f, 120f, 100f, 20f), this.sizex);
			GUI.Label(new Rect(5f, 150f, 40f, 20f), "y: ");
			this.sizey = GUI.TextField(new Rect(45f, 150f, 100f, 20f), this.sizey);
			GUI.Label(new Rect(5f, 180f, 40f, 20f), "width: ");
			this.sizewidth = GUI.TextField(new Rect(45f, 180f, 100f, 20f), this.sizewidth);
			GUI.Label(new Rect(5f, 210f, 40f, 20f), "height: ");
			this.sizeheight = GUI.TextField(new Rect(45f, 210f, 100f, 20f), this.sizeheight);
			// The allwaysScroller flag is handed to Element.ShowScroller each time the changed
			// block runs, not only when this toggle flips.
			this.allwaysScroller = GUI.Toggle(new Rect(5f, 250f, 200f, 20f), this.allwaysScroller, "show Scrollbars allways");
			// ReadOnly is forwarded through Element.SetReadOnly in the changed block, together
			// with every other setting.
			this.ReadOnly = GUI.Toggle(new Rect(5f, 280f, 100f, 20f), this.ReadOnly, "Read only");
			GUI.Label(new Rect(5f, 310f, 100f, 20f), "Text:");
			// TextArea allows line breaks in the text. The whole string is passed to
			// Element.SetText whenever any control on either sheet changes, even if the text
			// itself did not change.
			this.text = GUI.TextArea(new Rect(5f, 340f, 200f, 250f), this.text);
			// The Font button sits at y 620, in the last 100 px of the 720-high content, so the
			// view must be scrolled to reach it and the selection color row below it.
			if (GUI.Button(new Rect(5f, 620f, 60f, 30f), "Font"))
			{
				// FontPanel.Show receives the receiver plus the current fontname and fontsize
				// strings. Its return value is stored in fontseq, and this method never reads that
				// field back. InDialog is sent in the same event, right after the panel is opened.
				this.fontseq = FontPanel.Show(this.MessageReceiver, this.fontname, this.fontsize);
				this.MessageReceiver.SendMessage("InDialog");
			}
			// The && short-circuits, so while fontname is empty the None button is not drawn at
			// all. When it is clicked, both font strings are emptied and SetFont(null) reaches the
			// element at once, without waiting for the GUI.changed block.
			if (this.fontname != string.Empty && GUI.Button(new Rect(75f, 620f, 60f, 30f), "None"))
			{
				this.fontname = string.Empty;
				this.fontsize = string.Empty;
				this.Element.SetFont(null);
			}
			GUI.Label(new Rect(5f, 670f, 200f, 20f), "Selection color:");
			// GUI.color tints everything drawn after it, DrawTexture included. The current value
			// is saved, set to selectionColor for the swatch only, and restored before the next
			// control, so later labels and fields are not tinted.
			Color color = GUI.color;
			GUI.color = this.selectionColor;
			GUI.DrawTexture(new Rect(5f, 690f, 50f, 20f), this.colTex);
			GUI.color = color;
			// The Hollow-styled button covers the same 5, 690, 50 by 20 rect as the swatch, so a
			// click on the swatch opens the color panel. It is drawn after GUI.color is restored,
			// so the button itself is not tinted.
			if (GUI.Button(new Rect(5f, 690f, 50f, 20f), string.Empty, this.Hollow))
			{
				// ColorPanel.Show is given only the receiver, not the current selectionColor. Its
				// return value goes to selcolseq, which is kept apart from the font panel's
				// fontseq.
				this.selcolseq = ColorPanel.Show(this.MessageReceiver);
				this.MessageReceiver.SendMessage("InDialog");
			}
			// EndScrollView must pair with the BeginScrollView of this branch. Both sheets open
			// and close their own scroll view, so exactly one pair runs in each event.
			GUI.EndScrollView();
		}
		else
		{
			// The frame and viewport are the same as on the general sheet. The content is 160
			// wide, which fits inside the 170-wide viewport, and 8420 high to hold the five style
			// blocks. The last control, the final Stretch Height toggle, ends at y 8410. Adding a
			// row means moving every later y down and raising this height.
			GUI.Box(new Rect(15f, 60f, 170f, 620f), string.Empty);
			this.Scroller = GUI.BeginScrollView(new Rect(15f, 60f, 170f, 620f), this.Scroller, new Rect(0f, 0f, 160f, 8420f));
			// With StandardStyle on, none of the style controls are drawn, and the changed block
			// calls RemoveGUIStyle instead of parsing anything. The five gstyle objects and their
			// strings are left untouched, so turning the toggle off again brings back the earlier
			// values.
			this.StandardStyle = GUI.Toggle(new Rect(5f, 5f, 100f, 20f), this.StandardStyle, "Standard");
			if (!this.StandardStyle)
			{
				// color holds GUI.color as it was before any swatch. It is used to undo the tint
				// after each of the 40 swatches below, which are eight states in each of five
				// styles.
				Color color = GUI.color;
				// This block edits gstyle, which is the second argument to SetGUIStyle. Each of
				// its eight state rows takes about 100 px: a label, an Image and None pair 30 px
				// lower, and a color swatch 35 to 40 px below that. For Normal these sit at 65, 95
				// and 130.
				GUI.Label(new Rect(5f, 35f, 160f, 20f), "Vertical Scrollbar Style");
				GUI.Label(new Rect(5f, 65f, 100f, 20f), "Normal");
				if (GUI.Button(new Rect(5f, 95f, 60f, 30f), "Image"))
				{
					// OpenPanel.Show is asked for a .png file, with a title and a prompt naming
					// this state. It also gets MessageReceiver, and its last argument is null. The
					// return value goes to iseqNormal, a field of its own, so each of the 40 image
					// slots has a separate field.
					this.iseqNormal = OpenPanel.Show(".png", "Open image", "Choose a image for the normal state of the vertical scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// The None button is drawn only while this state has a background texture.
				// Clicking it drops the texture from gstyle.normal and empties normalBack, the
				// string field paired with that slot.
				if (this.gstyle.normal.background != null && GUI.Button(new Rect(70f, 95f, 60f, 30f), "None"))
				{
					this.gstyle.normal.background = null;
					this.normalBack = string.Empty;
				}
				// The swatch previews the state's current textColor, using the same save, tint and
				// restore steps as the selection color swatch on the general sheet.
				GUI.color = this.gstyle.normal.textColor;
				GUI.DrawTexture(new Rect(5f, 130f, 50f, 20f), this.colTex);
				GUI.color = color;
				// The invisible Hollow button over the swatch opens a color panel. The returned
				// value lands in cseqNormal, one cseq field per state and style.
				if (GUI.Button(new Rect(5f, 130f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqNormal = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// The Hover row lies 95 px below Normal, and from here on each row is 100 px below
				// the previous one. It repeats the pattern with the iseqHover, hoverBack and
				// cseqHover fields and the gstyle.hover state.
				GUI.Label(new Rect(5f, 160f, 100f, 20f), "Hover");
				if (GUI.Button(new Rect(5f, 190f, 60f, 30f), "Image"))
				{
					this.iseqHover = OpenPanel.Show(".png", "Open image", "Choose a image for the hover state of the vertical scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle.hover.background != null && GUI.Button(new Rect(70f, 190f, 60f, 30f), "None"))
				{
					this.gstyle.hover.background = null;
					this.hoverBack = string.Empty;
				}
				GUI.color = this.gstyle.hover.textColor;
				GUI.DrawTexture(new Rect(5f, 230f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 230f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqHover = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// The Active row edits gstyle.active, holding iseqActive, activeBack and
				// cseqActive.
				GUI.Label(new Rect(5f, 260f, 100f, 20f), "Active");
				if (GUI.Button(new Rect(5f, 290f, 60f, 30f), "Image"))
				{
					this.iseqActive = OpenPanel.Show(".png", "Open image", "Choose a image for the active state of the vertical scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle.active.background != null && GUI.Button(new Rect(70f, 290f, 60f, 30f), "None"))
				{
					this.gstyle.active.background = null;
					this.activeBack = string.Empty;
				}
				GUI.color = this.gstyle.active.textColor;
				GUI.DrawTexture(new Rect(5f, 330f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 330f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqActive = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// The Focused row edits gstyle.focused, and its Back string is named focusBack
				// rather than focusedBack.
				GUI.Label(new Rect(5f, 360f, 100f, 20f), "Focused");
				if (GUI.Button(new Rect(5f, 390f, 60f, 30f), "Image"))
				{
					this.iseqFocus = OpenPanel.Show(".png", "Open image", "Choose a image for the focused state of the vertical scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle.focused.background != null && GUI.Button(new Rect(70f, 390f, 60f, 30f), "None"))
				{
					this.gstyle.focused.background = null;
					this.focusBack = string.Empty;
				}
				GUI.color = this.gstyle.focused.textColor;
				GUI.DrawTexture(new Rect(5f, 430f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 430f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqFocus = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// The four On rows edit onNormal, onHover, onActive and onFocused. These are the
				// states a Unity GUIStyle uses while its control is in the on state.
				GUI.Label(new Rect(5f, 460f, 100f, 20f), "On Normal");
				if (GUI.Button(new Rect(5f, 490f, 60f, 30f), "Image"))
				{
					this.iseqOnNormal = OpenPanel.Show(".png", "Open image", "Choose a image for the onNormal state of the vertical scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle.onNormal.background != null && GUI.Button(new Rect(70f, 490f, 60f, 30f), "None"))
				{
					this.gstyle.onNormal.background = null;
					this.onNormalBack = string.Empty;
				}
				GUI.color = this.gstyle.onNormal.textColor;
				GUI.DrawTexture(new Rect(5f, 530f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 530f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnNormal = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 560f, 100f, 20f), "On Hover");
				if (GUI.Button(new Rect(5f, 590f, 60f, 30f), "Image"))
				{
					this.iseqOnHover = OpenPanel.Show(".png", "Open image", "Choose a image for the onHover state of the vertical scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle.onHover.background != null && GUI.Button(new Rect(70f, 590f, 60f, 30f), "None"))
				{
					this.gstyle.onHover.background = null;
					this.onHoverBack = string.Empty;
				}
				GUI.color = this.gstyle.onHover.textColor;
				GUI.DrawTexture(new Rect(5f, 630f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 630f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnHover = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 660f, 100f, 20f), "On Active");
				if (GUI.Button(new Rect(5f, 690f, 60f, 30f), "Image"))
				{
					this.iseqOnActive = OpenPanel.Show(".png", "Open image", "Choose a image for the onActive state of the vertical scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle.onActive.background != null && GUI.Button(new Rect(70f, 690f, 60f, 30f), "None"))
				{
					this.gstyle.onActive.background = null;
					this.onActiveBack = string.Empty;
				}
				GUI.color = this.gstyle.onActive.textColor;
				GUI.DrawTexture(new Rect(5f, 730f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 730f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnActive = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 760f, 100f, 20f), "On Focused");
				if (GUI.Button(new Rect(5f, 790f, 60f, 30f), "Image"))
				{
					// This is the eighth and last state row of the block. Its swatch at y 830 is
					// followed by the numeric offset fields.
					this.iseqOnFocus = OpenPanel.Show(".png", "Open image", "Choose a image for the onFocused state of the vertical scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle.onFocused.background != null && GUI.Button(new Rect(70f, 790f, 60f, 30f), "None"))
				{
					this.gstyle.onFocused.background = null;
					this.onFocusBack = string.Empty;
				}
				GUI.color = this.gstyle.onFocused.textColor;
				GUI.DrawTexture(new Rect(5f, 830f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 830f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnFocus = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// Border, Padding, Margin and Overflow each get four text fields for left, right,
				// top and bottom, placed 30 px apart. The strings are not parsed here. The changed
				// block reads them into gstyle.border, padding, margin and overflow.
				GUI.Label(new Rect(5f, 860f, 100f, 20f), "Border");
				GUI.Label(new Rect(10f, 890f, 60f, 20f), "Left:");
				this.BLeft = GUI.TextField(new Rect(70f, 890f, 80f, 20f), this.BLeft);
				GUI.Label(new Rect(10f, 920f, 60f, 20f), "Right:");
				this.BRight = GUI.TextField(new Rect(70f, 920f, 80f, 20f), this.BRight);
				GUI.Label(new Rect(10f, 950f, 60f, 20f), "Top:");
				this.BTop = GUI.TextField(new Rect(70f, 950f, 80f, 20f), this.BTop);
				GUI.Label(new Rect(10f, 980f, 60f, 20f), "Bottom:");
				this.BBottom = GUI.TextField(new Rect(70f, 980f, 80f, 20f), this.BBottom);
				GUI.Label(new Rect(5f, 1010f, 100f, 20f), "Padding");
				GUI.Label(new Rect(10f, 1030f, 60f, 20f), "Left:");
				this.PLeft = GUI.TextField(new Rect(70f, 1030f, 80f, 20f), this.PLeft);
				GUI.Label(new Rect(10f, 1060f, 60f, 20f), "Right:");
				this.PRight = GUI.TextField(new Rect(70f, 1060f, 80f, 20f), this.PRight);
				GUI.Label(new Rect(10f, 1090f, 60f, 20f), "Top:");
				this.PTop = GUI.TextField(new Rect(70f, 1090f, 80f, 20f), this.PTop);
				GUI.Label(new Rect(10f, 1120f, 60f, 20f), "Bottom:");
				this.PBottom = GUI.TextField(new Rect(70f, 1120f, 80f, 20f), this.PBottom);
				GUI.Label(new Rect(5f, 1150f, 100f, 20f), "Margin");
				GUI.Label(new Rect(10f, 1180f, 60f, 20f), "Left:");
				this.MLeft = GUI.TextField(new Rect(70f, 1180f, 80f, 20f), this.MLeft);
				GUI.Label(new Rect(10f, 1210f, 60f, 20f), "Right:");
				this.MRight = GUI.TextField(new Rect(70f, 1210f, 80f, 20f), this.MRight);
				GUI.Label(new Rect(10f, 1240f, 60f, 20f), "Top:");
				this.MTop = GUI.TextField(new Rect(70f, 1240f, 80f, 20f), this.MTop);
				GUI.Label(new Rect(10f, 1270f, 60f, 20f), "Bottom:");
				this.MBottom = GUI.TextField(new Rect(70f, 1270f, 80f, 20f), this.MBottom);
				GUI.Label(new Rect(5f, 1300f, 100f, 20f), "Overflow");
				GUI.Label(new Rect(10f, 1330f, 60f, 20f), "Left:");
				this.OLeft = GUI.TextField(new Rect(70f, 1330f, 80f, 20f), this.OLeft);
				GUI.Label(new Rect(10f, 1360f, 60f, 20f), "Right:");
				this.ORight = GUI.TextField(new Rect(70f, 1360f, 80f, 20f), this.ORight);
				GUI.Label(new Rect(10f, 1390f, 60f, 20f), "Top:");
				this.OTop = GUI.TextField(new Rect(70f, 1390f, 80f, 20f), this.OTop);
				GUI.Label(new Rect(10f, 1420f, 60f, 20f), "Bottom:");
				this.OBottom = GUI.TextField(new Rect(70f, 1420f, 80f, 20f), this.OBottom);
				// Cx and Cy are read into gstyle.contentOffset in the changed block, through a
				// local copy because the property returns a struct.
				GUI.Label(new Rect(5f, 1450f, 100f, 20f), "Content Offset");
				GUI.Label(new Rect(10f, 1480f, 40f, 20f), "X:");
				this.Cx = GUI.TextField(new Rect(50f, 1480f, 80f, 20f), this.Cx);
				GUI.Label(new Rect(10f, 1520f, 40f, 20f), "Y:");
				this.Cy = GUI.TextField(new Rect(50f, 1520f, 80f, 20f), this.Cy);
				// In a Unity GUIStyle, a fixedWidth or fixedHeight of 0 means that dimension is
				// not fixed. Entering "0" in either field therefore lets the style size itself.
				GUI.Label(new Rect(5f, 1540f, 100f, 20f), "Fixed Width");
				this.fixedWidth = GUI.TextField(new Rect(5f, 1560f, 100f, 20f), this.fixedWidth);
				GUI.Label(new Rect(5f, 1590f, 100f, 20f), "Fixed Height");
				this.fixedHeight = GUI.TextField(new Rect(5f, 1610f, 100f, 20f), this.fixedHeight);
				// The stretch toggles write straight into gstyle, unlike the numeric fields, so
				// the style object holds the new flag at once. The element only receives it when
				// SetGUIStyle runs in the changed block.
				this.gstyle.stretchWidth = GUI.Toggle(new Rect(5f, 1640f, 100f, 20f), this.gstyle.stretchWidth, "Stretch Width");
				this.gstyle.stretchHeight = GUI.Toggle(new Rect(5f, 1670f, 100f, 20f), this.gstyle.stretchHeight, "Stretch Height");
				// This block edits gstyle2, which is the third argument to SetGUIStyle. It starts
				// at 1710, below the first block's last toggle at 1670, and lays its rows out as
				// the first block does, about 1675 px further down. Its fields carry the suffix 2,
				// as in iseqNormal2, normalBack2 and cseqNormal2.
				GUI.Label(new Rect(5f, 1710f, 160f, 20f), "Horizontal Scrollbar Style");
				GUI.Label(new Rect(5f, 1740f, 100f, 20f), "Normal");
				if (GUI.Button(new Rect(5f, 1770f, 60f, 30f), "Image"))
				{
					this.iseqNormal2 = OpenPanel.Show(".png", "Open image", "Choose a image for the normal state of the horizontal scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// The None button clears gstyle2's own normal background and normalBack2. It does
				// not touch the first block, because every block owns a separate GUIStyle.
				if (this.gstyle2.normal.background != null && GUI.Button(new Rect(70f, 1770f, 60f, 30f), "None"))
				{
					this.gstyle2.normal.background = null;
					this.normalBack2 = string.Empty;
				}
				GUI.color = this.gstyle2.normal.textColor;
				GUI.DrawTexture(new Rect(5f, 1810f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 1810f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqNormal2 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 1840f, 100f, 20f), "Hover");
				if (GUI.Button(new Rect(5f, 1870f, 60f, 30f), "Image"))
				{
					this.iseqHover2 = OpenPanel.Show(".png", "Open image", "Choose a image for the hover state of the horizontal scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle2.hover.background != null && GUI.Button(new Rect(70f, 1870f, 60f, 30f), "None"))
				{
					this.gstyle2.hover.background = null;
					this.hoverBack2 = string.Empty;
				}
				GUI.color = this.gstyle2.hover.textColor;
				GUI.DrawTexture(new Rect(5f, 1910f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 1910f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqHover2 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 1940f, 100f, 20f), "Active");
				if (GUI.Button(new Rect(5f, 1970f, 60f, 30f), "Image"))
				{
					this.iseqActive2 = OpenPanel.Show(".png", "Open image", "Choose a image for the active state of the horizontal scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle2.active.background != null && GUI.Button(new Rect(70f, 1970f, 60f, 30f), "None"))
				{
					this.gstyle2.active.background = null;
					this.activeBack2 = string.Empty;
				}
				GUI.color = this.gstyle2.active.textColor;
				GUI.DrawTexture(new Rect(5f, 2010f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 2010f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqActive2 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 2040f, 100f, 20f), "Focused");
				if (GUI.Button(new Rect(5f, 2070f, 60f, 30f), "Image"))
				{
					this.iseqFocus2 = OpenPanel.Show(".png", "Open image", "Choose a image for the focused state of the horizontal scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle2.focused.background != null && GUI.Button(new Rect(70f, 2070f, 60f, 30f), "None"))
				{
					this.gstyle2.focused.background = null;
					this.focusBack2 = string.Empty;
				}
				GUI.color = this.gstyle2.focused.textColor;
				GUI.DrawTexture(new Rect(5f, 2110f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 2110f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqFocus2 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 2140f, 100f, 20f), "On Normal");
				if (GUI.Button(new Rect(5f, 2170f, 60f, 30f), "Image"))
				{
					this.iseqOnNormal2 = OpenPanel.Show(".png", "Open image", "Choose a image for the onNormal state of the horizontal scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle2.onNormal.background != null && GUI.Button(new Rect(70f, 2170f, 60f, 30f), "None"))
				{
					this.gstyle2.onNormal.background = null;
					this.onNormalBack2 = string.Empty;
				}
				GUI.color = this.gstyle2.onNormal.textColor;
				GUI.DrawTexture(new Rect(5f, 2210f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 2210f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnNormal2 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 2240f, 100f, 20f), "On Hover");
				if (GUI.Button(new Rect(5f, 2270f, 60f, 30f), "Image"))
				{
					this.iseqOnHover2 = OpenPanel.Show(".png", "Open image", "Choose a image for the onHover state of the horizontal scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle2.onHover.background != null && GUI.Button(new Rect(70f, 2270f, 60f, 30f), "None"))
				{
					this.gstyle2.onHover.background = null;
					this.onHoverBack2 = string.Empty;
				}
				GUI.color = this.gstyle2.onHover.textColor;
				GUI.DrawTexture(new Rect(5f, 2310f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 2310f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnHover2 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 2340f, 100f, 20f), "On Active");
				if (GUI.Button(new Rect(5f, 2370f, 60f, 30f), "Image"))
				{
					this.iseqOnActive2 = OpenPanel.Show(".png", "Open image", "Choose a image for the onActive state of the horizontal scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle2.onActive.background != null && GUI.Button(new Rect(70f, 2370f, 60f, 30f), "None"))
				{
					this.gstyle2.onActive.background = null;
					this.onActiveBack2 = string.Empty;
				}
				GUI.color = this.gstyle2.onActive.textColor;
				GUI.DrawTexture(new Rect(5f, 2410f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 2410f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnActive2 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 2440f, 100f, 20f), "On Focused");
				if (GUI.Button(new Rect(5f, 2470f, 60f, 30f), "Image"))
				{
					this.iseqOnFocus2 = OpenPanel.Show(".png", "Open image", "Choose a image for the onFocused state of the horizontal scrollbar.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle2.onFocused.background != null && GUI.Button(new Rect(70f, 2470f, 60f, 30f), "None"))
				{
					this.gstyle2.onFocused.background = null;
					this.onFocusBack2 = string.Empty;
				}
				GUI.color = this.gstyle2.onFocused.textColor;
				GUI.DrawTexture(new Rect(5f, 2510f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 2510f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnFocus2 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// gstyle2's Border through Fixed Height fields use the strings ending in 2, from
				// BLeft2 to fixedHeight2.
				GUI.Label(new Rect(5f, 2540f, 100f, 20f), "Border");
				GUI.Label(new Rect(10f, 2570f, 60f, 20f), "Left:");
				this.BLeft2 = GUI.TextField(new Rect(70f, 2570f, 80f, 20f), this.BLeft2);
				GUI.Label(new Rect(10f, 2600f, 60f, 20f), "Right:");
				this.BRight2 = GUI.TextField(new Rect(70f, 2600f, 80f, 20f), this.BRight2);
				GUI.Label(new Rect(10f, 2630f, 60f, 20f), "Top:");
				this.BTop2 = GUI.TextField(new Rect(70f, 2630f, 80f, 20f), this.BTop2);
				GUI.Label(new Rect(10f, 2660f, 60f, 20f), "Bottom:");
				this.BBottom2 = GUI.TextField(new Rect(70f, 2660f, 80f, 20f), this.BBottom2);
				GUI.Label(new Rect(5f, 2690f, 100f, 20f), "Padding");
				GUI.Label(new Rect(10f, 2720f, 60f, 20f), "Left:");
				this.PLeft2 = GUI.TextField(new Rect(70f, 2720f, 80f, 20f), this.PLeft2);
				GUI.Label(new Rect(10f, 2750f, 60f, 20f), "Right:");
				this.PRight2 = GUI.TextField(new Rect(70f, 2750f, 80f, 20f), this.PRight2);
				GUI.Label(new Rect(10f, 2780f, 60f, 20f), "Top:");
				this.PTop2 = GUI.TextField(new Rect(70f, 2780f, 80f, 20f), this.PTop2);
				GUI.Label(new Rect(10f, 2810f, 60f, 20f), "Bottom:");
				this.PBottom2 = GUI.TextField(new Rect(70f, 2810f, 80f, 20f), this.PBottom2);
				GUI.Label(new Rect(5f, 2840f, 100f, 20f), "Margin");
				GUI.Label(new Rect(10f, 2870f, 60f, 20f), "Left:");
				this.MLeft2 = GUI.TextField(new Rect(70f, 2870f, 80f, 20f), this.MLeft2);
				GUI.Label(new Rect(10f, 2900f, 60f, 20f), "Right:");
				this.MRight2 = GUI.TextField(new Rect(70f, 2900f, 80f, 20f), this.MRight2);
				GUI.Label(new Rect(10f, 2930f, 60f, 20f), "Top:");
				this.MTop2 = GUI.TextField(new Rect(70f, 2930f, 80f, 20f), this.MTop2);
				GUI.Label(new Rect(10f, 2960f, 60f, 20f), "Bottom:");
				this.MBottom2 = GUI.TextField(new Rect(70f, 2960f, 80f, 20f), this.MBottom2);
				GUI.Label(new Rect(5f, 2990f, 100f, 20f), "Overflow");
				GUI.Label(new Rect(10f, 3020f, 60f, 20f), "Left:");
				this.OLeft2 = GUI.TextField(new Rect(70f, 3020f, 80f, 20f), this.OLeft2);
				GUI.Label(new Rect(10f, 3050f, 60f, 20f), "Right:");
				this.ORight2 = GUI.TextField(new Rect(70f, 3050f, 80f, 20f), this.ORight2);
				GUI.Label(new Rect(10f, 3080f, 60f, 20f), "Top:");
				this.OTop2 = GUI.TextField(new Rect(70f, 3080f, 80f, 20f), this.OTop2);
				GUI.Label(new Rect(10f, 3110f, 60f, 20f), "Bottom:");
				this.OBottom2 = GUI.TextField(new Rect(70f, 3110f, 80f, 20f), this.OBottom2);
				GUI.Label(new Rect(5f, 3140f, 100f, 20f), "Content Offset");
				GUI.Label(new Rect(10f, 3170f, 40f, 20f), "X:");
				this.Cx2 = GUI.TextField(new Rect(50f, 3170f, 80f, 20f), this.Cx2);
				GUI.Label(new Rect(10f, 3200f, 40f, 20f), "Y:");
				this.Cy2 = GUI.TextField(new Rect(50f, 3200f, 80f, 20f), this.Cy2);
				GUI.Label(new Rect(5f, 3230f, 100f, 20f), "Fixed Width");
				this.fixedWidth2 = GUI.TextField(new Rect(5f, 3250f, 100f, 20f), this.fixedWidth2);
				GUI.Label(new Rect(5f, 3280f, 100f, 20f), "Fixed Height");
				this.fixedHeight2 = GUI.TextField(new Rect(5f, 3300f, 100f, 20f), this.fixedHeight2);
				// These are gstyle2's stretch flags, written in place just like gstyle's.
				this.gstyle2.stretchWidth = GUI.Toggle(new Rect(5f, 3330f, 100f, 20f), this.gstyle2.stretchWidth, "Stretch Width");
				this.gstyle2.stretchHeight = GUI.Toggle(new Rect(5f, 3360f, 100f, 20f), this.gstyle2.stretchHeight, "Stretch Height");
				// This block edits gstyle3, which is the fourth argument to SetGUIStyle. It starts
				// at 3390, and its fields end in 3.
				GUI.Label(new Rect(5f, 3390f, 160f, 20f), "Vertical Thumb Style");
				GUI.Label(new Rect(5f, 3420f, 100f, 20f), "Normal");
				if (GUI.Button(new Rect(5f, 3450f, 60f, 30f), "Image"))
				{
					this.iseqNormal3 = OpenPanel.Show(".png", "Open image", "Choose a image for the normal state of the vertical thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// This clears gstyle3.normal's texture and normalBack3.
				if (this.gstyle3.normal.background != null && GUI.Button(new Rect(70f, 3450f, 60f, 30f), "None"))
				{
					this.gstyle3.normal.background = null;
					this.normalBack3 = string.Empty;
				}
				GUI.color = this.gstyle3.normal.textColor;
				GUI.DrawTexture(new Rect(5f, 3490f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 3490f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqNormal3 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 3520f, 100f, 20f), "Hover");
				if (GUI.Button(new Rect(5f, 3550f, 60f, 30f), "Image"))
				{
					this.iseqHover3 = OpenPanel.Show(".png", "Open image", "Choose a image for the hover state of the vertical thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle3.hover.background != null && GUI.Button(new Rect(70f, 3550f, 60f, 30f), "None"))
				{
					this.gstyle3.hover.background = null;
					this.hoverBack3 = string.Empty;
				}
				GUI.color = this.gstyle3.hover.textColor;
				GUI.DrawTexture(new Rect(5f, 3590f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 3590f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqHover3 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 3620f, 100f, 20f), "Active");
				if (GUI.Button(new Rect(5f, 3650f, 60f, 30f), "Image"))
				{
					this.iseqActive3 = OpenPanel.Show(".png", "Open image", "Choose a image for the active state of the vertical thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle3.active.background != null && GUI.Button(new Rect(70f, 3650f, 60f, 30f), "None"))
				{
					this.gstyle3.active.background = null;
					this.activeBack3 = string.Empty;
				}
				GUI.color = this.gstyle3.active.textColor;
				GUI.DrawTexture(new Rect(5f, 3690f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 3690f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqActive3 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 3720f, 100f, 20f), "Focused");
				if (GUI.Button(new Rect(5f, 3750f, 60f, 30f), "Image"))
				{
					this.iseqFocus3 = OpenPanel.Show(".png", "Open image", "Choose a image for the focused state of the vertical thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle3.focused.background != null && GUI.Button(new Rect(70f, 3750f, 60f, 30f), "None"))
				{
					this.gstyle3.focused.background = null;
					this.focusBack3 = string.Empty;
				}
				GUI.color = this.gstyle3.focused.textColor;
				GUI.DrawTexture(new Rect(5f, 3790f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 3790f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqFocus3 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 3820f, 100f, 20f), "On Normal");
				if (GUI.Button(new Rect(5f, 3850f, 60f, 30f), "Image"))
				{
					this.iseqOnNormal3 = OpenPanel.Show(".png", "Open image", "Choose a image for the onNormal state of the vertical thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle3.onNormal.background != null && GUI.Button(new Rect(70f, 3850f, 60f, 30f), "None"))
				{
					this.gstyle3.onNormal.background = null;
					this.onNormalBack3 = string.Empty;
				}
				GUI.color = this.gstyle3.onNormal.textColor;
				GUI.DrawTexture(new Rect(5f, 3890f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 3890f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnNormal3 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 3920f, 100f, 20f), "On Hover");
				if (GUI.Button(new Rect(5f, 3950f, 60f, 30f), "Image"))
				{
					this.iseqOnHover3 = OpenPanel.Show(".png", "Open image", "Choose a image for the onHover state of the vertical thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle3.onHover.background != null && GUI.Button(new Rect(70f, 3950f, 60f, 30f), "None"))
				{
					this.gstyle3.onHover.background = null;
					this.onHoverBack3 = string.Empty;
				}
				GUI.color = this.gstyle3.onHover.textColor;
				GUI.DrawTexture(new Rect(5f, 3990f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 3990f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnHover3 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 4020f, 100f, 20f), "On Active");
				if (GUI.Button(new Rect(5f, 4050f, 60f, 30f), "Image"))
				{
					this.iseqOnActive3 = OpenPanel.Show(".png", "Open image", "Choose a image for the onActive state of the vertical thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle3.onActive.background != null && GUI.Button(new Rect(70f, 4050f, 60f, 30f), "None"))
				{
					this.gstyle3.onActive.background = null;
					this.onActiveBack3 = string.Empty;
				}
				GUI.color = this.gstyle3.onActive.textColor;
				GUI.DrawTexture(new Rect(5f, 4090f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 4090f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnActive3 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 4120f, 100f, 20f), "On Focused");
				if (GUI.Button(new Rect(5f, 4150f, 60f, 30f), "Image"))
				{
					this.iseqOnFocus3 = OpenPanel.Show(".png", "Open image", "Choose a image for the onFocused state of the vertical thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle3.onFocused.background != null && GUI.Button(new Rect(70f, 4150f, 60f, 30f), "None"))
				{
					this.gstyle3.onFocused.background = null;
					this.onFocusBack3 = string.Empty;
				}
				GUI.color = this.gstyle3.onFocused.textColor;
				GUI.DrawTexture(new Rect(5f, 4190f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 4190f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnFocus3 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// gstyle3's offset and size strings BLeft3 through fixedHeight3 are parsed in the
				// changed block before gstyle4's.
				GUI.Label(new Rect(5f, 4220f, 100f, 20f), "Border");
				GUI.Label(new Rect(10f, 4250f, 60f, 20f), "Left:");
				this.BLeft3 = GUI.TextField(new Rect(70f, 4250f, 80f, 20f), this.BLeft3);
				GUI.Label(new Rect(10f, 4280f, 60f, 20f), "Right:");
				this.BRight3 = GUI.TextField(new Rect(70f, 4280f, 80f, 20f), this.BRight3);
				GUI.Label(new Rect(10f, 4310f, 60f, 20f), "Top:");
				this.BTop3 = GUI.TextField(new Rect(70f, 4310f, 80f, 20f), this.BTop3);
				GUI.Label(new Rect(10f, 4340f, 60f, 20f), "Bottom:");
				this.BBottom3 = GUI.TextField(new Rect(70f, 4340f, 80f, 20f), this.BBottom3);
				GUI.Label(new Rect(5f, 4370f, 100f, 20f), "Padding");
				GUI.Label(new Rect(10f, 4400f, 60f, 20f), "Left:");
				this.PLeft3 = GUI.TextField(new Rect(70f, 4400f, 80f, 20f), this.PLeft3);
				GUI.Label(new Rect(10f, 4430f, 60f, 20f), "Right:");
				this.PRight3 = GUI.TextField(new Rect(70f, 4430f, 80f, 20f), this.PRight3);
				GUI.Label(new Rect(10f, 4460f, 60f, 20f), "Top:");
				this.PTop3 = GUI.TextField(new Rect(70f, 4460f, 80f, 20f), this.PTop3);
				GUI.Label(new Rect(10f, 4490f, 60f, 20f), "Bottom:");
				this.PBottom3 = GUI.TextField(new Rect(70f, 4490f, 80f, 20f), this.PBottom3);
				GUI.Label(new Rect(5f, 4520f, 100f, 20f), "Margin");
				GUI.Label(new Rect(10f, 4550f, 60f, 20f), "Left:");
				this.MLeft3 = GUI.TextField(new Rect(70f, 4550f, 80f, 20f), this.MLeft3);
				GUI.Label(new Rect(10f, 4580f, 60f, 20f), "Right:");
				this.MRight3 = GUI.TextField(new Rect(70f, 4580f, 80f, 20f), this.MRight3);
				GUI.Label(new Rect(10f, 4610f, 60f, 20f), "Top:");
				this.MTop3 = GUI.TextField(new Rect(70f, 4610f, 80f, 20f), this.MTop3);
				GUI.Label(new Rect(10f, 4640f, 60f, 20f), "Bottom:");
				this.MBottom3 = GUI.TextField(new Rect(70f, 4640f, 80f, 20f), this.MBottom3);
				GUI.Label(new Rect(5f, 4670f, 100f, 20f), "Overflow");
				GUI.Label(new Rect(10f, 4700f, 60f, 20f), "Left:");
				this.OLeft3 = GUI.TextField(new Rect(70f, 4700f, 80f, 20f), this.OLeft3);
				GUI.Label(new Rect(10f, 4730f, 60f, 20f), "Right:");
				this.ORight3 = GUI.TextField(new Rect(70f, 4730f, 80f, 20f), this.ORight3);
				GUI.Label(new Rect(10f, 4760f, 60f, 20f), "Top:");
				this.OTop3 = GUI.TextField(new Rect(70f, 4760f, 80f, 20f), this.OTop3);
				GUI.Label(new Rect(10f, 4790f, 60f, 20f), "Bottom:");
				this.OBottom3 = GUI.TextField(new Rect(70f, 4790f, 80f, 20f), this.OBottom3);
				GUI.Label(new Rect(5f, 4820f, 100f, 20f), "Content Offset");
				GUI.Label(new Rect(10f, 4850f, 40f, 20f), "X:");
				this.Cx3 = GUI.TextField(new Rect(50f, 4850f, 80f, 20f), this.Cx3);
				GUI.Label(new Rect(10f, 4880f, 40f, 20f), "Y:");
				this.Cy3 = GUI.TextField(new Rect(50f, 4880f, 80f, 20f), this.Cy3);
				GUI.Label(new Rect(5f, 4910f, 100f, 20f), "Fixed Width");
				this.fixedWidth3 = GUI.TextField(new Rect(5f, 4930f, 100f, 20f), this.fixedWidth3);
				GUI.Label(new Rect(5f, 4960f, 100f, 20f), "Fixed Height");
				this.fixedHeight3 = GUI.TextField(new Rect(5f, 4980f, 100f, 20f), this.fixedHeight3);
				this.gstyle3.stretchWidth = GUI.Toggle(new Rect(5f, 5010f, 100f, 20f), this.gstyle3.stretchWidth, "Stretch Width");
				this.gstyle3.stretchHeight = GUI.Toggle(new Rect(5f, 5040f, 100f, 20f), this.gstyle3.stretchHeight, "Stretch Height");
				// This block edits gstyle4, which is the fifth and last argument to SetGUIStyle.
				// It starts at 5070, and its fields end in 4.
				GUI.Label(new Rect(5f, 5070f, 160f, 20f), "Horizontal Thumb Style");
				GUI.Label(new Rect(5f, 5100f, 100f, 20f), "Normal");
				if (GUI.Button(new Rect(5f, 5130f, 60f, 30f), "Image"))
				{
					this.iseqNormal4 = OpenPanel.Show(".png", "Open image", "Choose a image for the normal state of the horizontal thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// This clears gstyle4.normal's texture and normalBack4.
				if (this.gstyle4.normal.background != null && GUI.Button(new Rect(70f, 5130f, 60f, 30f), "None"))
				{
					this.gstyle4.normal.background = null;
					this.normalBack4 = string.Empty;
				}
				GUI.color = this.gstyle4.normal.textColor;
				GUI.DrawTexture(new Rect(5f, 5170f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 5170f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqNormal4 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 5200f, 100f, 20f), "Hover");
				if (GUI.Button(new Rect(5f, 5230f, 60f, 30f), "Image"))
				{
					this.iseqHover4 = OpenPanel.Show(".png", "Open image", "Choose a image for the hover state of the horizontal thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle4.hover.background != null && GUI.Button(new Rect(70f, 5230f, 60f, 30f), "None"))
				{
					this.gstyle4.hover.background = null;
					this.hoverBack4 = string.Empty;
				}
				GUI.color = this.gstyle4.hover.textColor;
				GUI.DrawTexture(new Rect(5f, 5270f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 5270f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqHover4 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 5300f, 100f, 20f), "Active");
				if (GUI.Button(new Rect(5f, 5330f, 60f, 30f), "Image"))
				{
					this.iseqActive4 = OpenPanel.Show(".png", "Open image", "Choose a image for the active state of the horizontal thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle4.active.background != null && GUI.Button(new Rect(70f, 5330f, 60f, 30f), "None"))
				{
					this.gstyle4.active.background = null;
					this.activeBack4 = string.Empty;
				}
				GUI.color = this.gstyle4.active.textColor;
				GUI.DrawTexture(new Rect(5f, 5370f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 5370f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqActive4 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 5400f, 100f, 20f), "Focused");
				if (GUI.Button(new Rect(5f, 5430f, 60f, 30f), "Image"))
				{
					this.iseqFocus4 = OpenPanel.Show(".png", "Open image", "Choose a image for the focused state of the horizontal thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle4.focused.background != null && GUI.Button(new Rect(70f, 5430f, 60f, 30f), "None"))
				{
					this.gstyle4.focused.background = null;
					this.focusBack4 = string.Empty;
				}
				GUI.color = this.gstyle4.focused.textColor;
				GUI.DrawTexture(new Rect(5f, 5470f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 5470f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqFocus4 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 5500f, 100f, 20f), "On Normal");
				if (GUI.Button(new Rect(5f, 5530f, 60f, 30f), "Image"))
				{
					this.iseqOnNormal4 = OpenPanel.Show(".png", "Open image", "Choose a image for the onNormal state of the horizontal thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle4.onNormal.background != null && GUI.Button(new Rect(70f, 5530f, 60f, 30f), "None"))
				{
					this.gstyle4.onNormal.background = null;
					this.onNormalBack4 = string.Empty;
				}
				GUI.color = this.gstyle4.onNormal.textColor;
				GUI.DrawTexture(new Rect(5f, 5570f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 5570f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnNormal4 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 5600f, 100f, 20f), "On Hover");
				if (GUI.Button(new Rect(5f, 5630f, 60f, 30f), "Image"))
				{
					this.iseqOnHover4 = OpenPanel.Show(".png", "Open image", "Choose a image for the onHover state of the horizontal thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle4.onHover.background != null && GUI.Button(new Rect(70f, 5630f, 60f, 30f), "None"))
				{
					this.gstyle4.onHover.background = null;
					this.onHoverBack4 = string.Empty;
				}
				GUI.color = this.gstyle4.onHover.textColor;
				GUI.DrawTexture(new Rect(5f, 5670f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 5670f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnHover4 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 5700f, 100f, 20f), "On Active");
				if (GUI.Button(new Rect(5f, 5730f, 60f, 30f), "Image"))
				{
					this.iseqOnActive4 = OpenPanel.Show(".png", "Open image", "Choose a image for the onActive state of the horizontal thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle4.onActive.background != null && GUI.Button(new Rect(70f, 5730f, 60f, 30f), "None"))
				{
					this.gstyle4.onActive.background = null;
					this.onActiveBack4 = string.Empty;
				}
				GUI.color = this.gstyle4.onActive.textColor;
				GUI.DrawTexture(new Rect(5f, 5770f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 5770f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnActive4 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 5800f, 100f, 20f), "On Focused");
				if (GUI.Button(new Rect(5f, 5830f, 60f, 30f), "Image"))
				{
					this.iseqOnFocus4 = OpenPanel.Show(".png", "Open image", "Choose a image for the onFocused state of the horizontal thumb.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle4.onFocused.background != null && GUI.Button(new Rect(70f, 5830f, 60f, 30f), "None"))
				{
					this.gstyle4.onFocused.background = null;
					this.onFocusBack4 = string.Empty;
				}
				GUI.color = this.gstyle4.onFocused.textColor;
				GUI.DrawTexture(new Rect(5f, 5870f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 5870f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnFocus4 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// gstyle4's Border through Fixed Height strings end in 4 and are parsed into
				// gstyle4 in the changed block.
				GUI.Label(new Rect(5f, 5900f, 100f, 20f), "Border");
				GUI.Label(new Rect(10f, 5930f, 60f, 20f), "Left:");
				this.BLeft4 = GUI.TextField(new Rect(70f, 5930f, 80f, 20f), this.BLeft4);
				GUI.Label(new Rect(10f, 5960f, 60f, 20f), "Right:");
				this.BRight4 = GUI.TextField(new Rect(70f, 5960f, 80f, 20f), this.BRight4);
				GUI.Label(new Rect(10f, 5990f, 60f, 20f), "Top:");
				this.BTop4 = GUI.TextField(new Rect(70f, 5990f, 80f, 20f), this.BTop4);
				GUI.Label(new Rect(10f, 6020f, 60f, 20f), "Bottom:");
				this.BBottom4 = GUI.TextField(new Rect(70f, 6020f, 80f, 20f), this.BBottom4);
				GUI.Label(new Rect(5f, 6050f, 100f, 20f), "Padding");
				GUI.Label(new Rect(10f, 6080f, 60f, 20f), "Left:");
				this.PLeft4 = GUI.TextField(new Rect(70f, 6080f, 80f, 20f), this.PLeft4);
				GUI.Label(new Rect(10f, 6110f, 60f, 20f), "Right:");
				this.PRight4 = GUI.TextField(new Rect(70f, 6110f, 80f, 20f), this.PRight4);
				GUI.Label(new Rect(10f, 6140f, 60f, 20f), "Top:");
				this.PTop4 = GUI.TextField(new Rect(70f, 6140f, 80f, 20f), this.PTop4);
				GUI.Label(new Rect(10f, 6170f, 60f, 20f), "Bottom:");
				this.PBottom4 = GUI.TextField(new Rect(70f, 6170f, 80f, 20f), this.PBottom4);
				GUI.Label(new Rect(5f, 6200f, 100f, 20f), "Margin");
				GUI.Label(new Rect(10f, 6230f, 60f, 20f), "Left:");
				this.MLeft4 = GUI.TextField(new Rect(70f, 6230f, 80f, 20f), this.MLeft4);
				GUI.Label(new Rect(10f, 6260f, 60f, 20f), "Right:");
				this.MRight4 = GUI.TextField(new Rect(70f, 6260f, 80f, 20f), this.MRight4);
				GUI.Label(new Rect(10f, 6290f, 60f, 20f), "Top:");
				this.MTop4 = GUI.TextField(new Rect(70f, 6290f, 80f, 20f), this.MTop4);
				GUI.Label(new Rect(10f, 6320f, 60f, 20f), "Bottom:");
				this.MBottom4 = GUI.TextField(new Rect(70f, 6320f, 80f, 20f), this.MBottom4);
				GUI.Label(new Rect(5f, 6340f, 100f, 20f), "Overflow");
				GUI.Label(new Rect(10f, 6370f, 60f, 20f), "Left:");
				this.OLeft4 = GUI.TextField(new Rect(70f, 6370f, 80f, 20f), this.OLeft4);
				GUI.Label(new Rect(10f, 6400f, 60f, 20f), "Right:");
				this.ORight4 = GUI.TextField(new Rect(70f, 6400f, 80f, 20f), this.ORight4);
				GUI.Label(new Rect(10f, 6430f, 60f, 20f), "Top:");
				this.OTop4 = GUI.TextField(new Rect(70f, 6430f, 80f, 20f), this.OTop4);
				GUI.Label(new Rect(10f, 6460f, 60f, 20f), "Bottom:");
				this.OBottom4 = GUI.TextField(new Rect(70f, 6460f, 80f, 20f), this.OBottom4);
				GUI.Label(new Rect(5f, 6490f, 100f, 20f), "Content Offset");
				GUI.Label(new Rect(10f, 6520f, 40f, 20f), "X:");
				this.Cx4 = GUI.TextField(new Rect(50f, 6520f, 80f, 20f), this.Cx4);
				GUI.Label(new Rect(10f, 6550f, 40f, 20f), "Y:");
				this.Cy4 = GUI.TextField(new Rect(50f, 6550f, 80f, 20f), this.Cy4);
				GUI.Label(new Rect(5f, 6580f, 100f, 20f), "Fixed Width");
				this.fixedWidth4 = GUI.TextField(new Rect(5f, 6600f, 100f, 20f), this.fixedWidth4);
				GUI.Label(new Rect(5f, 6630f, 100f, 20f), "Fixed Height");
				this.fixedHeight4 = GUI.TextField(new Rect(5f, 6650f, 100f, 20f), this.fixedHeight4);
				this.gstyle4.stretchWidth = GUI.Toggle(new Rect(5f, 6680f, 100f, 20f), this.gstyle4.stretchWidth, "Stretch Width");
				this.gstyle4.stretchHeight = GUI.Toggle(new Rect(5f, 6710f, 100f, 20f), this.gstyle4.stretchHeight, "Stretch Height");
				// This block edits gstyle5, which SetGUIStyle receives first, ahead of the four
				// scrollbar and thumb styles. It starts at 6740, and its fields end in 5.
				GUI.Label(new Rect(5f, 6740f, 160f, 20f), "TextView Style");
				GUI.Label(new Rect(5f, 6770f, 100f, 20f), "Normal");
				if (GUI.Button(new Rect(5f, 6800f, 60f, 30f), "Image"))
				{
					this.iseqNormal5 = OpenPanel.Show(".png", "Open image", "Choose a image for the normal state of the textview.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// This clears gstyle5.normal's texture and normalBack5.
				if (this.gstyle5.normal.background != null && GUI.Button(new Rect(70f, 6800f, 60f, 30f), "None"))
				{
					this.gstyle5.normal.background = null;
					this.normalBack5 = string.Empty;
				}
				GUI.color = this.gstyle5.normal.textColor;
				GUI.DrawTexture(new Rect(5f, 6840f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 6840f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqNormal5 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 6870f, 100f, 20f), "Hover");
				if (GUI.Button(new Rect(5f, 6900f, 60f, 30f), "Image"))
				{
					this.iseqHover5 = OpenPanel.Show(".png", "Open image", "Choose a image for the hover state of the textview.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle5.hover.background != null && GUI.Button(new Rect(70f, 6900f, 60f, 30f), "None"))
				{
					this.gstyle5.hover.background = null;
					this.hoverBack5 = string.Empty;
				}
				GUI.color = this.gstyle5.hover.textColor;
				GUI.DrawTexture(new Rect(5f, 6940f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 6940f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqHover5 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 6970f, 100f, 20f), "Active");
				if (GUI.Button(new Rect(5f, 7000f, 60f, 30f), "Image"))
				{
					this.iseqActive5 = OpenPanel.Show(".png", "Open image", "Choose a image for the active state of the textview.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle5.active.background != null && GUI.Button(new Rect(70f, 7000f, 60f, 30f), "None"))
				{
					this.gstyle5.active.background = null;
					this.activeBack5 = string.Empty;
				}
				GUI.color = this.gstyle5.active.textColor;
				GUI.DrawTexture(new Rect(5f, 7040f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 7040f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqActive5 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 7070f, 100f, 20f), "Focused");
				if (GUI.Button(new Rect(5f, 7100f, 60f, 30f), "Image"))
				{
					this.iseqFocus5 = OpenPanel.Show(".png", "Open image", "Choose a image for the focused state of the textview.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle5.focused.background != null && GUI.Button(new Rect(70f, 7100f, 60f, 30f), "None"))
				{
					this.gstyle5.focused.background = null;
					this.focusBack5 = string.Empty;
				}
				GUI.color = this.gstyle5.focused.textColor;
				GUI.DrawTexture(new Rect(5f, 7140f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 7140f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqFocus5 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 7170f, 100f, 20f), "On Normal");
				if (GUI.Button(new Rect(5f, 7200f, 60f, 30f), "Image"))
				{
					this.iseqOnNormal5 = OpenPanel.Show(".png", "Open image", "Choose a image for the onNormal state of the textview.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle5.onNormal.background != null && GUI.Button(new Rect(70f, 7200f, 60f, 30f), "None"))
				{
					this.gstyle5.onNormal.background = null;
					this.onNormalBack5 = string.Empty;
				}
				GUI.color = this.gstyle5.onNormal.textColor;
				GUI.DrawTexture(new Rect(5f, 7240f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 7240f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnNormal5 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 7270f, 100f, 20f), "On Hover");
				if (GUI.Button(new Rect(5f, 7300f, 60f, 30f), "Image"))
				{
					this.iseqOnHover5 = OpenPanel.Show(".png", "Open image", "Choose a image for the onHover state of the textview.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle5.onHover.background != null && GUI.Button(new Rect(70f, 7300f, 60f, 30f), "None"))
				{
					this.gstyle5.onHover.background = null;
					this.onHoverBack5 = string.Empty;
				}
				GUI.color = this.gstyle5.onHover.textColor;
				GUI.DrawTexture(new Rect(5f, 7340f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 7340f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnHover5 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 7370f, 100f, 20f), "On Active");
				if (GUI.Button(new Rect(5f, 7400f, 60f, 30f), "Image"))
				{
					this.iseqOnActive5 = OpenPanel.Show(".png", "Open image", "Choose a image for the onActive state of the textview.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle5.onActive.background != null && GUI.Button(new Rect(70f, 7400f, 60f, 30f), "None"))
				{
					this.gstyle5.onActive.background = null;
					this.onActiveBack5 = string.Empty;
				}
				GUI.color = this.gstyle5.onActive.textColor;
				GUI.DrawTexture(new Rect(5f, 7440f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 7440f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnActive5 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				GUI.Label(new Rect(5f, 7470f, 100f, 20f), "On Focused");
				if (GUI.Button(new Rect(5f, 7500f, 60f, 30f), "Image"))
				{
					this.iseqOnFocus5 = OpenPanel.Show(".png", "Open image", "Choose a image for the onFocused state of the textview.", this.MessageReceiver, null);
					this.MessageReceiver.SendMessage("InDialog");
				}
				if (this.gstyle5.onFocused.background != null && GUI.Button(new Rect(70f, 7500f, 60f, 30f), "None"))
				{
					this.gstyle5.onFocused.background = null;
					this.onFocusBack5 = string.Empty;
				}
				GUI.color = this.gstyle5.onFocused.textColor;
				GUI.DrawTexture(new Rect(5f, 7540f, 50f, 20f), this.colTex);
				GUI.color = color;
				if (GUI.Button(new Rect(5f, 7540f, 50f, 20f), string.Empty, this.Hollow))
				{
					this.cseqOnFocus5 = ColorPanel.Show(this.MessageReceiver);
					this.MessageReceiver.SendMessage("InDialog");
				}
				// gstyle5's Border through Fixed Height strings end in 5. Their last field, at
				// 8330, with the two toggles after it, sets the 8420 content height.
				GUI.Label(new Rect(5f, 7570f, 100f, 20f), "Border");
				GUI.Label(new Rect(10f, 7600f, 60f, 20f), "Left:");
				this.BLeft5 = GUI.TextField(new Rect(70f, 7600f, 80f, 20f), this.BLeft5);
				GUI.Label(new Rect(10f, 7630f, 60f, 20f), "Right:");
				this.BRight5 = GUI.TextField(new Rect(70f, 7630f, 80f, 20f), this.BRight5);
				GUI.Label(new Rect(10f, 7660f, 60f, 20f), "Top:");
				this.BTop5 = GUI.TextField(new Rect(70f, 7660f, 80f, 20f), this.BTop5);
				GUI.Label(new Rect(10f, 7690f, 60f, 20f), "Bottom:");
				this.BBottom5 = GUI.TextField(new Rect(70f, 7690f, 80f, 20f), this.BBottom5);
				GUI.Label(new Rect(5f, 7720f, 100f, 20f), "Padding");
				GUI.Label(new Rect(10f, 7750f, 60f, 20f), "Left:");
				this.PLeft5 = GUI.TextField(new Rect(70f, 7750f, 80f, 20f), this.PLeft5);
				GUI.Label(new Rect(10f, 7780f, 60f, 20f), "Right:");
				this.PRight5 = GUI.TextField(new Rect(70f, 7780f, 80f, 20f), this.PRight5);
				GUI.Label(new Rect(10f, 7810f, 60f, 20f), "Top:");
				this.PTop5 = GUI.TextField(new Rect(70f, 7810f, 80f, 20f), this.PTop5);
				GUI.Label(new Rect(10f, 7840f, 60f, 20f), "Bottom:");
				this.PBottom5 = GUI.TextField(new Rect(70f, 7840f, 80f, 20f), this.PBottom5);
				GUI.Label(new Rect(5f, 7870f, 100f, 20f), "Margin");
				GUI.Label(new Rect(10f, 7900f, 60f, 20f), "Left:");
				this.MLeft5 = GUI.TextField(new Rect(70f, 7900f, 80f, 20f), this.MLeft5);
				GUI.Label(new Rect(10f, 7930f, 60f, 20f), "Right:");
				this.MRight5 = GUI.TextField(new Rect(70f, 7930f, 80f, 20f), this.MRight5);
				GUI.Label(new Rect(10f, 7960f, 60f, 20f), "Top:");
				this.MTop5 = GUI.TextField(new Rect(70f, 7960f, 80f, 20f), this.MTop5);
				GUI.Label(new Rect(10f, 7990f, 60f, 20f), "Bottom:");
				this.MBottom5 = GUI.TextField(new Rect(70f, 7990f, 80f, 20f), this.MBottom5);
				GUI.Label(new Rect(5f, 8020f, 100f, 20f), "Overflow");
				GUI.Label(new Rect(10f, 8050f, 60f, 20f), "Left:");
				this.OLeft5 = GUI.TextField(new Rect(70f, 8050f, 80f, 20f), this.OLeft5);
				GUI.Label(new Rect(10f, 8080f, 60f, 20f), "Right:");
				this.ORight5 = GUI.TextField(new Rect(70f, 8080f, 80f, 20f), this.ORight5);
				GUI.Label(new Rect(10f, 8110f, 60f, 20f), "Top:");
				this.OTop5 = GUI.TextField(new Rect(70f, 8110f, 80f, 20f), this.OTop5);
				GUI.Label(new Rect(10f, 8140f, 60f, 20f), "Bottom:");
				this.OBottom5 = GUI.TextField(new Rect(70f, 8140f, 80f, 20f), this.OBottom5);
				GUI.Label(new Rect(5f, 8170f, 100f, 20f), "Content Offset");
				GUI.Label(new Rect(10f, 8200f, 40f, 20f), "X:");
				this.Cx5 = GUI.TextField(new Rect(50f, 8200f, 80f, 20f), this.Cx5);
				GUI.Label(new Rect(10f, 8230f, 40f, 20f), "Y:");
				this.Cy5 = GUI.TextField(new Rect(50f, 8230f, 80f, 20f), this.Cy5);
				GUI.Label(new Rect(5f, 8260f, 100f, 20f), "Fixed Width");
				this.fixedWidth5 = GUI.TextField(new Rect(5f, 8280f, 100f, 20f), this.fixedWidth5);
				GUI.Label(new Rect(5f, 8310f, 100f, 20f), "Fixed Height");
				this.fixedHeight5 = GUI.TextField(new Rect(5f, 8330f, 100f, 20f), this.fixedHeight5);
				// This is the last control of the style sheet, ending at y 8410, just inside the
				// 8420-high content rect.
				this.gstyle5.stretchWidth = GUI.Toggle(new Rect(5f, 8360f, 100f, 20f), this.gstyle5.stretchWidth, "Stretch Width");
				this.gstyle5.stretchHeight = GUI.Toggle(new Rect(5f, 8390f, 100f, 20f), this.gstyle5.stretchHeight, "Stretch Height");
			}
			// This closes the style sheet's scroll view whether or not the style controls were
			// drawn.
			GUI.EndScrollView();
		}
		// GUI.changed is true when a control drawn in this event changed its value, such as a
		// keystroke in any field, a toggle flip or a new grid selection. The block then reapplies
		// every setting, not just the one that changed.
		if (GUI.changed)
		{
			// Changed is sent before any parsing.
			this.MessageReceiver.SendMessage("Changed");
			// An empty field, text or an out-of-range value keeps the current value, so every
			// later step in this block still runs, including SetText and the style updates.
			// Example: sizex "12" becomes 12f.
			this.size.x = ParseOr(this.sizex, this.size.x);
			// The y, width and height entries follow the same rule as x. Each is kept apart, so
			// one bad entry does not block the other three.
			this.size.y = ParseOr(this.sizey, this.size.y);
			this.size.width = ParseOr(this.sizewidth, this.size.width);
			this.size.height = ParseOr(this.sizeheight, this.size.height);
			// SetRect runs once after all four size strings are read, so the element gets the
			// whole rect in one call.
			this.Element.SetRect(this.size);
			// SetText, SetReadOnly and ShowScroller run after SetRect on every change, whichever
			// sheet the user is on.
			this.Element.SetText(this.text);
			this.Element.SetReadOnly(this.ReadOnly);
			this.Element.ShowScroller(this.allwaysScroller);
			// The sheet shown does not matter here. With StandardStyle on, the style is removed
			// even when the user is working on the general sheet.
			if (this.StandardStyle)
			{
				// RemoveGUIStyle is called on every change while StandardStyle is on, not only
				// when the toggle is first switched on.
				this.Element.RemoveGUIStyle();
			}
			else
			{
				// Border, padding, margin and overflow are Unity RectOffset objects with int
				// fields, so these ParseOr calls produce ints. The rect, content offset and fixed
				// sizes use floats. RectOffset is a class, so writing border.left changes gstyle
				// in place without any write-back.
				this.gstyle.border.left = ParseOr(this.BLeft, this.gstyle.border.left);
				this.gstyle.border.right = ParseOr(this.BRight, this.gstyle.border.right);
				this.gstyle.border.top = ParseOr(this.BTop, this.gstyle.border.top);
				this.gstyle.border.bottom = ParseOr(this.BBottom, this.gstyle.border.bottom);
				// The padding, margin and overflow lines follow the same per-field pattern as
				// border. Each call's second argument is the style's current value, so a field the
				// user left alone keeps what the style already holds.
				this.gstyle.padding.left = ParseOr(this.PLeft, this.gstyle.padding.left);
				this.gstyle.padding.right = ParseOr(this.PRight, this.gstyle.padding.right);
				this.gstyle.padding.top = ParseOr(this.PTop, this.gstyle.padding.top);
				this.gstyle.padding.bottom = ParseOr(this.PBottom, this.gstyle.padding.bottom);
				this.gstyle.margin.left = ParseOr(this.MLeft, this.gstyle.margin.left);
				this.gstyle.margin.right = ParseOr(this.MRight, this.gstyle.margin.right);
				this.gstyle.margin.top = ParseOr(this.MTop, this.gstyle.margin.top);
				this.gstyle.margin.bottom = ParseOr(this.MBottom, this.gstyle.margin.bottom);
				this.gstyle.overflow.left = ParseOr(this.OLeft, this.gstyle.overflow.left);
				this.gstyle.overflow.right = ParseOr(this.ORight, this.gstyle.overflow.right);
				this.gstyle.overflow.top = ParseOr(this.OTop, this.gstyle.overflow.top);
				this.gstyle.overflow.bottom = ParseOr(this.OBottom, this.gstyle.overflow.bottom);
				// contentOffset is a Vector2 property, and Vector2 is a struct returned by value.
				// The offset is copied to a local, both parts are parsed into the copy, and the
				// copy is assigned back. C# does not allow setting a field of a struct returned by
				// a property, and the parsed values would be lost with the copy anyway.
				Vector2 contentOffset = this.gstyle.contentOffset;
				contentOffset.x = ParseOr(this.Cx, contentOffset.x);
				contentOffset.y = ParseOr(this.Cy, contentOffset.y);
				// Without this write-back, the parsed X and Y would stay in the local variable and
				// gstyle's offset would not change.
				this.gstyle.contentOffset = contentOffset;
				// Fixed sizes are parsed as numbers and stored as floats. "0" gives 0f.
				this.gstyle.fixedWidth = ParseOr(this.fixedWidth, this.gstyle.fixedWidth);
				this.gstyle.fixedHeight = ParseOr(this.fixedHeight, this.gstyle.fixedHeight);
				// The same sequence repeats for gstyle2 through gstyle5, each style reading only
				// the strings with its own number suffix. One mixed-up suffix would send one
				// block's entries into another style.
				this.gstyle2.border.left = ParseOr(this.BLeft2, this.gstyle2.border.left);
				this.gstyle2.border.right = ParseOr(this.BRight2, this.gstyle2.border.right);
				this.gstyle2.border.top = ParseOr(this.BTop2, this.gstyle2.border.top);
				this.gstyle2.border.bottom = ParseOr(this.BBottom2, this.gstyle2.border.bottom);
				this.gstyle2.padding.left = ParseOr(this.PLeft2, this.gstyle2.padding.left);
				this.gstyle2.padding.right = ParseOr(this.PRight2, this.gstyle2.padding.right);
				this.gstyle2.padding.top = ParseOr(this.PTop2, this.gstyle2.padding.top);
				this.gstyle2.padding.bottom = ParseOr(this.PBottom2, this.gstyle2.padding.bottom);
				this.gstyle2.margin.left = ParseOr(this.MLeft2, this.gstyle2.margin.left);
				this.gstyle2.margin.right = ParseOr(this.MRight2, this.gstyle2.margin.right);
				this.gstyle2.margin.top = ParseOr(this.MTop2, this.gstyle2.margin.top);
				this.gstyle2.margin.bottom = ParseOr(this.MBottom2, this.gstyle2.margin.bottom);
				this.gstyle2.overflow.left = ParseOr(this.OLeft2, this.gstyle2.overflow.left);
				this.gstyle2.overflow.right = ParseOr(this.ORight2, this.gstyle2.overflow.right);
				this.gstyle2.overflow.top = ParseOr(this.OTop2, this.gstyle2.overflow.top);
				this.gstyle2.overflow.bottom = ParseOr(this.OBottom2, this.gstyle2.overflow.bottom);
				// The local contentOffset is reloaded from gstyle2 before parsing because
				// ParseOr's second argument is the value kept for an empty or bad entry. Without
				// the reload, gstyle's offset would leak into gstyle2 whenever Cx2 or Cy2 is
				// blank.
				contentOffset = this.gstyle2.contentOffset;
				contentOffset.x = ParseOr(this.Cx2, contentOffset.x);
				contentOffset.y = ParseOr(this.Cy2, contentOffset.y);
				this.gstyle2.contentOffset = contentOffset;
				this.gstyle2.fixedWidth = ParseOr(this.fixedWidth2, this.gstyle2.fixedWidth);
				this.gstyle2.fixedHeight = ParseOr(this.fixedHeight2, this.gstyle2.fixedHeight);
				this.gstyle3.border.left = ParseOr(this.BLeft3, this.gstyle3.border.left);
				this.gstyle3.border.right = ParseOr(this.BRight3, this.gstyle3.border.right);
				this.gstyle3.border.top = ParseOr(this.BTop3, this.gstyle3.border.top);
				this.gstyle3.border.bottom = ParseOr(this.BBottom3, this.gstyle3.border.bottom);
				this.gstyle3.padding.left = ParseOr(this.PLeft3, this.gstyle3.padding.left);
				this.gstyle3.padding.right = ParseOr(this.PRight3, this.gstyle3.padding.right);
				this.gstyle3.padding.top = ParseOr(this.PTop3, this.gstyle3.padding.top);
				this.gstyle3.padding.bottom = ParseOr(this.PBottom3, this.gstyle3.padding.bottom);
				this.gstyle3.margin.left = ParseOr(this.MLeft3, this.gstyle3.margin.left);
				this.gstyle3.margin.right = ParseOr(this.MRight3, this.gstyle3.margin.right);
				this.gstyle3.margin.top = ParseOr(this.MTop3, this.gstyle3.margin.top);
				this.gstyle3.margin.bottom = ParseOr(this.MBottom3, this.gstyle3.margin.bottom);
				this.gstyle3.overflow.left = ParseOr(this.OLeft3, this.gstyle3.overflow.left);
				this.gstyle3.overflow.right = ParseOr(this.ORight3, this.gstyle3.overflow.right);
				this.gstyle3.overflow.top = ParseOr(this.OTop3, this.gstyle3.overflow.top);
				this.gstyle3.overflow.bottom = ParseOr(this.OBottom3, this.gstyle3.overflow.bottom);
				// The reload from gstyle3 keeps gstyle2's offset out of gstyle3 for blank or bad
				// entries.
				contentOffset = this.gstyle3.contentOffset;
				contentOffset.x = ParseOr(this.Cx3, contentOffset.x);
				contentOffset.y = ParseOr(this.Cy3, contentOffset.y);
				this.gstyle3.contentOffset = contentOffset;
				this.gstyle3.fixedWidth = ParseOr(this.fixedWidth3, this.gstyle3.fixedWidth);
				this.gstyle3.fixedHeight = ParseOr(this.fixedHeight3, this.gstyle3.fixedHeight);
				this.gstyle4.border.left = ParseOr(this.BLeft4, this.gstyle4.border.left);
				this.gstyle4.border.right = ParseOr(this.BRight4, this.gstyle4.border.right);
				this.gstyle4.border.top = ParseOr(this.BTop4, this.gstyle4.border.top);
				this.gstyle4.border.bottom = ParseOr(this.BBottom4, this.gstyle4.border.bottom);
				this.gstyle4.padding.left = ParseOr(this.PLeft4, this.gstyle4.padding.left);
				this.gstyle4.padding.right = ParseOr(this.PRight4, this.gstyle4.padding.right);
				this.gstyle4.padding.top = ParseOr(this.PTop4, this.gstyle4.padding.top);
				this.gstyle4.padding.bottom = ParseOr(this.PBottom4, this.gstyle4.padding.bottom);
				this.gstyle4.margin.left = ParseOr(this.MLeft4, this.gstyle4.margin.left);
				this.gstyle4.margin.right = ParseOr(this.MRight4, this.gstyle4.margin.right);
				this.gstyle4.margin.top = ParseOr(this.MTop4, this.gstyle4.margin.top);
				this.gstyle4.margin.bottom = ParseOr(this.MBottom4, this.gstyle4.margin.bottom);
				this.gstyle4.overflow.left = ParseOr(this.OLeft4, this.gstyle4.overflow.left);
				this.gstyle4.overflow.right = ParseOr(this.ORight4, this.gstyle4.overflow.right);
				this.gstyle4.overflow.top = ParseOr(this.OTop4, this.gstyle4.overflow.top);
				this.gstyle4.overflow.bottom = ParseOr(this.OBottom4, this.gstyle4.overflow.bottom);
				// The reload from gstyle4 keeps gstyle3's offset out of gstyle4 in the same way.
				contentOffset = this.gstyle4.contentOffset;
				contentOffset.x = ParseOr(this.Cx4, contentOffset.x);
				contentOffset.y = ParseOr(this.Cy4, contentOffset.y);
				this.gstyle4.contentOffset = contentOffset;
				this.gstyle4.fixedWidth = ParseOr(this.fixedWidth4, this.gstyle4.fixedWidth);
				this.gstyle4.fixedHeight = ParseOr(this.fixedHeight4, this.gstyle4.fixedHeight);
				this.gstyle5.border.left = ParseOr(this.BLeft5, this.gstyle5.border.left);
				this.gstyle5.border.right = ParseOr(this.BRight5, this.gstyle5.border.right);
				this.gstyle5.border.top = ParseOr(this.BTop5, this.gstyle5.border.top);
				this.gstyle5.border.bottom = ParseOr(this.BBottom5, this.gstyle5.border.bottom);
				this.gstyle5.padding.left = ParseOr(this.PLeft5, this.gstyle5.padding.left);
				this.gstyle5.padding.right = ParseOr(this.PRight5, this.gstyle5.padding.right);
				this.gstyle5.padding.top = ParseOr(this.PTop5, this.gstyle5.padding.top);
				this.gstyle5.padding.bottom = ParseOr(this.PBottom5, this.gstyle5.padding.bottom);
				this.gstyle5.margin.left = ParseOr(this.MLeft5, this.gstyle5.margin.left);
				this.gstyle5.margin.right = ParseOr(this.MRight5, this.gstyle5.margin.right);
				this.gstyle5.margin.top = ParseOr(this.MTop5, this.gstyle5.margin.top);
				this.gstyle5.margin.bottom = ParseOr(this.MBottom5, this.gstyle5.margin.bottom);
				this.gstyle5.overflow.left = ParseOr(this.OLeft5, this.gstyle5.overflow.left);
				this.gstyle5.overflow.right = ParseOr(this.ORight5, this.gstyle5.overflow.right);
				this.gstyle5.overflow.top = ParseOr(this.OTop5, this.gstyle5.overflow.top);
				this.gstyle5.overflow.bottom = ParseOr(this.OBottom5, this.gstyle5.overflow.bottom);
				// The reload from gstyle5 keeps gstyle4's offset out of gstyle5.
				contentOffset = this.gstyle5.contentOffset;
				contentOffset.x = ParseOr(this.Cx5, contentOffset.x);
				contentOffset.y = ParseOr(this.Cy5, contentOffset.y);
				this.gstyle5.contentOffset = contentOffset;
				this.gstyle5.fixedWidth = ParseOr(this.fixedWidth5, this.gstyle5.fixedWidth);
				this.gstyle5.fixedHeight = ParseOr(this.fixedHeight5, this.gstyle5.fixedHeight);
				// SetGUIStyle receives the TextView style first, then the vertical scrollbar,
				// horizontal scrollbar, vertical thumb and horizontal thumb styles, matching the
				// section labels drawn above. The argument order is the only link between each
				// edited block and the parameter it reaches, so reordering the arguments would
				// move one block's edits onto another part.
				this.Element.SetGUIStyle(this.gstyle5, this.gstyle, this.gstyle2, this.gstyle3, this.gstyle4);
			}
		}
	}
}
