/*
 * Wraps a PolyData buffer for level-of-detail reduction. The constructor mirrors the buffer's
 * vertices and triangles into the internal mesh and then arms the decimator. After that, each
 * CollapseEdge call runs one decimation step that edits the same buffer.
 */
using System;
using System.Collections.Generic;

namespace ModelImporter
{
    class LOD
    {
        private LOD_DecimationClass intern = null;

        public PolyData info;

        public LOD(LOD other)
        {
            this.info = new PolyData(other.info);
            this.intern = new LOD_DecimationClass(other.intern, this.info);
        }

        public LOD(PolyData info, MOD_decimate.ProgressListener reporter)
        {
            // All three lists must exist; a missing one is reported as a null info argument.
            if (info.verts == null || info.face_norms == null || info.faces == null)
            {
                throw new ArgumentNullException("info");
            }
            this.info = info;
            this.intern = new LOD_DecimationClass(info);

            LOD_ManMesh2 mesh = this.intern.Mesh;

            // Vertices are set before any triangle is added, because assigning VertexSet clears
            // the mesh's faces and edges.
            mesh.VertexSet = new List<Vector3>(info.verts).ConvertAll<LOD_Vertex>((Vector3 v) => { return new LOD_Vertex(v); });
            
            foreach(var tri in info.faces)
            {
                mesh.AddTriangle(tri);
            }

            // Progress is reported as 0.5 once the mesh is built and as 1 once the decimator is
            // armed.
            if (reporter != null)
            {
                reporter(0.5f);
            }

            this.intern.FaceEditor.BuildNormals();
            this.intern.Decimator.Arm();

            if (reporter != null)
            {
                reporter(1);
            }
        }

        public bool CollapseEdge()
        {
            return this.intern.Decimator.Step();
        }
    }
}
