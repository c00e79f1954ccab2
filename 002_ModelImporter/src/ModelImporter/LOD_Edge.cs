using System.Collections.Generic;

namespace ModelImporter
{
    /// <summary>
    /// Joins two vertices and lists the faces that use it; its heap key ranks it for collapse.
    /// </summary>
    class LOD_Edge : CTR_UHeapable
    {
        public int[] m_verts = new int[2];
        public List<int> m_faces2 = new List<int>();

        public LOD_Edge() { }

        public LOD_Edge(LOD_Edge other) : base(other)
        {
            m_verts = (int[])other.m_verts.Clone();
            m_faces2 = new List<int>(other.m_faces2);
        }

        public void SwapVertex(int v_old, int v_new)
        {
            if (m_verts[0] == v_old) m_verts[0] = v_new;
            else if (m_verts[1] == v_old) m_verts[1] = v_new;
        }

        /// <summary>
        /// Renames face f_old to f_new; with f_old empty, f_new is added.
        /// </summary>
        public void SwapFace(int f_old, int f_new)
        {
            int i = m_faces2.IndexOf(f_old);
            if (i >= 0) m_faces2[i] = f_new;
            else if (TaggedIndex.IsEmpty(f_old)) m_faces2.Add(f_new);
        }

        // An edge no face uses any more is degenerate.
        public bool Degenerate() { return m_faces2.Count == 0; }

        public bool BoundaryEdge() { return m_faces2.Count == 1; }

        /// <summary>
        /// Edges are equal when they join the same two vertices, in either order.
        /// </summary>
        public static bool operator ==(LOD_Edge a, LOD_Edge b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return (a.m_verts[0] == b.m_verts[0] && a.m_verts[1] == b.m_verts[1]) ||
                   (a.m_verts[0] == b.m_verts[1] && a.m_verts[1] == b.m_verts[0]);
        }

        public static bool operator !=(LOD_Edge a, LOD_Edge b) { return !(a == b); }

        public override bool Equals(object obj) { return this == obj as LOD_Edge; }

        public override int GetHashCode() { return m_verts[0] ^ m_verts[1]; }
    }
}
