/*
 * Draws colored line segments from a vertex list: with an index array each pair of indices makes
 * one line, otherwise each consecutive pair of endpoints does. The vertices live in user memory,
 * so Reset has nothing to rebuild after a device reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.DirectX.Direct3D;
using System.Windows;

namespace ModelImporter
{
	public class LineDisplayObject : DisplayObject
	{
		public List<CustomVertex.PositionColored> endpoints = new List<CustomVertex.PositionColored>();
		public short[] indices = null;

		public override void Draw(Device device)
		{
			device.VertexFormat = CustomVertex.PositionColored.Format;
			if (indices != null) {
				device.DrawIndexedUserPrimitives(PrimitiveType.LineList, 0, endpoints.Count, indices.Length/2, indices, true, endpoints.ToArray());
			} else {
				device.DrawUserPrimitives(PrimitiveType.LineList, endpoints.Count/2, endpoints.ToArray());
			}
		}

		public override void Reset (Device device)
		{
		}
	}
}
