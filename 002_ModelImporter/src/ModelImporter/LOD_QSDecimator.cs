using System.Collections.Generic;
using System.Linq;

namespace ModelImporter
{
    /// <summary>
    /// Quadric-error decimator: the edge whose merged vertex strays least from its faces' planes goes first.
    /// </summary>
    class LOD_QSDecimator
    {
        private LOD_ManMesh2 m_mesh;
        private LOD_ExternNormalEditor m_face_editor;
        private LOD_ExternBufferEditor m_buffer_editor;
        private CTR_UHeap m_heap;

        // One quadric per vertex, index-aligned with the mesh's: [0..5] the symmetric A as
        // SymmetricMatrix3x3 stores it, [6..8] b and [9] c; the error at x is x.A.x + 2 b.x + c.
        // The heap is a max-heap, so an edge's key is its negated error.
        private List<double[]> m_quadrics;

        public LOD_QSDecimator(LOD_ManMesh2 mesh, LOD_ExternNormalEditor face_editor, LOD_ExternBufferEditor buffer_editor)
        {
            m_mesh = mesh;
            m_face_editor = face_editor;
            m_buffer_editor = buffer_editor;
            m_heap = new CTR_UHeap();
            m_quadrics = new List<double[]>();
        }

        public LOD_QSDecimator(LOD_QSDecimator other, LOD_ManMesh2 mesh, LOD_ExternNormalEditor face_editor, LOD_ExternBufferEditor buffer_editor)
        {
            m_mesh = mesh;
            m_face_editor = face_editor;
            m_buffer_editor = buffer_editor;
            // The copied edges keep their heap positions, so the heap vector is copied as it is.
            m_heap = new CTR_UHeap(other.m_heap);
            m_quadrics = other.m_quadrics.ConvertAll(q => (double[])q.Clone());
        }

        /// <summary>
        /// Builds the quadrics from the face planes, plus steep walls on open borders, and heaps every edge.
        /// </summary>
        public void Arm()
        {
            var verts = m_mesh.VertexSet;
            m_quadrics = verts.ConvertAll(v => new double[10]);

            foreach (LOD_TriFace face in m_mesh.FaceSet)
            {
                Vector3 n = Normal(face);
                if (n != null) AddPlane(face.m_verts, n, verts[face.m_verts[0]].pos, 1);
            }

            foreach (LOD_Edge edge in m_mesh.EdgeSet)
            {
                Vector3 n = edge.BoundaryEdge() ? Normal(m_mesh.FaceSet[edge.m_faces2[0]]) : null;
                if (n == null) continue;
                Vector3 p0 = verts[edge.m_verts[0]].pos, wall = (verts[edge.m_verts[1]].pos - p0).cross(n);
                if (wall.fuzzyZero()) continue;
                wall.normalize();
                AddPlane(edge.m_verts, wall, p0, BOUNDARY_WEIGHT);
            }

            for (int ei = 0; ei < m_mesh.EdgeSet.Count; ei++)
            {
                Rank(ei);
                m_heap.Insert(m_mesh.EdgeSet, ei);
            }
        }

        /// <summary>
        /// Collapses the cheapest edge; a refused edge sinks to the bottom, and false means none may collapse.
        /// </summary>
        public bool Step()
        {
            int ei = m_heap.Top();
            if (TaggedIndex.IsEmpty(ei) || double.IsNegativeInfinity(m_mesh.EdgeSet[ei].HeapKey))
            {
                return false;
            }

            LOD_Edge edge = m_mesh.EdgeSet[ei];
            int v0 = edge.m_verts[0], v1 = edge.m_verts[1];
            double[] q = Sum(m_quadrics[v0], m_quadrics[v1]);
            Vector3 pos = Optimum(q, v0, v1);

            List<int> degenerate_edges, degenerate_faces, degenerate_vertices, new_edges, update_faces, update_vertices;
            if (!LOD_EdgeCollapser.CollapseEdge(ei, m_mesh, out degenerate_edges, out degenerate_faces,
                out degenerate_vertices, out new_edges, out update_faces, out update_vertices))
            {
                m_heap.Remove(m_mesh.EdgeSet, edge.HeapPos);
                edge.HeapKey = double.NegativeInfinity;
                m_heap.Insert(m_mesh.EdgeSet, ei);
                return true;
            }

            // v0's faces now use v1, which takes the merged quadric and the best position.
            m_quadrics[v1] = q;
            m_mesh.VertexSet[v1].pos = pos;

            // Dead edges leave their vertices' stars; a vertex left with no edge dies too, which
            // always includes v0.
            foreach (int e in degenerate_edges)
            {
                foreach (int v in m_mesh.EdgeSet[e].m_verts)
                {
                    m_mesh.VertexSet[v].RemoveEdge(e);
                    if (m_mesh.VertexSet[v].Degenerate()) degenerate_vertices.Add(v);
                }
            }

            // New edges join the heap before any delete, since a delete may move one of them.
            foreach (int e in new_edges)
            {
                Rank(e);
                m_heap.Insert(m_mesh.EdgeSet, e);
            }

            m_face_editor.Update(update_faces);
            m_buffer_editor.CopyModifiedFaces(m_mesh, update_faces);
            m_buffer_editor.CopyModifiedVerts(m_mesh, update_vertices);

            // Deletes run from the highest index down, so the last element swapped into a freed
            // slot is never one still waiting to be deleted.
            foreach (int e in degenerate_edges)
            {
                m_heap.Remove(m_mesh.EdgeSet, m_mesh.EdgeSet[e].HeapPos);
                m_mesh.DeleteEdge(e, m_heap);
            }

            m_face_editor.Remove(degenerate_faces);
            foreach (int f in degenerate_faces)
            {
                m_mesh.DeleteFace(m_buffer_editor, f);
            }

            foreach (int v in degenerate_vertices.Distinct().OrderByDescending(v => v))
            {
                m_mesh.DeleteVertex(m_buffer_editor, v);
                m_quadrics[v] = m_quadrics[m_quadrics.Count - 1];
                m_quadrics.RemoveAt(m_quadrics.Count - 1);
            }

            return true;
        }

        private void Rank(int ei)
        {
            LOD_Edge edge = m_mesh.EdgeSet[ei];
            double[] q = Sum(m_quadrics[edge.m_verts[0]], m_quadrics[edge.m_verts[1]]);
            edge.HeapKey = -Error(q, Optimum(q, edge.m_verts[0], edge.m_verts[1]));
        }

        /// <summary>
        /// The point of least error, -A^-1 b, or else the best of the edge's ends and middle.
        /// </summary>
        private Vector3 Optimum(double[] q, int v0, int v1)
        {
            Vector3 p0 = m_mesh.VertexSet[v0].pos, p1 = m_mesh.VertexSet[v1].pos, mid = (p0 + p1) / 2;
            var a = new SymmetricMatrix3x3(q[0], q[1], q[2], q[3], q[4], q[5]);
            // A cannot be inverted on flat or straight stretches; a point further from the middle
            // than the edge is long is not trusted either.
            if (a.invert())
            {
                Vector3 x = -(a * new Vector3(q[6], q[7], q[8]));
                if ((x - mid).dot(x - mid) <= (p1 - p0).dot(p1 - p0)) return x;
            }
            return new[] { mid, p0, p1 }.OrderBy(p => Error(q, p)).First();
        }

        private const double BOUNDARY_WEIGHT = 1000;

        private Vector3 Normal(LOD_TriFace face)
        {
            var verts = m_mesh.VertexSet;
            return Normal(verts[face.m_verts[0]].pos, verts[face.m_verts[1]].pos, verts[face.m_verts[2]].pos);
        }

        // The unit normal of the triangle's plane, or null for a triangle without area.
        internal static Vector3 Normal(Vector3 p0, Vector3 p1, Vector3 p2)
        {
            Vector3 n = (p1 - p0).cross(p2 - p0);
            if (n.fuzzyZero()) return null;
            n.normalize();
            return n;
        }

        // Adds weight times the squared distance to the plane through p with unit normal n.
        private void AddPlane(IEnumerable<int> vis, Vector3 n, Vector3 p, double weight)
        {
            double d = -n.dot(p);
            double[] plane = { n.x * n.x, n.x * n.y, n.x * n.z, n.y * n.y, n.y * n.z, n.z * n.z, n.x * d, n.y * d, n.z * d, d * d };
            foreach (int vi in vis)
            {
                for (int i = 0; i < 10; i++) m_quadrics[vi][i] += weight * plane[i];
            }
        }

        private static double Error(double[] q, Vector3 p)
        {
            return q[0] * p.x * p.x + 2 * q[1] * p.x * p.y + 2 * q[2] * p.x * p.z
                 + q[3] * p.y * p.y + 2 * q[4] * p.y * p.z + q[5] * p.z * p.z
                 + 2 * (q[6] * p.x + q[7] * p.y + q[8] * p.z) + q[9];
        }

        private static double[] Sum(double[] a, double[] b)
        {
            double[] r = new double[10];
            for (int i = 0; i < 10; i++) r[i] = a[i] + b[i];
            return r;
        }
    }
}
