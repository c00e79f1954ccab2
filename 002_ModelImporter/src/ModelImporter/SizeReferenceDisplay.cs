/*
 * Two display objects draw a size reference in the 3D view, placed relative to the parent
 * display's zoom. SizeReferenceDisplay2 builds an unlit textured square from static vertex and
 * index arrays and a bitmap resource. SizeReferenceDisplay loads a mesh resource and draws it lit
 * with a half-transparent grey material. Each hands its static DoReset to the base constructor,
 * and DoReset creates the Direct3D mesh (and texture) on the device it is given. Each Draw sets
 * the world transform before the base draws.
 */
using System;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;

namespace ModelImporter
{
    public class SizeReferenceDisplay2 : MeshDisplayObject
    {
        const float quadScale = 0.1935f;
        const float quadBottom = 0.2251f;
        /// <summary>
        /// A square of side quadScale: x runs ±0.09675 and y spans 0.1935, with normals facing -z
        /// and v flipped so the image's top row sits at the upper edge.
        /// </summary>
        readonly static CustomVertex.PositionNormalTextured[] quadVerts =
        {
            new CustomVertex.PositionNormalTextured(-0.096750f, -0.04355685f, 0.0f,  0.0f, 0.0f, -1.0f,  0.0f, 1.0f ),
            new CustomVertex.PositionNormalTextured(-0.096750f,  0.14994314f, 0.0f,  0.0f, 0.0f, -1.0f,  0.0f, 0.0f ),
            new CustomVertex.PositionNormalTextured( 0.096750f, -0.04355685f, 0.0f,  0.0f, 0.0f, -1.0f,  1.0f, 1.0f ),
            new CustomVertex.PositionNormalTextured( 0.096750f,  0.14994314f, 0.0f,  0.0f, 0.0f, -1.0f,  1.0f, 0.0f ),
        };

        /// <summary>
        /// Two triangles sharing the 1–2 diagonal cover the square, using 16-bit indices.
        /// </summary>
        readonly static short[] quadIdx =
        {
            0, 1, 2,
            2, 1, 3,
        };

        readonly static System.Drawing.Bitmap texImage = new System.Drawing.Bitmap(System.Windows.Application.GetResourceStream(new Uri("/buggyBot_reference.png", UriKind.Relative)).Stream);

        Display3D parent;
        public SizeReferenceDisplay2( Display3D display3D ) : base( display3D, DoReset )
        {
            parent = display3D;
            layer = -1;
            lighting = false;
        }

        static void DoReset( Device device, MeshDisplayObject obj )
        {
            obj.mesh = new Mesh( 2, 4, MeshFlags.None, CustomVertex.PositionNormalTextured.Format, device );
            obj.mesh.SetIndexBufferData( quadIdx, LockFlags.None );
            obj.mesh.SetVertexBufferData( quadVerts, LockFlags.None );
            int[] adjacencyIn = new int[obj.mesh.NumberFaces*3];
            // OptimizeInPlace needs the adjacency array, so it is generated first for the two
            // faces.
            obj.mesh.GenerateAdjacency( 0.5f, adjacencyIn );
            obj.mesh.OptimizeInPlace( MeshFlags.OptimizeVertexCache, adjacencyIn );
                                
            // A copy of the shared static bitmap is handed to the texture.
            obj.texture = Microsoft.DirectX.Direct3D.Texture.FromBitmap( device, new System.Drawing.Bitmap( texImage ), Usage.None, Pool.Managed );
        }

        public override void Draw( Device device )
        {
            // Places the object at depth zoom and half that below the centre; zoom 10 gives (0,
            // -5, 10).
            device.Transform.World = Matrix.Translation( 0, -parent.zoom/2, parent.zoom );
            base.Draw( device );
        }
    }




    public class SizeReferenceDisplay : MeshDisplayObject
    {
        Display3D parent;
        public SizeReferenceDisplay( Display3D display3D ) : base( display3D, DoReset )
        {
            parent = display3D;
            layer = -1;
            // Alpha 128 of 255 makes the grey about half transparent.
            System.Drawing.Color c = System.Drawing.Color.FromArgb( 128, 60, 60, 60 );
            material = new Material() { Ambient = c, Diffuse = c };
            lighting = true;
        }

        static void DoReset( Device device, MeshDisplayObject obj )
        {
            System.Windows.Resources.StreamResourceInfo s = System.Windows.Application.GetResourceStream( new Uri("/buggybot.x", UriKind.Relative) );
            obj.mesh = Mesh.FromStream( s.Stream, MeshFlags.Managed, device );
        }

        public override void Draw( Device device )
        {
            device.Transform.World = Matrix.Translation( 0, -parent.zoom/2, parent.zoom );
            base.Draw( device );
        }
    }
}
