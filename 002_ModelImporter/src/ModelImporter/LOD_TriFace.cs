namespace ModelImporter
{
    /// <summary>
    /// A triangle as three vertex indices.
    /// </summary>
    class LOD_TriFace
    {
        public int[] m_verts = new int[3];

        public LOD_TriFace() { }

        public LOD_TriFace(LOD_TriFace other)
        {
            m_verts = (int[])other.m_verts.Clone();
        }

        public void SwapVertex(int v_old, int v_new)
        {
            for (int i = 0; i < 3; i++)
            {
                if (m_verts[i] == v_old) m_verts[i] = v_new;
            }
        }

        // A collapse can leave a face with a repeated vertex.
        public bool Degenerate()
        {
            return m_verts[0] == m_verts[1] || m_verts[1] == m_verts[2] || m_verts[2] == m_verts[0];
        }

        // A copy, so the external buffer never shares the mesh's array.
        public int[] GetVerts() { return (int[])m_verts.Clone(); }
    }
}
