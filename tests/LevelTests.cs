/*
 * Round-trips level data through the library file, the legacy XML converter, the builder's .rvl
 * save and the launch menu. Helpers build one-triangle objects, a one-category pack and a
 * two-object level. Each test adds its packs or files under names that start with levelsjob and
 * removes them in finally, because the library instance, LevelInfo.current and player prefs live
 * on between tests.
 */
using System;
using System.IO;
using System.Linq;
using LevelBuilder;
using UnityEngine;
using Xunit;
using Vector3 = Serialization.Vector3;

/// <summary>Level files: the library, legacy conversion, saving as .rvl and picking a level on the launch menu.</summary>
[Collection("Engine")]
public class LevelTests
{
	/// <summary>
	/// This player-prefs key holds the path of the level the launch menu opens; the menu test saves
	/// its value and restores it.
	/// </summary>
	const string PlayLevelKey = "Level Builder - Play Level";

	/// <summary>A one-triangle object, tagged as given.</summary>
	static DALRITOObject Triangle(string name, params Tags[] tags)
	{
		var obj = new DALRITOObject { name = name };
		obj.Model.verts = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1) };
		obj.Model.faces = new[] { new[] { 0, 1, 2 } };
		obj.Tags.AddRange(tags);
		return obj;
	}

	static DALRITOPack Pack(string pack, string type, string category, params DALRITOObject[] objects)
	{
		var c = new DALRITOObjectCategory { name = category };
		c.DALRITOObjects.AddRange(objects);
		var t = new DALRITOObjectType { name = type };
		t.DALRITOObjectCategories.Add(c);
		var p = new DALRITOPack { name = pack };
		p.DALRITOObjectTypes.Add(t);
		return p;
	}

	/// <summary>A level with a start tile and a block, to be saved at path.</summary>
	static DALRITOLevel Level(string name, string path)
	{
		var level = new DALRITOLevel { name = name, FilePath = path };
		var start = Triangle("Start 1", Tags.StartPoint);
		start.position = new Vector3(0.5f, 0, -0.5f);
		var block = Triangle("Block", Tags.Obstacle);
		// The scale (2, 1, 2) is checked again after the .rvl round trip.
		block.scale = new Vector3(2, 1, 2);
		((DALRITOScene)level.scene).WorldObjects.AddRange(new[] { start, block });
		// The one start point is named after the start tile, which matches what the loaded level
		// is checked to list.
		level.startpoints = new[] { new LevelInfo.StartingPoint { name = "Start 1", desc = "Start 1" } };
		return level;
	}

	static string LevelsFile(string name)
	{
		Directory.CreateDirectory(PackageManager.DALRITOLevelsPath);
		return Path.Combine(PackageManager.DALRITOLevelsPath, name);
	}

	static void Delete(params string[] files)
	{
		foreach (string file in files)
			File.Delete(file);
	}

	[Fact]
	public void TheLibrarySavesAPackToLibraryXmlAndLoadsItBackWithoutEmptyNodes()
	{
		// Save writes to libraryPath, so the test first makes sure that path lies in the temp
		// folder, then keeps any existing Library.xml text to put back afterwards.
		Assert.StartsWith(Path.GetTempPath(), LevelBuilder.Library.libraryPath);
		Directory.CreateDirectory(LevelBuilder.Library.libraryPath);
		string file = Path.Combine(LevelBuilder.Library.libraryPath, "Library.xml");
		string before = File.Exists(file) ? File.ReadAllText(file) : null;
		var pack = Pack("levelsjob pack", "Shapes", "Triangles", Triangle("tri", Tags.Grabbable));
		// An empty category, an empty type and an empty pack are added so that the saved XML can
		// be checked to leave all three out.
		pack.DALRITOObjectTypes[0].DALRITOObjectCategories.Add(new DALRITOObjectCategory { name = "Empty category" });
		pack.DALRITOObjectTypes.Add(new DALRITOObjectType { name = "Empty type" });
		try
		{
			LevelBuilder.Library.Instance.DALRITOPacks.Add(pack);
			LevelBuilder.Library.Instance.DALRITOPacks.Add(new DALRITOPack { name = "levelsjob empty pack" });
			LevelBuilder.Library.Instance.Save();
			string saved = File.ReadAllText(file);
			Assert.Contains("levelsjob pack", saved);
			Assert.DoesNotContain("Empty category", saved);
			Assert.DoesNotContain("Empty type", saved);
			Assert.DoesNotContain("levelsjob empty pack", saved);

			// After reloading from the file, the pack found by name must bring the object back
			// with its path, tag, face and vertex x values 0, 1, 0.
			Assert.True(LevelBuilder.Library.Load());
			var back = LevelBuilder.Library.Instance.DALRITOPacks.Lookup("levelsjob pack");
			var obj = back.DALRITOObjectTypes.Single().DALRITOObjectCategories.Single().DALRITOObjects.Single();
			Assert.Equal("Shapes/Triangles/tri", back.DALRITOObjectTypes[0].name + "/" + back.DALRITOObjectTypes[0].DALRITOObjectCategories[0].name + "/" + obj.name);
			Assert.Equal(Tags.Grabbable, obj.Tags.Single());
			Assert.Equal(new[] { new[] { 0, 1, 2 } }, obj.Model.faces);
			Assert.Equal(new[] { 0f, 1f, 0f }, obj.Model.verts.Select(v => v.x));
		}
		finally
		{
			// before is null only when no library file existed; in that case the test's file is
			// removed instead of rewritten.
			if (before == null)
				File.Delete(file);
			else
				File.WriteAllText(file, before);
			LevelBuilder.Library.Instance.DALRITOPacks.RemoveAll(p => p.name.StartsWith("levelsjob"));
		}
	}

	[Fact]
	public void ALegacyLevelConvertsWithItsObjectsAndStartPoints()
	{
		// The converter looks objects up in the library by the legacy indices' names.
		var tiles = Pack("Curriculum", "Tiles", "START/STOP", Triangle("StartTile", Tags.StartPoint), Triangle("StopTile", Tags.Goal));
		// The 3DModels type goes in front of Tiles, so type index 0 is 3DModels/CUBES and index 1
		// is Tiles/START/STOP. The pack itself is inserted at index 0 so that it is pack index 0.
		tiles.DALRITOObjectTypes.Insert(0, Pack("Curriculum", "3DModels", "CUBES", Triangle("blueBlock")).DALRITOObjectTypes[0]);
		LevelBuilder.Library.Instance.DALRITOPacks.Insert(0, tiles);
		string file = LevelsFile("levelsjob-legacy.xml");
		File.WriteAllText(file,
			"<DALRITOLevel><LevelSettings DALRITOLevelName=\"Old level\" />" +
			"<WorldObjects ID=\"1\" PackIndex=\"0\" TypeIndex=\"1\" CategoryIndex=\"0\" Name=\"Start A\">" +
			"<GlobalPostion X=\"1\" Y=\"5\" Z=\"2\" /><GlobalScale X=\"100\" Y=\"50\" Z=\"100\" /><GlobalRotation X=\"0\" Y=\"0.7071068\" Z=\"0\" W=\"0.7071068\" /></WorldObjects>" +
			"<WorldObjects ID=\"1\" PackIndex=\"0\" TypeIndex=\"0\" CategoryIndex=\"0\" Name=\"Crate\">" +
			"<GlobalPostion X=\"-3\" Y=\"0\" Z=\"4\" /><GlobalScale X=\"100\" Y=\"100\" Z=\"100\" /><GlobalRotation X=\"0\" Y=\"0\" Z=\"0\" W=\"1\" /></WorldObjects>" +
			"</DALRITOLevel>");
		try
		{
			ImportManager.LoadLevel(file);

			var level = (DALRITOLevel)LevelInfo.current;
			Assert.Equal("Old level", level.name);
			var objects = ((DALRITOScene)level.scene).WorldObjects;
			Assert.Equal(new[] { "Start A", "Crate" }, objects.Select(o => o.name));
			Assert.Equal(Tags.StartPoint, objects[0].Tags.Single());
			// The legacy y of 5 is expected to come out as 0, while x and z carry over.
			Assert.Equal(new UnityEngine.Vector3(1, 0, 2), (UnityEngine.Vector3)objects[0].position);
			// Legacy scale 100, 50, 100 becomes 1, 0.5, 1, each component divided by 100.
			Assert.Equal(new UnityEngine.Vector3(1, 0.5f, 1), (UnityEngine.Vector3)objects[0].scale);
			// The quaternion (0, 0.7071068, 0, 0.7071068) has a half-angle of 45° about y, so the
			// yaw is 90°.
			Assert.Equal(90f, objects[0].rotation.y, 3);
			Assert.Equal(new UnityEngine.Vector3(-3, 0, 4), (UnityEngine.Vector3)objects[1].position);
			// The start point takes the StartPoint object's name, and that very instance must
			// become the current starting point.
			Assert.Equal("Start A", level.startpoints.Single().name);
			Assert.Same(level.startpoints[0], LevelInfo.currentStartingPoint);
		}
		finally
		{
			LevelBuilder.Library.Instance.DALRITOPacks.Remove(tiles);
			Delete(file);
		}
	}

	[Fact]
	public void ALevelSavedAsRvlLoadsBackEqual()
	{
		string xml = LevelsFile("levelsjob-saved.xml"), rvl = Path.ChangeExtension(xml, "rvl");
		// The level is made current with an .xml path; saving is expected to write the .rvl beside
		// it.
		LevelInfo.current = Level("Saved level", xml);
		try
		{
			Ui.Start("DALRITOLevelBuilder", Scenes.BuildLevelBuilder);
			// The player moved the block in the builder.
			GameObject.Find("Block").transform.position = new UnityEngine.Vector3(1, 0, 1);
			((PackageManager)UnityEngine.Object.FindObjectOfType(typeof(PackageManager))).SaveCurrentLevel();
			var saved = (DALRITOLevel)LevelInfo.current;

			ImportManager.LoadLevel(rvl);

			var back = (DALRITOLevel)LevelInfo.current;
			// A distinct instance shows that the values below came from the file and not from the
			// object still in memory.
			Assert.NotSame(saved, back);
			Assert.Equal(rvl, back.FilePath);
			Assert.Equal("Saved level", back.name);
			Assert.Equal("Start 1", back.startpoints.Single().name);
			var objects = ((DALRITOScene)back.scene).WorldObjects;
			Assert.Equal(new[] { "Start 1", "Block" }, objects.Select(o => o.name));
			// The position (1, 0, 1) comes from the moved scene object, not from the level data
			// the test built.
			Assert.Equal(new UnityEngine.Vector3(1, 0, 1), (UnityEngine.Vector3)objects[1].position);
			Assert.Equal(new UnityEngine.Vector3(2, 1, 2), (UnityEngine.Vector3)objects[1].scale);
			Assert.Equal(Tags.Obstacle, objects[1].Tags.Single());
			Assert.Equal(new[] { new[] { 0, 1, 2 } }, objects[1].Model.faces);
			// The schematic image and its feature list also survive the round trip; they are
			// compared by width and by feature names.
			Assert.Equal(saved.schematic.image.GetImage().width, back.schematic.image.GetImage().width);
			Assert.Equal(new[] { "Start 1", "Block" }, back.schematic.features.Select(f => f.name));
		}
		finally
		{
			Host.Reset();
			LevelInfo.current = null;
			Delete(xml, rvl);
		}
	}

	[Fact]
	public void TheLaunchMenuListsTheLevelFilesAndPicksTheSecond()
	{
		string first = LevelsFile("levelsjob-first.rvl"), second = LevelsFile("levelsjob-second.rvl");
		// This random temp folder holds a file with the same name as one in the levels folder.
		string outside = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, "levelsjob-first.rvl");
		DALRITOLevel.Save(Level("First level", first));
		DALRITOLevel.Save(Level("Second level", second));
		// The previous preference is kept for restoring; setting the key to first makes the menu
		// load that level on start.
		string pref = PlayerPrefs.GetString(PlayLevelKey);
		PlayerPrefs.SetString(PlayLevelKey, first);
		LevelInfo.current = null;
		try
		{
			Ui.Start("LaunchMenu", () =>
			{
				var menu = new GameObject("LaunchMenu").AddComponent<LaunchMenu>();
				menu.selectButtonStyle = new GUIStyle { fixedWidth = 250, fixedHeight = 30 };
			});
			Assert.Equal("First level", LevelInfo.current.name);

			// Clicking the current level's name opens the list of level files, shown without their
			// .rvl extension.
			Ui.Click("First level");
			Assert.True(Ui.Shows("levelsjob-first"));
			Ui.Click("levelsjob-second");

			Assert.Equal("Second level", LevelInfo.current.name);
			Assert.Equal(second, ((DALRITOLevel)LevelInfo.current).FilePath);
			Assert.Equal(second, PlayerPrefs.GetString(PlayLevelKey));

			// Browsed from elsewhere under a name the levels folder has: it loads from where it is, and the folder's level stays.
			DALRITOLevel.Save(Level("Outside level", outside));
			((LaunchMenu)UnityEngine.Object.FindObjectOfType(typeof(LaunchMenu))).OpenPanelDidEnd(new FileDialogResult { canceled = false, filename = outside });
			// Handing the menu a file-dialog answer directly, as the open panel would, loads the
			// outside file; the same-named file in the levels folder must still hold First level.
			Assert.Equal("Outside level", LevelInfo.current.name);
			Assert.Equal("First level", DALRITOLevel.Load(first).name);
		}
		finally
		{
			Host.Reset();
			LevelInfo.current = null;
			PlayerPrefs.SetString(PlayLevelKey, pref);
			Delete(first, second);
			Directory.Delete(Path.GetDirectoryName(outside), true);
		}
	}
}
