using Microsoft.DirectX.Direct3D;
using System.Drawing;

namespace ModelImporter
{
	/// <summary>
	/// A floor grid of one-unit squares on y = 0, drawn behind everything to show size and slope.
	/// </summary>
	public class BackgroundDisplay : LineDisplayObject
	{
		public BackgroundDisplay (Display3D display3D)
		{
			layer = -2;
			lighting = false;
			int c = Color.DimGray.ToArgb ();
			for (int i = -5; i <= 5; i++) {
				endpoints.Add (new CustomVertex.PositionColored (new Microsoft.DirectX.Vector3 (i, 0, -5), c));
				endpoints.Add (new CustomVertex.PositionColored (new Microsoft.DirectX.Vector3 (i, 0, 5), c));
				endpoints.Add (new CustomVertex.PositionColored (new Microsoft.DirectX.Vector3 (-5, 0, i), c));
				endpoints.Add (new CustomVertex.PositionColored (new Microsoft.DirectX.Vector3 (5, 0, i), c));
			}
		}
	}
}
