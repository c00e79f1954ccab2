using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using LevelBuilder;
using UnityEngine;
using Xunit;
using V3 = Serialization.Vector3;

/// <summary>The level builder scene: placing a library object, the inspector, undo and redo, save and open, the window title.</summary>
[Collection("Engine")]
public class BuilderTests : IDisposable
{
	[DllImport("user32.dll")]
	static extern int GetWindowText(IntPtr hwnd, StringBuilder text, int count);

	const string LevelName = "builder-test";
	readonly DALRITOPack pack = new DALRITOPack { name = "builder test pack" };
	readonly string levelFile = Path.Combine(PackageManager.DALRITOLevelsPath, LevelName + ".rvl");

	public BuilderTests()
	{
		// A 0.2 x 0.1 x 0.2 start tile, so that the level can be saved.
		var tile = new DALRITOObject { name = "Start Tile" };
		tile.Tags.Add(Tags.StartPoint);
		tile.Physics.Moveable = false;
		tile.Thumbnail = new LevelBuilder.Image(new Texture2D(1, 1));
		tile.Model.verts = new[] { new V3(-.1f, 0, -.1f), new V3(.1f, 0, -.1f), new V3(.1f, 0, .1f), new V3(-.1f, 0, .1f), new V3(-.1f, .1f, -.1f), new V3(.1f, .1f, -.1f), new V3(.1f, .1f, .1f), new V3(-.1f, .1f, .1f) };
		tile.Model.faces = new[] { new[] { 0, 1, 2 }, new[] { 0, 2, 3 }, new[] { 4, 6, 5 }, new[] { 4, 7, 6 } };
		var category = new DALRITOObjectCategory { name = "Tiles" };
		category.DALRITOObjects.Add(tile);
		var type = new DALRITOObjectType { name = "Field" };
		type.DALRITOObjectCategories.Add(category);
		pack.DALRITOObjectTypes.Add(type);
		LevelBuilder.Library.Instance.DALRITOPacks.Add(pack);
		PlayerPrefs.SetString("LevelBuilder_SelectedPack", pack.name);
		File.Delete(levelFile);

		Host.Reset();
		Host.ClearScenes();
		LevelInfo.current = null;
		Host.RegisterScene("DALRITOLevelBuilder", BuildScene);
		Host.LoadLevel(0);
		Host.Frame();
	}

	public void Dispose()
	{
		LevelBuilder.Library.Instance.DALRITOPacks.Remove(pack);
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

	/// <summary>Picks the tile in the palette; it follows the mouse until the click in the view port drops it.</summary>
	static Transform PlaceTile()
	{
		Click("Tiles");
		ClickOn(Host.Controls.Single(c => c.Kind == "RepeatButton"));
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
		var text = new StringBuilder(256);
		GetWindowText(IntPtr.Zero, text, text.Capacity);
		return text.ToString();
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
		Assert.Equal("DALRITO Level Builder - Untitled", Title());
		PlaceTile();
		Assert.Equal("DALRITO Level Builder - Untitled*", Title());
		SaveAs();
		Assert.Equal("DALRITO Level Builder - " + LevelName, Title());
		RotateRightInInspector();
		Assert.Equal("DALRITO Level Builder - " + LevelName + "*", Title());
	}
}
