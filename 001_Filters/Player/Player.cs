// The host's part of the game, nothing more: it registers the scenes with the engine stand-in,
// loads the first one (or the one named on the command line) and runs frames while it reads
// typed commands, one a line:
//   click <text> | at <x> <y> | type <text> | key <KeyCode> | frames <n> | screen | quit
// Options: --no-login sets PlayerPrefs "EnableLogin" to 0 before the first scene loads.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

static class Player
{
	static int Main(string[] args)
	{
		string start = null;
		foreach (string arg in args)
		{
			if (arg == "--no-login")
				PlayerPrefs.SetInt("EnableLogin", 0);
			else
				start = arg;
		}

		// OpenPanel starts on the Desktop folder; a machine without one gets it, as a desktop has.
		string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
		if (!string.IsNullOrEmpty(desktop) && !Directory.Exists(desktop))
			Directory.CreateDirectory(desktop);

		Host.RegisterScene("SplashScreen", BuildSplashScreen);
		Host.RegisterScene("DALRITOLevelBuilder", BuildLevelBuilder);
		Host.RegisterScene("LaunchMenu", BuildLaunchMenu);
		Host.RegisterScene("DALRITO-Template", BuildPlayScene);
		Host.RegisterScene("UnityGUIBuilder", BuildGUIBuilder);

		int index;
		if (start == null)
			Host.LoadLevel(0);
		else if (int.TryParse(start, out index))
			Host.LoadLevel(index);
		else
			Host.LoadLevel(start);
		if (Host.LoadedScene == null)
			return 1;
		Host.Frame();
		string scene = Host.LoadedScene;
		Console.WriteLine("scene " + scene);

		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (!Run(line.Trim()))
				break;
			if (Host.LoadedScene != scene)
			{
				scene = Host.LoadedScene;
				Console.WriteLine("scene " + scene);
			}
		}
		return 0;
	}

	/// <summary>Runs one command; false for quit.</summary>
	static bool Run(string line)
	{
		if (line.Length == 0)
			return true;
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? string.Empty : line.Substring(space + 1);
		switch (command)
		{
			case "click":
				if (Host.Click(rest))
					Host.Frame(3);
				else
					Console.WriteLine("no control " + rest);
				break;
			case "at":
				string[] xy = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				float x, y;
				if (xy.Length != 2 || !float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					|| !float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				{
					Console.WriteLine("usage: at <x> <y>");
					break;
				}
				Host.ClickAt(x, y);
				Host.Frame(3);
				break;
			case "type":
				Host.TypeText(rest);
				Host.Frame(2);
				break;
			case "key":
				KeyCode key;
				try
				{
					key = (KeyCode)Enum.Parse(typeof(KeyCode), rest, true);
				}
				catch (ArgumentException)
				{
					Console.WriteLine("no key " + rest);
					break;
				}
				Host.PressKey(key);
				Host.Frame(3);
				break;
			case "frames":
				int n;
				if (int.TryParse(rest, out n))
					Host.Frame(n);
				else
					Console.WriteLine("usage: frames <n>");
				break;
			case "screen":
				Console.Write(Host.DescribeScreen());
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: click <text>, at <x> <y>, type <text>, key <KeyCode>, frames <n>, screen, quit");
				break;
		}
		return true;
	}

	/// <summary>A new object, inactive so that its scripts wake only once their fields are set.</summary>
	static GameObject Make(string name, Transform parent = null, string tag = null)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		if (parent != null)
			go.transform.parent = parent;
		if (tag != null)
			go.tag = tag;
		return go;
	}

	static GUIDialogShower MakeDialogShower()
	{
		var go = Make("GUIDialogShower", null, "GUIDialogShower");
		var shower = go.AddComponent<GUIDialogShower>();
		go.SetActive(true);
		return shower;
	}

	static GUIStyle Sized(float width, float height)
	{
		return new GUIStyle { fixedWidth = width, fixedHeight = height };
	}

	// ---- scene 0: the first screen ----

	static void BuildSplashScreen()
	{
		var splash = Make("SplashScreen");
		var s = splash.AddComponent<SplashScreen>();
		s.RectPlayButton = new Rect(585f, 290f, 69.7f, 13.91f);
		s.RectVersionLabel = new Rect(10f, 740f, 200f, 20f);
		s.RectToolTipCreate = new Rect(250f, 420f, 520f, 100f);
		s.RectToolTipPlay = new Rect(250f, 420f, 520f, 100f);
		s.WarningRect = new Rect(400f, 320f, 400f, 25f);
		splash.SetActive(true);

		var login = Make("Login");
		login.AddComponent<LoginGUI>();
		login.SetActive(true);

		var fps = Make("FPS");
		fps.AddComponent<FPS>().rect = new Rect(950f, 5f, 70f, 20f);
		fps.SetActive(true);

		MakeDialogShower();

		var tests = Make("Tests");
		tests.AddComponent<MessageBoxTest>();
		tests.AddComponent<OpenPanelTest>();
		tests.SetActive(true);
	}

	// ---- scene 1: the level builder ----

	static void BuildLevelBuilder()
	{
		var dalrito = Make("DALRITO");
		dalrito.SetActive(true);

		var managers = Make("Managers");
		var mainMenu = managers.AddComponent<MainMenu>();
		var undoGo = Make("UndoRedoManager", managers.transform);
		var undo = undoGo.AddComponent<UndoRedoManager>();
		var packageGo = Make("PackageManager", managers.transform);
		var package = packageGo.AddComponent<PackageManager>();
		var importGo = Make("ImportManager", managers.transform);
		var import = importGo.AddComponent<ImportManager>();

		var menuBar = Make("MenuBar");
		var menu = menuBar.AddComponent<Menu>();
		menu.MenuPosition = new Rect(0f, 0f, Screen.width, 30f);

		var thumbGo = Make("ThumbnailCamera");
		var thumbCamera = thumbGo.AddComponent<Camera>();
		thumbCamera.enabled = false;
		thumbGo.transform.position = new Vector3(0f, 10f, 0f);
		thumbGo.transform.rotation = Quaternion.Euler(90f, 0f, 0f);

		var cameraGo = Make("Main Camera", null, "MainCamera");
		var camera = cameraGo.AddComponent<Camera>();
		camera.orthographic = true;
		cameraGo.transform.position = new Vector3(0f, 10f, 0f);
		cameraGo.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		var scroll = cameraGo.AddComponent<scrollCamera>();
		var viewPort = cameraGo.AddComponent<ViewPortFunction>();

		var libraryGo = Make("Library");
		var library = libraryGo.AddComponent<Library>();
		var inspectorGo = Make("Inspector");
		var inspector = inspectorGo.AddComponent<Inspector>();
		var nameGo = Make("LevelName");
		var levelName = nameGo.AddComponent<LevelNameDisplay>();

		var table = Make("Table", null, "Terrain");
		table.layer = RVWLBGlobalVars._RVWOTerrainLayerIndex;
		table.AddComponent<BoxCollider>().size = new Vector3(3.66f, 0.02f, 3.66f);
		table.AddComponent<DALRITOTerrainEditor>()._LibraryUI = library;

		mainMenu.menu = menu;
		mainMenu._UndoRedoManager = undo;
		mainMenu._PackageManager = package;
		mainMenu._ImportManager = import;
		mainMenu.WarningRect = new Rect(312f, 300f, 400f, 40f);

		import.isEditor = true;
		import.DALRITO = dalrito;
		import._UndoRedoManager = undo;

		package.DALRITO = dalrito;
		package._UndoRedoManager = undo;
		package.thumbnailCamera = thumbCamera;
		package.thumbnailTexture = new RenderTexture(256, 256, 24);

		scroll._LibraryUI = library;
		viewPort.DALRITO = dalrito.transform;
		viewPort._UndoRedoManager = undo;
		viewPort._PackageManager = package;
		viewPort._LibraryUI = library;
		viewPort.HighLightMaterial = new Material();
		viewPort.HighLightMaterialInValid = new Material();

		library._ViewPortController = viewPort;
		library._MainMenu = menu;
		inspector._ViewPortController = viewPort;
		levelName._UndoRedoManager = undo;
		levelName.rectDisplay = new Rect(362f, 32f, 300f, 25f);

		foreach (var go in new[] { managers, menuBar, thumbGo, cameraGo, libraryGo, inspectorGo, nameGo, table })
			go.SetActive(true);
		MakeDialogShower();
	}

	// ---- scene 2: level and robot selection ----

	static void BuildLaunchMenu()
	{
		var previewCameraGo = Make("PreviewCamera");
		previewCameraGo.AddComponent<Camera>();
		var orbit = previewCameraGo.AddComponent<MouseOrbitImproved>();

		var robotGo = Make("RobotPreview");
		var robot = robotGo.AddComponent<RobotPreview>();
		robot.previewCamera = orbit;
		robot.rect = new Rect(520f, 120f, 480f, 420f);
		robot.rotateOverlayRect = new Rect(520f, 500f, 480f, 40f);

		var levelGo = Make("LevelPreview");
		var level = levelGo.AddComponent<LevelPreview>();
		level.rect = new Rect(230f, 120f, 280f, 420f);
		level.dropDownButtonStyle = Sized(200f, 30f);

		var launchGo = Make("LaunchMenu");
		var launch = launchGo.AddComponent<LaunchMenu>();
		launch.selectButtonStyle = Sized(250f, 30f);
		launch.startButtonStyle = Sized(120f, 40f);

		foreach (var go in new[] { previewCameraGo, robotGo, levelGo, launchGo })
			go.SetActive(true);
		MakeDialogShower();
	}

	// ---- scene 3: the play scene ----

	static void BuildPlayScene()
	{
		var cameraGo = Make("Camera", null, "MainCamera");
		var camera = cameraGo.AddComponent<Camera>();
		cameraGo.AddComponent<AudioSource>();
		cameraGo.transform.position = new Vector3(0f, 3f, -3f);
		cameraGo.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
		cameraGo.SetActive(true);

		var dalrito = Make("DALRITO");
		dalrito.SetActive(true);

		var importGo = Make("ImportManager");
		var import = importGo.AddComponent<ImportManager>();
		import.DALRITO = dalrito;
		importGo.SetActive(true);

		var brain = Make("BrainCube");
		var challenge = brain.AddComponent<ChallengeManager>();
		challenge.successWindowStyle = Sized(400f, 200f);
		challenge.failWindowStyle = Sized(400f, 200f);
		brain.AddComponent<BadgeNotifier>();
		brain.AddComponent<InputController>();
		brain.SetActive(true);

		var toolkitGo = Make("Toolkit");
		var toolkit = toolkitGo.AddComponent<Toolkit>();
		toolkit.WayPointsRoot = Make("WayPoints", toolkitGo.transform).transform;
		toolkit.LabelsRoot = Make("Labels", toolkitGo.transform).transform;
		toolkit.LineSegmentRoot = Make("LineSegments", toolkitGo.transform).transform;
		foreach (Transform child in new[] { toolkit.WayPointsRoot, toolkit.LabelsRoot, toolkit.LineSegmentRoot })
			child.gameObject.SetActive(true);
		toolkit.ToolKitWindowRect = new Rect(10f, 400f, 250f, 200f);
		toolkitGo.SetActive(true);

		var annotationsGo = Make("Annotations");
		annotationsGo.AddComponent<AnnotateStartPoints>().camera = camera;
		annotationsGo.SetActive(true);

		var buttonsGo = Make("InGameButtons");
		buttonsGo.AddComponent<InGameButtons>();
		buttonsGo.SetActive(true);

		var fps = Make("FPS");
		fps.AddComponent<FPS>().rect = new Rect(950f, 5f, 70f, 20f);
		fps.SetActive(true);
	}

	// ---- scene 4: the GUI-layout builder (its own application) ----

	static void BuildGUIBuilder()
	{
		var fontGo = Make("FontPlugin", null, "FontPlugin");
		fontGo.AddComponent<FontPlugins>().isGame = false;

		var menuBar = Make("MenuBar");
		var menu = menuBar.AddComponent<Menu>();
		menu.MenuPosition = new Rect(0f, 0f, Screen.width, 30f);

		var libGo = Make("Lib");
		var lib = libGo.AddComponent<Library>();
		var inspGo = Make("Insp");
		var insp = inspGo.AddComponent<Inspector>();
		var rectGo = Make("SetRect");
		var setRect = rectGo.AddComponent<SetWorkingRect>();

		var builderGo = Make("BuilderMenu");
		var builder = builderGo.AddComponent<UnityGUIBuilder_Menu>();
		var fileGo = Make("FileHandler");
		var file = fileGo.AddComponent<UnityGUIBuilderFileHandler>();
		var objectGo = Make("ObjectHandler");
		var objects = objectGo.AddComponent<ObjectHandler>();
		var viewGo = Make("ViewHandler");
		var view = viewGo.AddComponent<ViewHandler>();

		builder.menu = menu;
		builder.FileHandler = fileGo;
		builder.ObjectHandler = objectGo;
		builder.ViewHandler = viewGo;
		file.mainmenu = builder;
		file.objHandler = objects;
		objects.mainmenu = builder;
		objects.lib = lib;
		objects.insp = insp;
		objects.vHandler = view;
		objects.fHandler = file;
		objects.swr = setRect;
		view.mainmenu = builder;
		view.Lib = libGo;
		view.Insp = inspGo;
		view.SetRect = rectGo;
		setRect.oHandler = objects;

		// SetRect stays inactive until View > Set working rect shows it.
		foreach (var go in new[] { fontGo, menuBar, libGo, inspGo, builderGo, fileGo, objectGo, viewGo })
			go.SetActive(true);
		MakeDialogShower();
	}
}
