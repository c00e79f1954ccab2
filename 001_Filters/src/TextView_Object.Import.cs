/*
 * Reads one text view's saved settings from a line-based stream and applies each one to Element as
 * soon as it is read. The stream holds, in order: name, rect, comment, visible, read-only flag,
 * text ending in a "#TEXTVIEWEND#" marker, scroller flag, five GUI styles, forty background image
 * paths, standard-style flag, font name and size, and selection color. Each non-empty image path
 * gets a sequence number from the scene's GUIDialogShower and is sent out in a "LoadImageLoad"
 * message. At the end, the numbers in the rect and in each of the five styles are copied into
 * string fields. Nothing labels the values in the stream, so the lines must appear in exactly this
 * read order or every later field is misread.
 */
using UnityEngine;
using System.IO;

public partial class TextView_Object : GUIObject{

	/// <summary>
	/// Expects reader to be positioned at the first line of this object's record. ImageFolder is
	/// only passed to ImportPath together with each image line. When this method returns, the
	/// reader is past the selection color, which is the last value this record consumes.
	/// </summary>
	public override void Import(StreamReader reader, string ImageFolder){
		name = reader.ReadLine();
		// Element.SetRect is handed size straight after LoadRect consumes its lines, so the rect
		// read here is what sizes the element. The same size is turned into text near the end of
		// the method.
		LoadRect(reader);
		Element.SetRect(size);
		
		// comment and visible are only stored. Unlike ReadOnly, which is pushed to Element at
		// once, neither is applied to the element in this method.
		comment = reader.ReadLine();
		visible = LoadBool(reader);
		ReadOnly = LoadBool(reader);
		Element.SetReadOnly(ReadOnly);
        
		// The text block runs over any number of lines up to a terminator line. Example: the lines
		// "a", "b", "#TEXTVIEWEND#" give "a" from the first read, then "a\nb" inside the loop. The
		// loop then reads the marker and stops without appending it. The result is "a\nb" with no
		// trailing newline.
		text = string.Empty;
        string temp = reader.ReadLine();
        text += temp;
        // If the stream ends before the marker, ReadLine returns null and the loop stops with
        // whatever text has been gathered. Every read after that also gets null.
        while(temp != null && temp != "#TEXTVIEWEND#")
        {
            temp = reader.ReadLine();
            // This check repeats the loop test because the line was read inside the body. Without
            // it, the marker itself would be appended to the text.
            if(temp != null && temp != "#TEXTVIEWEND#")
                text = text + "\n" + temp;
        }
        
        Element.SetText(text);
		
		// The scroller flag comes right after the text's terminator line, so a missing marker
		// would make this read and every read after it take the wrong lines.
		allwaysScroller = LoadBool(reader);
		Element.ShowScroller(allwaysScroller);
		
		// Five styles are read in order. This order differs from the order SetGUIStyle takes them
		// further down, where gstyle5 comes first.
		gstyle = LoadGUIStyle(reader);
		gstyle2 = LoadGUIStyle(reader);
		gstyle3 = LoadGUIStyle(reader);
		gstyle4 = LoadGUIStyle(reader);
		gstyle5 = LoadGUIStyle(reader);
		
		// Forty path lines follow: five groups of eight, with no suffix and then suffixes 2 to 5.
		// Within each group the order is normal, hover, active, focus, onNormal, onHover,
		// onActive, onFocus. Every line passes through ImportPath with ImageFolder before it is
		// stored.
		normalBack = ImportPath(ImageFolder, reader.ReadLine());
		hoverBack = ImportPath(ImageFolder, reader.ReadLine());
		activeBack = ImportPath(ImageFolder, reader.ReadLine());
		focusBack = ImportPath(ImageFolder, reader.ReadLine());
		onNormalBack = ImportPath(ImageFolder, reader.ReadLine());
		onHoverBack = ImportPath(ImageFolder, reader.ReadLine());
		onActiveBack = ImportPath(ImageFolder, reader.ReadLine());
		onFocusBack = ImportPath(ImageFolder, reader.ReadLine());

		// Second group of eight state paths, in the same state order as the first.
		normalBack2 = ImportPath(ImageFolder, reader.ReadLine());
		hoverBack2 = ImportPath(ImageFolder, reader.ReadLine());
		activeBack2 = ImportPath(ImageFolder, reader.ReadLine());
		focusBack2 = ImportPath(ImageFolder, reader.ReadLine());
		onNormalBack2 = ImportPath(ImageFolder, reader.ReadLine());
		onHoverBack2 = ImportPath(ImageFolder, reader.ReadLine());
		onActiveBack2 = ImportPath(ImageFolder, reader.ReadLine());
		onFocusBack2 = ImportPath(ImageFolder, reader.ReadLine());

		// Third group of eight state paths.
		normalBack3 = ImportPath(ImageFolder, reader.ReadLine());
		hoverBack3 = ImportPath(ImageFolder, reader.ReadLine());
		activeBack3 = ImportPath(ImageFolder, reader.ReadLine());
		focusBack3 = ImportPath(ImageFolder, reader.ReadLine());
		onNormalBack3 = ImportPath(ImageFolder, reader.ReadLine());
		onHoverBack3 = ImportPath(ImageFolder, reader.ReadLine());
		onActiveBack3 = ImportPath(ImageFolder, reader.ReadLine());
		onFocusBack3 = ImportPath(ImageFolder, reader.ReadLine());

		// Fourth group of eight state paths.
		normalBack4 = ImportPath(ImageFolder, reader.ReadLine());
		hoverBack4 = ImportPath(ImageFolder, reader.ReadLine());
		activeBack4 = ImportPath(ImageFolder, reader.ReadLine());
		focusBack4 = ImportPath(ImageFolder, reader.ReadLine());
		onNormalBack4 = ImportPath(ImageFolder, reader.ReadLine());
		onHoverBack4 = ImportPath(ImageFolder, reader.ReadLine());
		onActiveBack4 = ImportPath(ImageFolder, reader.ReadLine());
		onFocusBack4 = ImportPath(ImageFolder, reader.ReadLine());

		// Fifth group of eight state paths. This is the last of the forty path lines.
		normalBack5 = ImportPath(ImageFolder, reader.ReadLine());
		hoverBack5 = ImportPath(ImageFolder, reader.ReadLine());
		activeBack5 = ImportPath(ImageFolder, reader.ReadLine());
		focusBack5 = ImportPath(ImageFolder, reader.ReadLine());
		onNormalBack5 = ImportPath(ImageFolder, reader.ReadLine());
		onHoverBack5 = ImportPath(ImageFolder, reader.ReadLine());
		onActiveBack5 = ImportPath(ImageFolder, reader.ReadLine());
		onFocusBack5 = ImportPath(ImageFolder, reader.ReadLine());
		
		// FindWithTag returns null when no active object carries the tag, and the GetComponent
		// call would then throw. The scene therefore needs an object tagged GUIDialogShower that
		// holds a GUIDialogShower component before Import runs.
		GameObject dialogShowerObject = GameObject.FindWithTag("GUIDialogShower");
		GUIDialogShower dialogShower = (GUIDialogShower)dialogShowerObject.GetComponent(typeof(GUIDialogShower));

		
		// Each block below follows the same pattern: only a non-empty path takes a sequence number
		// and sends a load request. For an empty path, the matching iseq field is left untouched.
		// Parameter bundles the number, the path and this object into the single argument sent
		// with the message.
		if(normalBack != string.Empty){
			iseqNormal = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqNormal;
			param.path = normalBack;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
					
		}


		// Hover image of the first group, same pattern as the normal image.
		if(hoverBack != string.Empty){
			iseqHover = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqHover;
			param.path = hoverBack;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
			
		}
		
		
		if(activeBack != string.Empty){
			iseqActive = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqActive;
			param.path = activeBack;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}


		// Focus image of the first group.
		if(focusBack != string.Empty){
			iseqFocus = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqFocus;
			param.path = focusBack;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);

		}
		
		
		// From here, the "on" states of each group take their numbers in the order onNormal,
		// onHover, onFocus, onActive. This is not the order in which their paths were read.
		if(onNormalBack != string.Empty){
			iseqOnNormal = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnNormal;
			param.path = onNormalBack;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}
		

		if(onHoverBack != string.Empty){
			iseqOnHover = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnHover;
			param.path = onHoverBack;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);

		}
		
	
		// onFocus is handled before onActive in every group, so when both paths are set, onFocus
		// takes the earlier sequence number.
		if(onFocusBack != string.Empty){
			iseqOnFocus = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnFocus;
			param.path = onFocusBack;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		// onActive comes last in the group, after onFocus.
		if(onActiveBack != string.Empty){
			iseqOnActive = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnActive;
			param.path = onActiveBack;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);

		}

		// Second group's requests. It follows the same pattern and state order as the first,
		// storing numbers in the fields suffixed 2.
		if(normalBack2 != string.Empty){
			iseqNormal2 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqNormal2;
			param.path = normalBack2;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
				
		}


		if(hoverBack2 != string.Empty){
			iseqHover2 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqHover2;
			param.path = hoverBack2;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);

		}
		
		
		if(activeBack2 != string.Empty){
			iseqActive2 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqActive2;
			param.path = activeBack2;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);

		}


		if(focusBack2 != string.Empty){
			iseqFocus2 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqFocus2;
			param.path = focusBack2;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);

		}
		
		
		if(onNormalBack2 != string.Empty){
			iseqOnNormal2 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnNormal2;
			param.path = onNormalBack2;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);

		}
		

		if(onHoverBack2 != string.Empty){
			iseqOnHover2 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnHover2;
			param.path = onHoverBack2;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);

		}
		
	
		// Same onFocus-before-onActive order as the first group.
		if(onFocusBack2 != string.Empty){
			iseqOnFocus2 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnFocus2;
			param.path = onFocusBack2;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}
		

		if(onActiveBack2 != string.Empty){
			iseqOnActive2 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnActive2;
			param.path = onActiveBack2;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}
		
		// Third group's requests, storing numbers in the fields suffixed 3.
		if(normalBack3 != string.Empty){
			iseqNormal3 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqNormal3;
			param.path = normalBack3;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(hoverBack3 != string.Empty){
			iseqHover3 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqHover3;
			param.path = hoverBack3;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(activeBack3 != string.Empty){
			iseqActive3 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqActive3;
			param.path = activeBack3;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(focusBack3 != string.Empty){
			iseqFocus3 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqFocus3;
			param.path = focusBack3;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(onNormalBack3 != string.Empty){
			iseqOnNormal3 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnNormal3;
			param.path = onNormalBack3;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(onHoverBack3 != string.Empty){
			iseqOnHover3 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnHover3;
			param.path = onHoverBack3;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(onFocusBack3 != string.Empty){
			iseqOnFocus3 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnFocus3;
			param.path = onFocusBack3;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(onActiveBack3 != string.Empty){
			iseqOnActive3 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnActive3;
			param.path = onActiveBack3;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}


		// Fourth group's requests, storing numbers in the fields suffixed 4.
		if(normalBack4 != string.Empty){
			iseqNormal4 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqNormal4;
			param.path = normalBack4;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(hoverBack4 != string.Empty){
			iseqHover4 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqHover4;
			param.path = hoverBack4;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(activeBack4 != string.Empty){
			iseqActive4 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqActive4;
			param.path = activeBack4;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(focusBack4 != string.Empty){
			iseqFocus4 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqFocus4;
			param.path = focusBack4;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(onNormalBack4 != string.Empty){
			iseqOnNormal4 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnNormal4;
			param.path = onNormalBack4;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(onHoverBack4 != string.Empty){
			iseqOnHover4 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnHover4;
			param.path = onHoverBack4;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(onFocusBack4 != string.Empty){
			iseqOnFocus4 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnFocus4;
			param.path = onFocusBack4;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(onActiveBack4 != string.Empty){
			iseqOnActive4 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnActive4;
			param.path = onActiveBack4;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}


		// Fifth group's requests, storing numbers in the fields suffixed 5. Once this group is
		// done, every non-empty path of the forty has been sent.
		if(normalBack5 != string.Empty){
			iseqNormal5 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqNormal5;
			param.path = normalBack5;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(hoverBack5 != string.Empty){
			iseqHover5 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqHover5;
			param.path = hoverBack5;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(activeBack5 != string.Empty){
			iseqActive5 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqActive5;
			param.path = activeBack5;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(focusBack5 != string.Empty){
			iseqFocus5 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqFocus5;
			param.path = focusBack5;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(onNormalBack5 != string.Empty){
			iseqOnNormal5 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnNormal5;
			param.path = onNormalBack5;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(onHoverBack5 != string.Empty){
			iseqOnHover5 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnHover5;
			param.path = onHoverBack5;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(onFocusBack5 != string.Empty){
			iseqOnFocus5 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnFocus5;
			param.path = onFocusBack5;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		if(onActiveBack5 != string.Empty){
			iseqOnActive5 = dialogShower.GetSeqNum();
			Parameter param = new Parameter();
			param.seqnum = iseqOnActive5;
			param.path = onActiveBack5;
			param.obj = this;
			MessageReceiver.SendMessage ("LoadImageLoad", param);
		}

		// The standard-style flag is read only after all forty path lines. When it is false,
		// Element is given the five imported styles with gstyle5 first. When it is true, the
		// styles are still kept in the fields but are not applied here.
		StandardStyle = LoadBool(reader);
		if(!StandardStyle)
			Element.SetGUIStyle( gstyle5, gstyle, gstyle2, gstyle3, gstyle4 );
			
		// The font name and size are kept as raw strings and passed unchanged to getFont. Like the
		// dialog shower, this needs an object tagged FontPlugin that carries a FontPlugins
		// component, or the GetComponent call throws on null.
		fontname = reader.ReadLine();
		fontsize = reader.ReadLine();		
		GameObject tmpobj = GameObject.FindWithTag("FontPlugin");
		FontPlugins tmprec = (FontPlugins)tmpobj.GetComponent(typeof(FontPlugins));
		Element.SetFont( tmprec.getFont(fontname,fontsize) );

		// Selection color is the last value this record reads from the stream.
		selectionColor = LoadColor(reader);
		Element.SetSelectionColor(selectionColor);


			// The rect values are turned into text by concatenating them with an empty string,
			// which uses float.ToString in the current culture. For example, a size.x of 12.5
			// becomes "12.5", though some cultures would give "12,5".
			sizex = string.Empty + size.x;
			sizey = string.Empty + size.y;
			sizewidth = string.Empty + size.width;
			sizeheight = string.Empty + size.height;		
						
			// The border, padding, margin and overflow values of gstyle are RectOffset integers. A
			// border.left of 4 becomes "4".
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
			// contentOffset is a Vector2, so each of its components is formatted as a float, in
			// the same way as the rect values.
			Cx = string.Empty + gstyle.contentOffset.x;
			Cy = string.Empty + gstyle.contentOffset.y;		
			// fixedWidth and fixedHeight are floats, and a value of 0 becomes "0".
			fixedWidth = string.Empty + gstyle.fixedWidth;
			fixedHeight = string.Empty + gstyle.fixedHeight;			


			// Same conversion for gstyle2, into the fields suffixed 2.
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

			// Same conversion for gstyle3, into the fields suffixed 3.
			BLeft3 = string.Empty + gstyle3.border.left;
			BRight3 = string.Empty + gstyle3.border.right;			
			BTop3 = string.Empty + gstyle3.border.top;
			BBottom3 = string.Empty + gstyle3.border.bottom;
			PLeft3 = string.Empty + gstyle3.padding.left;
			PRight3 = string.Empty + gstyle3.padding.right;			
			PTop3 = string.Empty + gstyle3.padding.top;
			PBottom3 = string.Empty + gstyle3.padding.bottom;			
			MLeft3 = string.Empty + gstyle3.margin.left;
			MRight3 = string.Empty + gstyle3.margin.right;			
			MTop3 = string.Empty + gstyle3.margin.top;
			MBottom3 = string.Empty + gstyle3.margin.bottom;			
			OLeft3 = string.Empty + gstyle3.overflow.left;
			ORight3 = string.Empty + gstyle3.overflow.right;			
			OTop3 = string.Empty + gstyle3.overflow.top;
			OBottom3 = string.Empty + gstyle3.overflow.bottom;		
			Cx3 = string.Empty + gstyle3.contentOffset.x;
			Cy3 = string.Empty + gstyle3.contentOffset.y;		
			fixedWidth3 = string.Empty + gstyle3.fixedWidth;
			fixedHeight3 = string.Empty + gstyle3.fixedHeight;			

			// Same conversion for gstyle4, into the fields suffixed 4.
			BLeft4 = string.Empty + gstyle4.border.left;
			BRight4 = string.Empty + gstyle4.border.right;			
			BTop4 = string.Empty + gstyle4.border.top;
			BBottom4 = string.Empty + gstyle4.border.bottom;
			PLeft4 = string.Empty + gstyle4.padding.left;
			PRight4 = string.Empty + gstyle4.padding.right;			
			PTop4 = string.Empty + gstyle4.padding.top;
			PBottom4 = string.Empty + gstyle4.padding.bottom;			
			MLeft4 = string.Empty + gstyle4.margin.left;
			MRight4 = string.Empty + gstyle4.margin.right;			
			MTop4 = string.Empty + gstyle4.margin.top;
			MBottom4 = string.Empty + gstyle4.margin.bottom;			
			OLeft4 = string.Empty + gstyle4.overflow.left;
			ORight4 = string.Empty + gstyle4.overflow.right;			
			OTop4 = string.Empty + gstyle4.overflow.top;
			OBottom4 = string.Empty + gstyle4.overflow.bottom;		
			Cx4 = string.Empty + gstyle4.contentOffset.x;
			Cy4 = string.Empty + gstyle4.contentOffset.y;		
			fixedWidth4 = string.Empty + gstyle4.fixedWidth;
			fixedHeight4 = string.Empty + gstyle4.fixedHeight;			

			// Same conversion for gstyle5, into the fields suffixed 5. This is the last work the
			// method does, and it reads nothing more from the stream.
			BLeft5 = string.Empty + gstyle5.border.left;
			BRight5 = string.Empty + gstyle5.border.right;			
			BTop5 = string.Empty + gstyle5.border.top;
			BBottom5 = string.Empty + gstyle5.border.bottom;
			PLeft5 = string.Empty + gstyle5.padding.left;
			PRight5 = string.Empty + gstyle5.padding.right;			
			PTop5 = string.Empty + gstyle5.padding.top;
			PBottom5 = string.Empty + gstyle5.padding.bottom;			
			MLeft5 = string.Empty + gstyle5.margin.left;
			MRight5 = string.Empty + gstyle5.margin.right;			
			MTop5 = string.Empty + gstyle5.margin.top;
			MBottom5 = string.Empty + gstyle5.margin.bottom;			
			OLeft5 = string.Empty + gstyle5.overflow.left;
			ORight5 = string.Empty + gstyle5.overflow.right;			
			OTop5 = string.Empty + gstyle5.overflow.top;
			OBottom5 = string.Empty + gstyle5.overflow.bottom;		
			Cx5 = string.Empty + gstyle5.contentOffset.x;
			Cy5 = string.Empty + gstyle5.contentOffset.y;		
			fixedWidth5 = string.Empty + gstyle5.fixedWidth;
			fixedHeight5 = string.Empty + gstyle5.fixedHeight;			
			
	}
}
