// The host's part of the game, nothing more: it registers the scenes (built in Scenes.cs) with the
// engine stand-in, loads the first one (or the one named on the command line) and runs frames while
// it reads typed commands, one a line:
//   click <text> | at <x> <y> [right] | type <text> | key [ctrl+][shift+][alt+]<KeyCode> | frames <n> | screen | objects <name> | record on|off|play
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

		Host.RegisterScene("SplashScreen", Scenes.BuildSplashScreen);
		Host.RegisterScene("DALRITOLevelBuilder", Scenes.BuildLevelBuilder);
		Host.RegisterScene("LaunchMenu", Scenes.BuildLaunchMenu);
		Host.RegisterScene("DALRITO-Template", Scenes.BuildPlayScene);
		Host.RegisterScene("UnityGUIBuilder", Scenes.BuildGUIBuilder);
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
					Host.Frame(4);
				else
					Console.WriteLine("no control " + rest);
				break;
			case "at":
				string[] xy = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				float x, y;
				if (xy.Length < 2 || xy.Length > 3 || (xy.Length == 3 && xy[2] != "right") || !float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					|| !float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				{
					Console.WriteLine("usage: at <x> <y> [right]");
					break;
				}
				Host.ClickAt(x, y, xy.Length == 3 ? 1 : 0);
				Host.Frame(4);
				break;
			case "type":
				Host.TypeText(rest);
				Host.Frame(2);
				break;
			case "key":
				KeyCode key;
				var modifiers = EventModifiers.None;
				string[] parts = rest.Split('+');
				try
				{
					for (int i = 0; i < parts.Length - 1; i++)
						modifiers |= parts[i] == "ctrl" ? EventModifiers.Control : (EventModifiers)Enum.Parse(typeof(EventModifiers), parts[i], true);
					key = (KeyCode)Enum.Parse(typeof(KeyCode), parts[parts.Length - 1], true);
				}
				catch (ArgumentException)
				{
					Console.WriteLine("no key " + rest);
					break;
				}
				Host.PressKey(key, modifiers);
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
				Console.WriteLine("commands: click <text>, at <x> <y> [right], type <text>, key [ctrl+][shift+][alt+]<KeyCode>, frames <n>, screen, objects <name>, record on|off|play, robot platform|motor|sensors, show <exported GUI .cs>, quit");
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
		PlatformInfo.Port motor;
		if (words.Length == 2 && words[0] == "platform" && Enum.IsDefined(typeof(TPlatformType), words[1]))
			BinderData.PlatformType = (TPlatformType)Enum.Parse(typeof(TPlatformType), words[1]);
		else if (words.Length == 3 && words[0] == "motor" && int.TryParse(words[2], out power)
			&& (motor = PlatformInfo.current.ports.Where(p => p.type == RobotInfo.Device.Type.motor).Lookup(words[1])) != null)
		{
			BinderData.EmulatorState = TEmulatorState.Running;
			new BinderData.Motor(motor.binderChannel).Command = power;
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
			var port = connection == null ? null : PlatformInfo.current.ports.Lookup(connection.port);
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
		var prefabs = Scenes.Make("Prefabs");
		prefabs.SetActive(false);
		var creatorGo = Scenes.Make("GUICreator", prefabs.transform);
		var creator = creatorGo.AddComponent<GUICreator>();
		creator.guiElementShower = creatorGo.AddComponent<GUIElementsShower>();

		var gui = new GameObject(exportedScript.Name);
		object script = typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(exportedScript).Invoke(gui, null);
		exportedScript.GetField("GUICreatorPrefab").SetValue(script, creatorGo);
	}
}
