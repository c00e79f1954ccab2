using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ModelImporter
{
	/// <summary>
	/// Something Display3D draws: lower layers first, each on a cleared depth buffer, placed by xf.
	/// </summary>
	public abstract class DisplayObject
	{
		public int layer;
		public bool lighting;
		public Matrix xf = Matrix.Identity;

		public abstract void Draw (Device device);

		/// <summary>
		/// Rebuilds the object's device resources after the device is reset.
		/// </summary>
		public abstract void Reset (Device device);

		public virtual void Dispose ()
		{
		}
	}
}
