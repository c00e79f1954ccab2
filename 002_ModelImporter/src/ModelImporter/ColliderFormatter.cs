using LevelBuilder;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ModelImporter
{
	public static class ColliderFormatter
	{
		/// <summary>
		/// A see-through box, or for round shapes a sphere stretched to the scale; the selected one is yellow.
		/// </summary>
		public static DisplayObject CreateColliderDisplay (Display3D disp, Collider c, bool selected)
		{
			var color = selected ? System.Drawing.Color.FromArgb (96, 255, 255, 0) : System.Drawing.Color.FromArgb (64, 0, 160, 255);
			return new MeshDisplayObject (disp, (d, o) =>
			{
				o.mesh = c.shape == ColliderShape.Box ? Mesh.Box (d, 1, 1, 1) : Mesh.Sphere (d, 0.5f, 16, 16);
			})
			{
				xf = Matrix.Scaling ((float) c.scale.x, (float) c.scale.y, (float) c.scale.z)
					* Matrix.RotationYawPitchRoll ((float) (c.rotation.y * Math2.DEG2RAD), (float) (c.rotation.x * Math2.DEG2RAD), (float) (c.rotation.z * Math2.DEG2RAD))
					* Matrix.Translation ((float) c.position.x, (float) c.position.y, (float) c.position.z),
				material = new Material { Diffuse = color, Ambient = color },
				lighting = true
			};
		}
	}
}
