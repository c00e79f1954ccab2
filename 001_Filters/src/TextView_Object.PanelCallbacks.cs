/*
 * Callbacks for the font, file, image and colour panels that edit this object's five GUIStyles
 * (gstyle, gstyle2, gstyle3, gstyle4, gstyle5). Each panel result carries a sequence number, and
 * each callback compares it against the object's own sequence fields to find which style and which
 * of eight states (normal, hover, active, focused and their "on" variants) it targets. Choosing a
 * file records its path and sends a "LoadImage" request. ImageLoaded then puts the texture into
 * the style state that the same iseq value selects. Colour results set text colours or the
 * selection colour.
 */
using UnityEngine;

public partial class TextView_Object : GUIObject {
	
	/// <summary>
	/// Handles a font panel result, but acts only on the request whose sequence number this object
	/// stored in fontseq.
	/// </summary>
	public override void FontPanelChanged(FontPanelResult result) {
		// "Changed" is sent before the sequence check, so a font result meant for another object
		// still reports a change here.
		MessageReceiver.SendMessage ("Changed");
		// On a match, the name and size are kept in fields and the font itself goes straight to
		// Element. Non-matching results leave the font untouched.
		if(fontseq == result.seqnum) {
			fontname = result.fontname;
			fontsize = result.size;
			Element.SetFont(result.font);
		}

	}

	/// <summary>
	/// Handles the file-open panel. It asks for the chosen image to be loaded and remembers its
	/// path in the background field that the sequence number selects.
	/// </summary>
	public override void OpenPanelDidEnd(FileDialogResult result) {
		// A cancelled dialog does nothing at all: no load request is sent and no path is stored.
		if(result.canceled == false) {
		// The load request is sent before the path is recorded. It carries only the filename, not
		// which style state it is for.
		MessageReceiver.SendMessage("LoadImage", result.filename);

			// The field suffix tracks the style: the unsuffixed iseq values map to the gstyle
			// paths, and suffixes 2 to 5 map to gstyle2 to gstyle5. There are eight states per
			// style, forty cases in all. An unmatched number stores nothing. If two iseq fields
			// ever held the same value, only the earlier branch would run.
			if(result.seqnum == iseqNormal) {
				normalBack = result.filename;
			} else if(result.seqnum == iseqHover) {
				hoverBack = result.filename;
			} else if(result.seqnum == iseqActive) {
				activeBack = result.filename;
			} else if(result.seqnum == iseqFocus) {
				focusBack = result.filename;
			} else if(result.seqnum == iseqOnNormal) {
				onNormalBack = result.filename;
			} else if(result.seqnum == iseqOnHover) {
				onHoverBack = result.filename;
			} else if(result.seqnum == iseqOnActive) {
				onActiveBack = result.filename;
			} else if(result.seqnum == iseqOnFocus) {
				onFocusBack = result.filename;
			} else if(result.seqnum == iseqNormal2) {
				normalBack2 = result.filename;
			} else if(result.seqnum == iseqHover2) {
				hoverBack2 = result.filename;
			} else if(result.seqnum == iseqActive2) {
				activeBack2 = result.filename;
			} else if(result.seqnum == iseqFocus2) {
				focusBack2 = result.filename;
			} else if(result.seqnum == iseqOnNormal2) {
				onNormalBack2 = result.filename;
			} else if(result.seqnum == iseqOnHover2) {
				onHoverBack2 = result.filename;
			} else if(result.seqnum == iseqOnActive2) {
				onActiveBack2 = result.filename;
			} else if(result.seqnum == iseqOnFocus2) {
				onFocusBack2 = result.filename;
			} else if(result.seqnum == iseqNormal3) {
				normalBack3 = result.filename;
			} else if(result.seqnum == iseqHover3) {
				hoverBack3 = result.filename;
			} else if(result.seqnum == iseqActive3) {
				activeBack3 = result.filename;
			} else if(result.seqnum == iseqFocus3) {
				focusBack3 = result.filename;
			} else if(result.seqnum == iseqOnNormal3) {
				onNormalBack3 = result.filename;
			} else if(result.seqnum == iseqOnHover3) {
				onHoverBack3 = result.filename;
			} else if(result.seqnum == iseqOnActive3) {
				onActiveBack3 = result.filename;
			} else if(result.seqnum == iseqOnFocus3) {
				onFocusBack3 = result.filename;
			} else if(result.seqnum == iseqNormal4) {
				normalBack4 = result.filename;
			} else if(result.seqnum == iseqHover4) {
				hoverBack4 = result.filename;
			} else if(result.seqnum == iseqActive4) {
				activeBack4 = result.filename;
			} else if(result.seqnum == iseqFocus4) {
				focusBack4 = result.filename;
			} else if(result.seqnum == iseqOnNormal4) {
				onNormalBack4 = result.filename;
			} else if(result.seqnum == iseqOnHover4) {
				onHoverBack4 = result.filename;
			} else if(result.seqnum == iseqOnActive4) {
				onActiveBack4 = result.filename;
			} else if(result.seqnum == iseqOnFocus4) {
				onFocusBack4 = result.filename;
			} else if(result.seqnum == iseqNormal5) {
				normalBack5 = result.filename;
			} else if(result.seqnum == iseqHover5) {
				hoverBack5 = result.filename;
			} else if(result.seqnum == iseqActive5) {
				activeBack5 = result.filename;
			} else if(result.seqnum == iseqFocus5) {
				focusBack5 = result.filename;
			} else if(result.seqnum == iseqOnNormal5) {
				onNormalBack5 = result.filename;
			} else if(result.seqnum == iseqOnHover5) {
				onHoverBack5 = result.filename;
			} else if(result.seqnum == iseqOnActive5) {
				onActiveBack5 = result.filename;
			} else if(result.seqnum == iseqOnFocus5) {
				onFocusBack5 = result.filename;
			}
		}
	}

	/// <summary>
	/// Assigns a loaded texture as the background of one style state, chosen by the same iseq
	/// values that OpenPanelDidEnd used when recording the path. For example, SeqNum equal to
	/// iseqHover3 sets gstyle3.hover.background.
	/// </summary>
	public override void ImageLoaded(Texture image, int SeqNum) {
		// The change notice is sent whether or not SeqNum matches any state.
		MessageReceiver.SendMessage ("Changed");
		// Each branch casts the Texture to Texture2D. A null image passes the cast and clears the
		// background. A non-null image that is not a Texture2D makes the cast throw, before any
		// later line runs.
		if(SeqNum == iseqNormal) {
			gstyle.normal.background = (Texture2D)image;
		} else if(SeqNum == iseqHover) {
			gstyle.hover.background = (Texture2D)image;
		} else if(SeqNum == iseqActive) {
			gstyle.active.background = (Texture2D)image;
		} else if(SeqNum == iseqFocus) {
			gstyle.focused.background = (Texture2D)image;
		} else if(SeqNum == iseqOnNormal) {
			gstyle.onNormal.background = (Texture2D)image;
		} else if(SeqNum == iseqOnHover) {
			gstyle.onHover.background = (Texture2D)image;
		} else if(SeqNum == iseqOnActive) {
			gstyle.onActive.background = (Texture2D)image;
		} else if(SeqNum == iseqOnFocus) {
			gstyle.onFocused.background = (Texture2D)image;
		} else if(SeqNum == iseqNormal2) {
			gstyle2.normal.background = (Texture2D)image;
		} else if(SeqNum == iseqHover2) {
			gstyle2.hover.background = (Texture2D)image;
		} else if(SeqNum == iseqActive2) {
			gstyle2.active.background = (Texture2D)image;
		} else if(SeqNum == iseqFocus2) {
			gstyle2.focused.background = (Texture2D)image;
		} else if(SeqNum == iseqOnNormal2) {
			gstyle2.onNormal.background = (Texture2D)image;
		} else if(SeqNum == iseqOnHover2) {
			gstyle2.onHover.background = (Texture2D)image;
		} else if(SeqNum == iseqOnActive2) {
			gstyle2.onActive.background = (Texture2D)image;
		} else if(SeqNum == iseqOnFocus2) {
			gstyle2.onFocused.background = (Texture2D)image;
		} else if(SeqNum == iseqNormal3) {
			gstyle3.normal.background = (Texture2D)image;
		} else if(SeqNum == iseqHover3) {
			gstyle3.hover.background = (Texture2D)image;
		} else if(SeqNum == iseqActive3) {
			gstyle3.active.background = (Texture2D)image;
		} else if(SeqNum == iseqFocus3) {
			gstyle3.focused.background = (Texture2D)image;
		} else if(SeqNum == iseqOnNormal3) {
			gstyle3.onNormal.background = (Texture2D)image;
		} else if(SeqNum == iseqOnHover3) {
			gstyle3.onHover.background = (Texture2D)image;
		} else if(SeqNum == iseqOnActive3) {
			gstyle3.onActive.background = (Texture2D)image;
		} else if(SeqNum == iseqOnFocus3) {
			gstyle3.onFocused.background = (Texture2D)image;
		} else if(SeqNum == iseqNormal4) {
			gstyle4.normal.background = (Texture2D)image;
		} else if(SeqNum == iseqHover4) {
			gstyle4.hover.background = (Texture2D)image;
		} else if(SeqNum == iseqActive4) {
			gstyle4.active.background = (Texture2D)image;
		} else if(SeqNum == iseqFocus4) {
			gstyle4.focused.background = (Texture2D)image;
		} else if(SeqNum == iseqOnNormal4) {
			gstyle4.onNormal.background = (Texture2D)image;
		} else if(SeqNum == iseqOnHover4) {
			gstyle4.onHover.background = (Texture2D)image;
		} else if(SeqNum == iseqOnActive4) {
			gstyle4.onActive.background = (Texture2D)image;
		} else if(SeqNum == iseqOnFocus4) {
			gstyle4.onFocused.background = (Texture2D)image;
		} else if(SeqNum == iseqNormal5) {
			gstyle5.normal.background = (Texture2D)image;
		} else if(SeqNum == iseqHover5) {
			gstyle5.hover.background = (Texture2D)image;
		} else if(SeqNum == iseqActive5) {
			gstyle5.active.background = (Texture2D)image;
		} else if(SeqNum == iseqFocus5) {
			gstyle5.focused.background = (Texture2D)image;
		} else if(SeqNum == iseqOnNormal5) {
			gstyle5.onNormal.background = (Texture2D)image;
		} else if(SeqNum == iseqOnHover5) {
			gstyle5.onHover.background = (Texture2D)image;
		} else if(SeqNum == iseqOnActive5) {
			gstyle5.onActive.background = (Texture2D)image;
		} else if(SeqNum == iseqOnFocus5) {
			gstyle5.onFocused.background = (Texture2D)image;
		} 

		// The edited styles are pushed to Element only when StandardStyle is false. Otherwise the
		// new background is kept in the style objects but not applied here.
		if(!StandardStyle) {
			// The argument order puts gstyle5 first, then gstyle through gstyle4. Keep this order
			// if the call is changed, since it differs from the numbering used everywhere else in
			// this file.
			Element.SetGUIStyle(gstyle5, gstyle, gstyle2, gstyle3, gstyle4);
		}
	}
	
	/// <summary>
	/// Save panel results are ignored by this object.
	/// </summary>
	public override void SavePanelDidEnd(FileDialogResult result) {
	}
	
	/// <summary>
	/// Sets a text colour on one style state, or the selection colour, chosen by the result's
	/// sequence number compared with the cseq fields and selcolseq.
	/// </summary>
	public override void ColorPanelChanged(ColorPanelResult result) {
		MessageReceiver.SendMessage ("Changed");
		// The cseq values follow the same layout as the iseq values. Unsuffixed values map to
		// gstyle and suffixes 2 to 5 map to gstyle2 to gstyle5, with eight states each. For
		// example, cseqOnFocus2 sets gstyle2.onFocused.textColor. Unlike ImageLoaded, no
		// SetGUIStyle call follows these text colour branches.
		if(result.seqnum == cseqNormal) {
			gstyle.normal.textColor = result.color;
		} else if(result.seqnum == cseqHover) {
			gstyle.hover.textColor = result.color;
		} else if(result.seqnum == cseqActive) {
			gstyle.active.textColor = result.color;
		} else if(result.seqnum == cseqFocus) {
			gstyle.focused.textColor = result.color;
		} else if(result.seqnum == cseqOnNormal) {
			gstyle.onNormal.textColor = result.color;
		} else if(result.seqnum == cseqOnHover) {
			gstyle.onHover.textColor = result.color;
		} else if(result.seqnum == cseqOnActive) {
			gstyle.onActive.textColor = result.color;
		} else if(result.seqnum == cseqOnFocus) {
			gstyle.onFocused.textColor = result.color;
		} else if(result.seqnum == cseqNormal2) {
			gstyle2.normal.textColor = result.color;
		} else if(result.seqnum == cseqHover2) {
			gstyle2.hover.textColor = result.color;
		} else if(result.seqnum == cseqActive2) {
			gstyle2.active.textColor = result.color;
		} else if(result.seqnum == cseqFocus2) {
			gstyle2.focused.textColor = result.color;
		} else if(result.seqnum == cseqOnNormal2) {
			gstyle2.onNormal.textColor = result.color;
		} else if(result.seqnum == cseqOnHover2) {
			gstyle2.onHover.textColor = result.color;
		} else if(result.seqnum == cseqOnActive2) {
			gstyle2.onActive.textColor = result.color;
		} else if(result.seqnum == cseqOnFocus2) {
			gstyle2.onFocused.textColor = result.color;
		} else if(result.seqnum == cseqNormal3) {
			gstyle3.normal.textColor = result.color;
		} else if(result.seqnum == cseqHover3) {
			gstyle3.hover.textColor = result.color;
		} else if(result.seqnum == cseqActive3) {
			gstyle3.active.textColor = result.color;
		} else if(result.seqnum == cseqFocus3) {
			gstyle3.focused.textColor = result.color;
		} else if(result.seqnum == cseqOnNormal3) {
			gstyle3.onNormal.textColor = result.color;
		} else if(result.seqnum == cseqOnHover3) {
			gstyle3.onHover.textColor = result.color;
		} else if(result.seqnum == cseqOnActive3) {
			gstyle3.onActive.textColor = result.color;
		} else if(result.seqnum == cseqOnFocus3) {
			gstyle3.onFocused.textColor = result.color;
		} else if(result.seqnum == cseqNormal4) {
			gstyle4.normal.textColor = result.color;
		} else if(result.seqnum == cseqHover4) {
			gstyle4.hover.textColor = result.color;
		} else if(result.seqnum == cseqActive4) {
			gstyle4.active.textColor = result.color;
		} else if(result.seqnum == cseqFocus4) {
			gstyle4.focused.textColor = result.color;
		} else if(result.seqnum == cseqOnNormal4) {
			gstyle4.onNormal.textColor = result.color;
		} else if(result.seqnum == cseqOnHover4) {
			gstyle4.onHover.textColor = result.color;
		} else if(result.seqnum == cseqOnActive4) {
			gstyle4.onActive.textColor = result.color;
		} else if(result.seqnum == cseqOnFocus4) {
			gstyle4.onFocused.textColor = result.color;
		} else if(result.seqnum == cseqNormal5) {
			gstyle5.normal.textColor = result.color;
		} else if(result.seqnum == cseqHover5) {
			gstyle5.hover.textColor = result.color;
		} else if(result.seqnum == cseqActive5) {
			gstyle5.active.textColor = result.color;
		} else if(result.seqnum == cseqFocus5) {
			gstyle5.focused.textColor = result.color;
		} else if(result.seqnum == cseqOnNormal5) {
			gstyle5.onNormal.textColor = result.color;
		} else if(result.seqnum == cseqOnHover5) {
			gstyle5.onHover.textColor = result.color;
		} else if(result.seqnum == cseqOnActive5) {
			gstyle5.onActive.textColor = result.color;
		} else if(result.seqnum == cseqOnFocus5) {
			gstyle5.onFocused.textColor = result.color;
		} else if(result.seqnum == selcolseq) {
			selectionColor = result.color;
			// The selection colour is both stored in the field and applied to Element at once,
			// with no StandardStyle check.
			Element.SetSelectionColor(result.color);
		}


	}
	
}
