/*
 * Keeps the ordered list of GUI objects placed in the editor and draws it through a scroll view
 * whose content area is the working size. Each frame it updates the selected object and picks a
 * new selection by mouse click or Ctrl+Tab. Menu commands reorder, delete, add or test the
 * objects, and dialog callbacks pass their results to the selection and turn click selection back
 * on. The layout is written and read in two text formats: Save/Load use a count-first state file,
 * while Export/Import use a size-first data file, and Export also writes a generated C# class that
 * rebuilds the GUI from that data file.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using System;

public class ObjectHandler: MonoBehaviour {
	
	public GUIStyle ObjectMain;
	public GUIStyle Hollow;
	public GUIStyle ItemStyle;
	/// <summary>
	/// Target of menu commands, dialog results and path-only loaders; set to null by New and by
	/// deleting the last object.
	/// </summary>
	public GUIObject selectedObject;
	public UnityGUIBuilder_Menu mainmenu;
	public Library lib;
	public Inspector insp;
	public ViewHandler vHandler;
	public UnityGUIBuilderFileHandler fHandler;
	public SetWorkingRect swr;	
	
	/// <summary>
	/// List order is significant: the hit test in Update walks it from the end, and Export writes
	/// records and generated Elements.Add calls in this order. The same list instance is handed to
	/// the scroll view as its Elements.
	/// </summary>
	private ArrayList Objects = new ArrayList();
	
	/// <summary>
	/// Test mode: while true, the selected object is not updated, the scroll view gets no selection
	/// and Ctrl+Tab does nothing.
	/// </summary>
	private bool Test;
	
	private EditorScrollView scrollView;
	/// <summary>
	/// Cleared by InDialog or SetInDialog(true) and set again by the dialog close/end callbacks;
	/// only gates mouse selection.
	/// </summary>
	private bool canSelect = true;
	/// <summary>
	/// Sequence number of the last open-panel result received while an object was selected; the
	/// path-only loaders pass it back to the object.
	/// </summary>
	private int openPanelSeq = -1;
	/// <summary>
	/// Working area size: it is the scroll view's content rect, is written by Save and Export, and
	/// is replaced by setWorkingRect, Import and Load.
	/// </summary>
	private int workingWidth = Screen.width;
	private int workingHeight = Screen.height;
	// Use this for initialization
	void Awake () {
		SetUpScrollView();
	}
	
	/// create ScrollView_Object and setup parameters
	private void SetUpScrollView() {
		// The visible rect is the whole screen and the content rect is the working area, so a
		// working area larger than the screen can be scrolled.
		scrollView = new EditorScrollView();
		scrollView.SetRect(new Rect(0.0f, 0.0f, (float) Screen.width, (float) Screen.height));
		scrollView.SetViewRect(new Rect(0.0f, 0.0f, (float) workingWidth, (float) workingHeight));
		scrollView.Elements = Objects;
	}
	
	//update ScrollView params like contentView and size
	private void UpdateScrollView() {
		// Same values as SetUpScrollView; called after any change to the list, the screen or the
		// working size so the scroll view matches.
		scrollView.SetRect(new Rect(0.0f, 0.0f, (float) Screen.width, (float) Screen.height));
		scrollView.SetViewRect(new Rect(0.0f, 0.0f, (float) workingWidth, (float) workingHeight));
		scrollView.Elements = Objects;
	}
	
	public void setWorkingRect(int width, int height) {
		workingWidth = width;
		workingHeight = height;
		UpdateScrollView();
	}
	
	/// handle the menu commands that arrange the order of the guielements.
	/// 
	public void MenuItemClicked(string id) {
		//sendback 
		if (id == "SendBack") {
			Changed();
			// Remove then Insert(0) puts it first: [A,B,C] with C selected becomes [C,A,B].
			Objects.Remove(selectedObject);
			Objects.Insert(0, selectedObject);
		}
		// sendfront
		else if (id == "SendFront") {
			Changed();
			Objects.Remove(selectedObject);
			Objects.Add(selectedObject);
		} 
		//move back
		else if (id == "MoveBack") {
			Changed();
			// Example: [A,B,C] with C selected: removing gives [A,B], index becomes 1, insert
			// gives [A,C,B]. With A selected, index becomes -1 and A is put back at 0, so nothing
			// moves.
			int index = Objects.IndexOf(selectedObject);
			Objects.RemoveAt(index);
			index--;
			
			if (index < 0) {
				Objects.Insert(0, selectedObject);
			} else {
				Objects.Insert(index, selectedObject);
			}
		}
		//move forward
		else if (id == "MoveForward") {
			Changed();
			// Example: [A,B,C] with A selected: removing gives [B,C], index 1, insert gives
			// [B,A,C]. With C selected the index becomes 2, which equals the shortened count, so C
			// is appended and stays last.
			int index = Objects.IndexOf(selectedObject);
			Objects.RemoveAt(index);
			index++;
			
			if (index >= Objects.Count) {
				Objects.Add(selectedObject);
			} else {
				Objects.Insert(index, selectedObject);
			}
		}
		// remove the selected object from the list
		else if (id == "Delete") {
			Changed();
			// After removal the last object in the list becomes the selection, the one the hit
			// test checks first.
			Objects.Remove(selectedObject);
			if (Objects.Count == 0) {
				selectedObject = null;
				mainmenu.SetObjectSelected(false);
			} else {
				selectedObject = (GUIObject) Objects[Objects.Count - 1];
			}
		}
		// toggle the test mode
		else if (id == "TestInterface") {
			// Toggling test mode does not call Changed, so it does not mark the file as changed.
			Test = !Test;
			vHandler.Test(Test);
			fHandler.Test(Test);
		}
		// "Add <ElementType>" from the Object menu
		else if (id.StartsWith("Add ")) {
			// The text after "Add " must be an ElementType member name exactly, e.g. "Add BUTTON";
			// Enum.Parse throws ArgumentException for any other text.
			AddObject((ElementType) Enum.Parse(typeof(ElementType), id.Substring(4)));
		}
		// Runs for every id, including ones no branch handles.
		UpdateScrollView();
	}
	
	public void InDialog() {
		canSelect = false;
	}
	/// print all guiobject
	private void OnGUI () {
		Vector2 v = Input.mousePosition;
		v.y = Screen.height - Input.mousePosition.y;
		
		// In test mode no object is passed as the selection.
		if (Test) {
			scrollView.Draw(null);
		} else {
			scrollView.Draw(selectedObject);
		}
	}
	/// for every loop, fecthch all gui input and update them.
	private void Update() {
		if (selectedObject != null) {
			if (!Test) {
				selectedObject.Update();
			}
		}	
		
		// Only a fresh left-button press counts, and only when no dialog is open and the cursor is
		// over neither the library nor the inspector panel.
		if (Input.GetMouseButtonDown(0) && canSelect && !lib.MouseOver() && !insp.MouseOver()) {
			Vector2 mousePos = Input.mousePosition;
			// Unity's mouse y counts from the bottom and GUI y from the top, and the scroll offset
			// is added to reach content coordinates: height 600, mouse y 100 and scroll y 50 give
			// 550.
			mousePos.y = Screen.height - Input.mousePosition.y;
			mousePos.x = mousePos.x + scrollView.Scroller.x;
			mousePos.y = mousePos.y + scrollView.Scroller.y;
			
			// Searching from the end makes the last listed object under the cursor win; a click
			// that hits nothing keeps the current selection.
			for (int i = Objects.Count - 1; i >= 0; i--) {
				GUIObject tobj = (GUIObject) Objects[i];			
				Rect r = tobj.size;
				// Only width and height grow, so the hit area extends 6 pixels to the right and
				// down, not up or left.
				r.width += 6.0f;
				r.height += 6.0f;
				
				if (r.Contains(mousePos)) {
					selectedObject = tobj;
					break;
				}
			}
		}

		// Ctrl+Tab advances to the next object and wraps: with 3 objects, index 2 becomes 3 and
		// wraps to 0. With no selection IndexOf gives -1, so the first object is chosen.
		if (Input.GetKey("left ctrl") || Input.GetKey("right ctrl")) {
			if (Input.GetKeyDown("tab") && !Test) {
				if (Objects.Count > 1) {
					int index = Objects.IndexOf(selectedObject);
					index++;
				    if (index >= Objects.Count) {
						index = 0;
					}
					selectedObject = (GUIObject) Objects[index];
				}	
			}
		}
	}
	
	public void Changed() {
		fHandler.Changed();
	}
	
	/// create the object with default value.
	public void AddObject(ElementType Type) {
		Vector2 mousePos = Input.mousePosition;
		mousePos.y = Screen.height - Input.mousePosition.y;
		mousePos.x = mousePos.x + scrollView.Scroller.x;
		mousePos.y = mousePos.y + scrollView.Scroller.y;
		// Done before the type check, so it runs even when no object is created.
		mainmenu.SetObjectSelected(true);
		
		fHandler.Changed();
		
		if (Type == ElementType.BUTTON) {
			// The wrapper and its element get the same rect, so the editor frame and the element
			// start aligned.
			Button_Object obj = new Button_Object(gameObject, new Rect(mousePos.x, mousePos.y, 60.0f, 30.0f));
			obj.title = "Button";
			
			Button e = new Button("Button", gameObject, string.Empty);
			e.SetRect(new Rect(mousePos.x, mousePos.y, 60.0f, 30.0f));
			obj.Element = e;
			obj.Main = ObjectMain;
			obj.Hollow = Hollow;
			
			// Counting up from 1 gives the first unused number: with Button1 and Button3 present,
			// the new name is Button2.
			int count = 1;
			obj.name = "Button" + count;
			while (ContainsName(obj.name)) {
				count++;
				obj.name = "Button" + count;
			}
			
			Objects.Add(obj);
			selectedObject = obj;
		} else if (Type == ElementType.LISTVIEW) {
			ListView_Object obj = new ListView_Object(gameObject, new Rect(mousePos.x, mousePos.y, 60.0f, 60.0f));
			
			// ListView starts with two placeholder items so it is visible when empty.
			ListView e = new ListView(ItemStyle);
			e.SetRect(new Rect(mousePos.x, mousePos.y, 60.0f, 60.0f));
			e.Items.Add("Item 1");
			e.Items.Add("Item 2");
			obj.Element = e;
			obj.Main = ObjectMain;
			obj.Hollow = Hollow;
			
			int count = 1;
			obj.name = "ListView" + count;
			while (ContainsName(obj.name)) {
				count++;
				obj.name = "ListView" + count;
			}
			
			Objects.Add(obj);
			selectedObject = obj;
		} else if (Type == ElementType.IMAGEVIEW) {
			ImageView_Object obj = new ImageView_Object(gameObject, new Rect(mousePos.x, mousePos.y, 60.0f, 60.0f));
			
			ImageView e = new ImageView();
			e.SetRect(new Rect(mousePos.x, mousePos.y, 60.0f, 60.0f));
			// Image and movie views start with a 4-pixel border.
			e.SetBorder(BorderStyle.BORDER);
			e.SetBorderSize(4);
			obj.Element = e;
			obj.Main = ObjectMain;
			obj.Hollow = Hollow;
			
			int count = 1;
			obj.name = "ImageView" + count;
			while (ContainsName(obj.name)) {
				count++;
				obj.name = "ImageView" + count + "";
			}
			
			Objects.Add(obj);
			selectedObject = obj;
		} else if (Type == ElementType.MOVIEVIEW) {
			MovieView_Object obj = new MovieView_Object(gameObject, new Rect(mousePos.x, mousePos.y, 60.0f, 60.0f));
			
			// audio is this component's AudioSource shortcut, handed to the movie element.
			MovieView e = new MovieView(null, audio);
			e.SetRect(new Rect(mousePos.x, mousePos.y, 60.0f, 60.0f));
			e.SetBorder(BorderStyle.BORDER);
			e.SetBorderSize(4);
			obj.Element = e;
			obj.Main = ObjectMain;
			obj.Hollow = Hollow;
			
			int count = 1;
			obj.name = "MovieView" + count;
			while (ContainsName(obj.name)) {
				count++;
				obj.name = "MovieView" + count + "";
			}
			
			Objects.Add(obj);
			selectedObject = obj;
		} else if (Type == ElementType.LABEL) {
			Label_Object obj = new Label_Object(gameObject, new Rect(mousePos.x, mousePos.y, 60.0f, 30.0f));
			
			Label e = new Label("Label");
			e.SetRect(new Rect(mousePos.x, mousePos.y, 60.0f, 30.0f));
			obj.Element = e;
			obj.Main = ObjectMain;
			obj.Hollow = Hollow;
			
			int count = 1;
			obj.name = "Label" + count;
			while (ContainsName(obj.name)) {
				count++;
				obj.name = "Label" + count + "";
			}
			
			Objects.Add(obj);
			selectedObject = obj;
		} else if (Type == ElementType.HORIZONTALSLIDER) {
			HorizontalSlider_Object obj = new HorizontalSlider_Object(gameObject, new Rect(mousePos.x, mousePos.y, 60.0f, 30.0f));
			
			// Editor sliders use range 0 to 100.
			HorizontalSlider e = new HorizontalSlider(0.0f, 100.0f);
			e.SetRect(new Rect(mousePos.x, mousePos.y, 60.0f, 30.0f));
			obj.Element = e;
			obj.Main = ObjectMain;
			obj.Hollow = Hollow;
			
			int count = 1;
			obj.name = "HorizontalSlider" + count;
			while (ContainsName(obj.name)) {
				count++;
				obj.name = "HorizontalSlider" + count + "";
			}
			
			Objects.Add(obj);
			selectedObject = obj;
		} else if (Type == ElementType.VERTICALSLIDER) {
			// The vertical slider swaps the default size to 30 wide and 60 tall.
			VerticalSlider_Object obj = new VerticalSlider_Object(gameObject, new Rect(mousePos.x, mousePos.y, 30.0f, 60.0f));
			
			VerticalSlider e = new VerticalSlider(0.0f, 100.0f);
			e.SetRect(new Rect(mousePos.x, mousePos.y, 30.0f, 60.0f));
			obj.Element = e;
			obj.Main = ObjectMain;
			obj.Hollow = Hollow;
			
			int count = 1;
			obj.name = "VerticalSlider" + count;
			while (ContainsName(obj.name)) {
				count++;
				obj.name = "VerticalSlider" + count + "";
			}
			
			Objects.Add(obj);
			selectedObject = obj;
		} else if (Type == ElementType.CHECKBOX) {
			CheckBox_Object obj = new CheckBox_Object(gameObject, new Rect(mousePos.x, mousePos.y, 60.0f, 30.0f));
			
			CheckBox e = new CheckBox("CheckBox");
			e.SetRect(new Rect(mousePos.x, mousePos.y, 60.0f, 30.0f));
			obj.Element = e;
			obj.Main = ObjectMain;
			obj.Hollow = Hollow;
			
			int count = 1;
			obj.name = "CheckBox" + count;
			while (ContainsName(obj.name)) {
				count++;
				obj.name = "CheckBox" + count + "";
			}
			
			Objects.Add(obj);
			selectedObject = obj;
		} else if (Type == ElementType.TEXTFIELD) {
			TextField_Object obj = new TextField_Object(gameObject, new Rect(mousePos.x, mousePos.y, 60.0f, 30.0f));
			
			TextField e = new TextField();
			e.SetRect(new Rect(mousePos.x, mousePos.y, 60.0f, 30.0f));
			obj.Element = e;
			obj.Main = ObjectMain;
			obj.Hollow = Hollow;
			
			int count = 1;
			obj.name = "TextField" + count;
			while (ContainsName(obj.name)) {
				count++;
				obj.name = "TextField" + count + "";
			}
			
			Objects.Add(obj);
			selectedObject = obj;
		} else if (Type == ElementType.TEXTVIEW) {
			TextView_Object obj = new TextView_Object(gameObject, new Rect(mousePos.x, mousePos.y, 60.0f, 60.0f));
			
			TextView e = new TextView();
			e.SetRect(new Rect(mousePos.x, mousePos.y, 60.0f, 60.0f));
			obj.Element = e;
			obj.Main = ObjectMain;
			obj.Hollow = Hollow;
			
			int count = 1;
			obj.name = "TextView" + count;
			while (ContainsName(obj.name)) {
				count++;
				obj.name = "TextView" + count + "";
			}
			
			Objects.Add(obj);
			selectedObject = obj;
		} else if (Type == ElementType.SCROLLVIEW) {
			ScrollView_Object obj = new ScrollView_Object(gameObject, new Rect(mousePos.x, mousePos.y, 60.0f, 60.0f));
			
			ScrollView e = new ScrollView();
			e.SetRect(new Rect(mousePos.x, mousePos.y, 60.0f, 60.0f));
			obj.Element = e;
			obj.Main = ObjectMain;
			obj.Hollow = Hollow;
			
			int count = 1;
			obj.name = "ScrollView" + count;
			while (ContainsName(obj.name)) {
				count++;
				obj.name = "ScrollView" + count + "";
			}
			
			Objects.Add(obj);
			selectedObject = obj;
		}
	}
	
	/// check if the name is already used in the list
	private bool ContainsName(string name) {
		foreach (GUIObject obj in Objects) {
			if (obj.name == name) {
				return true;
			}
		}
		return false;
	}
	
	/// if color picker active, and the property is changed, notified
	public void ColorPanelDidChange(ColorPanelResult result) {
		if (selectedObject != null) {
			selectedObject.ColorPanelChanged(result);
		}
	}
	/// if the color picker closed, reactive the click on event
	public void ColorPanelDidClose() {
		canSelect = true;
	}

	/// if font changed successfully
	public void FontPanelDidChange(FontPanelResult result) {
		if (selectedObject != null) {
			selectedObject.FontPanelChanged(result);
		}
	}
	/// notified when font panel close 
	public void FontPanelDidClose() {
		canSelect = true;
	}
	/// notified when the save panel ends
	public void SavePanelDidEnd(FileDialogResult result) {
		canSelect = true;
		if (selectedObject != null) {
			selectedObject.SavePanelDidEnd(result);
		}
	}
	/// open file
	public void OpenPanelDidEnd(FileDialogResult result) {
		canSelect = true;
		if (selectedObject != null) {
			// The sequence number is stored only when an object is selected, so LoadImage,
			// LoadMovie and LoadSound reuse the last stored one.
			openPanelSeq = result.seqnum;
			selectedObject.OpenPanelDidEnd(result);
		}
	}

	/// load image
	public void LoadImageLoad(Parameter parameter) {
		StartCoroutine(LoadImageLoadC(parameter.path, parameter.seqnum, parameter.obj));
	}
	
	private IEnumerator LoadImageLoadC(string path, int seqnum, GUIObject obj) {
		WWW www = new WWW("file://" + path);
		
		yield return www;
		
		obj.ImageLoaded(www.texture, seqnum);
	}
	/// load film
	public void LoadMovieLoad(Parameter parameter) {
		StartCoroutine(LoadMovieLoadC(parameter.path, parameter.seqnum, parameter.obj));
	}
	
	private IEnumerator LoadMovieLoadC(string path, int seqnum, GUIObject obj) {
		WWW www = new WWW("file://" + path);
		
		yield return www;

		obj.MovieLoaded(www.movie, seqnum);
	}

	/// load sound
	public void LoadSoundLoad(Parameter parameter) {
		StartCoroutine(LoadSoundLoadC(parameter.path, parameter.seqnum, parameter.obj));
	}
	
	private IEnumerator LoadSoundLoadC(string path, int seqnum, GUIObject obj) {
		WWW www = new WWW("file://" + path);
		
		yield return www;
		
		obj.SoundLoaded(www.audioClip, seqnum);
	}
	
	/// load image
	public void LoadImage(string path) {
		StartCoroutine(LoadImageC(path));
	}
	
	/// <summary>
	/// The object selected when the download finishes receives the texture, not necessarily the one
	/// selected when it started.
	/// </summary>
	private IEnumerator LoadImageC(string path) {
		WWW www = new WWW("file://" + path);
		
		yield return www;
		
		selectedObject.ImageLoaded(www.texture, openPanelSeq);
	}

	/// load film
	public void LoadMovie(string path) {
		StartCoroutine(LoadMovieC(path));
	}
	
	private IEnumerator LoadMovieC(string path) {
		WWW www = new WWW("file://" + path);
		
		yield return www;
		
		selectedObject.MovieLoaded(www.movie, openPanelSeq);
	}
	
	/// loadsound
	public void LoadSound(string path) {
		StartCoroutine(LoadSoundC(path));
	}
	
	private IEnumerator LoadSoundC(string path) {
		WWW www = new WWW("file://" + path);
		
		yield return www;
		
		selectedObject.SoundLoaded(www.audioClip, openPanelSeq);
	}
	
	/// whether export is allowed or not
	public bool CanExport() {
		// Element names become field names and button functions become method names in one
		// generated class. So export is refused when a function equals an element name, when a
		// name or function equals a type used in the generated code, when names or functions
		// repeat, or when any button has no function.
		ArrayList Names = new ArrayList();
		ArrayList Funcs = new ArrayList();
		// Names and Funcs hold each value once, so a repeat shows up as a count below
		// Objects.Count or buttonCount. Example: three objects, two buttons both calling OnClick:
		// Funcs has 1 entry against buttonCount 2, so the result is false.
		int buttonCount = 0;
		
		foreach (GUIObject obj in Objects) {
			if (obj.getType() == "Button") {
				Button_Object bobj = (Button_Object) obj;
				buttonCount++;
				// Empty functions are not counted, so a button without one leaves Funcs short of
				// buttonCount.
				if (bobj.calledFunc != string.Empty && !Funcs.Contains(bobj.calledFunc)) {
					Funcs.Add(bobj.calledFunc);
				}
			}
			if (!Names.Contains(obj.name)) {
				Names.Add(obj.name);
			}
		}
		
		// A function equal to the name of any object, button or not, rejects the export.
		foreach (string n in Funcs) {
			if (Names.Contains(n)) {
				return false;
			} else {
				if (n == "GUICreator") return false;
				if (n == "Button") return false;
				if (n == "ListView") return false;
				if (n == "ImageView") return false;
				if (n == "MovieView") return false;
				if (n == "Label") return false;
				if (n == "HorizontalSlider") return false;
				if (n == "VerticalSlider") return false;
				if (n == "CheckBox") return false;
				if (n == "TextField") return false;
				if (n == "TextView") return false;
				if (n == "ScrollView") return false;
				if (n == "GUI_Element") return false;
			}
		}
		
		foreach (string n in Names) {
			if (n == "GUICreator") return false;
			if (n == "Button") return false;
			if (n == "ListView") return false;
			if (n == "ImageView") return false;
			if (n == "MovieView") return false;
			if (n == "Label") return false;
			if (n == "HorizontalSlider") return false;
			if (n == "VerticalSlider") return false;
			if (n == "CheckBox") return false;
			if (n == "TextField") return false;
			if (n == "TextView") return false;
			if (n == "ScrollView") return false;
			if (n == "GUI_Element") return false;
		}
		
		// Funcs gets one entry per button with a non-empty function of its own, so equal counts
		// mean every button has one and no two share it.
		if (Names.Count == Objects.Count && Funcs.Count == buttonCount) return true;
		
		return false;	
	}
	
	/// <summary>
	/// Clears the list and selection without calling Changed, and leaves the working size as it is.
	/// </summary>
	public void New() {
		Objects.Clear();
		selectedObject = null;
		mainmenu.SetObjectSelected(false);
	}
	
	/// export the images to Bilder and create the cs file in the folder.
	public void Export(string path) {
		string filename = Path.GetFileName(path);
		string ext = Path.GetExtension(path);
		string csfilename = filename.Replace(ext, ".cs");
		string classfilename = csfilename.Substring(0, csfilename.Length - 3);
		string rootdir = path.Replace(ext, String.Empty);
		
		
		Directory.CreateDirectory(rootdir);

		string totalPath = rootdir + "/" + filename;
		string totalPathCS = rootdir + "/" + csfilename;
		string exportfilespath = rootdir + "/Bilder/";
		string browserfilespath = "Bilder/";
		
		Directory.CreateDirectory(exportfilespath);
		Directory.CreateDirectory(rootdir + "/" + "Plugins/");
		
		StreamWriter sw = new StreamWriter(totalPath);
		
		// The data file starts with width and height, the order Import reads them in, then one
		// record per object.
		sw.WriteLine(workingWidth);
		sw.WriteLine(workingHeight);
		
		foreach (GUIObject obj in Objects) {
			// Each object receives the absolute Bilder folder for writing files and the relative
			// "Bilder/" prefix.
			obj.Export(sw, exportfilespath, browserfilespath);
		}
		
		sw.Close();
		
		StreamWriter swcs = new StreamWriter(totalPathCS);
		
		swcs.WriteLine("using UnityEngine;");
		swcs.WriteLine("using System.Collections;");
		swcs.WriteLine(string.Empty);
		swcs.WriteLine(string.Empty);
		swcs.WriteLine("//Don't change anything here");
		swcs.WriteLine("[RequireComponent(typeof(AudioSource))]");
		// The class name is the file name without extension, so it must be a valid C# identifier.
		swcs.WriteLine("public class " + classfilename + " : MonoBehaviour {\n");
		swcs.WriteLine("\tpublic string filepath = \"" + "GUI/" + classfilename + "/" + filename + "\";");
		swcs.WriteLine("\tpublic GameObject GUICreatorPrefab;");
		swcs.WriteLine("\tpublic GameObject PluginPrefab;\n");
		
		string classVars = string.Empty;
		string elementInits = string.Empty;
		string addToElement = string.Empty;
		string classFunctions = string.Empty;
		
		// Builds four code sections per object: a field, a constructor call, an Elements.Add line
		// and, for buttons, a method stub. Names and functions go in unchanged as identifiers,
		// which is what CanExport checks.
		foreach (GUIObject obj in Objects) {
			if (obj.getType() == "Button") {
				Button_Object btnObj = (Button_Object) obj;
				classVars += "\tprivate Button " + obj.name + "; //" + obj.comment + "\n";
				// The button's function name is passed to its constructor and also becomes the
				// name of the generated empty method.
				elementInits += "\t\t" + obj.name + " = new Button(\"\", gameObject, \"" + btnObj.calledFunc + "\");\n";
				addToElement += "\t\tElements.Add(" + obj.name + ");\n";
				
				classFunctions += "\tpublic void " + btnObj.calledFunc + "() //" + obj.comment + "\n\t{\n\t\t\n\t}\n\n";
			} else if (obj.getType() == "ListView") {
				classVars += "\tprivate ListView " + obj.name + "; //" + obj.comment + "\n";
				elementInits += "\t\t" + obj.name + " = new ListView(null);\n";
				addToElement += "\t\tElements.Add(" + obj.name + ");\n";
			} else if (obj.getType() == "ImageView") {
				classVars += "\tprivate ImageView " + obj.name + "; //" + obj.comment + "\n";
				elementInits += "\t\t" + obj.name + " = new ImageView();\n";
				addToElement += "\t\tElements.Add(" + obj.name + ");\n";
			} else if (obj.getType() == "MovieView") {
				classVars += "\tprivate MovieView " + obj.name + "; //" + obj.comment + "\n";
				elementInits += "\t\t" + obj.name + " = new MovieView(null, audio);\n";
				addToElement += "\t\tElements.Add(" + obj.name + ");\n";
			} else if (obj.getType() == "Label") {
				classVars += "\tprivate Label " + obj.name + "; //" + obj.comment + "\n";
				elementInits += "\t\t" + obj.name + " = new Label(\"\");\n";
				addToElement += "\t\tElements.Add(" + obj.name + ");\n";
			} else if (obj.getType() == "HorizontalSlider") {
				classVars += "\tprivate HorizontalSlider " + obj.name + "; //" + obj.comment + "\n";
				// Exported sliders are built with range 0 to 10, unlike the 0 to 100 used in the
				// editor.
				elementInits += "\t\t" + obj.name + " = new HorizontalSlider(0.0f, 10.0f);\n";
				addToElement += "\t\tElements.Add(" + obj.name + ");\n";
			} else if (obj.getType() == "VerticalSlider") {
				classVars += "\tprivate VerticalSlider " + obj.name + "; //" + obj.comment + "\n";
				elementInits += "\t\t" + obj.name + " = new VerticalSlider(0.0f, 10.0f);\n";
				addToElement += "\t\tElements.Add(" + obj.name + ");\n";
			} else if (obj.getType() == "CheckBox") {
				classVars += "\tprivate CheckBox " + obj.name + "; //" + obj.comment + "\n";
				elementInits += "\t\t" + obj.name + " = new CheckBox(\"\");\n";
				addToElement += "\t\tElements.Add(" + obj.name + ");\n";
			} else if (obj.getType() == "TextField") {
				classVars += "\tprivate TextField " + obj.name + "; //" + obj.comment + "\n";
				elementInits += "\t\t" + obj.name + " = new TextField();\n";
				addToElement += "\t\tElements.Add(" + obj.name + ");\n";
			} else if (obj.getType() == "TextView") {
				classVars += "\tprivate TextView " + obj.name + "; //" + obj.comment + "\n";
				elementInits += "\t\t" + obj.name + " = new TextView();\n";
				addToElement += "\t\tElements.Add(" + obj.name + ");\n";
			} else if (obj.getType() == "ScrollView") {
				classVars += "\tprivate ScrollView " + obj.name + "; //" + obj.comment + "\n";
				elementInits += "\t\t" + obj.name + " = new ScrollView();\n";
				addToElement += "\t\tElements.Add(" + obj.name + ");\n";
			}
		}
		
		swcs.WriteLine(classVars);
		swcs.WriteLine("\tvoid Awake() {");
		swcs.WriteLine(string.Empty);
		// The generated Awake makes the GUICreator prefab a child, reuses the object tagged
		// FontPlugin or creates one from PluginPrefab, then hands the elements to CreateGUI. The
		// Elements.Add lines and the data records both come from a walk over Objects in the same
		// order, so they line up one to one.
		swcs.WriteLine("\t\tGameObject obj = (GameObject)GameObject.Instantiate(GUICreatorPrefab);");
		swcs.WriteLine("\t\tGUICreator gc = (GUICreator)obj.GetComponent(typeof(GUICreator));");
		swcs.WriteLine("\t\tobj.transform.parent = transform;");
		
		swcs.WriteLine("\t\t");
		swcs.WriteLine("\t\tFontPlugins fp = null;");
		swcs.WriteLine("\t\tGameObject pobj = GameObject.FindWithTag(\"FontPlugin\");\n");
		swcs.WriteLine("\t\tif(pobj == null)");
		swcs.WriteLine("\t\t{");
		swcs.WriteLine("\t\t\tGameObject tpobj = (GameObject)GameObject.Instantiate(PluginPrefab);");
		swcs.WriteLine("\t\t\tfp = (FontPlugins)tpobj.GetComponent(typeof(FontPlugins));");
		swcs.WriteLine("\t\t}");
		swcs.WriteLine("\t\telse");
		swcs.WriteLine("\t\t{");
		swcs.WriteLine("\t\t\tfp = (FontPlugins)pobj.GetComponent(typeof(FontPlugins));");
		swcs.WriteLine("\t\t}");
		swcs.WriteLine("\t\t\n");
		
		swcs.WriteLine("\t\tArrayList Elements = new ArrayList();\n");
		swcs.WriteLine(elementInits);
		swcs.WriteLine(string.Empty);
		swcs.WriteLine(addToElement);
		swcs.WriteLine(string.Empty);
		swcs.WriteLine("\t\tgc.CreateGUI(Elements, filepath, fp);");
		
		swcs.WriteLine("\t}\n\n");
		swcs.WriteLine(string.Empty);
		swcs.WriteLine("\t//Here you can fill the provided functions with the code you want");
		swcs.WriteLine(classFunctions);
		
		swcs.WriteLine("}");
		
		swcs.Close();
	}
	
	/// save the information as text file
	public void Save(string path) {
		// State format: object count, each object's own lines, then width and height at the end;
		// Load reads the same order.
		StreamWriter outfile = new StreamWriter(path);
		
		// states
		// the first sentence is length of objects
		// and the second is the info of every element
		outfile.WriteLine(string.Empty + Objects.Count);

		foreach (GUIObject obj in Objects) {
			obj.Save(outfile);
		}
		
		// how big is the editor
		outfile.WriteLine(workingWidth);
		outfile.WriteLine(workingHeight);
		outfile.Close();
	}
	/// similar to Export
	public void Import(string path) {
		// Reads the size-first data file written by Export and adds its objects to the current
		// list without clearing it.
		StreamReader reader = new StreamReader(path);
		
		// The file name is cut from the path to leave its folder, e.g. "/out/MyGui/MyGui.gui"
		// gives "/out/MyGui/", used to find exported resources.
		string resourceRoot = path.Replace(Path.GetFileName(path), string.Empty);
		Debug.Log(resourceRoot);
		int width = int.Parse(reader.ReadLine());
		int height = int.Parse(reader.ReadLine());
		
		// Import also changes the screen resolution to the saved size, keeping the current
		// full-screen setting.
		Screen.SetResolution(width, height, Screen.fullScreen);
		workingWidth = width;
		workingHeight = height;
		swr.SetValues(width, height);
		UpdateScrollView();
		
		string type = string.Empty;
		// Each loop reads one type line and the object's Import reads its own lines; a line
		// matching no type is skipped and the next line is read as a type.
		while (reader.Peek() >= 0) {
			type = reader.ReadLine();
			if (type == "Button") {
				// The empty rect is a placeholder; the object is added and selected before
				// obj.Import reads its real values.
				Button_Object obj = new Button_Object(gameObject, new Rect());
			
				Button e = new Button(string.Empty, gameObject, string.Empty);
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Import(reader, resourceRoot);
			} else if (type == "ListView") {
				ListView_Object obj = new ListView_Object(gameObject, new Rect());
			
				ListView e = new ListView(ItemStyle);
				e.Items.Add("Item 1");
				e.Items.Add("Item 2");
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Import(reader, resourceRoot);
			} else if (type == "ImageView") {
				ImageView_Object obj = new ImageView_Object(gameObject, new Rect());
			
				ImageView e = new ImageView();
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Import(reader, resourceRoot);
			} else if (type == "MovieView") {
				MovieView_Object obj = new MovieView_Object(gameObject, new Rect());
			
				MovieView e = new MovieView(null, audio);
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Import(reader, resourceRoot);
			} else if (type == "Label") {
				Label_Object obj = new Label_Object(gameObject, new Rect());
			
				Label e = new Label(string.Empty);
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Import(reader, resourceRoot);
			} else if (type == "HorizontalSlider") {
				HorizontalSlider_Object obj = new HorizontalSlider_Object(gameObject, new Rect());
			
				HorizontalSlider e = new HorizontalSlider(0.0f, 0.0f);
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Import(reader, resourceRoot);
			} else if (type == "VerticalSlider") {
				VerticalSlider_Object obj = new VerticalSlider_Object(gameObject, new Rect());
			
				VerticalSlider e = new VerticalSlider(0.0f, 0.0f);
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Import(reader, resourceRoot);
			} else if (type == "CheckBox") {
				CheckBox_Object obj = new CheckBox_Object(gameObject, new Rect());
			
				CheckBox e = new CheckBox(string.Empty);
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Import(reader, resourceRoot);
			} else if (type == "TextField") {
				TextField_Object obj = new TextField_Object(gameObject, new Rect());
			
				TextField e = new TextField();
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Import(reader, resourceRoot);
			} else if (type == "TextView") {
				TextView_Object obj = new TextView_Object(gameObject, new Rect());
			
				TextView e = new TextView();
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Import(reader, resourceRoot);
			} else if (type == "ScrollView") {
				ScrollView_Object obj = new ScrollView_Object(gameObject, new Rect());
			
				ScrollView e = new ScrollView();
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Import(reader, resourceRoot);
			}
		}
		
		reader.Close();
		
		// Only reached after the whole file is read; an import that adds no objects leaves the
		// menu flag unchanged.
		if (Objects.Count > 0) {
			mainmenu.SetObjectSelected(true);
		}
	}
	
	/// load a saved state file
	public void Load(string path) {
		// Reads the count-first state file written by Save and appends its objects to the current
		// list.
		StreamReader reader = new StreamReader(path);
		
		int length = int.Parse(reader.ReadLine());
		
		// Exactly length type lines are read, and one matching no type still uses up a turn of the
		// loop.
		for (int i = 0; i < length; i++) {
			string type = reader.ReadLine();
			Debug.Log(type);
			if (type == "Button") {
				Button_Object obj = new Button_Object(gameObject, new Rect());
			
				Button e = new Button(string.Empty, gameObject, string.Empty);
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Load(reader);
			} else if (type == "ListView") {
				ListView_Object obj = new ListView_Object(gameObject, new Rect());
			
				ListView e = new ListView(ItemStyle);
				e.Items.Add("Item 1");
				e.Items.Add("Item 2");
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Load(reader);
			} else if (type == "ImageView") {
				ImageView_Object obj = new ImageView_Object(gameObject, new Rect());
			
				ImageView e = new ImageView();
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Load(reader);
			} else if (type == "MovieView") {
				MovieView_Object obj = new MovieView_Object(gameObject, new Rect());
			
				MovieView e = new MovieView(null, audio);
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Load(reader);
			} else if (type == "Label") {
				Label_Object obj = new Label_Object(gameObject, new Rect());
			
				Label e = new Label(string.Empty);
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Load(reader);
			} else if (type == "HorizontalSlider") {
				HorizontalSlider_Object obj = new HorizontalSlider_Object(gameObject, new Rect());
			
				HorizontalSlider e = new HorizontalSlider(0.0f, 0.0f);
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Load(reader);
			} else if (type == "VerticalSlider") {
				VerticalSlider_Object obj = new VerticalSlider_Object(gameObject, new Rect());
			
				VerticalSlider e = new VerticalSlider(0.0f, 0.0f);
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Load(reader);
			} else if (type == "CheckBox") {
				CheckBox_Object obj = new CheckBox_Object(gameObject, new Rect());
			
				CheckBox e = new CheckBox(string.Empty);
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Load(reader);
			} else if (type == "TextField") {
				TextField_Object obj = new TextField_Object(gameObject, new Rect());
			
				TextField e = new TextField();
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Load(reader);
			} else if (type == "TextView") {
				TextView_Object obj = new TextView_Object(gameObject, new Rect());
			
				TextView e = new TextView();
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Load(reader);
			} else if (type == "ScrollView") {
				ScrollView_Object obj = new ScrollView_Object(gameObject, new Rect());
			
				ScrollView e = new ScrollView();
				obj.Element = e;
				obj.Main = ObjectMain;
				obj.Hollow = Hollow;
				
				Objects.Add(obj);
				selectedObject = obj;
				obj.Load(reader);
			}
		}
		
		// If the size lines are missing, width and height stay 0 and that zero size is applied.
		int width = 0;
		int height = 0;
		
		if (reader.Peek() >= 0) {
			width = int.Parse(reader.ReadLine());
		}
			
		if (reader.Peek() >= 0) {
			height = int.Parse(reader.ReadLine());	
		}
		
		workingWidth = width;
		workingHeight = height;
		swr.SetValues(width, height);
		UpdateScrollView();
		
		reader.Close();
		
		if (Objects.Count > 0) {
			mainmenu.SetObjectSelected(true);
		}
	}
	
	/// whether the panel panel active
	public void SetInDialog(bool value) {
		// true blocks selection by click, false allows it again.
		canSelect = !value;
	}
}
