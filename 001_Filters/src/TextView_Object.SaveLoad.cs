/*
 * Writes one text-view element to a text stream and rebuilds it from that stream, with one value
 * per line. Save writes every setting in a fixed order, and the multi-line text ends with a marker
 * line. Load reads the same values back in exactly that order, so a field added, removed or moved
 * in one method must be changed the same way in the other, or every later value shifts by a line.
 * While reading, Load passes the rectangle, read-only flag, text, scroller flag, font, selection
 * colour and, when standard styling is off, the five styles to Element. Each non-empty background
 * image path also sends a "LoadImageLoad" message carrying a sequence number from the object
 * tagged "GUIDialogShower".
 */
using UnityEngine;
using System.IO;

public partial class TextView_Object : GUIObject {

	/// <summary>
	/// Writes a type tag line, then the name, rectangle, comment, flags, text, styles, forty
	/// background paths, font data, selection colour and five blocks of box values, in the order
	/// Load expects.
	/// </summary>
	public override void Save(StreamWriter writer)
		{       
		// The tag is written here, but Load starts by reading the name, so whatever reads the
		// stream must consume this line before calling Load.
		writer.WriteLine("TextView");
		writer.WriteLine(name);
		// SaveRect, SaveBool, SaveGUIStyle and SaveColor each write their own group of lines. Load
		// calls the matching Load helper at the same position, so each pair must stay in step.
		SaveRect(writer);
		writer.WriteLine(comment);
		// The visible and read-only flags take the same places in Load, which applies only the
		// read-only flag to Element.
		SaveBool(visible,writer);
		SaveBool(ReadOnly,writer);
		// The text can span several lines, so a marker line is appended after it, and WriteLine
		// ends the marker with a newline. For the text "ab\ncd" this writes the lines "ab", "cd"
		// and "#TEXTVIEWEND#". Empty text writes an empty line and then the marker, so at least
		// one line always comes before the marker.
		writer.WriteLine(text+"\n#TEXTVIEWEND#");
		SaveBool(allwaysScroller,writer);
		// The five styles are written in numeric order. Load reads them back in the same order,
		// but when it applies them it passes the fifth one first.
		SaveGUIStyle(gstyle,writer);
		SaveGUIStyle(gstyle2,writer);
		SaveGUIStyle(gstyle3,writer);
		SaveGUIStyle(gstyle4,writer);
		SaveGUIStyle(gstyle5,writer);
		// Forty path lines follow in five groups, one for each style number. Each group runs
		// normal, hover, active, focus, onNormal, onHover, onActive, onFocus. Load sends an image
		// request only for slots whose path is not empty.
		writer.WriteLine(normalBack);
		writer.WriteLine(hoverBack);
		writer.WriteLine(activeBack);
		writer.WriteLine(focusBack);
		writer.WriteLine(onNormalBack);
		writer.WriteLine(onHoverBack);
		writer.WriteLine(onActiveBack);
		writer.WriteLine(onFocusBack);
		// Second group of eight paths, in the same slot order as the first.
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
		writer.WriteLine(normalBack5);
		writer.WriteLine(hoverBack5);
		writer.WriteLine(activeBack5);
		writer.WriteLine(focusBack5);
		writer.WriteLine(onNormalBack5);
		writer.WriteLine(onHoverBack5);
		writer.WriteLine(onActiveBack5);
		writer.WriteLine(onFocusBack5);
		// The style flag, font name, font size and selection colour come after all the paths. On
		// load, the flag decides whether the five styles are given to Element.
		SaveBool(StandardStyle,writer);
		writer.WriteLine(fontname);
		// fontsize is read back by Load as a line of text and passed with the font name to the
		// font lookup.
		writer.WriteLine(fontsize);
		SaveColor(selectionColor,writer);
        // The Rects of the Label
        writer.WriteLine(sizex);
        // The four size values and every box value below are read back by Load as raw strings and
        // only stored in fields. Load does not apply them to Element.
        writer.WriteLine(sizey);
        writer.WriteLine(sizewidth);
        writer.WriteLine(sizeheight);
		// Each of the five blocks holds twenty values in the same order: four B, four P, four M
		// and four O values (left, right, top, bottom), then Cx, Cy, fixedWidth and fixedHeight.
		// The suffix 2 to 5 picks the block.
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
        // The Rects of the LabelBack
        writer.WriteLine(BLeft2);
        // Same twenty-value layout as the first block, with suffix 2.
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
        // The Rects of the scrollerBack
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
        // The Rects of the thumbBack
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
        // The Rects of the thumbEdges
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
        writer.WriteLine(Cx5);
        writer.WriteLine(Cy5);
        writer.WriteLine(fixedWidth5);
        // This is the last line of the element's record. Load reads fixedHeight5 as its final
        // value.
        writer.WriteLine(fixedHeight5);
		}

	/// <summary>
	/// Reads the record back, starting after the type tag. Each line goes to the field that Save
	/// wrote it from, and most visible settings are passed to Element as soon as they are read.
	/// </summary>
	public override void Load(StreamReader reader)
		{
		// The first line read is the name, which matches the second line Save writes.
		name = reader.ReadLine();
		LoadRect(reader);
        // The rectangle goes to Element right after LoadRect reads it, before any other field is
        // read.
        Element.SetRect(this.size);
		comment = reader.ReadLine();
		this.visible = LoadBool(reader);
		ReadOnly = LoadBool(reader);
		Element.SetReadOnly(ReadOnly);
        // The text is cleared first because it is rebuilt with +=. Without this, a second Load
        // would append to the text left by the first one.
        text = string.Empty;
		string tmp = reader.ReadLine();
        // The first line is added without checking it against the marker, because Save always
        // writes at least one text line before the marker. If the stream has already ended,
        // ReadLine returns null, and adding null leaves the text empty.
        text+=tmp;
		// Each pass reads one line and joins it with a newline unless it is the marker or the end
		// of the stream. Either of those stops the loop, so the marker line is consumed but never
		// becomes part of the text. For the lines "ab", "cd" and the marker, the text becomes
		// "ab", then "ab\ncd", and then the loop stops. A text line that is exactly the marker
		// ends the text at that point.
		while(tmp!=null && tmp!="#TEXTVIEWEND#")
			{
			tmp=reader.ReadLine();
			if(tmp!=null && tmp!="#TEXTVIEWEND#")
				{
                text+="\n"+tmp;
				}
			}
        // Element gets the text only after the whole block, marker included, has been read.
        Element.SetText(text);
		// The scroller flag is passed to ShowScroller as soon as it is read.
		allwaysScroller = LoadBool(reader);
		Element.ShowScroller(allwaysScroller);
		// The styles are read in Save's order and kept in fields. They reach Element only later,
		// and only when standard styling is off.
		gstyle = LoadGUIStyle(reader);
		gstyle2 = LoadGUIStyle(reader);
		gstyle3 = LoadGUIStyle(reader);
		gstyle4 = LoadGUIStyle(reader);
		gstyle5 = LoadGUIStyle(reader);
		// The path lines are read into fields in Save's order. The image requests below are sent
		// only after all forty lines are read, and within each group they use a slightly different
		// order.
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
		normalBack5 = reader.ReadLine();
		hoverBack5 = reader.ReadLine();
		activeBack5 = reader.ReadLine();
		focusBack5 = reader.ReadLine();
		onNormalBack5 = reader.ReadLine();
		onHoverBack5 = reader.ReadLine();
		onActiveBack5 = reader.ReadLine();
		onFocusBack5 = reader.ReadLine();
        // The object tagged "GUIDialogShower" is looked up once, and its component supplies the
        // sequence number for every image request below.
        GameObject go = GameObject.FindWithTag("GUIDialogShower");
        GUIDialogShower Shower = (GUIDialogShower)go.GetComponent(typeof(GUIDialogShower));
        Parameter p;
        // For each non-empty path, a new number from GetSeqNum is stored in the slot's iseq field
        // and sent with the path and this object in a new Parameter. A slot with an empty path
        // sends nothing and keeps its earlier iseq value. If only normalBack and onFocusBack are
        // set, two numbers are drawn, in that order.
        if(normalBack!=string.Empty)
        {
            // The number is taken just before its request is sent, so the numbers are drawn in the
            // order the requests go out.
            iseqNormal = Shower.GetSeqNum();
            p = new Parameter();
            p.seqnum = iseqNormal;
            p.path = normalBack;
            p.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p);
        }
        Parameter h;
        if (hoverBack != string.Empty)
        {
            iseqHover = Shower.GetSeqNum();
            h = new Parameter();
            h.seqnum = iseqHover;
            h.path = hoverBack;
            h.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", h);
        }
        Parameter a;
        if (activeBack != string.Empty)
        {
            iseqActive = Shower.GetSeqNum();
            a = new Parameter();
            a.seqnum = iseqActive;
            a.path = activeBack;
            a.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", a);
        }
        Parameter f;
        if (focusBack != string.Empty)
        {
            iseqFocus = Shower.GetSeqNum();
            f = new Parameter();
            f.seqnum = iseqFocus;
            f.path = focusBack;
            f.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", f);
        }
        Parameter on;
        if (onNormalBack != string.Empty)
        {
            iseqOnNormal = Shower.GetSeqNum();
            on = new Parameter();
            on.seqnum = iseqOnNormal;
            on.path = onNormalBack;
            on.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", on);
        }
        Parameter onh;
        if (onHoverBack != string.Empty)
        {
            iseqOnHover = Shower.GetSeqNum();
            onh = new Parameter();
            onh.seqnum = iseqOnHover;
            onh.path = onHoverBack;
            onh.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", onh);
        }
        // In every group, the onFocus request is sent before the onActive one, which differs from
        // the order of the path lines. The sequence numbers follow this send order.
        Parameter onf;
        if (onFocusBack != string.Empty)
        {
            iseqOnFocus = Shower.GetSeqNum();
            onf = new Parameter();
            onf.seqnum = iseqOnFocus;
            onf.path = onFocusBack;
            onf.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", onf);
        }
        Parameter ona;
        if (onActiveBack != string.Empty)
        {
            iseqOnActive = Shower.GetSeqNum();
            ona = new Parameter();
            ona.seqnum = iseqOnActive;
            ona.path = onActiveBack;
            ona.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", ona);
        }
        // Second group: the same per-slot steps, with numbers stored in the fields that have
        // suffix 2.
        Parameter p2;
        if (normalBack2 != string.Empty)
        {
            iseqNormal2 = Shower.GetSeqNum();
            p2 = new Parameter();
            p2.seqnum = iseqNormal2;
            p2.path = normalBack2;
            p2.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p2);
        }
        Parameter h2;
        if (hoverBack2 != string.Empty)
        {
            iseqHover2 = Shower.GetSeqNum();
            h2 = new Parameter();
            h2.seqnum = iseqHover2;
            h2.path = hoverBack2;
            h2.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", h2);
        }
        Parameter a2;
        if (activeBack2 != string.Empty)
        {
            iseqActive2 = Shower.GetSeqNum();
            a2 = new Parameter();
            a2.seqnum = iseqActive2;
            a2.path = activeBack2;
            a2.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", a2);
        }
        Parameter f2;
        if (focusBack2 != string.Empty)
        {
            iseqFocus2 = Shower.GetSeqNum();
            f2 = new Parameter();
            f2.seqnum = iseqFocus2;
            f2.path = focusBack2;
            f2.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", f2);
        }
        Parameter on2;
        if (onNormalBack2 != string.Empty)
        {
            iseqOnNormal2 = Shower.GetSeqNum();
            on2 = new Parameter();
            on2.seqnum = iseqOnNormal2;
            on2.path = onNormalBack2;
            on2.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", on2);
        }
        Parameter onh2;
        if (onHoverBack2 != string.Empty)
        {
            iseqOnHover2 = Shower.GetSeqNum();
            onh2 = new Parameter();
            onh2.seqnum = iseqOnHover2;
            onh2.path = onHoverBack2;
            onh2.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", onh2);
        }
        Parameter onf2;
        if (onFocusBack2 != string.Empty)
        {
            iseqOnFocus2 = Shower.GetSeqNum();
            onf2 = new Parameter();
            onf2.seqnum = iseqOnFocus2;
            onf2.path = onFocusBack2;
            onf2.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", onf2);
        }
        Parameter ona2;
        if (onActiveBack2 != string.Empty)
        {
            iseqOnActive2 = Shower.GetSeqNum();
            ona2 = new Parameter();
            ona2.seqnum = iseqOnActive2;
            ona2.path = onActiveBack2;
            ona2.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", ona2);
        }
        // Third group, with suffix 3.
        Parameter p3;
        if (normalBack3 != string.Empty)
        {
            iseqNormal3 = Shower.GetSeqNum();
            p3 = new Parameter();
            p3.seqnum = iseqNormal3;
            p3.path = normalBack3;
            p3.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p3);
        }
        Parameter h3;
        if (hoverBack3 != string.Empty)
        {
            iseqHover3 = Shower.GetSeqNum();
            h3 = new Parameter();
            h3.seqnum = iseqHover3;
            h3.path = hoverBack3;
            h3.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", h3);
        }
        Parameter a3;
        if (activeBack3 != string.Empty)
        {
            iseqActive3 = Shower.GetSeqNum();
            a3 = new Parameter();
            a3.seqnum = iseqActive3;
            a3.path = activeBack3;
            a3.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", a3);
        }
        Parameter f3;
        if (focusBack3 != string.Empty)
        {
            iseqFocus3 = Shower.GetSeqNum();
            f3 = new Parameter();
            f3.seqnum = iseqFocus3;
            f3.path = focusBack3;
            f3.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", f3);
        }
        Parameter on3;
        if (onNormalBack3 != string.Empty)
        {
            iseqOnNormal3 = Shower.GetSeqNum();
            on3 = new Parameter();
            on3.seqnum = iseqOnNormal3;
            on3.path = onNormalBack3;
            on3.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", on3);
        }
        Parameter onh3;
        if (onHoverBack3 != string.Empty)
        {
            iseqOnHover3 = Shower.GetSeqNum();
            onh3 = new Parameter();
            onh3.seqnum = iseqOnHover3;
            onh3.path = onHoverBack3;
            onh3.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", onh3);
        }
        Parameter onf3;
        if (onFocusBack3 != string.Empty)
        {
            iseqOnFocus3 = Shower.GetSeqNum();
            onf3 = new Parameter();
            onf3.seqnum = iseqOnFocus3;
            onf3.path = onFocusBack3;
            onf3.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", onf3);
        }
        Parameter ona3;
        if (onActiveBack3 != string.Empty)
        {
            iseqOnActive3 = Shower.GetSeqNum();
            ona3 = new Parameter();
            ona3.seqnum = iseqOnActive3;
            ona3.path = onActiveBack3;
            ona3.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", ona3);
        }
        // Fourth group, with suffix 4.
        Parameter p4;
        if (normalBack4 != string.Empty)
        {
            iseqNormal4 = Shower.GetSeqNum();
            p4 = new Parameter();
            p4.seqnum = iseqNormal4;
            p4.path = normalBack4;
            p4.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p4);
        }
        Parameter h4;
        if (hoverBack4 != string.Empty)
        {
            iseqHover4 = Shower.GetSeqNum();
            h4 = new Parameter();
            h4.seqnum = iseqHover4;
            h4.path = hoverBack4;
            h4.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", h4);
        }
        Parameter a4;
        if (activeBack4 != string.Empty)
        {
            iseqActive4 = Shower.GetSeqNum();
            a4 = new Parameter();
            a4.seqnum = iseqActive4;
            a4.path = activeBack4;
            a4.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", a4);
        }
        Parameter f4;
        if (focusBack4 != string.Empty)
        {
            iseqFocus4 = Shower.GetSeqNum();
            f4 = new Parameter();
            f4.seqnum = iseqFocus4;
            f4.path = focusBack4;
            f4.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", f4);
        }
        Parameter on4;
        if (onNormalBack4 != string.Empty)
        {
            iseqOnNormal4 = Shower.GetSeqNum();
            on4 = new Parameter();
            on4.seqnum = iseqOnNormal4;
            on4.path = onNormalBack4;
            on4.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", on4);
        }
        Parameter onh4;
        if (onHoverBack4 != string.Empty)
        {
            iseqOnHover4 = Shower.GetSeqNum();
            onh4 = new Parameter();
            onh4.seqnum = iseqOnHover4;
            onh4.path = onHoverBack4;
            onh4.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", onh4);
        }
        Parameter onf4;
        if (onFocusBack4 != string.Empty)
        {
            iseqOnFocus4 = Shower.GetSeqNum();
            onf4 = new Parameter();
            onf4.seqnum = iseqOnFocus4;
            onf4.path = onFocusBack4;
            onf4.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", onf4);
        }
        Parameter ona4;
        if (onActiveBack4 != string.Empty)
        {
            iseqOnActive4 = Shower.GetSeqNum();
            ona4 = new Parameter();
            ona4.seqnum = iseqOnActive4;
            ona4.path = onActiveBack4;
            ona4.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", ona4);
        }
        // Fifth group, with suffix 5. After this group no more sequence numbers are drawn.
        Parameter p5;
        if (normalBack5 != string.Empty)
        {
            iseqNormal5 = Shower.GetSeqNum();
            p5 = new Parameter();
            p5.seqnum = iseqNormal5;
            p5.path = normalBack5;
            p5.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", p5);
        }
        Parameter h5;
        if (hoverBack5 != string.Empty)
        {
            iseqHover5 = Shower.GetSeqNum();
            h5 = new Parameter();
            h5.seqnum = iseqHover5;
            h5.path = hoverBack5;
            h5.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", h5);
        }
        Parameter a5;
        if (activeBack5 != string.Empty)
        {
            iseqActive5 = Shower.GetSeqNum();
            a5 = new Parameter();
            a5.seqnum = iseqActive5;
            a5.path = activeBack5;
            a5.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", a5);
        }
        Parameter f5;
        if (focusBack5 != string.Empty)
        {
            iseqFocus5 = Shower.GetSeqNum();
            f5 = new Parameter();
            f5.seqnum = iseqFocus5;
            f5.path = focusBack5;
            f5.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", f5);
        }
        Parameter on5;
        if (onNormalBack5 != string.Empty)
        {
            iseqOnNormal5 = Shower.GetSeqNum();
            on5 = new Parameter();
            on5.seqnum = iseqOnNormal5;
            on5.path = onNormalBack5;
            on5.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", on5);
        }
        Parameter onh5;
        if (onHoverBack5 != string.Empty)
        {
            iseqOnHover5 = Shower.GetSeqNum();
            onh5 = new Parameter();
            onh5.seqnum = iseqOnHover5;
            onh5.path = onHoverBack5;
            onh5.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", onh5);
        }
        Parameter onf5;
        if (onFocusBack5 != string.Empty)
        {
            iseqOnFocus5 = Shower.GetSeqNum();
            onf5 = new Parameter();
            onf5.seqnum = iseqOnFocus5;
            onf5.path = onFocusBack5;
            onf5.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", onf5);
        }
        Parameter ona5;
        if (onActiveBack5 != string.Empty)
        {
            iseqOnActive5 = Shower.GetSeqNum();
            ona5 = new Parameter();
            ona5.seqnum = iseqOnActive5;
            ona5.path = onActiveBack5;
            ona5.obj = this;
            MessageReceiver.SendMessage("LoadImageLoad", ona5);
        }
		// Reading resumes after the path lines with the style flag, font name, font size and
		// selection colour, in Save's order.
		StandardStyle = LoadBool(reader);	
		fontname = reader.ReadLine();
		fontsize = reader.ReadLine();
		// The object tagged "FontPlugin" resolves the font from the name and size strings, and the
		// result is set on Element. The name and size also stay in fields so that Save can write
		// them again.
		GameObject fp = GameObject.FindWithTag("FontPlugin");
		FontPlugins fonts = (FontPlugins)fp.GetComponent(typeof(FontPlugins));
		Element.SetFont(fonts.getFont(fontname,fontsize));
		// The selection colour is passed to Element as soon as it is read, whatever the style flag
		// says.
		selectionColor = LoadColor(reader);
		Element.SetSelectionColor(selectionColor);
		// The styles are applied only when the standard flag is false. Otherwise gstyle to gstyle5
		// stay in fields and Element is not given them.
		if(!StandardStyle)
			{
                // The fifth style is passed first, followed by the first four in order.
                Element.SetGUIStyle(gstyle5,gstyle,gstyle2,gstyle3,gstyle4);
            }
        // The Rects of the Labels
        sizex = reader.ReadLine();
        // From here to the end, each value is read as a raw string into its field in Save's order,
        // with no parsing and no call to Element.
        sizey = reader.ReadLine();
        sizewidth = reader.ReadLine();
        sizeheight = reader.ReadLine();
		// The first twenty-value block: four values each for B, P, M and O, then Cx, Cy,
		// fixedWidth and fixedHeight.
		this.BLeft = reader.ReadLine();
		this.BRight = reader.ReadLine();
		this.BTop = reader.ReadLine();
		this.BBottom = reader.ReadLine();
		this.PLeft = reader.ReadLine();
		this.PRight = reader.ReadLine();
		this.PTop = reader.ReadLine();
		this.PBottom = reader.ReadLine();
		this.MLeft = reader.ReadLine();
		this.MRight = reader.ReadLine();
		this.MTop = reader.ReadLine();
		this.MBottom = reader.ReadLine();
		this.OLeft = reader.ReadLine();
		this.ORight = reader.ReadLine();
		this.OTop = reader.ReadLine();
		this.OBottom = reader.ReadLine();
		this.Cx = reader.ReadLine();
		this.Cy = reader.ReadLine();
		this.fixedWidth = reader.ReadLine();
		this.fixedHeight = reader.ReadLine();
        // The Rects of the LabelBack
        this.BLeft2 = reader.ReadLine();
        // The second block, with the same twenty-value order and suffix 2.
        this.BRight2 = reader.ReadLine();
        this.BTop2 = reader.ReadLine();
        this.BBottom2 = reader.ReadLine();
        this.PLeft2 = reader.ReadLine();
        this.PRight2 = reader.ReadLine();
        this.PTop2 = reader.ReadLine();
        this.PBottom2 = reader.ReadLine();
        this.MLeft2 = reader.ReadLine();
        this.MRight2 = reader.ReadLine();
        this.MTop2 = reader.ReadLine();
        this.MBottom2 = reader.ReadLine();
        this.OLeft2 = reader.ReadLine();
        this.ORight2 = reader.ReadLine();
        this.OTop2 = reader.ReadLine();
        this.OBottom2 = reader.ReadLine();
        this.Cx2 = reader.ReadLine();
        this.Cy2 = reader.ReadLine();
        this.fixedWidth2 = reader.ReadLine();
        this.fixedHeight2 = reader.ReadLine();
        // The Rects of the scrollerBack
        this.BLeft3 = reader.ReadLine();
        // The third block, with suffix 3.
        this.BRight3 = reader.ReadLine();
        this.BTop3 = reader.ReadLine();
        this.BBottom3 = reader.ReadLine();
        this.PLeft3 = reader.ReadLine();
        this.PRight3 = reader.ReadLine();
        this.PTop3 = reader.ReadLine();
        this.PBottom3 = reader.ReadLine();
        this.MLeft3 = reader.ReadLine();
        this.MRight3 = reader.ReadLine();
        this.MTop3 = reader.ReadLine();
        this.MBottom3 = reader.ReadLine();
        this.OLeft3 = reader.ReadLine();
        this.ORight3 = reader.ReadLine();
        this.OTop3 = reader.ReadLine();
        this.OBottom3 = reader.ReadLine();
        this.Cx3 = reader.ReadLine();
        this.Cy3 = reader.ReadLine();
        this.fixedWidth3 = reader.ReadLine();
        this.fixedHeight3 = reader.ReadLine();
        // The Rects of the thumbBack
        this.BLeft4 = reader.ReadLine();
        // The fourth block, with suffix 4.
        this.BRight4 = reader.ReadLine();
        this.BTop4 = reader.ReadLine();
        this.BBottom4 = reader.ReadLine();
        this.PLeft4 = reader.ReadLine();
        this.PRight4 = reader.ReadLine();
        this.PTop4 = reader.ReadLine();
        this.PBottom4 = reader.ReadLine();
        this.MLeft4 = reader.ReadLine();
        this.MRight4 = reader.ReadLine();
        this.MTop4 = reader.ReadLine();
        this.MBottom4 = reader.ReadLine();
        this.OLeft4 = reader.ReadLine();
        this.ORight4 = reader.ReadLine();
        this.OTop4 = reader.ReadLine();
        this.OBottom4 = reader.ReadLine();
        this.Cx4 = reader.ReadLine();
        this.Cy4 = reader.ReadLine();
        this.fixedWidth4 = reader.ReadLine();
        this.fixedHeight4 = reader.ReadLine();
        // The Rects of the thumbEdges
        this.BLeft5 = reader.ReadLine();
        // The fifth block, with suffix 5.
        this.BRight5 = reader.ReadLine();
        this.BTop5 = reader.ReadLine();
        this.BBottom5 = reader.ReadLine();
        this.PLeft5 = reader.ReadLine();
        this.PRight5 = reader.ReadLine();
        this.PTop5 = reader.ReadLine();
        this.PBottom5 = reader.ReadLine();
        this.MLeft5 = reader.ReadLine();
        this.MRight5 = reader.ReadLine();
        this.MTop5 = reader.ReadLine();
        this.MBottom5 = reader.ReadLine();
        this.OLeft5 = reader.ReadLine();
        this.ORight5 = reader.ReadLine();
        this.OTop5 = reader.ReadLine();
        this.OBottom5 = reader.ReadLine();
        this.Cx5 = reader.ReadLine();
        this.Cy5 = reader.ReadLine();
        this.fixedWidth5 = reader.ReadLine();
        // fixedHeight5 is the last line of the element's record, so after it the reader sits at
        // the line following this element.
        this.fixedHeight5 = reader.ReadLine();
		}
}
