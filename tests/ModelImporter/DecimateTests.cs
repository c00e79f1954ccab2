/*
 * Checks mesh detail reduction. A cube built from a grid of triangles is reduced to a target face
 * count and must stay closed and the same size. A copy made from a reducer must leave its source
 * alone. Converting a mesh with too many corners for 16-bit indices must fail within a minute.
 */
extern alias MI;
using System.Collections.Generic;
using System.Linq;
using MI::ModelImporter;
using Xunit;
using Vector3 = MI::Vector3;

/// <summary>Detail reduction, as the Import page's slider drives it.</summary>
public class DecimateTests
{
	/// <summary>A unit cube whose every side is an n x n grid of squares, two triangles each.</summary>
	static PolyData Cube(int n)
	{
		var pd = new PolyData();
		var index = new Dictionary<Vector3, int>();
		// Maps a grid point on one side to a vertex index and adds the point only the first time,
		// so sides share their edge and corner vertices. u and v are doubles, so u / n is a
		// fraction, e.g. 3 / 6 = 0.5.
		System.Func<int, double, double, double, int> vert = (axis, s, u, v) =>
		{
			var p = new double[3];
			p[axis] = s; p[(axis + 1) % 3] = u / n; p[(axis + 2) % 3] = v / n;
			var key = new Vector3(p[0], p[1], p[2]);
			int i;
			if (!index.TryGetValue(key, out i)) { index[key] = i = pd.verts.Count; pd.verts.Add(key); }
			return i;
		};
		for (int axis = 0; axis < 3; axis++)
			foreach (var s in new[] { 0.0, 1.0 })
				for (int u = 0; u < n; u++)
					for (int v = 0; v < n; v++)
					{
						int a = vert(axis, s, u, v), b = vert(axis, s, u + 1, v), c = vert(axis, s, u + 1, v + 1), d = vert(axis, s, u, v + 1);
						pd.faces.Add(new[] { a, b, c });
						pd.faces.Add(new[] { a, c, d });
					}
		return pd;
	}

	[Fact]
	public void ReducingAClosedMeshKeepsItClosedAndItsShapeWithinItsBounds()
	{
		var decimator = new MOD_decimate(Cube(6), null);
		// Three axes, two sides each, 36 squares a side and two triangles a square give 432 faces.
		Assert.Equal(6 * 2 * 36, decimator.FacesCount);

		decimator.applyModifier(12, null);

		var pd = decimator.GetPolyData();
		Assert.Equal(12, pd.faces.Count);
		Assert.Equal(8, pd.verts.Count);
		Assert.All(pd.verts, v => Assert.True(new[] { v.x, v.y, v.z }.All(c => c > -1e-9 && c < 1 + 1e-9)));
		Assert.Equal(new Vector3(1, 1, 1), pd.verts.Aggregate(Vector3.Maximize) - pd.verts.Aggregate(Vector3.Minimize));
		// Closed: every edge is shared by exactly two faces.
		var edges = pd.faces.SelectMany(f => new[] { 0, 1, 2 }.Select(i => System.Tuple.Create(System.Math.Min(f[i], f[(i + 1) % 3]), System.Math.Max(f[i], f[(i + 1) % 3]))));
		Assert.All(edges.GroupBy(e => e), g => Assert.Equal(2, g.Count()));
		Assert.Equal(pd.faces.Count, pd.face_norms.Count);
	}

	[Fact]
	public void ACopyReducesWithoutChangingTheDecimatorItCameFrom()
	{
		var memo = new MOD_decimate(Cube(3), null);

		var copy = new MOD_decimate(memo);
		copy.applyModifier(30, null);

		// Cube(3) has 6 × 2 × 9 = 108 faces, which the source must still report after the copy is
		// reduced.
		Assert.Equal(108, memo.FacesCount);
		Assert.True(copy.FacesCount <= 30);
		Assert.Equal(memo.FacesCount, memo.GetPolyData().faces.Count);
	}

	[Fact]
	public void AMeshWhoseCornersCannotFitSixteenBitIndicesIsRefusedInsteadOfHanging()
	{
		// 21846 separate triangles: 65538 corners, none shared, so no pass can merge any.
		var pd = new PolyData();
		for (int i = 0; i < 21846; i++)
		{
			pd.faces.Add(new[] { pd.verts.Count, pd.verts.Count + 1, pd.verts.Count + 2 });
			pd.verts.AddRange(new[] { new Vector3(i, 0, 0), new Vector3(i, 1, 0), new Vector3(i, 0, 1) });
			pd.face_norms.Add(new Vector3(1, 0, 0));
			pd.face_colors.Add(new MI::Serialization.Color(1, 1, 1, 1));
		}

		var convert = System.Threading.Tasks.Task.Run(() => Assert.ThrowsAny<System.Exception>(() => pd.ToModel()));
		// Wait returns false if the conversion has not ended within 60 s; an assertion failing
		// inside the task makes Wait throw instead.
		Assert.True(convert.Wait(60000));
	}
}
