/*
 * Prepares imported models for display. Apply returns a rescaled, recolored copy of a model.
 * CreateDisplayObject packs each vertex's position, normal, color and texture coordinate into one
 * interleaved byte buffer, in the order given by a matching vertex declaration. It also flattens
 * the faces into 16-bit indices. Both arrays are captured by a callback that builds, optimizes and
 * textures a Direct3D mesh, and the callback goes to a lit MeshDisplayObject with a diffuse
 * material.
 */
using Microsoft.DirectX.Direct3D;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using LevelBuilder;
using Color = Serialization.Color;
using Material=Microsoft.DirectX.Direct3D.Material;

namespace ModelImporter
{

    public static class ModelFormatter
    {
        public static Model Apply(this Model model, Color color, double opacity, double scale)
        {
            // ConvertAll yields a new verts array with each vertex multiplied by scale, so scale 2
            // turns (1,0,3) into (2,0,6).
            return new Model(model) { verts = System.Array.ConvertAll(model.verts, v => v * scale), color = color };
        }

        class ColorConverter
        {
            public Color paint;
            public double opacity;

            public Color convertColor(Color cl)
            {
                // If any channel is NaN, the whole color is replaced with opaque mid-gray.
                if (float.IsNaN(cl.A) || float.IsNaN(cl.R) || float.IsNaN(cl.G) || float.IsNaN(cl.B))
                {
                    cl = new Color(1, .5f, .5f, .5f);
                }
                // Each paint channel in 0..1 is mapped to -1..1 before it is passed in, so a red
                // of 0.75 becomes 0.5.
                return new Color((float)Math2.DblInterp(opacity, cl.A, 1, 0),
                    (float)Math2.DblInterp(paint.R * 2 - 1, cl.R, 0, 1),
                    (float)Math2.DblInterp(paint.G * 2 - 1, cl.G, 0, 1),
                    (float)Math2.DblInterp(paint.B * 2 - 1, cl.B, 0, 1));
            }
        }

        public static DisplayObject CreateDisplayObject(Display3D disp, Model model)
        {
            // Starts with no vertex components and gains one flag for each attribute array that is
            // present and non-empty.
            Microsoft.DirectX.Direct3D.VertexFormats format = Microsoft.DirectX.Direct3D.VertexFormats.None;

            List<VertexElement> decl = new List<VertexElement>();
            short stride = 0;
            if (model.verts != null && model.verts.Length > 0)
            {
                decl.Add(new VertexElement(0, stride, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0));
                format |= Microsoft.DirectX.Direct3D.VertexFormats.Position;
                // Stride adds up the byte size of each element in turn. For example, position,
                // normal and texture give offsets 0, 12 and 24 and a stride of 32.
                stride += 12;
            }
            if (model.vert_norms != null && model.vert_norms.Length > 0)
            {
                decl.Add(new VertexElement(0, stride, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0));
                format |= Microsoft.DirectX.Direct3D.VertexFormats.Normal;
                stride += 12;
            }
            if (model.vert_colors != null && model.vert_colors.Length > 0)
            {
                decl.Add(new VertexElement(0, stride, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0));
                format |= Microsoft.DirectX.Direct3D.VertexFormats.Diffuse;
                stride += 4;
            }
            if (model.vert_tex != null && model.vert_tex.Length > 0)
            {
                decl.Add(new VertexElement(0, stride, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0));
                format |= Microsoft.DirectX.Direct3D.VertexFormats.Texture1;
                stride += 8;
            }
            decl.Add(VertexElement.VertexDeclarationEnd);
            byte[] verts;
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                // Runs once per position, so verts must be non-null. Every other present array
                // must be at least as long. The write order must match the declaration order
                // above.
                for (int i = 0; i < model.verts.Length; i++)
                {
                    if (model.verts != null && model.verts.Length > 0)
                    {
                        w.Write((float)model.verts[i][0]);
                        w.Write((float)model.verts[i][1]);
                        w.Write((float)model.verts[i][2]);
                    }
                    if (model.vert_norms != null && model.vert_norms.Length > 0)
                    {
                        w.Write((float)model.vert_norms[i][0]);
                        w.Write((float)model.vert_norms[i][1]);
                        w.Write((float)model.vert_norms[i][2]);
                    }
                    if (model.vert_colors != null && model.vert_colors.Length > 0)
                    {
                        Color c = model.vert_colors[i];
                        // Premultiplies the color by alpha and scales it to bytes. A=0.5 and R=1
                        // give alpha 127 and red 127. FromArgb throws if a channel falls outside
                        // 0..255.
                        int color = System.Drawing.Color.FromArgb(
                            (int)(c.A * 255),
                            (int)(c.R * c.A * 255d),
                            (int)(c.G * c.A * 255d),
                            (int)(c.B * c.A * 255d)).ToArgb();
                        w.Write(color);
                    }
                    if (model.vert_tex != null && model.vert_tex.Length > 0)
                    {
                        w.Write((float)model.vert_tex[i][0]);
                        // Flips V, so 0.25 is stored as 0.75.
                        w.Write(1f - (float)model.vert_tex[i][1]);
                    }
                }

                verts = ms.ToArray();
            }

            // Each index must fit in a short. Each face should give three indices to match the
            // face count passed to Mesh.
            short[] tris = model.faces.SelectMany(a => a).Select(a => (short)a).ToArray();

            return new MeshDisplayObject(disp, (d, o) =>
            {
                // A managed mesh keeps a system-memory copy that Direct3D can restore after the
                // device is lost.
                o.mesh = new Mesh(model.faces.Length, model.verts.Length, MeshFlags.Managed, format, disp.device);
                o.mesh.SetIndexBufferData(tris, LockFlags.None);
                o.mesh.SetVertexBufferData(verts, LockFlags.None);
                int[] adj = new int[o.mesh.NumberFaces * 3];
                // Adjacency holds three entries per face. It treats vertices within 0.5 of each
                // other as shared, then reorders faces for the vertex cache.
                o.mesh.GenerateAdjacency(0.5f, adj);
                o.mesh.OptimizeInPlace(MeshFlags.OptimizeVertexCache, adj);
                if (model.texture != null)
                {
                    o.texture = Microsoft.DirectX.Direct3D.Texture.FromBitmap(disp.device, new Bitmap(model.texture.GetImage()), Microsoft.DirectX.Direct3D.Usage.None, Microsoft.DirectX.Direct3D.Pool.Managed);
                }
            })
            {
                // Lighting is on, so the model color acts as the diffuse material.
                material = new Material
                {
                    Diffuse = model.color
                },
                lighting = true
            };
        }
    }
}
