/*
 * Drives the GUI-layout builder scene through its menus and file panels and checks the results:
 * layouts that save and open again, exports to a folder of files that GUICreator can display,
 * import, recent-file entries, export name checks, and selection after the font panel. xUnit
 * builds a new instance for each test, so each test gets a new temporary folder and a fresh start
 * of the scene. Dispose resets the host and deletes that folder. AddButtonAndLabel builds the
 * shared layout through the Object menu and the ObjectHandler's selectedObject. Export gives the
 * button a PNG for its normal state before exporting.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The GUI-layout builder: save and open (.ugef), export (.ugf, images, .cs) and its runtime, import.</summary>
[Collection("Engine")]
public class GuiBuilderTests : IDisposable
{
	/// <summary>
	/// A new GUID in the name keeps each test's files apart; Dispose deletes the folder with
	/// everything in it.
	/// </summary>
	readonly string folder = Path.Combine(Path.GetTempPath(), "guibuilder-" + Guid.NewGuid().ToString("N"));
	ObjectHandler objects;

	public GuiBuilderTests()
	{
		Directory.CreateDirectory(folder);
		// The file panels start on the desktop, which a user's home has.
		Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
		Ui.Start("UnityGUIBuilder", Scenes.BuildGUIBuilder);
		// Tests reach the element a menu item just added, or a click just selected, through this
		// handler's selectedObject.
		objects = (ObjectHandler)UnityEngine.Object.FindObjectOfType(typeof(ObjectHandler));
	}

	public void Dispose()
	{
		Host.Reset();
		Directory.Delete(folder, true);
	}

	/// <summary>Types the path into the open file panel and presses its button.</summary>
	static void FilePanel(string path, string button)
	{
		// The last text field in the control list is the panel's path field; a click 5 px inside
		// its corner focuses it before typing.
		GUIControl field = Host.Controls.Last(c => c.Kind == "TextField");
		Ui.ClickAt(field.Rect.x + 5f, field.Rect.y + 5f);
		Host.TypeText(path);
		Host.Frame(2);
		Ui.Click(button);
	}

	static bool Shows(string kind, string text, Rect rect)
	{
		// Rects must be exactly equal, so any change to an element's position or size after a
		// round trip fails this check.
		return Host.Controls.Any(c => c.Kind == kind && c.Text == text && c.Rect == rect);
	}

	static readonly Rect ButtonRect = new Rect(300f, 200f, 120f, 40f);
	/// <summary>
	/// The half-pixel x makes the exact Rect checks fail if a round trip rounds coordinates.
	/// </summary>
	static readonly Rect LabelRect = new Rect(300.5f, 300f, 150f, 30f);

	/// <summary>A button and a label added from the Object menu, then given their settings; returns the button.</summary>
	Button_Object AddButtonAndLabel()
	{
		Ui.Menu("Object", "Add BUTTON");
		// The Add item leaves the new element selected, so the selection is cast to its concrete
		// type and edited directly.
		var button = (Button_Object)objects.selectedObject;
		button.name = "PlayButton";
		button.title = "Play";
		button.calledFunc = "OnPlay";
		button.comment = "starts the game";
		button.gstyle.normal.textColor = Color.red;
		button.size = ButtonRect;
		// The label is added last, so it is the element the tests expect to be selected after Open
		// or Import.
		Ui.Menu("Object", "Add LABEL");
		var label = (Label_Object)objects.selectedObject;
		label.name = "Greeting";
		label.text = "Hello";
		label.size = LabelRect;
		return button;
	}

	string Export(Button_Object button)
	{
		string image = Path.Combine(folder, "normal.png");
		// A 2 x 2 texture encoded as PNG gives the normal state a real image file; the export
		// copies it to Menu/Bilder.
		File.WriteAllBytes(image, new Texture2D(2, 2).EncodeToPNG());
		button.normalBack = image;
		Ui.Menu("File", "Export final");
		FilePanel(Path.Combine(folder, "Menu.ugf"), "Save");
		// The export writes into a folder named after the file, Menu, next to the path typed into
		// the panel.
		return Path.Combine(folder, "Menu", "Menu.ugf");
	}

	[Fact]
	public void ALayoutSavedAsUgefOpensWithTheSameElementsAndSettings()
	{
		Button_Object button = AddButtonAndLabel();
		string path = Path.Combine(folder, "layout.ugef");
		Ui.Menu("File", "Save As...");
		FilePanel(path, "Save");
		Ui.Menu("File", "New");
		Assert.False(Shows("Label", "Hello", LabelRect));

		Ui.Menu("File", "Open...");
		FilePanel(path, "Open");

		Assert.True(Shows("Button", "Play", ButtonRect));
		Assert.True(Shows("Label", "Hello", LabelRect));
		Assert.Equal("Greeting", objects.selectedObject.name);
		// A click 10 px inside the button's rect selects the button, so its settings can be read.
		Ui.ClickAt(ButtonRect.x + 10f, ButtonRect.y + 10f);
		var opened = (Button_Object)objects.selectedObject;
		// A different instance shows that the values were read back from the file and not kept
		// from before.
		Assert.NotSame(button, opened);
		Assert.Equal(new[] { "PlayButton", "Play", "OnPlay", "starts the game" }, new[] { opened.name, opened.title, opened.calledFunc, opened.comment });
		Assert.Equal(Color.red, opened.gstyle.normal.textColor);
	}

	[Fact]
	public void AnExportWritesItsFilesAndGUICreatorShowsTheElements()
	{
		string ugf = Export(AddButtonAndLabel());

		Assert.True(File.Exists(ugf));
		Assert.True(File.Exists(Path.Combine(folder, "Menu", "Bilder", "normal.png")));
		string code = File.ReadAllText(Path.Combine(folder, "Menu", "Menu.cs"));
		Assert.Contains("public class Menu : MonoBehaviour", code);
		Assert.Contains("public void OnPlay()", code);

		// What the generated script does: one element a line of the layout, read by GUICreator.
		Host.RegisterScene("Exported", () =>
		{
			var go = new GameObject("GUICreator");
			var creator = go.AddComponent<GUICreator>();
			creator.guiElementShower = go.AddComponent<GUIElementsShower>();
			// The list holds one element for each line of the layout, in order: the button, which
			// calls OnPlay on go, and then the label.
			creator.CreateGUI(new ArrayList { new Button("", go, "OnPlay"), new Label("") }, ugf);
		});
		Host.LoadLevel("Exported");
		Host.Frame(2);

		Assert.True(Shows("Button", "Play", ButtonRect));
		Assert.True(Shows("Label", "Hello", LabelRect));
	}

	[Fact]
	public void ImportingAUgfGivesTheElementsBack()
	{
		string ugf = Export(AddButtonAndLabel());
		Assert.False(Shows("Button", "Play", ButtonRect));

		// The layout has unsaved changes: "No" goes on without saving.
		Ui.Menu("File", "Import");
		Ui.Click("No");
		FilePanel(ugf, "Open");

		Assert.True(Shows("Button", "Play", ButtonRect));
		Assert.True(Shows("Label", "Hello", LabelRect));
		Assert.Equal("Greeting", objects.selectedObject.name);
		// Only the normal state had an image; the others come back with none.
		Ui.ClickAt(ButtonRect.x + 10f, ButtonRect.y + 10f);
		var imported = (Button_Object)objects.selectedObject;
		Assert.EndsWith("normal.png", imported.normalBack);
		Assert.Equal(string.Empty, imported.hoverBack);
	}

	[Fact]
	public void YesToSavingANeverSavedLayoutBeforeNewSavesItThenClears()
	{
		AddButtonAndLabel();
		string path = Path.Combine(folder, "kept.ugef");
		Ui.Menu("File", "New");
		Ui.Click("Yes");
		FilePanel(path, "Save");
		Assert.False(Shows("Label", "Hello", LabelRect));

		Ui.Menu("File", "Open...");
		FilePanel(path, "Open");
		Assert.True(Shows("Label", "Hello", LabelRect));
	}

	[Fact]
	public void ARecentFileOpensTheLayoutItNamesWhenAnEarlierOneIsGone()
	{
		AddButtonAndLabel();
		string path = Path.Combine(folder, "recent.ugef");
		objects.Save(path);
		// Entry 0 names a file that does not exist; the restart below makes the builder read all
		// four entries.
		PlayerPrefs.SetString("RecentFile0", Path.Combine(folder, "gone.ugef"));
		PlayerPrefs.SetString("RecentFile1", path);
		PlayerPrefs.SetString("RecentFile2", string.Empty);
		PlayerPrefs.SetString("RecentFile3", string.Empty);
		Ui.Start("UnityGUIBuilder", Scenes.BuildGUIBuilder);

		// A recent item's text is "OpenRecent:", a tab, and then the file name.
		Ui.Menu("File", "OpenRecent:\trecent.ugef");
		Assert.True(Shows("Label", "Hello", LabelRect));

		// Saving another adds its item after this one, the only other listed.
		Ui.Menu("File", "Save As...");
		FilePanel(Path.Combine(folder, "other.ugef"), "Save");
		Ui.Click("File");
		// gone.ugef is not listed; the file saved most recently comes after recent.ugef.
		Assert.Equal(new[] { "OpenRecent:\trecent.ugef", "OpenRecent:\tother.ugef" }, Host.Controls.Select(c => c.Text).Where(t => t.StartsWith("OpenRecent")));
	}

	[Fact]
	public void NamesThatClashInTheGeneratedClassAreNotExported()
	{
		AddButtonAndLabel();
		Assert.True(objects.CanExport());
		// ScrollView clashes with a name in the generated class, so the export is refused until
		// the old name comes back.
		objects.selectedObject.name = "ScrollView";
		Assert.False(objects.CanExport());
		objects.selectedObject.name = "Greeting";

		// Two buttons calling one function would declare that method twice.
		Ui.Menu("Object", "Add BUTTON");
		var second = (Button_Object)objects.selectedObject;
		second.calledFunc = "OnPlay";
		Assert.False(objects.CanExport());
		second.calledFunc = "OnStop";
		Assert.True(objects.CanExport());
	}

	[Fact]
	public void AfterTheFontPanelClosesAClickSelectsAgain()
	{
		AddButtonAndLabel();
		Ui.Click("Font");
		Ui.Click("Cancel");
		// Once the font panel is cancelled, a click on the button must select it again.
		Ui.ClickAt(ButtonRect.x + 10f, ButtonRect.y + 10f);
		Assert.Equal("PlayButton", objects.selectedObject.name);
	}
}
