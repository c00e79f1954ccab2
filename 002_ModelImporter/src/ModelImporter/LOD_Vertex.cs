/*
 * Holds a vertex position and the indices of the edges that touch it; the mesh edits this list as
 * edges are added, removed or renumbered.
 */
using System.Collections.Generic;

namespace ModelImporter
{
    class LOD_Vertex
    {
        public Vector3 pos;
        public List<int> m_edges;

        public LOD_Vertex(Vector3 _pos)
        {
            pos = _pos;
            m_edges = new List<int>();
        }

        public LOD_Vertex(LOD_Vertex other)
        {
            this.pos = new Vector3(other.pos);
            // Copies the edge list so that a cloned mesh edits its own adjacency.
            this.m_edges = new List<int>(other.m_edges);
        }

        public void AddEdge(int e)
        {
            // it is the duty of the user to ensure proper edges
            m_edges.Add(e);
        }

        public void RemoveEdge(int e)
        {
            m_edges.Remove(e);
        }

        /// <summary>
        /// Renames an edge index after the mesh moves an edge into a freed slot; an unknown index
        /// is ignored.
        /// </summary>
        public void SwapEdge(int e_old, int e_new)
        {
            int i = m_edges.IndexOf(e_old);
            if (i >= 0) m_edges[i] = e_new;
        }

        /// <summary>
        /// The edge collapser flags a vertex with no edges left as degenerate.
        /// </summary>
        public bool Degenerate()
        {
            return m_edges.Count == 0;
        }
    }
}
