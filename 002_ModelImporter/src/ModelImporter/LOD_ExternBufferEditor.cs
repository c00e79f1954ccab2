/*
 * Mirrors mesh edits into the PolyData lists, using the same index positions as the mesh.
 */
using System.Collections.Generic;

namespace ModelImporter
{
    class LOD_ExternBufferEditor
    {
        private PolyData m_extern_info;

        public void CopyModifiedVerts(LOD_ManMesh2 mesh, List<int> mod_vertices)
        {
            var vertSet = mesh.VertexSet;

            foreach (int vi in mod_vertices)
            {
                m_extern_info.verts[vi] = vertSet[vi].pos;
            }
        }

        public void CollapseEdge(int q0, int q1, Vector3 new_vertex)
        {
        }

        public void CopyModifiedFaces(LOD_ManMesh2 mesh, List<int> mod_faces)
        {
            var faceSet = mesh.FaceSet;

            foreach (int fi in mod_faces)
            {
                m_extern_info.faces[fi] = faceSet[fi].GetVerts();
            }
        }

        /// <summary>
        /// Removes a vertex by moving the last one into slot vi, matching the mesh's own
        /// swap-with-last deletion. With 5 verts and vi 1, verts[4] moves to index 1 and the list
        /// shrinks to 4.
        /// </summary>
        public void CopyBackVertex(int vi)
        {
            m_extern_info.verts[vi] = m_extern_info.verts[m_extern_info.verts.Count - 1];
            m_extern_info.verts.RemoveAt(m_extern_info.verts.Count - 1);
        }

        /// <summary>
        /// Uses the same swap-with-last removal as CopyBackVertex, applied to faces.
        /// </summary>
        public void CopyBackFace(int fi)
        {
            m_extern_info.faces[fi] = m_extern_info.faces[m_extern_info.faces.Count - 1];
            m_extern_info.faces.RemoveAt(m_extern_info.faces.Count - 1);
        }

        public LOD_ExternBufferEditor(PolyData extern_info)
        {
            m_extern_info = extern_info;
        }
    }
}
