using System;
using System.Collections.Generic;
using System.Linq;

namespace ModelImporter
{
    static class LOD_EdgeCollapser
    {
        /// <summary>
        /// Merges edge ei's endpoints by relabelling vi0's faces to vi1. Returns false when the
        /// t-junction test rejects the collapse; the mesh is then left unchanged. On success, the
        /// out lists give the indices the caller must delete or refresh. The three degenerate lists
        /// are sorted in descending order.
        /// </summary>
        public static bool CollapseEdge(int ei, LOD_ManMesh2 mesh,
             out List<int> degenerate_edges, out List<int> degenerate_faces,
             out List<int> degenerate_vertices, out List<int> new_edges,
             out List<int> update_faces, out List<int> update_vertices)
        {
            degenerate_faces = new List<int>();
            degenerate_vertices = new List<int>();
            new_edges = new List<int>();
            update_faces = new List<int>();
            update_vertices = new List<int>();

            var VertexSet = mesh.VertexSet;
            var EdgeSet = mesh.EdgeSet;
            var FaceSet = mesh.FaceSet;

            int vi0 = EdgeSet[ei].m_verts[0];
            int vi1 = EdgeSet[ei].m_verts[1];

            // get the star of v0 and v1
            HashSet<int> edge_star = new HashSet<int>();
            edge_star.UnionWith(mesh.VertexEdges(vi0));
            edge_star.UnionWith(mesh.VertexEdges(vi1));

            // Every edge touching either endpoint is disconnected. Surviving faces then get fresh
            // edges, reported in new_edges, so all the old ones count as degenerate.
            degenerate_edges = edge_star.ToList();

            // get the faces that are going to be updated
            List<int>[] vfaces = new List<int>[2];
            vfaces[0] = mesh.VertexFaces(vi0);
            vfaces[1] = mesh.VertexFaces(vi1);

            HashSet<int> faces_to_update = new HashSet<int>();
            faces_to_update.UnionWith(vfaces[0]);
            faces_to_update.UnionWith(vfaces[1]);

            // get the edges of the faces that will be updated
            List<int> nbr_edges = faces_to_update.SelectMany(mesh.FaceEdges).ToList();

            // remove the edges that are going to be deleted
            // to get the updateable edge neighbors. I.e. edges whose
            // TJunction values will change.
            HashSet<int> updateable_edges = new HashSet<int>(nbr_edges);
            // What remains are the affected faces' edges that touch neither endpoint. These edges
            // lose and regain faces.
            updateable_edges.ExceptWith(degenerate_edges);

            // this is TJunction test
            // The returns false if the update will create different TJunctions
            if (TJunctionTest(mesh, degenerate_edges, ei))
            {
                return false;
            }

            // This query is lazy. It is read only in the vertex check below, after SwapVertex, so
            // it yields the faces' post-collapse vertices. It can repeat a vertex, so the vertex
            // lists may hold duplicates.
            IEnumerable<int> new_vertex_faces = faces_to_update.SelectMany(mesh.FaceVertices);

            // disconnect vertex/faces that will be destroyed
            foreach (int eid in degenerate_edges)
            {
                var edge = EdgeSet[eid];
                VertexSet[edge.m_verts[0]].RemoveEdge(eid);
                VertexSet[edge.m_verts[1]].RemoveEdge(eid);
            }


            // remove from the update_edges the updateable_edges
            // whose faces are going to disconnected
            HashSet<int> degenerate_faces_set = new HashSet<int>(faces_to_update);

            // Affected faces are detached here and the surviving ones are reattached by
            // ConnectTriangle. Detaching first keeps an edge from listing a face twice.
            foreach (int uer in updateable_edges)
            {
                var eu = EdgeSet[uer];
                // A snapshot is iterated because Remove changes the live collection.
                foreach (int fid in eu.m_faces2.ToArray())
                {
                    if (degenerate_faces_set.Contains(fid)) { eu.m_faces2.Remove(fid); }
                }
            }

            // modify the faces using the vertex
            foreach (int fid in vfaces[0])
            {
                FaceSet[fid].SwapVertex(vi0, vi1);
            }

            // see which faces will be degenerate
            foreach (int fid in faces_to_update)
            {
                // A face that held both endpoints now repeats a vertex.
                if (FaceSet[fid].Degenerate())
                {
                    degenerate_faces.Add(fid);
                }
                else
                {
                    update_faces.Add(fid);
                }
            }

            // connect the updated faces again
            foreach (int fid in update_faces)
            {
                // This must follow the degeneracy check, because ConnectTriangle requires a
                // non-degenerate face.
                mesh.ConnectTriangle(fid, new_edges);
            }

            // see which edges will be degenerate
            foreach (int eu in updateable_edges)
            {
                // A surviving edge left with no faces is degenerate.
                if (EdgeSet[eu].Degenerate())
                {
                    degenerate_edges.Add(eu);
                }
            }

            // see which vertices will be degenerate
            foreach (int vid in new_vertex_faces)
            {
                if (VertexSet[vid].Degenerate())
                {
                    degenerate_vertices.Add(vid);
                }
                else
                {
                    update_vertices.Add(vid);
                }
            }

            // sort these descending
            degenerate_edges.Sort(TaggedIndex.greater); // sort degenerate edges in descneding order
            degenerate_faces.Sort(TaggedIndex.greater); // sort degenerate faces in descending order
            degenerate_vertices.Sort(TaggedIndex.greater);

            return true;
        }



        /// <summary>
        /// test if a t-junction would be created if edges are collapsed
        /// Ignores t-junctions with degenerate triangles.
        /// </summary>
        /// <returns></returns>
        private static bool TJunctionTest(LOD_ManMesh2 mesh, List<int> e_v0v1, int collapse_edge)
        {
            int edge_count = e_v0v1.Count;
            // An empty star also rejects the collapse.
            if (edge_count == 0) { return true; }

            List<LOD_Edge> EdgeSet = mesh.EdgeSet;

            int v0 = EdgeSet[collapse_edge].m_verts[0];
            int v1 = EdgeSet[collapse_edge].m_verts[1];

            // create temp edge
            List<LOD_Edge> tmp_edges = new List<LOD_Edge>(e_v0v1.Count);
            // Copies are used so the real edges stay untouched.
            foreach (int ei in e_v0v1)
            {
                tmp_edges.Add(new LOD_Edge(EdgeSet[ei]));
            }

            foreach (LOD_Edge edge in tmp_edges)
            {
                if (edge.m_verts[0] == v0) edge.m_verts[0] = v1;
                if (edge.m_verts[1] == v0) edge.m_verts[1] = v1;
                // Endpoints are ordered so an edge compares equal regardless of its direction.
                if (edge.m_verts[0] > edge.m_verts[1]) Utilities.Swap(ref edge.m_verts[0], ref edge.m_verts[1]);
            }

            // Sorting puts equal pairs next to each other. Three equal edges in a row count as 2
            // collisions.
            tmp_edges.Sort(less);

            LOD_Edge prev_edge = null;
            int collisions = 0;

            foreach (LOD_Edge edge in tmp_edges)
            {
                if ((prev_edge != null) && (edge.m_verts[0] == prev_edge.m_verts[0]) &&
                     (edge.m_verts[1] == prev_edge.m_verts[1]))
                {
                    // possible t-junction
                    collisions++;
                }

                prev_edge = edge;
            }

            if (EdgeSet[collapse_edge].BoundaryEdge()) { return collisions > 1; } // 2 adjacent triangles will become degenerate
            else { return collisions > 2; } // 1 possible will become degenerate
        }

        /// <summary>
        /// Lexicographic order on (low, high) endpoint indices. Subtraction cannot overflow for
        /// non-negative indices.
        /// </summary>
        private static int less(LOD_Edge a, LOD_Edge b)
        {
            if (a.m_verts[0] == b.m_verts[0])
            {
                return a.m_verts[1] - b.m_verts[1];
            }
            else
            {
                return a.m_verts[0] - b.m_verts[0];
            }
        }
    }
}
