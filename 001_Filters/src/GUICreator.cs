/*
 * Reads a line-based layout file and fills an existing list of GUI element objects with
 * rectangles, texts, styles, textures, fonts and movies, then hands the list and the layout size
 * to a GUIElementsShower. CreateGUI either parses at once or, when given a FontPlugins, stores its
 * arguments and parses only when PluginsFinished is called. pCreateGUI reads the size, then for
 * each element reads a type tag and hands the same reader to that type's loader, which consumes a
 * fixed run of lines using the shared LoadRect, LoadBool, LoadColor, LoadGUIStyle and LoadImage
 * helpers. Movies load in coroutines tracked by two counters, and Update starts autoplay once the
 * layout is built and every counted movie load has finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class GUICreator : MonoBehaviour {
	/// <summary>
	/// Starts true and is cleared by StartAutoPlay, so autoplay is triggered only once per
	/// component.
	/// </summary>
	private bool AutoPlayStart = true;
	/// <summary>
	/// Counts movie loads started by LoadMovie; it only grows when the movie file exists.
	/// </summary>
	private int LoadMovieCalls = 0;
	/// <summary>
	/// Counts movie coroutines that have completed; Update waits until it equals LoadMovieCalls.
	/// </summary>
	private int LoadMovieFinished = 0;
	/// <summary>
	/// Set at the end of pCreateGUI, after the element list has been handed over, so Update cannot
	/// start autoplay on a half-read layout.
	/// </summary>
	private bool LayoutBuilt = false;
	/// <summary>
	/// Item style given to list views whose final style flag is "1", in place of the item style
	/// read from the file.
	/// </summary>
	public GUIStyle BaseItemStyle;
	/// <summary>
	/// Receives the layout width, height and the filled element list; it must be assigned before
	/// any CreateGUI overload parses.
	/// </summary>
	public GUIElementsShower guiElementShower;
	
	/// <summary>
	/// Holds the element list between the deferred CreateGUI call and PluginsFinished.
	/// </summary>
	private System.Collections.ArrayList elmnts;
	/// <summary>
	/// Holds the layout file path between the deferred CreateGUI call and PluginsFinished.
	/// </summary>
	private string flnm;
	
	/// <summary>
	/// Deferred entry point: nothing is read from the file here; the arguments are stored and
	/// parsing happens in PluginsFinished.
	/// </summary>
	public void CreateGUI(ArrayList Elements, string filename, FontPlugins fp){
		elmnts= Elements;
		flnm = filename;
		WaitForPlugins(fp);
	}
	/// <summary>
	/// Immediate entry point: parses the layout without waiting on any font plugin.
	/// </summary>
	public void CreateGUI(ArrayList Elements, string filename){
		pCreateGUI(Elements, filename);
	}
	/// <summary>
	/// Passes this component's GameObject to the plugin so it has an object to report back to when
	/// it finishes.
	/// </summary>
	private void WaitForPlugins(FontPlugins fp){
		fp.WaitForFinish(gameObject);
	}
	/// <summary>
	/// Parses with the arguments stored by the three-argument CreateGUI; if that overload has not
	/// run, flnm is null and splitting it throws.
	/// </summary>
	public void PluginsFinished(){
		pCreateGUI(elmnts, flnm);
	}
	/// <summary>
	/// Parses one layout file. The element list must already hold objects of the right types in
	/// file order, because each entry is cast to the type named by its tag line.
	/// </summary>
	private void pCreateGUI(ArrayList Elements, string filename){
		//delete things like /xyz/map.oam
		string picturePath = string.Empty;
		// Example: "GUI/menu/map.oam" splits to a last segment "map.oam", and replacing it leaves
		// "GUI/menu/", the prefix joined to every image and movie path in the file.
		string[] names = filename.Split('/');
		string f = names[names.Length-1];
		picturePath = filename.Replace(f, string.Empty);
		Debug.Log(picturePath);
		
		// The file is opened at the path as given; its first two lines are the layout width and
		// height as integers.
		StreamReader reader = new StreamReader(filename);
		guiElementShower.width = int.Parse(reader.ReadLine());
		guiElementShower.height = int.Parse(reader.ReadLine());
		
		// Each element takes one tag line and then its own block. A tag naming another type makes
		// the cast throw InvalidCastException; an unknown tag, or null at end of file, leaves the
		// element untouched and consumes no more lines, so the next element reads the following
		// line as its tag.
		foreach(GUI_Element element in Elements){
			string line = reader.ReadLine();
			Debug.Log(line);
			if(line == "Button"){
				Button buttonView = (Button)element;
				LoadButton(buttonView, reader, picturePath);
			} else if(line == "ListView"){
				ListView listView = (ListView)element;
				LoadListView(listView, reader, picturePath);
			} else if(line == "ImageView"){
				ImageView imageView = (ImageView)element;
				LoadImageView(imageView, reader, picturePath);
			} else if(line == "MovieView"){
				MovieView movieView = (MovieView)element;
				LoadMovieView(movieView, reader, picturePath);
			} else if(line == "Label"){
				Label label = (Label)element;
				LoadLabel(label, reader, picturePath);
			} else if(line == "HorizontalSlider"){
				HorizontalSlider horizontalSlider = (HorizontalSlider)element;
				LoadHorizontalSlider(horizontalSlider, reader, picturePath);
			} else if(line == "VerticalSlider"){
				VerticalSlider verticalSlider = (VerticalSlider)element;
				LoadVerticalSlider(verticalSlider, reader, picturePath);
			} else if(line == "CheckBox"){
				CheckBox checkBox = (CheckBox)element;
				LoadCheckBox(checkBox, reader, picturePath);
			} else if(line == "TextField"){
				TextField textField = (TextField)element;
				LoadTextField(textField, reader, picturePath);
			} else if(line == "TextView"){
				TextView textView = (TextView)element;
				LoadTextView(textView, reader, picturePath);
			} else if(line == "ScrollView"){
				ScrollView scrollView = (ScrollView)element;
				LoadScrollView(scrollView, reader, picturePath);
			}
		}
		reader.Close();
		// The list is handed over before LayoutBuilt is set, so the autoplay pass in Update always
		// walks the filled list.
		guiElementShower.Elements = Elements;
		LayoutBuilt = true;
	}
	
	/// <summary>
	/// The flag is cleared before the loop, so later frames never call this again.
	/// </summary>
	private void StartAutoPlay(){
		AutoPlayStart = false;
		foreach(GUI_Element guiElement in guiElementShower.Elements){
			// Exact type comparison: only objects whose runtime type is MovieView itself are
			// started, not subclasses.
			if(guiElement.GetType() == typeof(MovieView)){
				MovieView movieView = (MovieView)guiElement;
				movieView.AutoPlay();
			}
		}
	}
	
	void Update(){
		// Starts autoplay on the first frame where every LoadMovieC started so far has finished.
		// If no movie was queued, both counters are zero and this fires on the first Update after
		// pCreateGUI has finished building the layout.
		if(AutoPlayStart == true && LayoutBuilt == true && LoadMovieCalls == LoadMovieFinished){
			StartAutoPlay();
		}
	}
	
	/// <summary>
	/// Looks up the object tagged "FontPlugin" on every call; if none exists FindWithTag gives null
	/// and GetComponent throws. The font name is prefixed with "GUI/" and the size is passed on as
	/// the raw string read from the file.
	/// </summary>
	private Font LoadFont(string fontname, string fontsize){
		GameObject v = GameObject.FindWithTag("FontPlugin");
		FontPlugins fp = (FontPlugins)v.GetComponent(typeof(FontPlugins));
		return fp.getFont("GUI/" + fontname, fontsize);
	}
	
	/// <summary>
	/// Reads a button block in this order: ignored ID, four rect lines, text, call-function name,
	/// ignored texture line, visible flag, a style block, eight image paths, default-style flag,
	/// font name and font size.
	/// </summary>
	private void LoadButton(Button button, StreamReader reader, string BildPath){
		reader.ReadLine();//Element ID
		button.SetRect(LoadRect(reader));
		button.SetText(reader.ReadLine());
		// Stores the function name exactly as the line reads, without checking it.
		button.SetCallFunc(reader.ReadLine());
		reader.ReadLine();//Textur
		button.SetVisible(LoadBool(reader));
		GUIStyle Style = LoadGUIStyle(reader);
		// These placeholder textures are replaced, because LoadImage always assigns its out
		// parameter, either with the loaded texture or with null.
		Texture2D img1 = new Texture2D(1, 1);
        Texture2D img2 = new Texture2D(1, 1);
		Texture2D img3 = new Texture2D(1, 1);
        Texture2D img4 = new Texture2D(1, 1);
		Texture2D img5 = new Texture2D(1, 1);
        Texture2D img6 = new Texture2D(1, 1);
		Texture2D img7 = new Texture2D(1, 1);
        Texture2D img8 = new Texture2D(1, 1);
        // Paths are relative to the layout file's folder; the eight lines map to normal, hover,
        // active and focused, then the four "on" states used while toggled.
        LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        Style.normal.background = img1;
        Style.hover.background = img2;
        Style.active.background = img3;
        Style.focused.background = img4;
		Style.onNormal.background = img5;
        Style.onHover.background = img6;
        Style.onActive.background = img7;
        Style.onFocused.background = img8;
		// The flag line "1" means the button keeps its own style; any other value applies the
		// style just built from the file.
		if(LoadBool(reader) == false){
			button.SetGUIStyle(Style);
		}
		
		//Load Font
		string Font = reader.ReadLine();
		string FontSize = reader.ReadLine();
		button.SetFont(LoadFont(Font,FontSize));
	}
	
	/// <summary>
	/// Reads a list block: ignored ID, rect, ignored texture line, visible and
	/// always-show-scrollbars flags, six style blocks, thirty-two scrollbar image paths, a
	/// background path, a selected-item path, two colors, the default-style flag, font name and
	/// size.
	/// </summary>
	private void LoadListView(ListView listView, StreamReader reader, string BildPath){
		reader.ReadLine();//Element ID
		listView.SetRect(LoadRect(reader));
		reader.ReadLine();//Texturen
		listView.SetVisible(LoadBool(reader));
		listView.SetShowScrollbarsAllways(LoadBool(reader));
		// All six style blocks come before any image path, in the same order the images are later
		// applied: scroller, down button, up button, thumb, background, item.
		GUIStyle vScroller = LoadGUIStyle(reader);
		GUIStyle vDownButton = LoadGUIStyle(reader);
		GUIStyle vUpButton = LoadGUIStyle(reader);
		GUIStyle vThumb = LoadGUIStyle(reader);
		GUIStyle backGround = LoadGUIStyle(reader);
		GUIStyle Item = LoadGUIStyle(reader);
		Texture2D img1 = new Texture2D(1, 1);
        Texture2D img2 = new Texture2D(1, 1);
		Texture2D img3 = new Texture2D(1, 1);
        Texture2D img4 = new Texture2D(1, 1);
		Texture2D img5 = new Texture2D(1, 1);
        Texture2D img6 = new Texture2D(1, 1);
		Texture2D img7 = new Texture2D(1, 1);
        Texture2D img8 = new Texture2D(1, 1);
        LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        vScroller.normal.background = img1;
        vScroller.hover.background = img2;
        vScroller.active.background = img3;
        vScroller.focused.background = img4;
		vScroller.onNormal.background = img5;
        vScroller.onHover.background = img6;
        vScroller.onActive.background = img7;
        vScroller.onFocused.background = img8;
		// Fresh placeholders for the next eight states; the previous textures stay referenced by
		// vScroller.
		img1 = new Texture2D(1, 1);
		img2 = new Texture2D(1, 1);
		img3 = new Texture2D(1, 1);
		img4 = new Texture2D(1, 1);
		img5 = new Texture2D(1, 1);
		img6 = new Texture2D(1, 1);
		img7 = new Texture2D(1, 1);
		img8 = new Texture2D(1, 1);
		LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        vDownButton.normal.background = img1;
        vDownButton.hover.background = img2;
        vDownButton.active.background = img3;
        vDownButton.focused.background = img4;
		vDownButton.onNormal.background = img5;
        vDownButton.onHover.background = img6;
        vDownButton.onActive.background = img7;
        vDownButton.onFocused.background = img8;
		img1 = new Texture2D(1, 1);
		img2 = new Texture2D(1, 1);
		img3 = new Texture2D(1, 1);
		img4 = new Texture2D(1, 1);
		img5 = new Texture2D(1, 1);
		img6 = new Texture2D(1, 1);
		img7 = new Texture2D(1, 1);
		img8 = new Texture2D(1, 1);
		LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        vUpButton.normal.background = img1;
        vUpButton.hover.background = img2;
        vUpButton.active.background = img3;
        vUpButton.focused.background = img4;
		vUpButton.onNormal.background = img5;
        vUpButton.onHover.background = img6;
        vUpButton.onActive.background = img7;
        vUpButton.onFocused.background = img8;
		img1 = new Texture2D(1, 1);
		img2 = new Texture2D(1, 1);
		img3 = new Texture2D(1, 1);
		img4 = new Texture2D(1, 1);
		img5 = new Texture2D(1, 1);
		img6 = new Texture2D(1, 1);
		img7 = new Texture2D(1, 1);
		img8 = new Texture2D(1, 1);
		LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        vThumb.normal.background = img1;
        vThumb.hover.background = img2;
        vThumb.active.background = img3;
        vThumb.focused.background = img4;
		vThumb.onNormal.background = img5;
        vThumb.onHover.background = img6;
        vThumb.onActive.background = img7;
        vThumb.onFocused.background = img8;
		// The background takes one image path, for its normal state only.
		Texture2D img25;
		LoadImage(out img25, BildPath + reader.ReadLine());
		backGround.normal.background = img25;
		Texture2D img26;
		Texture2D img27;
		// A single fully transparent pixel; Apply commits the SetPixel change so unselected items
		// draw no background.
		img27 = new Texture2D (1, 1);
		img27.SetPixel (0, 0, new Color (0, 0, 0, 0));
		img27.Apply();
		// Selected rows (the "on" states) share the one loaded image, while the plain states get
		// the transparent pixel.
		LoadImage(out img26, BildPath + reader.ReadLine());
		Item.onNormal.background = img26;
		Item.onHover.background = img26;
		Item.onActive.background = img26;
		Item.normal.background = img27;
		Item.hover.background = img27;
		Item.active.background = img27;
		
		// First color for unselected rows, second for selected rows; they override the text colors
		// read in the item style block, except the focused states, which keep the block's values.
		// Alpha is read as a percentage, see LoadColor.
		Color ti = LoadColor(reader);
		Color tion = LoadColor(reader);
		Item.normal.textColor = ti;
		Item.hover.textColor = ti;
		Item.active.textColor = ti;
		Item.onNormal.textColor = tion;
		Item.onHover.textColor = tion;
		Item.onActive.textColor = tion;
		// With the flag "1", only the item style is replaced by BaseItemStyle; scrollbar and
		// background styles read above are dropped.
		if(LoadBool(reader) == false){
			listView.SetScrollbarStyle(vScroller, vDownButton, vUpButton, vThumb);
			listView.SetBackgroundStyle(backGround);
			listView.SetItemStyle(Item);
		} else {
			listView.SetItemStyle(BaseItemStyle);
		}
		
		//Load Font
		string Font = reader.ReadLine();
		string FontSize = reader.ReadLine();
		listView.SetFont(LoadFont(Font,FontSize));
	}
	
	/// <summary>
	/// Reads an image block: ignored ID, rect, ignored texture line, visible flag, a style block,
	/// the shown image path, border flag, border size, the style background path and the
	/// default-style flag.
	/// </summary>
	private void LoadImageView(ImageView imageView, StreamReader reader, string BildPath){
		reader.ReadLine();//Element ID
		imageView.SetRect(LoadRect(reader));
		reader.ReadLine();//Texturen
		imageView.SetVisible(LoadBool(reader));
		GUIStyle Style = LoadGUIStyle(reader);
		{ Texture2D tmp;
		LoadImage(out tmp, BildPath + reader.ReadLine());
		imageView.image = tmp; }
		// Only the line "1" gives a border; any other value, including null at end of file, gives
		// none.
		if(LoadBool(reader) == true){
			imageView.SetBorder(BorderStyle.BORDER);	
		} else {
			imageView.SetBorder(BorderStyle.NONE);
		}
		// The size must be an integer line; "2.5" or an empty line makes int.Parse throw
		// FormatException.
		imageView.SetBorderSize(int.Parse(reader.ReadLine()));
		{ Texture2D tmp;
		LoadImage(out tmp, BildPath + reader.ReadLine());
        Style.normal.background = tmp;}
		if(LoadBool(reader) == false){
		imageView.SetGUIStyle(Style);}
	}
	
	/// <summary>
	/// Reads a movie block: ignored ID, rect, ignored texture line, visible flag, style block,
	/// movie path, border flag, border size, autoplay flag, background path and default-style flag.
	/// </summary>
	private void LoadMovieView(MovieView movieView, StreamReader reader, string BildPath){
		reader.ReadLine();//Element ID
		movieView.SetRect(LoadRect(reader));
		reader.ReadLine();//Texturen
		movieView.SetVisible(LoadBool(reader));
		GUIStyle Style = LoadGUIStyle(reader);
		// Only starts loading; the movie is set on the view in a later frame, after this method
		// has returned and parsing has moved on.
		LoadMovie(movieView, BildPath + reader.ReadLine());
		if(LoadBool(reader) == true){
			movieView.SetBorder(BorderStyle.BORDER);	
		} else {
			movieView.SetBorder(BorderStyle.NONE);
		}
		movieView.SetBorderSize(int.Parse(reader.ReadLine()));
		// Stores the flag only; playback starts from StartAutoPlay once all counted movie loads
		// have finished.
		movieView.SetAutoPlay(LoadBool(reader));
        Texture2D img1;
        LoadImage(out img1, BildPath + reader.ReadLine());
        Style.normal.background = img1;
		if(LoadBool(reader) == false){
		movieView.SetGUIStyle(Style);}
	}
	
	/// <summary>
	/// Reads a label block: ignored ID, rect, ignored texture line, visible flag, style block,
	/// text, default-style flag, font name and size. No image paths are read.
	/// </summary>
	private void LoadLabel(Label label, StreamReader reader, string BildPath){
		reader.ReadLine();//Element ID
		label.SetRect(LoadRect(reader));
		reader.ReadLine();//Texturen
		label.SetVisible(LoadBool(reader));
		GUIStyle Style = LoadGUIStyle(reader);
		label.SetText(reader.ReadLine());
		if(LoadBool(reader) == false){
			label.SetGUIStyle(Style);
		}
		
		//Load Font
		string Font = reader.ReadLine();
		string FontSize = reader.ReadLine();
		label.SetFont(LoadFont(Font,FontSize));
	}
	
	/// <summary>
	/// Reads a slider block: ignored ID, rect, ignored texture line, visible flag, minimum,
	/// maximum, start value, thumb and track style blocks, sixteen image paths (thumb first), and
	/// the default-style flag.
	/// </summary>
	private void LoadHorizontalSlider(HorizontalSlider horizontalSlider, StreamReader reader, string BildPath){
		reader.ReadLine();//Element ID
		horizontalSlider.SetRect(LoadRect(reader));
		reader.ReadLine();//Texturen
		horizontalSlider.SetVisible(LoadBool(reader));
		float valuemin = float.Parse(reader.ReadLine());
		float valuemax = float.Parse(reader.ReadLine());
		// The value is stored before the range is set.
		horizontalSlider.value = float.Parse(reader.ReadLine());
		horizontalSlider.SetRange(valuemin,valuemax);
		GUIStyle thumb = LoadGUIStyle(reader);
		GUIStyle slider = LoadGUIStyle(reader);
		Texture2D img1 = new Texture2D(1, 1);
        Texture2D img2 = new Texture2D(1, 1);
		Texture2D img3 = new Texture2D(1, 1);
        Texture2D img4 = new Texture2D(1, 1);
		Texture2D img5 = new Texture2D(1, 1);
        Texture2D img6 = new Texture2D(1, 1);
		Texture2D img7 = new Texture2D(1, 1);
        Texture2D img8 = new Texture2D(1, 1);
        LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        thumb.normal.background = img1;
        thumb.hover.background = img2;
        thumb.active.background = img3;
        thumb.focused.background = img4;
		thumb.onNormal.background = img5;
        thumb.onHover.background = img6;
        thumb.onActive.background = img7;
        thumb.onFocused.background = img8;
		img1 = new Texture2D(1, 1);
		img2 = new Texture2D(1, 1);
		img3 = new Texture2D(1, 1);
		img4 = new Texture2D(1, 1);
		img5 = new Texture2D(1, 1);
		img6 = new Texture2D(1, 1);
		img7 = new Texture2D(1, 1);
		img8 = new Texture2D(1, 1);
		LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        slider.normal.background = img1;
        slider.hover.background = img2;
        slider.active.background = img3;
        slider.focused.background = img4;
		slider.onNormal.background = img5;
        slider.onHover.background = img6;
        slider.onActive.background = img7;
        slider.onFocused.background = img8;
		
		if(LoadBool(reader) == false){
			// The thumb style comes first, matching the order in which both the style blocks and
			// the images were read.
			horizontalSlider.SetGUIStyle(thumb,slider);
		}
	}
	
	/// <summary>
	/// Same block layout and line order as LoadHorizontalSlider.
	/// </summary>
	private void LoadVerticalSlider(VerticalSlider verticalSlider, StreamReader reader, string BildPath){
		reader.ReadLine();//Element ID
		verticalSlider.SetRect(LoadRect(reader));
		reader.ReadLine();//Texturen
		verticalSlider.SetVisible(LoadBool(reader));
		float valuemin = float.Parse(reader.ReadLine());
		float valuemax = float.Parse(reader.ReadLine());
		verticalSlider.value = float.Parse(reader.ReadLine());
		verticalSlider.SetRange(valuemin,valuemax);
		GUIStyle thumb = LoadGUIStyle(reader);
		GUIStyle slider = LoadGUIStyle(reader);
		Texture2D img1 = new Texture2D(1, 1);
        Texture2D img2 = new Texture2D(1, 1);
		Texture2D img3 = new Texture2D(1, 1);
        Texture2D img4 = new Texture2D(1, 1);
		Texture2D img5 = new Texture2D(1, 1);
        Texture2D img6 = new Texture2D(1, 1);
		Texture2D img7 = new Texture2D(1, 1);
        Texture2D img8 = new Texture2D(1, 1);
        LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        thumb.normal.background = img1;
        thumb.hover.background = img2;
        thumb.active.background = img3;
        thumb.focused.background = img4;
		thumb.onNormal.background = img5;
        thumb.onHover.background = img6;
        thumb.onActive.background = img7;
        thumb.onFocused.background = img8;
		img1 = new Texture2D(1, 1);
		img2 = new Texture2D(1, 1);
		img3 = new Texture2D(1, 1);
		img4 = new Texture2D(1, 1);
		img5 = new Texture2D(1, 1);
		img6 = new Texture2D(1, 1);
		img7 = new Texture2D(1, 1);
		img8 = new Texture2D(1, 1);
		LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        slider.normal.background = img1;
        slider.hover.background = img2;
        slider.active.background = img3;
        slider.focused.background = img4;
		slider.onNormal.background = img5;
        slider.onHover.background = img6;
        slider.onActive.background = img7;
        slider.onFocused.background = img8;
		
		if(LoadBool(reader) == false){
			verticalSlider.SetGUIStyle(thumb,slider);
		}
	}
	
	/// <summary>
	/// Reads a check box block: ignored ID, rect, ignored texture line, visible flag, checked flag,
	/// text, style block, eight image paths, default-style flag, font name and size.
	/// </summary>
	private void LoadCheckBox(CheckBox checkBox, StreamReader reader, string BildPath){
		reader.ReadLine();//Element ID
		checkBox.SetRect(LoadRect(reader));
		reader.ReadLine();//Texturen
		checkBox.SetVisible(LoadBool(reader));
		// Checked only when the line is exactly "1".
		checkBox.ischecked = LoadBool(reader);
		checkBox.SetText(reader.ReadLine());
		GUIStyle Style = LoadGUIStyle(reader);
		Texture2D img1 = new Texture2D(1, 1);
        Texture2D img2 = new Texture2D(1, 1);
		Texture2D img3 = new Texture2D(1, 1);
        Texture2D img4 = new Texture2D(1, 1);
		Texture2D img5 = new Texture2D(1, 1);
        Texture2D img6 = new Texture2D(1, 1);
		Texture2D img7 = new Texture2D(1, 1);
        Texture2D img8 = new Texture2D(1, 1);
        LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        Style.normal.background = img1;
        Style.hover.background = img2;
        Style.active.background = img3;
        Style.focused.background = img4;
		Style.onNormal.background = img5;
        Style.onHover.background = img6;
        Style.onActive.background = img7;
        Style.onFocused.background = img8;
		if(LoadBool(reader) == false){
			checkBox.SetGUIStyle(Style);
		}
		
		//Load Font
		string Font = reader.ReadLine();
		string FontSize = reader.ReadLine();
		checkBox.SetFont(LoadFont(Font,FontSize));
	}
	
	/// <summary>
	/// Reads a text field block: ignored ID, rect, ignored texture line, visible flag, style block,
	/// eight image paths, default-style flag, font name, font size and finally four selection color
	/// lines.
	/// </summary>
	private void LoadTextField(TextField textField, StreamReader reader, string BildPath){
		reader.ReadLine();//Element ID
		textField.SetRect(LoadRect(reader));
		reader.ReadLine();//Texturen
		textField.SetVisible(LoadBool(reader));
		GUIStyle Style = LoadGUIStyle(reader);
		Texture2D img1 = new Texture2D(1, 1);
        Texture2D img2 = new Texture2D(1, 1);
		Texture2D img3 = new Texture2D(1, 1);
        Texture2D img4 = new Texture2D(1, 1);
		Texture2D img5 = new Texture2D(1, 1);
        Texture2D img6 = new Texture2D(1, 1);
		Texture2D img7 = new Texture2D(1, 1);
        Texture2D img8 = new Texture2D(1, 1);
        LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        Style.normal.background = img1;
        Style.hover.background = img2;
        Style.active.background = img3;
        Style.focused.background = img4;
		Style.onNormal.background = img5;
        Style.onHover.background = img6;
        Style.onActive.background = img7;
        Style.onFocused.background = img8;
		if(LoadBool(reader) == false){
			textField.SetGUIStyle(Style);
		}
		
		//Load Font
		string Font = reader.ReadLine();
		string FontSize = reader.ReadLine();
		textField.SetFont(LoadFont(Font,FontSize));
		
		textField.SetSelectionColor(LoadColor(reader));
	}
	
	/// <summary>
	/// Reads a text view block: ignored ID, rect, ignored texture line, visible and read-only
	/// flags, a text block closed by a marker line, show-scroller flag, five style blocks, forty
	/// image paths, default-style flag, font name, font size and a selection color.
	/// </summary>
	private void LoadTextView(TextView textView, StreamReader reader, string BildPath){
		reader.ReadLine();//Element ID
		textView.SetRect(LoadRect(reader));
		reader.ReadLine();//Texturen
		textView.SetVisible(LoadBool(reader));
		textView.SetReadOnly(LoadBool(reader));
		//LoadText
		string Text = string.Empty;
		// The first text line is always taken before the marker test. Example: lines "Hi",
		// "there", "#TEXTVIEWEND#" give "Hi\nthere", and the marker line is consumed so the next
		// read is the scroller flag.
		string s = reader.ReadLine();
		Text+=s;
		// Reaching end of file also ends the loop, so an unterminated block takes all remaining
		// lines as text.
		while(s!=null && s!="#TEXTVIEWEND#"){
			s = reader.ReadLine();
			if (s!=null && s!="#TEXTVIEWEND#") Text=Text+"\n"+s;
		}
		textView.SetText(Text);
		
		textView.ShowScroller(LoadBool(reader));
		// Five style blocks in this order: vertical bar, horizontal bar, vertical thumb,
		// horizontal thumb, then the element itself; the forty image paths follow the same order,
		// eight per style.
		GUIStyle vScrollbar = LoadGUIStyle(reader);
		GUIStyle hScrollbar = LoadGUIStyle(reader);
		GUIStyle vScrollbarThumb = LoadGUIStyle(reader);
		GUIStyle hScrollbarThumb = LoadGUIStyle(reader);
		GUIStyle elementStyle = LoadGUIStyle(reader);
		Texture2D img1 = new Texture2D(1, 1);
        Texture2D img2 = new Texture2D(1, 1);
		Texture2D img3 = new Texture2D(1, 1);
        Texture2D img4 = new Texture2D(1, 1);
		Texture2D img5 = new Texture2D(1, 1);
        Texture2D img6 = new Texture2D(1, 1);
		Texture2D img7 = new Texture2D(1, 1);
        Texture2D img8 = new Texture2D(1, 1);
        LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        vScrollbar.normal.background = img1;
        vScrollbar.hover.background = img2;
        vScrollbar.active.background = img3;
        vScrollbar.focused.background = img4;
		vScrollbar.onNormal.background = img5;
        vScrollbar.onHover.background = img6;
        vScrollbar.onActive.background = img7;
        vScrollbar.onFocused.background = img8;
		img1 = new Texture2D(1, 1);
		img2 = new Texture2D(1, 1);
		img3 = new Texture2D(1, 1);
		img4 = new Texture2D(1, 1);
		img5 = new Texture2D(1, 1);
		img6 = new Texture2D(1, 1);
		img7 = new Texture2D(1, 1);
		img8 = new Texture2D(1, 1);
		LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        hScrollbar.normal.background = img1;
        hScrollbar.hover.background = img2;
        hScrollbar.active.background = img3;
        hScrollbar.focused.background = img4;
		hScrollbar.onNormal.background = img5;
        hScrollbar.onHover.background = img6;
        hScrollbar.onActive.background = img7;
        hScrollbar.onFocused.background = img8;
		img1 = new Texture2D(1, 1);
		img2 = new Texture2D(1, 1);
		img3 = new Texture2D(1, 1);
		img4 = new Texture2D(1, 1);
		img5 = new Texture2D(1, 1);
		img6 = new Texture2D(1, 1);
		img7 = new Texture2D(1, 1);
		img8 = new Texture2D(1, 1);
		LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        vScrollbarThumb.normal.background = img1;
        vScrollbarThumb.hover.background = img2;
        vScrollbarThumb.active.background = img3;
        vScrollbarThumb.focused.background = img4;
		vScrollbarThumb.onNormal.background = img5;
        vScrollbarThumb.onHover.background = img6;
        vScrollbarThumb.onActive.background = img7;
        vScrollbarThumb.onFocused.background = img8;
		img1 = new Texture2D(1, 1);
		img2 = new Texture2D(1, 1);
		img3 = new Texture2D(1, 1);
		img4 = new Texture2D(1, 1);
		img5 = new Texture2D(1, 1);
		img6 = new Texture2D(1, 1);
		img7 = new Texture2D(1, 1);
		img8 = new Texture2D(1, 1);
		LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        hScrollbarThumb.normal.background = img1;
        hScrollbarThumb.hover.background = img2;
        hScrollbarThumb.active.background = img3;
        hScrollbarThumb.focused.background = img4;
		hScrollbarThumb.onNormal.background = img5;
        hScrollbarThumb.onHover.background = img6;
        hScrollbarThumb.onActive.background = img7;
        hScrollbarThumb.onFocused.background = img8;
		img1 = new Texture2D(1, 1);
		img2 = new Texture2D(1, 1);
		img3 = new Texture2D(1, 1);
		img4 = new Texture2D(1, 1);
		img5 = new Texture2D(1, 1);
		img6 = new Texture2D(1, 1);
		img7 = new Texture2D(1, 1);
		img8 = new Texture2D(1, 1);
		LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        elementStyle.normal.background = img1;
        elementStyle.hover.background = img2;
        elementStyle.active.background = img3;
        elementStyle.focused.background = img4;
		elementStyle.onNormal.background = img5;
        elementStyle.onHover.background = img6;
        elementStyle.onActive.background = img7;
        elementStyle.onFocused.background = img8;
		if(LoadBool(reader) == false){
			// The element style is read last but passed first.
			textView.SetGUIStyle(elementStyle,vScrollbar,hScrollbar,vScrollbarThumb,hScrollbarThumb);
		}
		
		//Load Font
		string Font = reader.ReadLine();
		string FontSize = reader.ReadLine();
		textView.SetFont(LoadFont(Font,FontSize));
		// The selection color lines are the last lines of a text view block.
		textView.SetSelectionColor(LoadColor(reader));
	}
	
	/// <summary>
	/// Reads a scroll view block laid out like a list view block but without the item style,
	/// selected-item image and item colors: show-scroller flag, five style blocks, thirty-two
	/// scrollbar image paths, one background path and the default-style flag.
	/// </summary>
	private void LoadScrollView(ScrollView scrollView, StreamReader reader, string BildPath){
		reader.ReadLine();//Element ID
		scrollView.SetRect(LoadRect(reader));
		reader.ReadLine();//Texturen
		scrollView.SetVisible(LoadBool(reader));
		scrollView.ShowScroller(LoadBool(reader));
		GUIStyle vScroller = LoadGUIStyle(reader);
		GUIStyle vDownButton = LoadGUIStyle(reader);
		GUIStyle vUpButton = LoadGUIStyle(reader);
		GUIStyle vThumb = LoadGUIStyle(reader);
		GUIStyle backGround = LoadGUIStyle(reader);
		Texture2D img1 = new Texture2D(1, 1);
        Texture2D img2 = new Texture2D(1, 1);
		Texture2D img3 = new Texture2D(1, 1);
        Texture2D img4 = new Texture2D(1, 1);
		Texture2D img5 = new Texture2D(1, 1);
        Texture2D img6 = new Texture2D(1, 1);
		Texture2D img7 = new Texture2D(1, 1);
        Texture2D img8 = new Texture2D(1, 1);
        LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        vScroller.normal.background = img1;
        vScroller.hover.background = img2;
        vScroller.active.background = img3;
        vScroller.focused.background = img4;
		vScroller.onNormal.background = img5;
        vScroller.onHover.background = img6;
        vScroller.onActive.background = img7;
        vScroller.onFocused.background = img8;
		img1 = new Texture2D(1, 1);
		img2 = new Texture2D(1, 1);
		img3 = new Texture2D(1, 1);
		img4 = new Texture2D(1, 1);
		img5 = new Texture2D(1, 1);
		img6 = new Texture2D(1, 1);
		img7 = new Texture2D(1, 1);
		img8 = new Texture2D(1, 1);
		LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        vDownButton.normal.background = img1;
        vDownButton.hover.background = img2;
        vDownButton.active.background = img3;
        vDownButton.focused.background = img4;
		vDownButton.onNormal.background = img5;
        vDownButton.onHover.background = img6;
        vDownButton.onActive.background = img7;
        vDownButton.onFocused.background = img8;
		img1 = new Texture2D(1, 1);
		img2 = new Texture2D(1, 1);
		img3 = new Texture2D(1, 1);
		img4 = new Texture2D(1, 1);
		img5 = new Texture2D(1, 1);
		img6 = new Texture2D(1, 1);
		img7 = new Texture2D(1, 1);
		img8 = new Texture2D(1, 1);
		LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        vUpButton.normal.background = img1;
        vUpButton.hover.background = img2;
        vUpButton.active.background = img3;
        vUpButton.focused.background = img4;
		vUpButton.onNormal.background = img5;
        vUpButton.onHover.background = img6;
        vUpButton.onActive.background = img7;
        vUpButton.onFocused.background = img8;
		img1 = new Texture2D(1, 1);
		img2 = new Texture2D(1, 1);
		img3 = new Texture2D(1, 1);
		img4 = new Texture2D(1, 1);
		img5 = new Texture2D(1, 1);
		img6 = new Texture2D(1, 1);
		img7 = new Texture2D(1, 1);
		img8 = new Texture2D(1, 1);
		LoadImage(out img1, BildPath + reader.ReadLine());
        LoadImage(out img2, BildPath + reader.ReadLine());
        LoadImage(out img3, BildPath + reader.ReadLine());
		LoadImage(out img4, BildPath + reader.ReadLine());
		LoadImage(out img5, BildPath + reader.ReadLine());
        LoadImage(out img6, BildPath + reader.ReadLine());
        LoadImage(out img7, BildPath + reader.ReadLine());
        LoadImage(out img8, BildPath + reader.ReadLine());
        vThumb.normal.background = img1;
        vThumb.hover.background = img2;
        vThumb.active.background = img3;
        vThumb.focused.background = img4;
		vThumb.onNormal.background = img5;
        vThumb.onHover.background = img6;
        vThumb.onActive.background = img7;
        vThumb.onFocused.background = img8;
		Texture2D img25;
		LoadImage(out img25, BildPath + reader.ReadLine());
		backGround.normal.background = img25;
		if(LoadBool(reader) == false){
			// The background style is passed first, then the scrollbar styles in the order they
			// were read.
			scrollView.SetGUIStyle(backGround,vScroller,vDownButton,vUpButton,vThumb);
		}
	}
	
	/// <summary>
	/// Existence is checked on the path as given, while LoadImageC prefixes BaseFolder when
	/// building the request. A missing file, or an empty path line that leaves only the folder,
	/// gives null, so that style state has no background.
	/// </summary>
	private void LoadImage(out Texture2D image, string path){
		if (File.Exists(path)){
			Debug.Log (path);
			LoadImageC(out image, path);
		}
		else{
			image = null;
		}
	}
	
	/// <summary>
	/// The folder that exported paths are resolved against. The editor strips the last 6
	/// characters of dataPath, Windows uses the working directory, and other platforms keep the
	/// part before the ".app" bundle.
	/// </summary>
	private static string BaseFolder(){
        string path = Application.dataPath;

        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            // In the editor dataPath ends in "/Assets"; dropping six characters turns
            // "/proj/Assets" into "/proj/", keeping the trailing slash.
            path = path.Substring(0, path.Length - 6);
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            path = Directory.GetCurrentDirectory() + "/";

        }
        else//mac player
        {
            // Example: "/Apps/Game.app/Contents/Data" splits to "", "Apps", "Game.app", ...; the
            // loop builds "/" then "/Apps/" and stops at the first segment ending in ".app".
            string[] help = path.Split('/');
            path = string.Empty;
            foreach (string s in help)
            {
                if (s.EndsWith(".app"))
                {
                    break;
                }
                path = path + s + "/";
            }
        }
		return path;
	}
	
	/// <summary>
	/// Builds a file URL from the base folder and the relative path, waits in a loop until the
	/// request reports done, and takes its texture, so the caller gets a ready texture when this
	/// returns.
	/// </summary>
	private void LoadImageC(out Texture2D image, string m_path){
		WWW imageWWW = new WWW("file:///" + BaseFolder() + m_path);
		while (!imageWWW.isDone);
		image = imageWWW.texture;
	}
	
	/// <summary>
	/// The counter is raised before the coroutine starts, so Update cannot see equal counts while
	/// this load is pending. A missing file starts nothing and leaves the view without a movie.
	/// </summary>
	private void LoadMovie(MovieView movieView, string path){
		if (File.Exists(path)){
			LoadMovieCalls++;
			Debug.Log (path);
			StartCoroutine(LoadMovieC(movieView, path));
		}
	}
	
	/// <summary>
	/// Yielding the request resumes the coroutine in a later frame once loading is done.
	/// </summary>
	private IEnumerator LoadMovieC(MovieView movieView, string m_path){
		WWW www = new WWW("file:///" + BaseFolder() + m_path);
		yield return www;
		if(www.movie != null){
		movieView.SetMovie(www.movie);
		}
		// Counted even when no movie came back, so a failed load still lets autoplay start.
		LoadMovieFinished++;
	}
	
	private void LoadSound(out AudioClip clip, string path){
		if (File.Exists(path)){
			LoadSoundC(out clip, path);
		}
		else{
			clip = null;
		}
	}
	
	private void LoadSoundC(out AudioClip clip, string m_path){
		WWW soundWWW = new WWW("file:///" + BaseFolder() + m_path);
		while (!soundWWW.isDone);
		clip = soundWWW.audioClip;
	}
	
	/// <summary>
	/// Only the exact line "1" is true; "0", "true", an empty line or null at end of file all read
	/// as false.
	/// </summary>
	private bool LoadBool(StreamReader reader){
		string sBool = reader.ReadLine();
		if(sBool == "1"){
			return true;
		}
		else{
			return false;
		}
		
	}
	/// <summary>
	/// Coordinates are read with float.Parse, as GUIObject.SaveRect writes them.
	/// </summary>
	private Rect LoadRect(StreamReader reader){
		// Example: lines "10", "20", "100", "30" give a rectangle at (10, 20), 100 wide and 30
		// high.
		Rect rect = new Rect();
		rect.x = float.Parse(reader.ReadLine());
		rect.y = float.Parse(reader.ReadLine());
		rect.width = float.Parse(reader.ReadLine());
		rect.height = float.Parse(reader.ReadLine());
		return rect;
	}
	
	/// <summary>
	/// Red, green and blue are read on a 0–255 scale and alpha as a percentage. Example: "255",
	/// "128", "0", "50" gives r 1, g about 0.502, b 0, a 0.5. Values are not clamped.
	/// </summary>
	private Color LoadColor(StreamReader reader){
		Color color = new Color();
		color.r = float.Parse(reader.ReadLine())/255f;
		color.g = float.Parse(reader.ReadLine())/255f;
		color.b = float.Parse(reader.ReadLine())/255f;
		color.a = float.Parse(reader.ReadLine())/100f;
		return color;
	}
	
	/// <summary>
	/// Consumes exactly 55 lines: eight four-line text colors (normal, hover, active, focused, then
	/// the "on" states), sixteen integers for border, padding, margin and overflow (each left,
	/// right, top, bottom), alignment, two content offset values, fixed width, fixed height and two
	/// stretch flags. Background textures are not read here; callers set them afterwards.
	/// </summary>
	private GUIStyle LoadGUIStyle(StreamReader reader){
		GUIStyle Style = new GUIStyle();
		Style.normal.textColor = LoadColor(reader);
		Style.hover.textColor = LoadColor(reader);
		Style.active.textColor = LoadColor(reader);
		Style.focused.textColor = LoadColor(reader);
		Style.onNormal.textColor = LoadColor(reader);
		Style.onHover.textColor = LoadColor(reader);
		Style.onActive.textColor = LoadColor(reader);
		Style.onFocused.textColor = LoadColor(reader);
		//Border
		Style.border.left = int.Parse(reader.ReadLine());
		Style.border.right = int.Parse(reader.ReadLine());
		Style.border.top = int.Parse(reader.ReadLine());
		Style.border.bottom = int.Parse(reader.ReadLine());
		//Padding
		Style.padding.left = int.Parse(reader.ReadLine());
		Style.padding.right = int.Parse(reader.ReadLine());
		Style.padding.top = int.Parse(reader.ReadLine());
		Style.padding.bottom = int.Parse(reader.ReadLine());
		//Margin
		Style.margin.left = int.Parse(reader.ReadLine());
		Style.margin.right = int.Parse(reader.ReadLine());
		Style.margin.top = int.Parse(reader.ReadLine());
		Style.margin.bottom = int.Parse(reader.ReadLine());
		//Overflow
		Style.overflow.left = int.Parse(reader.ReadLine());
		Style.overflow.right = int.Parse(reader.ReadLine());
		Style.overflow.top = int.Parse(reader.ReadLine());
		Style.overflow.bottom = int.Parse(reader.ReadLine());
		//Alignment
		string alignment = reader.ReadLine();
		// Any name outside these nine leaves the alignment a new GUIStyle starts with.
		if(alignment ==  "UpperLeft"){
			Style.alignment = TextAnchor.UpperLeft;
		}
		else if(alignment ==  "UpperCenter"){
			Style.alignment = TextAnchor.UpperCenter;
		}
		else if(alignment ==  "UpperRight"){
			Style.alignment = TextAnchor.UpperRight;
		}
		else if(alignment ==  "MiddleLeft"){
			Style.alignment = TextAnchor.MiddleLeft;
		}
		else if(alignment ==  "MiddleCenter"){
			Style.alignment = TextAnchor.MiddleCenter;
		}
		else if(alignment ==  "MiddleRight"){
			Style.alignment = TextAnchor.MiddleRight;
		}
		else if(alignment ==  "LowerLeft"){
			Style.alignment = TextAnchor.LowerLeft;
		}
		else if(alignment ==  "LowerCenter"){
			Style.alignment = TextAnchor.LowerCenter;
		}
		else if(alignment ==  "LowerRight"){
			Style.alignment = TextAnchor.LowerRight;
		}
		//Content Offset
		Vector2 v;
		// Parsed as integers, so an offset line such as "1.5" makes int.Parse throw
		// FormatException.
		v.x = int.Parse(reader.ReadLine());
		v.y = int.Parse(reader.ReadLine());
		// The next two lines, fixed width and fixed height, are also integers; 0 leaves the style
		// without a fixed size.
		Style.contentOffset = v;
		//Fixed Width
		Style.fixedWidth = int.Parse(reader.ReadLine());
		//Fixed Height
		Style.fixedHeight = int.Parse(reader.ReadLine());
		//Stretch Width
		alignment = reader.ReadLine();
		// The alignment variable is reused for the stretch flags, which follow the same rule as
		// LoadBool: only "1" is true.
		if(alignment == "1"){
			Style.stretchWidth = true;
		}
		else{
			Style.stretchWidth = false;
		}
		//Stretch Height
		alignment = reader.ReadLine();
		if(alignment == "1"){
			Style.stretchHeight = true;
		}
		else{
			Style.stretchHeight = false;
		}
		return Style;
	}
}
