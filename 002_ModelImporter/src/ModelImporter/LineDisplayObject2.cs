/*
 * Draws uncolored line segments whose color comes from the assigned material, using index pairs or
 * consecutive endpoint pairs as lines. Display3D restores the device material after the draw.
 */
using Microsoft.DirectX.Direct3D;

namespace ModelImporter
{
	public class LineDisplayObject2 : DisplayObject
	{
		public CustomVertex.PositionOnly[] endpoints;
		public short[] indices;
		public Material material;

		public override void Draw (Device device)
		{
			device.VertexFormat = CustomVertex.PositionOnly.Format;
			device.Material = material;

			if (indices != null) {
				device.DrawIndexedUserPrimitives (PrimitiveType.LineList,
						0, endpoints.Length, indices.Length / 2,
						indices, true, endpoints);
			} else {
				device.DrawUserPrimitives (PrimitiveType.LineList, endpoints.Length / 2, endpoints);
			}
		}

		public override void Reset (Device device)
		{
		}
	}
}
