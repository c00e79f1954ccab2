/*
 * Keeps the PolyData per-face normal and color lists aligned with the mesh's faces. Remove drops
 * entries the same way faces are deleted, and Update recomputes normals from the current vertex
 * positions, using each old normal to keep its orientation.
 */
using System.Collections.Generic;

namespace ModelImporter
{
    class LOD_ExternNormalEditor
    {
        private LOD_ManMesh2 m_mesh;
        private PolyData m_extern_info;

        public LOD_ExternNormalEditor(PolyData extern_info, LOD_ManMesh2 mesh)
        {
            m_mesh = mesh;
            m_extern_info = extern_info;
        }

        /// <summary>
        /// Indices should come largest first. Removing 4 then 2 from five entries moves nothing for
        /// 4 and then moves entry 3 into slot 2, whereas ascending order could move an entry still
        /// due for removal into a slot that is kept.
        /// </summary>
        public void Remove(List<int> sorted_faces)
        {
            foreach (int fi in sorted_faces)
            {
                // Each list is touched only when it is non-empty, so a buffer without colors or
                // normals is allowed.
                if (m_extern_info.face_norms.Count > 0)
                {
                    m_extern_info.face_norms[fi] = m_extern_info.face_norms[m_extern_info.face_norms.Count - 1];
                    m_extern_info.face_norms.RemoveAt(m_extern_info.face_norms.Count - 1);
                }
                if (m_extern_info.face_colors.Count > 0)
                {
                    m_extern_info.face_colors[fi] = m_extern_info.face_colors[m_extern_info.face_colors.Count - 1];
                    m_extern_info.face_colors.RemoveAt(m_extern_info.face_colors.Count - 1);
                }
            }
        }

        public void Update(List<int> sorted_faces)
        {
            var faceSet = m_mesh.FaceSet;

            foreach (int fi in sorted_faces)
            {
                m_extern_info.face_norms[fi] = ComputeNormal(faceSet[fi], m_extern_info.face_norms[fi]);
            }
        }

        public List<Vector3> Normals { get { return m_extern_info.face_norms; } }
        /// <summary>
        /// Does nothing; the normals already in the buffer act as the starting values that Update
        /// orients against.
        /// </summary>
        public void BuildNormals() { /* do nothing */ }

        private Vector3 ComputeNormal(LOD_TriFace face, Vector3 prev_norm)
        {
            var vertSet = m_mesh.VertexSet;
            Vector3 l0_1 = vertSet[face.m_verts[1]].pos - vertSet[face.m_verts[0]].pos;
            Vector3 l1_2 = vertSet[face.m_verts[2]].pos - vertSet[face.m_verts[1]].pos;

            Vector3 unit_norm = l0_1.cross(l1_2);

            // general normal computation
            if (!unit_norm.fuzzyZero()) { unit_norm.normalize(); }
            else
            {
                // A near-zero cross product, from a collapsed triangle, falls back to the X axis
                // instead of normalizing zero.
                unit_norm = new Vector3(1.0, 0, 0);
            }

            // Keeps the new normal on the same side as the previous one. With prev (0,0,1) and a
            // computed (0,0,-1), the dot product is -1, so the result is flipped to (0,0,1).
            if (unit_norm.dot(prev_norm) < 0)
            {
                unit_norm = -unit_norm;
            }

            return unit_norm;
        }
    }
}
