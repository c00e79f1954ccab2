// The scenes the Player registers, built in code (no scene files): objects, their scripts and the
// fields the inspector would set. Engine.LoadScene holds every Awake and OnEnable back until the
// whole scene is built, so fields set after AddComponent are there when the scripts wake.
using System.IO;
using UnityEngine;

/// <summary>
/// Make is internal because the Player's exported-GUI scene also builds its template holder with
/// it; the other helpers serve only the scenes built here.
/// </summary>
internal static class Scenes
{
	/// <summary>A new object, under parent and with tag when given.</summary>
	internal static GameObject Make(string name, Transform parent = null, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		if (tag != null)
			go.tag = tag;
		return go;
	}

	static GUIDialogShower MakeDialogShower()
	{
		// DialogPanel.Register finds the shower with FindWithTag("GUIDialogShower"), so this tag
		// is what lets panels such as ColorPanel register in a scene.
		return Make("GUIDialogShower", null, "GUIDialogShower").AddComponent<GUIDialogShower>();
	}

	/// <summary>The table, on the terrain layer.</summary>
	static GameObject MakeTable()
	{
		var table = Make("Table", null, "Terrain");
		table.layer = RVWLBGlobalVars._RVWOTerrainLayerIndex;
		// The collider is a thin slab, 3.66 units on each side and 0.02 high, centred on the
		// table's origin.
		table.AddComponent<BoxCollider>().size = new Vector3(3.66f, 0.02f, 3.66f);
		return table;
	}

	/// <summary>
	/// Only the fixed size is set, and every other property keeps GUIStyle's defaults.
	/// </summary>
	static GUIStyle Sized(float width, float height)
	{
		return new GUIStyle { fixedWidth = width, fixedHeight = height };
	}

	// ---- scene 0: the first screen ----

	internal static void BuildSplashScreen()
	{
		var s = Make("SplashScreen").AddComponent<SplashScreen>();
		s.RectPlayButton = new Rect(585f, 290f, 69.7f, 13.91f);
		s.RectVersionLabel = new Rect(10f, 740f, 200f, 20f);
		// The two tooltip rects are equal, so the create and play tooltips appear in the same
		// place.
		s.RectToolTipCreate = new Rect(250f, 420f, 520f, 100f);
		s.RectToolTipPlay = new Rect(250f, 420f, 520f, 100f);
		s.WarningRect = new Rect(400f, 320f, 400f, 25f);

		Make("Login").AddComponent<LoginGUI>();
		Make("FPS").AddComponent<FPS>().rect = new Rect(950f, 5f, 70f, 20f);
		MakeDialogShower();

		var tests = Make("Tests");
		tests.AddComponent<MessageBoxTest>();
		tests.AddComponent<OpenPanelTest>();
	}

	// ---- scene 1: the level builder ----

	internal static void BuildLevelBuilder()
	{
		// DALRITO is the one root that the import manager, package manager and viewport all share,
		// so they work on the same level's objects.
		var dalrito = Make("DALRITO");

		var managers = Make("Managers");
		// MainMenu sits on Managers itself, with the undo, package and import managers as its
		// children.
		var mainMenu = managers.AddComponent<MainMenu>();
		var undo = Make("UndoRedoManager", managers.transform).AddComponent<UndoRedoManager>();
		var package = Make("PackageManager", managers.transform).AddComponent<PackageManager>();
		var import = Make("ImportManager", managers.transform).AddComponent<ImportManager>();

		var menu = Make("MenuBar").AddComponent<Menu>();
		// The bar spans Screen.width as read at build time and is 30 pixels high, so a later
		// change of screen width does not resize it.
		menu.MenuPosition = new Rect(0f, 0f, Screen.width, 30f);

		var thumbGo = Make("ThumbnailCamera");
		var thumbCamera = thumbGo.AddComponent<Camera>();
		// The thumbnail camera is disabled so it does not draw every frame; the package manager
		// gets it along with a 256x256 render texture.
		thumbCamera.enabled = false;
		// Ten units up and pitched 90 degrees, it looks straight down the y axis, as the main
		// camera does.
		thumbGo.transform.position = new Vector3(0f, 10f, 0f);
		thumbGo.transform.rotation = Quaternion.Euler(90f, 0f, 0f);

		var cameraGo = Make("Main Camera", null, "MainCamera");
		var camera = cameraGo.AddComponent<Camera>();
		camera.orthographic = true;
		// The viewport starts at x 260, just right of the library column (205 + 50 = 255), which
		// itself follows the inspector's 5 + 190 = 195.
		camera.pixelRect = new Rect(260f, 0f, 550f, 743f);
		cameraGo.transform.position = new Vector3(0f, 10f, 0f);
		cameraGo.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		var scroll = cameraGo.AddComponent<scrollCamera>();
		var viewPort = cameraGo.AddComponent<ViewPortFunction>();

		var library = Make("Library").AddComponent<Library>();
		var inspector = Make("Inspector").AddComponent<Inspector>();
		var levelName = Make("LevelName").AddComponent<LevelNameDisplay>();

		MakeTable().AddComponent<DALRITOTerrainEditor>()._LibraryUI = library;

		// The wiring comes after every object exists, because references run both ways, e.g. the
		// viewport and the library each hold the other.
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
		// Library items are 40x40, and the object group column runs from x 205 to 255.
		library.LibraryItemStyle = Sized(40f, 40f);
		library.ObjectGroupRect = new Rect(205f, 25f, 50f, 470f);
		inspector._ViewPortController = viewPort;
		inspector.TypeGroupRect = new Rect(5f, 20f, 190f, 675f);
		levelName._UndoRedoManager = undo;
		// The level name sits at y 32, just under the 30-pixel menu bar.
		levelName.rectDisplay = new Rect(362f, 32f, 300f, 25f);

		MakeDialogShower();
	}

	// ---- scene 2: level and robot selection ----

	internal static void BuildLaunchMenu()
	{
		// The previews sit below the menu's robot banner; the preview camera draws in the robot's rect.
		var previewCameraGo = Make("PreviewCamera");
		// Camera pixel rects count from the bottom and GUI rects from the top, so the preview's
		// GUI rect (top 240, height 480, bottom 720) gives y = Screen.height - 720; on a 768-pixel
		// screen that is 48.
		previewCameraGo.AddComponent<Camera>().pixelRect = new Rect(520f, Screen.height - 720f, 480f, 480f);
		var orbit = previewCameraGo.AddComponent<MouseOrbitImproved>();

		var robot = Make("RobotPreview").AddComponent<RobotPreview>();
		robot.previewCamera = orbit;
		robot.rect = new Rect(520f, 240f, 480f, 480f);
		// The rotate overlay covers the preview's bottom 40 pixels, from 680 to 720.
		robot.rotateOverlayRect = new Rect(520f, 680f, 480f, 40f);
		robot.anatomyHighlight = new Texture2D(16, 16);

		var level = Make("LevelPreview").AddComponent<LevelPreview>();
		// The level preview ends at x 510, 10 pixels left of the robot preview.
		level.rect = new Rect(210f, 240f, 300f, 480f);
		level.dropDownButtonStyle = Sized(200f, 30f);
		level.thumbnailStyle = Sized(160f, 120f);
		level.featureHighlight = new Texture2D(16, 16);

		var launch = Make("LaunchMenu").AddComponent<LaunchMenu>();
		launch.selectButtonStyle = Sized(250f, 30f);
		launch.startButtonStyle = Sized(120f, 40f);

		MakeDialogShower();
	}

	// ---- scene 3: the play scene ----

	internal static void BuildPlayScene()
	{
		// The MainCamera tag lets Camera.main find it, and it also carries the scene's
		// AudioSource.
		var cameraGo = Make("Camera", null, "MainCamera");
		var camera = cameraGo.AddComponent<Camera>();
		cameraGo.AddComponent<AudioSource>();
		cameraGo.transform.position = new Vector3(0f, 3f, -3f);
		// From (0, 3, -3) and pitched 45 degrees, the view axis drops 3 as it moves 3 forward, so
		// it meets the table plane at the origin.
		cameraGo.transform.rotation = Quaternion.Euler(45f, 0f, 0f);

		var dalrito = Make("DALRITO");

		Make("ImportManager").AddComponent<ImportManager>().DALRITO = dalrito;

		var brain = Make("BrainCube");
		var challenge = brain.AddComponent<ChallengeManager>();
		challenge.successWindowStyle = Sized(400f, 200f);
		challenge.failWindowStyle = Sized(400f, 200f);
		challenge.checkpointWindow = new Texture2D(300, 100);
		challenge.notFinishedWindow = new Texture2D(300, 100);
		challenge.noRobotCWindow = new Texture2D(300, 100);
		// Each chained assignment puts one GUIStyle object in both fields, so changing one
		// button's style changes the other.
		challenge.continueButtonStyle = challenge.exitButtonStyle = Sized(120f, 40f);
		challenge.continueButtonFailedStyle = challenge.retryButtonStyle = Sized(120f, 40f);
		brain.AddComponent<BadgeNotifier>();
		brain.AddComponent<InputController>();
		brain.AddComponent<SmallMainGUI>();

		// Records the spawned robot; plays back into a puppet spawned beside it.
		var recorderGo = Make("Recorder");
		var recorder = recorderGo.AddComponent<Recorder>();
		// Recorder and playback share one file in the temp folder, so playing back replays the
		// last recording.
		recorder.filename = Path.Combine(Path.GetTempPath(), "robot-run.rec");
		var playback = recorderGo.AddComponent<Playback>();
		playback.filename = recorder.filename;
		// Sources and puppets are set only when ChallengeManager raises RobotLoaded, and each new
		// robot replaces them.
		challenge.RobotLoaded += robot =>
		{
			recorder.sources = new[] { robot.GetComponent<GameObjectSerializer>() };
			// The puppet uses the current robot model, sits one unit along world x from the robot
			// and is turned the same way.
			var puppet = challenge.SpawnRemotePlayer(RobotInfo.current.model, robot.position + Vector3.right, robot.rotation);
			playback.puppets = new[] { puppet.GetComponent<GameObjectPuppet>() };
		};

		// Templates for Instantiate, below an inactive object so that nothing on them runs.
		var prefabs = Make("Prefabs");
		// The holder is deactivated before any child is added, so the templates never become
		// active where they are.
		prefabs.SetActive(false);
		var heading = Make("Heading", prefabs.transform);
		heading.AddComponent<LineRenderer>();
		var annotation = Make("Annotation", prefabs.transform);
		// One GUIText template serves all three annotation colours assigned below.
		annotation.AddComponent<GUIText>();

		var wayPoint = Make("WayPoint", prefabs.transform);
		Make("Marker", wayPoint.transform).AddComponent<MeshRenderer>();
		var label = Make("Label", prefabs.transform);
		label.AddComponent<GUIText>();
		label.AddComponent<GUITexture>();
		label.AddComponent<ObjectLabel>();

		// The table the toolkit's waypoints are dropped on.
		MakeTable();

		var toolkitGo = Make("Toolkit");
		var toolkit = toolkitGo.AddComponent<Toolkit>();
		// One heading template serves both kinds of line segment, and one label serves both sides.
		toolkit.LineSegHeadingPrefab = toolkit.LineSegPrefab = heading;
		toolkit.WayPointPrefab = wayPoint;
		toolkit.LabelPrefabLeft = toolkit.LabelPrefabRight = label;
		toolkit.WayPointsRoot = Make("WayPoints", toolkitGo.transform).transform;
		toolkit.LabelsRoot = Make("Labels", toolkitGo.transform).transform;
		toolkit.LineSegmentRoot = Make("LineSegments", toolkitGo.transform).transform;
		toolkit.ToolKitWindowRect = new Rect(10f, 400f, 250f, 200f);

		var annotate = Make("Annotations").AddComponent<AnnotateStartPoints>();
		annotate.camera = camera;
		annotate.annotationRed = annotate.annotationBlue = annotate.annotationBlack = annotation;

		Make("InGameButtons").AddComponent<InGameButtons>();
		Make("FPS").AddComponent<FPS>().rect = new Rect(950f, 5f, 70f, 20f);
	}

	// ---- scene 4: the GUI-layout builder (its own application) ----

	internal static void BuildGUIBuilder()
	{
		// The user's setup: FontPlugins reads the font plugins from "Plugins" in the working folder.
		Directory.CreateDirectory("Plugins");
		// isGame is false here, and the tag lets this object be found as "FontPlugin".
		Make("FontPlugin", null, "FontPlugin").AddComponent<FontPlugins>().isGame = false;

		var menu = Make("MenuBar").AddComponent<Menu>();
		menu.MenuPosition = new Rect(0f, 0f, Screen.width, 30f);

		// The library and inspector each get their own object because the view handler is given
		// GameObjects rather than components.
		var libGo = Make("Lib");
		var lib = libGo.AddComponent<Library>();
		var inspGo = Make("Insp");
		var insp = inspGo.AddComponent<Inspector>();
		// SetRect stays inactive until View > Set working rect shows it.
		var rectGo = Make("SetRect");
		rectGo.SetActive(false);
		// SetWorkingRect is added after the object is deactivated, so it does not wake with the
		// rest of the scene.
		var setRect = rectGo.AddComponent<SetWorkingRect>();

		var builder = Make("BuilderMenu").AddComponent<UnityGUIBuilder_Menu>();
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
		// Handlers hold each other as components (objects.insp and insp.oHandler, for example), so
		// every one must exist before this wiring starts.
		file.mainmenu = builder;
		file.objHandler = objects;
		objects.mainmenu = builder;
		objects.lib = lib;
		objects.insp = insp;
		insp.oHandler = objects;
		objects.vHandler = view;
		objects.fHandler = file;
		objects.swr = setRect;
		view.mainmenu = builder;
		view.Lib = libGo;
		view.Insp = inspGo;
		view.SetRect = rectGo;
		setRect.oHandler = objects;
		MakeDialogShower();
	}
}
