// The host's part of the game, nothing more: it registers the scenes with the engine stand-in,
// loads the first one (or the one named on the command line) and runs frames while it reads
// typed commands, one a line:
//   click <text> | at <x> <y> | type <text> | key <KeyCode> | frames <n> | screen | objects <name> | record on|off|play
//   | robot platform <name> | robot motor <port> <power> | robot sensors | show <exported GUI .cs> | quit
// Options: --no-login sets PlayerPrefs "EnableLogin" to 0 before the first scene loads.
using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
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
		Host.RegisterScene("ExportedGUI", BuildExportedGUI);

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
			case "record":
				var rec = (Recorder)UnityEngine.Object.FindObjectOfType(typeof(Recorder));
				var play = (Playback)UnityEngine.Object.FindObjectOfType(typeof(Playback));
				if (rec == null || rec.sources.Length == 0)
				{
					Console.WriteLine("no robot to record");
					break;
				}
				if (rest == "play")
					play.playback = true;
				else if (rest.Length > 0)
					rec.record = rest == "on";
				Host.Frame();
				Console.WriteLine("record " + rec.record + ", play " + play.playback + ", file " + rec.filename);
				foreach (var go in new[] { rec.sources[0].gameObject, play.puppets[0].gameObject })
					Console.WriteLine(go.name + " at " + go.transform.position + " turned " + go.transform.rotation.eulerAngles);
				break;
			case "screen":
				Console.Write(Host.DescribeScreen());
				break;
			case "objects":
				// The named object's children (e.g. a level's objects under "DALRITO") with their positions.
				GameObject parent = GameObject.Find(rest);
				if (parent == null)
					Console.WriteLine("no object " + rest);
				else
					foreach (Transform child in parent.transform)
						Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1:F2}, {2:F2}, {3:F2})",
							child.name, child.position.x, child.position.y, child.position.z));
				break;
			case "robot":
				Robot(rest);
				break;
			case "show":
				ShowExport(rest);
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: click <text>, at <x> <y>, type <text>, key <KeyCode>, frames <n>, screen, objects <name>, record on|off|play, robot platform|motor|sensors, show <exported GUI .cs>, quit");
				break;
		}
		return true;
	}

	/// <summary>
	/// The robot program's side of the binder, which no program runs here: "platform <name>" sets the
	/// program's platform, "motor <port> <power>" writes a power (-127..127) as a running program
	/// does, "sensors" prints what the play scene's robot holds in the binder.
	/// </summary>
	static void Robot(string rest)
	{
		string[] words = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int power;
		if (words.Length == 2 && words[0] == "platform" && Enum.IsDefined(typeof(TPlatformType), words[1]))
			BinderData.PlatformType = (TPlatformType)Enum.Parse(typeof(TPlatformType), words[1]);
		else if (words.Length == 3 && words[0] == "motor" && int.TryParse(words[2], out power)
			&& PlatformInfo.current.ports.Any(p => p.type == RobotInfo.Device.Type.motor && p.name == words[1]))
		{
			BinderData.EmulatorState = TEmulatorState.Running;
			new BinderData.Motor(PlatformInfo.current.ports.First(p => p.type == RobotInfo.Device.Type.motor && p.name == words[1]).binderChannel).Command = power;
		}
		else if (words.Length == 1 && words[0] == "sensors")
			PrintBinder();
		else
			Console.WriteLine("usage: robot platform <" + string.Join("|", Enum.GetNames(typeof(TPlatformType))) + ">, robot motor <port> <power>, robot sensors");
	}

	static void PrintBinder()
	{
		Console.WriteLine("platform " + BinderData.PlatformType + ", program " + BinderData.EmulatorState);
		var challenge = UnityEngine.Object.FindObjectOfType(typeof(ChallengeManager)) as ChallengeManager;
		if (challenge == null || challenge.currentRobot == null)
		{
			Console.WriteLine("no robot");
			return;
		}
		foreach (var device in RobotInfo.current.motors.Concat<RobotInfo.Device>(RobotInfo.current.sensors))
		{
			var connection = device.connections.FirstOrDefault(c => c.platform == BinderData.PlatformType);
			var port = connection == null ? null : PlatformInfo.current.ports.FirstOrDefault(p => p.name == connection.port);
			if (port == null)
				continue;
			int ch = port.binderChannel;
			string values;
			var part = challenge.currentRobot.transform.FindAllInChildren(device.name).FirstOrDefault();
			if (device is RobotInfo.Motor)
			{
				var motor = new BinderData.Motor(ch);
				values = "power " + motor.Command + (motor.Encoder == null ? "" : ", encoder " + motor.Encoder.Position.Value);
			}
			else if (part == null)
				values = "(no part)";
			else if (part.GetComponent<RobotEncoder>() != null)
				values = "position " + new BinderData.Encoder(ch).Position.Value + ", rate " + new BinderData.Encoder(ch).Rate.Value;
			else if (part.GetComponent<GyroSensor>() != null)
				values = "heading " + new BinderData.Gyro(ch).Position.Value + ", rate " + new BinderData.Gyro(ch).Rate.Value;
			else if (part.GetComponent<RobotSonarDistanceMeasurement>() != null)
				values = "distance " + new BinderData.DistanceSensor(ch).DistanceValue(0).Value + ", brightness " + new BinderData.DistanceSensor(ch).BrightnessValue(0).Value;
			else if (part.GetComponent<RobotTouchSensor>() != null)
				values = "touch " + new BinderData.TouchSensor(ch).TouchValue.Value + ", bumped " + new BinderData.TouchSensor(ch).BumpedValue.Value;
			else if (part.GetComponent<RobotLightSensorElement>() != null)
			{
				var light = new BinderData.ColorSensor(ch);
				values = "active " + light.ActiveValue.Value + ", ambient " + light.AmbientValue.Value + ", rgb " + light.RedValue.Value + " " + light.GreenValue.Value + " " + light.BlueValue.Value;
			}
			else if (part.GetComponent<IRSeeker>() != null)
			{
				var ir = new BinderData.IRSeeker(ch);
				values = "direction " + ir.Direction.Value + ", strengths " + ir.Strength1.Value + " " + ir.Strength2.Value + " " + ir.Strength3.Value + " " + ir.Strength4.Value + " " + ir.Strength5.Value;
			}
			else if (part.GetComponent<RGB_LED>() != null)
				values = "rgb " + new BinderData.LED(ch).Red.Value + " " + new BinderData.LED(ch).Green.Value + " " + new BinderData.LED(ch).Blue.Value;
			else
				values = "(no device)";
			Console.WriteLine(device.name + " on " + port.name + ": " + values);
		}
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
		camera.pixelRect = new Rect(260f, 0f, 550f, 743f);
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
		library.LibraryItemStyle = Sized(40f, 40f);
		library.ObjectGroupRect = new Rect(205f, 25f, 50f, 470f);
		inspector._ViewPortController = viewPort;
		inspector.TypeGroupRect = new Rect(5f, 20f, 190f, 675f);
		levelName._UndoRedoManager = undo;
		levelName.rectDisplay = new Rect(362f, 32f, 300f, 25f);

		foreach (var go in new[] { managers, undoGo, packageGo, importGo, menuBar, thumbGo, cameraGo, libraryGo, inspectorGo, nameGo, table })
			go.SetActive(true);
		MakeDialogShower();
	}

	// ---- scene 2: level and robot selection ----

	static void BuildLaunchMenu()
	{
		// The previews sit below the menu's robot banner; the preview camera draws in the robot's rect.
		var previewCameraGo = Make("PreviewCamera");
		previewCameraGo.AddComponent<Camera>().pixelRect = new Rect(520f, Screen.height - 720f, 480f, 480f);
		var orbit = previewCameraGo.AddComponent<MouseOrbitImproved>();

		var robotGo = Make("RobotPreview");
		var robot = robotGo.AddComponent<RobotPreview>();
		robot.previewCamera = orbit;
		robot.rect = new Rect(520f, 240f, 480f, 480f);
		robot.rotateOverlayRect = new Rect(520f, 680f, 480f, 40f);
		robot.anatomyHighlight = new Texture2D(16, 16);

		var levelGo = Make("LevelPreview");
		var level = levelGo.AddComponent<LevelPreview>();
		level.rect = new Rect(210f, 240f, 300f, 480f);
		level.dropDownButtonStyle = Sized(200f, 30f);
		level.thumbnailStyle = Sized(160f, 120f);
		level.featureHighlight = new Texture2D(16, 16);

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
		challenge.checkpointWindow = new Texture2D(300, 100);
		challenge.notFinishedWindow = new Texture2D(300, 100);
		challenge.noRobotCWindow = new Texture2D(300, 100);
		challenge.continueButtonStyle = challenge.exitButtonStyle = Sized(120f, 40f);
		challenge.continueButtonFailedStyle = challenge.retryButtonStyle = Sized(120f, 40f);
		brain.AddComponent<BadgeNotifier>();
		brain.AddComponent<InputController>();
		brain.AddComponent<SmallMainGUI>();
		brain.SetActive(true);

		// Records the spawned robot; plays back into a puppet spawned beside it.
		var recorderGo = Make("Recorder");
		var recorder = recorderGo.AddComponent<Recorder>();
		recorder.filename = Path.Combine(Path.GetTempPath(), "robot-run.rec");
		var playback = recorderGo.AddComponent<Playback>();
		playback.filename = recorder.filename;
		challenge.RobotLoaded += robot =>
		{
			recorder.sources = new[] { robot.GetComponent<GameObjectSerializer>() };
			var puppet = challenge.SpawnRemotePlayer(RobotInfo.current.model, robot.position + Vector3.right, robot.rotation);
			playback.puppets = new[] { puppet.GetComponent<GameObjectPuppet>() };
		};
		recorderGo.SetActive(true);

		// Templates for Instantiate, below an inactive object so that nothing on them runs.
		var prefabs = Make("Prefabs");
		var heading = new GameObject("Heading");
		heading.transform.parent = prefabs.transform;
		heading.AddComponent<LineRenderer>();
		var annotation = new GameObject("Annotation");
		annotation.transform.parent = prefabs.transform;
		annotation.AddComponent<GUIText>();

		var toolkitGo = Make("Toolkit");
		var toolkit = toolkitGo.AddComponent<Toolkit>();
		toolkit.LineSegHeadingPrefab = heading;
		toolkit.WayPointsRoot = Make("WayPoints", toolkitGo.transform).transform;
		toolkit.LabelsRoot = Make("Labels", toolkitGo.transform).transform;
		toolkit.LineSegmentRoot = Make("LineSegments", toolkitGo.transform).transform;
		foreach (Transform child in new[] { toolkit.WayPointsRoot, toolkit.LabelsRoot, toolkit.LineSegmentRoot })
			child.gameObject.SetActive(true);
		toolkit.ToolKitWindowRect = new Rect(10f, 400f, 250f, 200f);
		toolkitGo.SetActive(true);

		var annotationsGo = Make("Annotations");
		var annotate = annotationsGo.AddComponent<AnnotateStartPoints>();
		annotate.camera = camera;
		annotate.annotationRed = annotate.annotationBlue = annotate.annotationBlack = annotation;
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
		// The user's setup: FontPlugins reads the font plugins from "Plugins" in the working folder.
		Directory.CreateDirectory("Plugins");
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
		insp.oHandler = objects;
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

	// ---- an exported GUI, shown as a game that uses it (the "show" command) ----

	static Type exportedScript;

	/// <summary>
	/// Compiles the script an export wrote (Menu.ugf gives Menu/Menu.cs) against the game and loads
	/// a scene with it. The script reads its layout from "GUI/Menu/Menu.ugf" in the working folder,
	/// so the export goes to GUI/Menu.ugf there.
	/// </summary>
	static void ShowExport(string script)
	{
		if (!File.Exists(script))
		{
			Console.WriteLine("no file " + script);
			return;
		}
		var options = new CompilerParameters(new[] { typeof(GameObject).Assembly.Location, typeof(GUICreator).Assembly.Location });
		options.GenerateInMemory = true;
		CompilerResults compiled;
		using (var compiler = new CSharpCodeProvider())
			compiled = compiler.CompileAssemblyFromFile(options, script);
		foreach (CompilerError error in compiled.Errors)
			if (!error.IsWarning)
				Console.WriteLine(error);
		if (compiled.Errors.HasErrors)
			return;
		exportedScript = compiled.CompiledAssembly.GetType(Path.GetFileNameWithoutExtension(script));
		Host.LoadLevel("ExportedGUI");
		Host.Frame(2);
	}

	static void BuildExportedGUI()
	{
		// GUICreatorPrefab: a template under an inactive holder, so only its copies run. The
		// builder's "FontPlugin" object outlives scene loads and gives the fonts.
		var prefabs = Make("Prefabs");
		var creatorGo = new GameObject("GUICreator");
		creatorGo.transform.parent = prefabs.transform;
		var creator = creatorGo.AddComponent<GUICreator>();
		creator.guiElementShower = creatorGo.AddComponent<GUIElementsShower>();

		var gui = Make(exportedScript.Name);
		object script = typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(exportedScript).Invoke(gui, null);
		exportedScript.GetField("GUICreatorPrefab").SetValue(script, creatorGo);
		gui.SetActive(true);
	}
}
