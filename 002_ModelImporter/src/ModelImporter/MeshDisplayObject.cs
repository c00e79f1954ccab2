/*
 * Wraps a mesh and an optional texture whose contents come from a caller-supplied reset handler.
 * The handler runs once at construction with the display's current device and again on every
 * device reset. Dispose frees both and nulls them, so a lost device leaves nothing stale.
 */
using System;
using System.Linq;
using Microsoft.DirectX.Direct3D;
using System.Drawing;

namespace ModelImporter
{
	public class MeshDisplayObject : DisplayObject
	{
		public Mesh mesh;

		public Texture texture;

		private Action<Device, MeshDisplayObject> resetHandler;

		public MeshDisplayObject (Display3D d3, Action<Device, MeshDisplayObject> resetHandler) : base ()
		{
			this.resetHandler = resetHandler;
			resetHandler (d3.device, this);
		}

		public override void Dispose ()
		{
			if (mesh != null) {
			    mesh.Dispose ();
				mesh = null;
			}
			if (texture != null) {
				texture.Dispose();
				texture = null;
			}
			base.Dispose ();
		}

		public override void Draw (Device device)
		{
			var numAttributeGroups = mesh.GetAttributeTable ().Length;

			// Every subset is drawn with the same texture and material. In the texture factor,
			// alpha is 255 for diffuse channels of 0 or 255 and lowest near the middle: the
			// default of 127 gives |255-254| = 1.
			for (var i = 0; i < numAttributeGroups; ++i) {
				if (texture != null) {
					device.SetTexture (0, texture);
				}
				device.Material = material;

				// The texture factor alpha is derived from the brightest diffuse channel
				device.RenderState.TextureFactor = Color.FromArgb (
	                Math.Abs(255 - 2 * Math.Max(material.Diffuse.R, Math.Max(material.Diffuse.G, material.Diffuse.B))),
	                material.Diffuse.R,
	                material.Diffuse.G,
	                material.Diffuse.B).ToArgb();

				mesh.DrawSubset (i);
			}
		}

		public override void Reset (Device device)
		{
			resetHandler (device, this);
		}

		public Material material = defaultMaterial;

		static readonly Material defaultMaterial = new Material () {
				Ambient = Color.FromArgb (0x7F7F7F7F),
				Diffuse = Color.FromArgb (0x7F7F7F7F),
		};
	}
}
