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
		LevelInfo.current = null;
		// The sample library: pack "Sample", Field/Tiles begins with a start tile, so that the level can be saved.
		TestData.CopyTo("Library.xml", LevelBuilder.Library.libraryPath);
		LevelBuilder.Library.Load();
		PlayerPrefs.SetString("LevelBuilder_SelectedPack", "Sample");
		Ui.Start("DALRITOLevelBuilder", () =>
		{
			Scenes.BuildLevelBuilder();
			// The name that goes into the window title is also shown on screen.
			var levelName = (LevelNameDisplay)UnityEngine.Object.FindObjectOfType(typeof(LevelNameDisplay));
			levelName.ShowLevelNameInsideEditor = true;
			levelName.rectDisplay = new Rect(300, 740, 300, 20);
		});
	}

	public void Dispose()
	{
		LevelBuilder.Library.Instance.DALRITOPacks.RemoveAll(p => p.name == "Sample");
		File.Delete(Path.Combine(LevelBuilder.Library.libraryPath, "Library.xml"));
		File.Delete(levelFile);
	}

	static void ClickOn(GUIControl control)
	{
		Ui.ClickAt(control.Rect.center.x, control.Rect.center.y);
	}

	/// <summary>Picks the start tile, first in the palette; it follows the mouse until the click in the view port drops it.</summary>
	static Transform PlaceTile()
	{
		Ui.Click("Tiles");
		ClickOn(Host.Controls.First(c => c.Kind == "RepeatButton"));
		Ui.ClickAt(500, 400);
		return Tile();
	}

	/// <summary>Selects the tile by clicking it, then clicks the inspector's Rotate Right button (its second, text-less).</summary>
	static void RotateRightInInspector()
	{
		Ui.ClickAt(500, 400);
		ClickOn(Host.Controls.Where(c => c.Kind == "Button" && c.Text == string.Empty).ElementAt(1));
	}

	void SaveAs()
	{
		Ui.Menu("FILE", "Save");
		ClickOn(Host.Controls.Single(c => c.Kind == "TextField"));
		Host.TypeText(LevelName);
		Host.Frame();
		Ui.Click("Save");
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

		Ui.Menu("EDIT", "Undo");
		Assert.Equal(0f, Tile().eulerAngles.y, 3);
		Assert.Equal(position, Tile().position);

		Ui.Menu("EDIT", "Redo");
		Assert.Equal(90f, Tile().eulerAngles.y, 3);

		// An edit made after an undo is undone in its turn.
		Ui.Menu("EDIT", "Undo");
		RotateRightInInspector();
		Ui.Menu("EDIT", "Undo");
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

		Ui.Menu("FILE", "New");
		Assert.Empty(GameObject.Find("DALRITO").transform.Cast<Transform>());

		Ui.Menu("FILE", "Open");
		Ui.Click(LevelName + ".rvl");
		Ui.Click("Open");
		Assert.Equal("Start Tile:1", Tile().name);
		Assert.Equal(position, Tile().position);
		Assert.Equal(90f, Tile().eulerAngles.y, 3);
	}

	/// <summary>On the save prompt before New, Escape cancels and "No" discards the changes.</summary>
	[Fact]
	public void EscapeOnTheSavePromptKeepsTheLevelAndNoClearsIt()
	{
		PlaceTile();
		Ui.Menu("FILE", "New");
		Host.PressKey(KeyCode.Escape);
		Host.Frame(2);
		Assert.Equal("Start Tile:1", Tile().name);
		Assert.Equal("Untitled*", Title());

		Ui.Menu("FILE", "New");
		Ui.Click("No");
		Assert.Empty(GameObject.Find("DALRITO").transform.Cast<Transform>());
	}

	/// <summary>A right click on the tile opens the context menu; its item lies over the table, which must keep the selection.</summary>
	[Fact]
	public void TheContextMenuTurnsTheTileItWasOpenedOn()
	{
		PlaceTile();
		Ui.ClickAt(500, 400, 1);
		Ui.Click("Rotate Right 90");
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
