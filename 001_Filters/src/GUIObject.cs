using System.IO;
using UnityEngine;


/// <summary>
/// Base class for editable GUI elements. Every virtual hook here is an empty no-op, so a subclass
/// overrides only the events it handles. The protected helpers write and read values one per line,
/// so Save and Load must walk the fields in the same order.
/// </summary>
public class GUIObject
{
	/// <summary>
	/// Position and extent of the element, which SaveRect and LoadRect store as four lines in x, y,
	/// width, height order.
	/// </summary>
	public Rect size;
	public Vector2 BaseScroller;
	public string name = string.Empty;
	public string comment = string.Empty;
		
		
	public GUIObject ()
	{
	}

	/// <summary>
	/// Returns an empty string here; subclasses supply their own type text.
	/// </summary>
	public virtual string getType ()
	{
		return string.Empty;
	}

	public virtual void Draw (GUIObject selObj)
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void Save (StreamWriter writer)
	{
	}
	
	public virtual void Load (StreamReader reader)
	{
	}

	public virtual void Export (StreamWriter writer, string CopyPath, string imagePath)
	{
	}

	public virtual void Import (StreamReader reader, string ImageFolder)
	{
	}

	public virtual void InspectorDraw ()
	{
	}
	
	/// <summary>
	/// The dialog, colour, font and media callbacks have empty bodies, so a subclass can ignore any
	/// panel or loader result it does not handle.
	/// </summary>
	public virtual void OpenPanelDidEnd (FileDialogResult result)
	{
	}

	public virtual void SavePanelDidEnd (FileDialogResult result)
	{
	}
	
	public virtual void ColorPanelChanged (ColorPanelResult result)
	{
	}

	public virtual void FontPanelChanged (FontPanelResult result)
	{
	}

	public virtual void ImageLoaded (Texture image, int SeqNum)
	{
	}

	public virtual void SoundLoaded (AudioClip clip, int SeqNum)
	{
	}
	
	public virtual void MovieLoaded (MovieTexture movie, int SeqNum)
	{
	}

	/// <summary>
	/// Writes one line, "1" for true and "0" for false, which LoadBool reads back.
	/// </summary>
	public void SaveBool (bool value, StreamWriter writer)
	{
		if (value == true) {
			writer.WriteLine ("1");
		} else {
			writer.WriteLine ("0");
		}
	}

	public bool LoadBool (StreamReader reader)
	{
		// Any line other than exactly "1" reads as false, including "0", "true", or null once the
		// stream has ended, so a short file loads false rather than throwing.
		string str = reader.ReadLine ();
		if (str == "1") {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Either shift key is down: the arrow keys then move the selected object 5 pixels, not 1.
	/// </summary>
	protected static bool ShiftHeld ()
	{
		return Input.GetKey ("left shift") || Input.GetKey ("right shift");
	}

	/// <summary>
	/// Joins the image folder and an exported image line; a path without a file name means the
	/// state has no image and yields an empty string.
	/// </summary>
	protected static string ImportPath (string folder, string line)
	{
		// This is plain concatenation, so folder must already end with a separator; for example
		// "Images/" plus "" gives "Images/", whose file name is empty, so the result is "".
		string path = folder + line;
		return Path.GetFileName (path) == string.Empty ? string.Empty : path;
	}

	public void SaveRect (StreamWriter writer)
	{
		// Values are turned into text by string concatenation, which formats with the current
		// culture, as float.Parse does on load.
		writer.WriteLine (string.Empty + size.x);
		writer.WriteLine (string.Empty + size.y);
		writer.WriteLine (string.Empty + size.width);
		writer.WriteLine (string.Empty + size.height);
	}

	/// <summary>
	/// Each line is parsed with float.Parse, as SaveRect writes it; empty text throws.
	/// </summary>
	public void LoadRect (StreamReader reader)
	{
		size.x = float.Parse (reader.ReadLine ());
		size.y = float.Parse (reader.ReadLine ());
		size.width = float.Parse (reader.ReadLine ());
		size.height = float.Parse (reader.ReadLine ());
	}

	/// <summary>
	/// Inspector text that does not hold a whole number keeps the current value, so a field can be
	/// cleared and retyped without an exception.
	/// </summary>
	protected static int ParseOr (string text, int current)
	{
		// For example "42" returns 42, while "", "4a" or "3.5" return current unchanged.
		int value;
		return int.TryParse (text, out value) ? value : current;
	}

	/// <summary>
	/// Only whole-number text is accepted, so "12" yields 12f and text with a decimal part such as
	/// "1.5" returns current.
	/// </summary>
	protected static float ParseOr (string text, float current)
	{
		int value;
		return int.TryParse (text, out value) ? value : current;
	}

	/// <summary>
	/// Accepts decimal text as well, so "1.5" gives 1.5f; text that cannot be parsed returns
	/// current.
	/// </summary>
	protected static float ParseFloatOr (string text, float current)
	{
		float value;
		return float.TryParse (text, out value) ? value : current;
	}

	public void SaveColor (Color color, StreamWriter writer)
	{
		// Channels are scaled and truncated, not rounded: r of 0.5 becomes 127, which LoadColor
		// turns back into 127/255, about 0.498, so a round trip can lose a little.
		int R = (int) (color.r * 255);
		int G = (int) (color.g * 255);
		int B = (int) (color.b * 255);
		// Alpha uses a 0..100 scale instead of 255; an alpha of 0.5 is written as 50 and reloads
		// as exactly 0.5.
		int A = (int) (color.a * 100);
		writer.WriteLine (string.Empty + R);
		writer.WriteLine (string.Empty + G);
		writer.WriteLine (string.Empty + B);
		writer.WriteLine (string.Empty + A);
	}

	public Color LoadColor (StreamReader reader)
	{
		// Reads four lines in R, G, B, A order and divides them by 255, 255, 255 and 100 to undo
		// SaveColor's scaling.
		Color LoadedColor = new Color {
			r = float.Parse (reader.ReadLine ()) / 255,
			g = float.Parse (reader.ReadLine ()) / 255,
			b = float.Parse (reader.ReadLine ()) / 255,
			a = float.Parse (reader.ReadLine ()) / 100
		};
		return LoadedColor;
	}

	public GUIStyle LoadGUIStyle (StreamReader reader)
	{
		// Reads 55 lines in the exact order SaveGUIStyle writes them: eight colours of four lines
		// each, then border, padding, margin and overflow as left, right, top, bottom, then
		// alignment, content offset, fixed width and height, and the two stretch flags. Any
		// mismatch shifts every later field.
		GUIStyle loadedGUIStyle = new GUIStyle ();
		loadedGUIStyle.normal.textColor = LoadColor (reader);
		loadedGUIStyle.hover.textColor = LoadColor (reader);
		loadedGUIStyle.active.textColor = LoadColor (reader);
		loadedGUIStyle.focused.textColor = LoadColor (reader);
		loadedGUIStyle.onNormal.textColor = LoadColor (reader);
		loadedGUIStyle.onHover.textColor = LoadColor (reader);
		loadedGUIStyle.onActive.textColor = LoadColor (reader);
		loadedGUIStyle.onFocused.textColor = LoadColor (reader);
		// These lines go through int.Parse, so each must hold a whole number or the load throws.
		loadedGUIStyle.border.left = int.Parse (reader.ReadLine ());
		loadedGUIStyle.border.right = int.Parse (reader.ReadLine ());
		loadedGUIStyle.border.top = int.Parse (reader.ReadLine ());
		loadedGUIStyle.border.bottom = int.Parse (reader.ReadLine ());
		loadedGUIStyle.padding.left = int.Parse (reader.ReadLine ());
		loadedGUIStyle.padding.right = int.Parse (reader.ReadLine ());
		loadedGUIStyle.padding.top = int.Parse (reader.ReadLine ());
		loadedGUIStyle.padding.bottom = int.Parse (reader.ReadLine ());
		loadedGUIStyle.margin.left = int.Parse (reader.ReadLine ());
		loadedGUIStyle.margin.right = int.Parse (reader.ReadLine ());
		loadedGUIStyle.margin.top = int.Parse (reader.ReadLine ());
		loadedGUIStyle.margin.bottom = int.Parse (reader.ReadLine ());
		loadedGUIStyle.overflow.left = int.Parse (reader.ReadLine ());
		loadedGUIStyle.overflow.right = int.Parse (reader.ReadLine ());
		loadedGUIStyle.overflow.top = int.Parse (reader.ReadLine ());
		loadedGUIStyle.overflow.bottom = int.Parse (reader.ReadLine ());
		
		string anchor = reader.ReadLine ();
	
		// An anchor name outside these nine leaves the alignment a new GUIStyle starts with, but
		// the line is still consumed, so the following fields stay in step.
		if (anchor == "UpperLeft") {
			loadedGUIStyle.alignment = TextAnchor.UpperLeft;
		} else if (anchor == "UpperCenter") {
			loadedGUIStyle.alignment = TextAnchor.UpperCenter;
		} else if (anchor == "UpperRight") {
			loadedGUIStyle.alignment = TextAnchor.UpperRight;
		} else if (anchor == "MiddleLeft") {
			loadedGUIStyle.alignment = TextAnchor.MiddleLeft;
		} else if (anchor == "MiddleCenter") {
			loadedGUIStyle.alignment = TextAnchor.MiddleCenter;
		} else if (anchor == "MiddleRight") {
			loadedGUIStyle.alignment = TextAnchor.MiddleRight;
		} else if (anchor == "LowerLeft") {
			loadedGUIStyle.alignment = TextAnchor.LowerLeft;
		} else if (anchor == "LowerCenter") {
			loadedGUIStyle.alignment = TextAnchor.LowerCenter;
		} else if (anchor == "LowerRight") {
			loadedGUIStyle.alignment = TextAnchor.LowerRight;
		}
		
		Vector2 newOffset = new Vector2 ();
		// These four lines are read with int.Parse, so the saved text must be a whole number such
		// as "0" or "20"; text with a decimal part throws.
		newOffset.x = int.Parse (reader.ReadLine ());
		newOffset.y = int.Parse (reader.ReadLine ());
		loadedGUIStyle.contentOffset = newOffset;
		loadedGUIStyle.fixedWidth = int.Parse (reader.ReadLine ());
		loadedGUIStyle.fixedHeight = int.Parse (reader.ReadLine ());

		string bool1 = reader.ReadLine ();
		// As in LoadBool, only "1" sets the flag and anything else clears it.
		if (bool1 == "1") {
			loadedGUIStyle.stretchWidth = true;
		} else {
			loadedGUIStyle.stretchWidth = false;
		}

		string bool2 = reader.ReadLine ();
		if (bool2 == "1") {
			loadedGUIStyle.stretchHeight = true;
		} else {
			loadedGUIStyle.stretchHeight = false;
		}
		
		
		
		return loadedGUIStyle;
	}

	public void SaveGUIStyle (GUIStyle style, StreamWriter writer)
	{

		// Colours as LoadGUIStyle reads them (SaveColor: 0..255 and alpha 0..100).
		SaveColor (style.normal.textColor, writer);
		SaveColor (style.hover.textColor, writer);
		SaveColor (style.active.textColor, writer);
		SaveColor (style.focused.textColor, writer);
		SaveColor (style.onNormal.textColor, writer);
		SaveColor (style.onHover.textColor, writer);
		SaveColor (style.onActive.textColor, writer);
		SaveColor (style.onFocused.textColor, writer);

		// Each inset group is written left, right, top, bottom to match the reads in LoadGUIStyle.
		writer.WriteLine (string.Empty + style.border.left);
		writer.WriteLine (string.Empty + style.border.right);
		writer.WriteLine (string.Empty + style.border.top);
		writer.WriteLine (string.Empty + style.border.bottom);

		writer.WriteLine (string.Empty + style.padding.left);
		writer.WriteLine (string.Empty + style.padding.right);
		writer.WriteLine (string.Empty + style.padding.top);
		writer.WriteLine (string.Empty + style.padding.bottom);

		writer.WriteLine (string.Empty + style.margin.left);
		writer.WriteLine (string.Empty + style.margin.right);
		writer.WriteLine (string.Empty + style.margin.top);
		writer.WriteLine (string.Empty + style.margin.bottom);

		writer.WriteLine (string.Empty + style.overflow.left);
		writer.WriteLine (string.Empty + style.overflow.right);
		writer.WriteLine (string.Empty + style.overflow.top);
		writer.WriteLine (string.Empty + style.overflow.bottom);

		// Each of the nine TextAnchor values writes its own name, so exactly one alignment line is
		// emitted and LoadGUIStyle can map it back.
		if (style.alignment == TextAnchor.UpperLeft) {
			writer.WriteLine ("UpperLeft");
		} else if (style.alignment == TextAnchor.UpperCenter) {
			writer.WriteLine ("UpperCenter");
		} else if (style.alignment == TextAnchor.UpperRight) {
			writer.WriteLine ("UpperRight");
		} else if (style.alignment == TextAnchor.MiddleLeft) {
			writer.WriteLine ("MiddleLeft");
		} else if (style.alignment == TextAnchor.MiddleCenter) {
			writer.WriteLine ("MiddleCenter");
		} else if (style.alignment == TextAnchor.MiddleRight) {
			writer.WriteLine ("MiddleRight");
		} else if (style.alignment == TextAnchor.LowerLeft) {
			writer.WriteLine ("LowerLeft");
		} else if (style.alignment == TextAnchor.LowerCenter) {
			writer.WriteLine ("LowerCenter");
		} else if (style.alignment == TextAnchor.LowerRight) {
			writer.WriteLine ("LowerRight");
		}
		
		writer.WriteLine (string.Empty + style.contentOffset.x);
		writer.WriteLine (string.Empty + style.contentOffset.y);
		writer.WriteLine (string.Empty + style.fixedWidth);
		writer.WriteLine (string.Empty + style.fixedHeight);
		// Flags are written as "1" or "0", like SaveBool, which keeps the record at 55 lines.
		if (style.stretchWidth) {
			writer.WriteLine ("1");
		} else {
			writer.WriteLine ("0");
		}
		if (style.stretchHeight) {
			writer.WriteLine ("1");
		} else {
			writer.WriteLine ("0");
		}

	}
}
