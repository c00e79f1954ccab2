/*
 * Writes a small mesh file into the library folder, imports it into an object with a model, mass
 * and collider, nests that object in a pack, saves the library and loads it back. The test then
 * checks that the name, faces, vertex heights, colour, mass and collider came back. The assertion
 * on the library path comes first so that saving and loading stay inside the temporary folder.
 */
extern alias MI;
using System.IO;
using System.Linq;
using MI::LevelBuilder;
using MI::ModelImporter;
using Xunit;
using Color = MI::Serialization.Color;

/// <summary>Saving an imported object into the library, as the Editor page does, and loading it back.</summary>
[Collection("Engine")]
public class LibraryTests
{
	[Fact]
	public void AnImportedObjectSavedToTheLibraryLoadsBackWithItsModelPhysicsAndCollider()
	{
		// Test runs point HOME, the documents folder, at a temporary folder.
		Assert.StartsWith(Path.GetTempPath(), MI::LevelBuilder.Library.libraryPath);
		Directory.CreateDirectory(MI::LevelBuilder.Library.libraryPath);
		var file = Path.Combine(MI::LevelBuilder.Library.libraryPath, "tetra.obj");
		// A tetrahedron: four corners and four triangles, written with 1-based OBJ vertex indices.
		File.WriteAllText(file, "v 0 0 0\nv 1 0 0\nv 0 1 0\nv 0 0 1\nf 1 3 2\nf 1 2 4\nf 1 4 3\nf 2 3 4\n");

		var pd = new MOD_decimate(OBJFile.import(file), null).GetPolyData();
		var obj = new DALRITOObject { name = "tetra" };
		obj.Colliders.Add(new Collider(pd.ToModel()).Apply(2));
		obj.Model = pd.ToModel().Apply(new Color(1, 1, 0, 0), 0, 2);
		obj.Physics.Mass = 3.5f;
		var cat = new DALRITOObjectCategory { name = "Custom" };
		cat.DALRITOObjects.Add(obj);
		var type = new DALRITOObjectType { name = "Custom" };
		type.DALRITOObjectCategories.Add(cat);
		var pack = new DALRITOPack { name = "Custom" };
		pack.DALRITOObjectTypes.Add(type);
		MI::LevelBuilder.Library.Instance.DALRITOPacks.Add(pack);
		MI::LevelBuilder.Library.Instance.Save();

		Assert.True(MI::LevelBuilder.Library.Load());
		// Single at each level also fails the test if the reload brings back more than one Custom
		// pack or more than one entry below it.
		var back = MI::LevelBuilder.Library.Instance.DALRITOPacks.Single(p => p.name == "Custom").DALRITOObjectTypes.Single().DALRITOObjectCategories.Single().DALRITOObjects.Single();
		Assert.Equal("tetra", back.name);
		Assert.Equal(obj.Model.faces, back.Model.faces);
		Assert.Equal(obj.Model.verts.Select(v => v.y), back.Model.verts.Select(v => v.y));
		Assert.Equal(1f, back.Model.color.R);
		Assert.Equal(3.5f, back.Physics.Mass);
		var collider = back.Colliders.Single();
		// The vertices span 0 to 1 on each axis, so the expected centre (1, 1, 1) and size (2, 2,
		// 2) match that span doubled by the factor 2 given to Apply.
		Assert.Equal(new MI::Vector3(1, 1, 1), collider.position);
		Assert.Equal(new MI::Vector3(2, 2, 2), collider.scale);
	}
}
