/*
 * Imports small meshes from STL text, binary STL and OBJ files written into a per-test temp
 * folder, and checks the vertices, faces, normals and colours that come back. The tetrahedron
 * helpers write the same four facets in each STL form and expect the repeated corners to merge
 * into four vertices.
 */
extern alias MI;
using System;
using System.IO;
using System.Linq;
using MI::ModelImporter;
using Xunit;

/// <summary>Importing STL and OBJ files, as the Import page does.</summary>
public class ImportTests : IDisposable
{
	// A tetrahedron: four facets, each corner shared by three of them.
	static readonly double[][] corners = { new double[] { 0, 0, 0 }, new double[] { 1, 0, 0 }, new double[] { 0, 1, 0 }, new double[] { 0, 0, 1 } };
	/// <summary>
	/// These are corner indices per facet. Every corner appears in three facets, so an STL holding
	/// twelve corner positions should merge to four vertices.
	/// </summary>
	static readonly int[][] facets = { new[] { 0, 2, 1 }, new[] { 0, 1, 3 }, new[] { 0, 3, 2 }, new[] { 1, 2, 3 } };

	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own folder, created in the
	/// constructor and deleted with its contents in Dispose.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	public ImportTests() { Directory.CreateDirectory(dir); }

	public void Dispose() { Directory.Delete(dir, true); }

	static void AssertTetrahedron(PolyData pd)
	{
		Assert.Equal(4, pd.verts.Count);
		Assert.Equal(4, pd.faces.Count);
		// Each face needs three distinct indices, so merging must not fold two corners of one face
		// together.
		Assert.All(pd.faces, f => Assert.Equal(3, f.Distinct().Count()));
		Assert.Equal(4, pd.face_norms.Count);
		Assert.Equal(4, pd.face_colors.Count);
	}

	/// <summary>The tetrahedron as a binary STL under the given 80-byte header; the first facet carries firstAttribute.</summary>
	string BinaryTetrahedron(byte[] header, ushort firstAttribute)
	{
		var path = Path.Combine(dir, "tetra.stl");
		using (var w = new BinaryWriter(File.Create(path)))
		{
			// Binary STL layout: the 80-byte header, a 32-bit facet count, then for each facet a
			// normal of three floats, nine corner floats and a 16-bit attribute, 50 bytes in all.
			w.Write(header);
			w.Write((uint)facets.Length);
			foreach (var f in facets)
			{
				for (int i = 0; i < 3; i++) w.Write(0f);
				foreach (var c in f) foreach (var x in corners[c]) w.Write((float)x);
				w.Write(f == facets[0] ? firstAttribute : (ushort)0);
			}
		}
		return path;
	}

	[Fact]
	public void AsciiStlImportsWithSharedCornersMerged()
	{
		var path = Path.Combine(dir, "tetra.stl");
		using (var w = new StreamWriter(path))
		{
			w.WriteLine("solid tetra");
			foreach (var f in facets)
			{
				w.WriteLine("  facet normal 0 0 0\n    outer loop");
				foreach (var c in f) w.WriteLine("      vertex {0} {1} {2}", corners[c][0], corners[c][1], corners[c][2]);
				w.WriteLine("    endloop\n  endfacet");
			}
			w.WriteLine("endsolid tetra");
		}

		AssertTetrahedron(STLFile.import(path, null).ToPolyData(null));
	}

	[Fact]
	public void AsciiStlCubeWithZeroNormalsImportsWithUnitNormalsAndMergedCornersThatKeepTheirFaces()
	{
		// Each side's corners counter-clockwise from outside; corner i is at (bit 0, bit 1, bit 2) of i, which '0'..'7' end in too.
		var stl = "solid cube\n";
		foreach (var q in new[] { "0462", "1375", "0154", "2673", "0231", "4576" })
			foreach (var f in new[] { new[] { q[0], q[1], q[2] }, new[] { q[0], q[2], q[3] } })
				stl += "facet normal 0 0 0\nouter loop\n" + string.Concat(f.Select(c => string.Format("vertex {0} {1} {2}\n", c & 1, c >> 1 & 1, c >> 2 & 1))) + "endloop\nendfacet\n";
		var path = Path.Combine(dir, "cube.stl");
		File.WriteAllText(path, stl + "endsolid cube\n");

		var pd = new MOD_decimate(STLFile.import(path, null).ToPolyData(null), null).GetPolyData();
		var model = pd.ToModel();

		// Six sides of four corners each make 24, so a corner shared by three sides is expected
		// once per side in the model.
		Assert.Equal(24, model.verts.Length);
		Assert.All(model.vert_norms, n => Assert.Equal(1, n.dot(n), 9));
		// Each face keeps its corners' positions in order, so its winding still faces outward.
		Assert.Equal(pd.faces.Select(f => f.Select(v => pd.verts[v])), model.faces.Select(f => f.Select(v => model.verts[v])));
	}

	[Fact]
	public void BinaryStlImportsWithSharedCornersMergedAndFacetColoursUnderAColorHeader()
	{
		var header = System.Text.Encoding.ASCII.GetBytes("COLOR=\x10\x20\x30 binary".PadRight(80));
		// The first facet's attribute 0x001F is expected to give red 1; the others, with attribute
		// 0, take the header's first colour byte, 0x10 / 255.
		var pd = STLFile.import(BinaryTetrahedron(header, 0x001F), null).ToPolyData(null);

		AssertTetrahedron(pd);
		Assert.Equal(1f, pd.face_colors[0].R);
		Assert.Equal(0x10 / 255f, pd.face_colors[1].R);
	}

	[Fact]
	public void BinaryStlWithHeaderColourBytesAbove127KeepsItsFacetsAndColour()
	{
		var header = new byte[80];
		System.Text.Encoding.ASCII.GetBytes("COLOR=").CopyTo(header, 0);
		new byte[] { 0xC3, 0xA9, 0x40 }.CopyTo(header, 6);
		var pd = STLFile.import(BinaryTetrahedron(header, 0), null).ToPolyData(null);

		AssertTetrahedron(pd);
		Assert.Equal(new[] { 0xC3 / 255f, 0xA9 / 255f, 0x40 / 255f }, new[] { pd.face_colors[0].R, pd.face_colors[0].G, pd.face_colors[0].B });
	}

	[Fact]
	public void DotDecimalsImportUnderACommaCulture()
	{
		var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
		// de-DE writes decimals with a comma, so the files' dot decimals read as 0.5 only if
		// parsing ignores the thread culture; finally puts the old culture back.
		System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try
		{
			var stl = Path.Combine(dir, "half.stl");
			File.WriteAllText(stl, "solid half\nfacet normal 0 0 1\nouter loop\nvertex 0.5 0 0\nvertex 1 0 0\nvertex 0 1 0\nendloop\nendfacet\nendsolid half\n");
			var obj = Path.Combine(dir, "half.obj");
			File.WriteAllText(obj, "v 0.5 0 0\nv 1 0 0\nv 0 1 0\nvt 0.25 0.75\nvn 0.5 0 1\nf 1 2 3\n");

			Assert.Equal(0.5, STLFile.import(stl, null).ToPolyData(null).verts[0].x);
			Assert.Equal(0.5, OBJFile.import(obj).verts[0].x);
		}
		finally
		{
			System.Threading.Thread.CurrentThread.CurrentCulture = culture;
		}
	}

	[Fact]
	public void AsciiStlWithABrokenFacetIsRefused()
	{
		var path = Path.Combine(dir, "bad.stl");
		// The facet normal has only two numbers, and the file ends there.
		File.WriteAllText(path, "solid bad\n  facet normal 0 0\n");

		Assert.Throws<FormatException>(() => STLFile.import(path, null));
	}

	[Fact]
	public void ObjImportsPositionsAndFaces()
	{
		var path = Path.Combine(dir, "shape.obj");
		File.WriteAllText(path, "# a quad and a triangle\nv 0 0 0\nv 1 0 0\nv 1 1 0\nv 0 1 0\n\nv 0 0 1\nf 1 2 3 4\nf 1 2 5\n");

		var pd = OBJFile.import(path);

		Assert.Equal(5, pd.verts.Count);
		Assert.Equal(new[] { 1.0, 1, 0 }, new[] { pd.verts[2].x, pd.verts[2].y, pd.verts[2].z });
		// Indices become zero-based, the blank line and the comment are skipped, and the quad
		// stays a four-index face.
		Assert.Equal(new[] { new[] { 0, 1, 2, 3 }, new[] { 0, 1, 4 } }, pd.faces);
	}

	[Fact]
	public void ObjFacesWhoseTextureIndicesDifferImportBesideNormalLinesAndThreeComponentTextures()
	{
		var path = Path.Combine(dir, "textured.obj");
		// f 1/3 2/1 3/2 gives a position index and then a texture index for each corner; only the
		// positions 0, 1, 2 should reach the faces.
		File.WriteAllText(path, "v 0 0 0\nv 1 0 0\nv 0 1 0\nvt 0 0 0\nvt 1 0 0\nvt 0 1 0\nvn 0 0 1\nf 1/3 2/1 3/2\n");

		Assert.Equal(new[] { new[] { 0, 1, 2 } }, OBJFile.import(path).faces);
	}
}
