using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level builder scene: placing a library object, the inspector, undo and redo, save and open, the window title.</summary>
[Collection("Engine")]
public class BuilderTests : IDisposable
{
	const string LevelName = "builder-test";
	readonly string levelFile = Path.Combine(PackageManager.DALRITOLevelsPath, LevelName + ".rvl");

	public BuilderTests()
	{
		File.Delete(levelFile);
		Host.Reset();
		Host.ClearScenes();
		LevelInfo.current = null;
		// The sample library: pack "Sample", Field/Tiles begins with a start tile, so that the level can be saved.
		TestData.CopyTo("Library.xml", LevelBuilder.Library.libraryPath);
		LevelBuilder.Library.Load();
		PlayerPrefs.SetString("LevelBuilder_SelectedPack", "Sample");
		Host.RegisterScene("DALRITOLevelBuilder", BuildScene);
		Host.LoadLevel(0);
		Host.Frame();
	}

	public void Dispose()
	{
		LevelBuilder.Library.Instance.DALRITOPacks.RemoveAll(p => p.name == "Sample");
		File.Delete(Path.Combine(LevelBuilder.Library.libraryPath, "Library.xml"));
		File.Delete(levelFile);
	}

	/// <summary>The builder scene as the Player builds it; Awake runs once it is built.</summary>
	static void BuildScene()
	{
		var dalrito = new GameObject("DALRITO");
		var managers = new GameObject("Managers");
		var mainMenu = managers.AddComponent<MainMenu>();
		var undo = Child<UndoRedoManager>(managers);
		var package = Child<PackageManager>(managers);
		var import = Child<ImportManager>(managers);
		var menu = new GameObject("MenuBar").AddComponent<Menu>();
		menu.MenuPosition = new Rect(0, 0, Screen.width, 30);
		var thumbnail = new GameObject("ThumbnailCamera").AddComponent<Camera>();
		thumbnail.enabled = false;
		var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		camera.orthographic = true;
		camera.pixelRect = new Rect(260, 0, 550, 743);
		camera.transform.position = new Vector3(0, 10, 0);
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		var scroll = camera.gameObject.AddComponent<scrollCamera>();
		var viewPort = camera.gameObject.AddComponent<ViewPortFunction>();
		var library = new GameObject("Library").AddComponent<Library>();
		var inspector = new GameObject("Inspector").AddComponent<Inspector>();
		var levelName = new GameObject("LevelName").AddComponent<LevelNameDisplay>();
		// The name that goes into the window title is also shown on screen.
		levelName.ShowLevelNameInsideEditor = true;
		levelName.rectDisplay = new Rect(300, 740, 300, 20);
		var table = new GameObject("Table") { tag = "Terrain", layer = RVWLBGlobalVars._RVWOTerrainLayerIndex };
		table.AddComponent<BoxCollider>().size = new Vector3(3.66f, 0.02f, 3.66f);
		table.AddComponent<DALRITOTerrainEditor>()._LibraryUI = library;
		new GameObject("GUIDialogShower") { tag = "GUIDialogShower" }.AddComponent<GUIDialogShower>();

		mainMenu.menu = menu;
		mainMenu._UndoRedoManager = import._UndoRedoManager = package._UndoRedoManager = viewPort._UndoRedoManager = levelName._UndoRedoManager = undo;
		mainMenu._PackageManager = viewPort._PackageManager = package;
		mainMenu._ImportManager = import;
		import.isEditor = true;
		import.DALRITO = package.DALRITO = dalrito;
		package.thumbnailCamera = thumbnail;
		package.thumbnailTexture = new RenderTexture(256, 256, 24);
		scroll._LibraryUI = viewPort._LibraryUI = library;
		viewPort.DALRITO = dalrito.transform;
		viewPort.HighLightMaterial = new Material();
		viewPort.HighLightMaterialInValid = new Material();
		library._ViewPortController = inspector._ViewPortController = viewPort;
		library.LibraryItemStyle = new GUIStyle { fixedWidth = 40, fixedHeight = 40 };
		library.ObjectGroupRect = new Rect(205, 25, 50, 470);
		inspector.TypeGroupRect = new Rect(5, 20, 190, 675);
	}

	static T Child<T>(GameObject parent) where T : Component
	{
		var go = new GameObject(typeof(T).Name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	static void Click(string text)
	{
		Assert.True(Host.Click(text), "no control " + text);
		Host.Frame(3);
	}

	static void ClickAt(float x, float y)
	{
		Host.ClickAt(x, y);
		Host.Frame(4);
	}

	static void ClickOn(GUIControl control)
	{
		ClickAt(control.Rect.center.x, control.Rect.center.y);
	}

	/// <summary>Picks the start tile, first in the palette; it follows the mouse until the click in the view port drops it.</summary>
	static Transform PlaceTile()
	{
		Click("Tiles");
		ClickOn(Host.Controls.First(c => c.Kind == "RepeatButton"));
		ClickAt(500, 400);
		return Tile();
	}

	/// <summary>Selects the tile by clicking it, then clicks the inspector's Rotate Right button (its second, text-less).</summary>
	static void RotateRightInInspector()
	{
		ClickAt(500, 400);
		ClickOn(Host.Controls.Where(c => c.Kind == "Button" && c.Text == string.Empty).ElementAt(1));
	}

	static void Menu(string strip, string item)
	{
		Click(strip);
		Click(item);
	}

	void SaveAs()
	{
		Menu("FILE", "Save");
		ClickOn(Host.Controls.Single(c => c.Kind == "TextField"));
		Host.TypeText(LevelName);
		Host.Frame();
		Click("Save");
	}

	static Transform Tile()
	{
		return GameObject.Find("DALRITO").transform.Cast<Transform>().Single();
	}

	static string Title()
	{
		return Host.Controls.Single(c => c.Kind == "Box" && c.Rect.y == 740).Text;
	}

	[Fact]
	public void APlacedTileTurnsInTheInspectorAndUndoAndRedoFollow()
	{
		var placed = PlaceTile();
		Vector3 position = placed.position;
		Assert.Equal("Start Tile:1", placed.name);
		Assert.InRange(position.x, -0.5f, 0f);
		Assert.InRange(position.y, 0f, 0.02f);

		RotateRightInInspector();
		Assert.Equal(90f, Tile().eulerAngles.y, 3);

		Menu("EDIT", "Undo");
		Assert.Equal(0f, Tile().eulerAngles.y, 3);
		Assert.Equal(position, Tile().position);

		Menu("EDIT", "Redo");
		Assert.Equal(90f, Tile().eulerAngles.y, 3);

		// An edit made after an undo is undone in its turn.
		Menu("EDIT", "Undo");
		RotateRightInInspector();
		Menu("EDIT", "Undo");
		Assert.Equal(0f, Tile().eulerAngles.y, 3);
	}

	[Fact]
	public void ASavedLevelOpensWithTheTileWhereItWasLeft()
	{
		PlaceTile();
		RotateRightInInspector();
		Vector3 position = Tile().position;
		SaveAs();
		Assert.True(File.Exists(levelFile));

		Menu("FILE", "New");
		Assert.Empty(GameObject.Find("DALRITO").transform.Cast<Transform>());

		Menu("FILE", "Open");
		Click(LevelName + ".rvl");
		Click("Open");
		Assert.Equal("Start Tile:1", Tile().name);
		Assert.Equal(position, Tile().position);
		Assert.Equal(90f, Tile().eulerAngles.y, 3);
	}

	[Fact]
	public void TheTitleCarriesAStarAfterAChangeAndLosesItAfterASave()
	{
		Assert.Equal("Untitled", Title());
		PlaceTile();
		Assert.Equal("Untitled*", Title());
		SaveAs();
		Assert.Equal(LevelName, Title());
		RotateRightInInspector();
		Assert.Equal(LevelName + "*", Title());
	}
}
