using System;
using System.Collections.Generic;
using System.Linq;

namespace ModelImporter
{
    /// <summary>
    /// Vertices list their edge indices, edges hold two vertices and their faces, and faces hold
    /// three vertices. Every delete swaps in the last element, so all references to that element's
    /// old index must be rewritten.
    /// </summary>
    class LOD_ManMesh2
    {
        List<LOD_Vertex> m_verts;  // list of vertices
        List<LOD_TriFace> m_faces; // list of triangle faces
        List<LOD_Edge> m_edges;

        Vector3 m_bbox_min;
        Vector3 m_bbox_max;

        public LOD_ManMesh2()
        {
            m_bbox_min = new Vector3(0, 0, 0);
            m_bbox_max = new Vector3(0, 0, 0);
            m_verts = new List<LOD_Vertex>();
            m_faces = new List<LOD_TriFace>();
            m_edges = new List<LOD_Edge>();
        }

        public LOD_ManMesh2(LOD_ManMesh2 other)
        {
            this.m_bbox_min = new Vector3(other.m_bbox_min);
            this.m_bbox_max = new Vector3(other.m_bbox_max);
            // Each element is copied, so the copy's adjacency lists are independent of other's.
            this.m_verts = other.m_verts.ConvertAll<LOD_Vertex>((LOD_Vertex v) => { return new LOD_Vertex(v); });
            this.m_faces = other.m_faces.ConvertAll<LOD_TriFace>((LOD_TriFace f) => { return new LOD_TriFace(f); });
            this.m_edges = other.m_edges.ConvertAll<LOD_Edge>((LOD_Edge e) => { return new LOD_Edge(e); });
        }


        public void AddTriangle(int[] verts)
        {
            LOD_TriFace face = new LOD_TriFace();
            face.m_verts[0] = verts[0];
            face.m_verts[1] = verts[1];
            face.m_verts[2] = verts[2];

            // A new face takes the index equal to the count before it is added. Edges shared with
            // earlier faces get this face attached rather than duplicated.
            int fi = m_faces.Count;
            m_faces.Add(face);

            List<int> new_edges = new List<int>();

            InsertEdge(verts[0], verts[1], fi, new_edges);
            InsertEdge(verts[1], verts[2], fi, new_edges);
            InsertEdge(verts[2], verts[0], fi, new_edges);
        }

        // this triangle must NOT be degenerate
        public void ConnectTriangle(int fi, List<int> new_edges)
        {
            LOD_TriFace face = FaceSet[fi];

            InsertEdge(face.m_verts[0], face.m_verts[1], fi, new_edges);
            InsertEdge(face.m_verts[1], face.m_verts[2], fi, new_edges);
            InsertEdge(face.m_verts[2], face.m_verts[0], fi, new_edges);
        }

        ///
        /// The VertexSet tends to be the externding controlling buffer.
        /// Setting this to a new list will clear out the faces and edges.
        /// 
        public List<LOD_Vertex> VertexSet
        {
            get { return m_verts; }
            // Faces and edges are cleared because their indices point into the old list. Capacity
            // is half the vertex count; for example, 1000 vertices reserve 500.
            set { m_verts = value; m_faces.Clear(); m_edges.Clear(); m_faces.Capacity = m_verts.Count / 2; m_edges.Capacity = m_verts.Count / 2; }
        }
        /// <summary>
        /// Read only access to the face set
        /// </summary>
        public List<LOD_TriFace> FaceSet
        {
            get { return m_faces; }
        }

        /// <summary>
        /// Read only access to the edge set
        /// </summary>
        public List<LOD_Edge> EdgeSet
        {
            get { return m_edges; }
        }

        /// <summary>
        /// Get the vertices in the face with in the specified face index
        /// </summary>
        /// <param name="fi"></param>
        /// <returns></returns>
        public List<int> FaceVertices(int fi)
        {
            LOD_TriFace face = this.FaceSet[fi];
            return new List<int>() { face.m_verts[0], face.m_verts[1], face.m_verts[2] };
        }

        /// <summary>
        /// Get the 3 edge indices corresponding to the face
        /// </summary>
        /// <param name="fi"></param>
        /// <returns></returns>
        public List<int> FaceEdges(int fi)
        {
            LOD_TriFace face = this.FaceSet[fi];
            List<int> star_0 = this.VertexSet[face.m_verts[0]].m_edges;
            List<int> star_1 = this.VertexSet[face.m_verts[1]].m_edges;
            List<int> star_2 = this.VertexSet[face.m_verts[2]].m_edges;

            // Each pair of vertex stars should share exactly one edge. Any total other than three
            // is reported as non-manifold.
            List<int> edges = new List<int>(5);

            edges.AddRange(star_0.Intersect(star_1));
            edges.AddRange(star_1.Intersect(star_2));
            edges.AddRange(star_2.Intersect(star_0));

            if (edges.Count != 3)
            {
                throw new LOD_MeshException(LOD_MeshException.ExceptionType.e_non_manifold);
            }

            return edges;
        }

        /// <summary>
        /// Get the 2 vertex indices corresponding to the edge
        /// </summary>
        /// <param name="ei"></param>
        /// <returns></returns>
        public int[] EdgeVertices(int ei)
        {
            return EdgeSet[ei].m_verts;
        }

        /// <summary>
        /// Get faces sharing this edge
        /// </summary>
        /// <param name="ei"></param>
        /// <returns></returns>
        public List<int> EdgeFaces(int ei)
        {
            LOD_Edge edge = this.EdgeSet[ei];
            return new List<int>(edge.m_faces2);
        }

        /// <summary>
        /// Get the edges on the given vertex
        /// </summary>
        /// <param name="vi"></param>
        /// <returns></returns>
        public List<int> VertexEdges(int vi)
        {
            List<int> vert_edges = this.VertexSet[vi].m_edges;
            return new List<int>(vert_edges);
        }

        public List<int> VertexFaces(int vi)
        {
            List<int> vert_edges = this.VertexSet[vi].m_edges;

            // A face reaches the vertex through two of its edges; the set removes the repeat. The
            // order of the result is unspecified.
            HashSet<int> face_set = new HashSet<int>();

            foreach (int e in vert_edges)
            {
                face_set.UnionWith(this.EdgeSet[e].m_faces2);
            }

            return face_set.ToList();
        }

        public void SetBBox(Vector3 bbox_min, Vector3 bbox_max)
        {
            m_bbox_min = bbox_min;
            m_bbox_max = bbox_max;
        }

        public Vector3 BBoxMin { get { return m_bbox_min; } }
        public Vector3 BBoxMax { get { return m_bbox_max; } }

        /// <summary>
        /// Internal copy back and delete of the vertex. 
        /// If there is moved data, store it in the mod_vertex/face vectors
        /// </summary>
        /// <param name="v"></param>
        public void DeleteVertex(LOD_ExternBufferEditor extern_editor, int v)
        {
            if (this.VertexSet.Count == 1)
            {
                VertexSet.Clear();
                return;
            }

            int swap_id = this.VertexSet.Count - 1;


            // The last vertex moves into slot v. Faces and edges that refer to it are relabelled
            // first, and the changed faces are pushed to the external buffer. For example, with 8
            // vertices, deleting 2 turns vertex 7 into 2.
            if (swap_id != v)
            {
                // get the face indices that need to be updated
                List<int> faces = VertexFaces(swap_id);

                // get the edge indices that need to be updated
                List<int> v_edges = VertexEdges(swap_id);

                foreach (int fi in faces)
                {
                    this.FaceSet[fi].SwapVertex(swap_id, v);
                }

                foreach (int ei in v_edges)
                {
                    this.EdgeSet[ei].SwapVertex(swap_id, v);
                }

                this.VertexSet[v] = this.VertexSet[swap_id];

                extern_editor.CopyModifiedFaces(this, faces);
            }

            this.VertexSet.RemoveAt(this.VertexSet.Count - 1);
            // This does the same move on PolyData.verts, keeping it aligned.
            extern_editor.CopyBackVertex(v);
        }

        public void DeleteEdge(int e, CTR_UHeap heap)
        {
            if (this.EdgeSet.Count == 1)
            {
                EdgeSet.Clear();
                return;
            }

            int swap_id = this.EdgeSet.Count - 1;

            if (swap_id != e)
            {
                int[] v = EdgeVertices(swap_id);

                VertexSet[v[0]].SwapEdge(swap_id, e);
                VertexSet[v[1]].SwapEdge(swap_id, e);

                this.EdgeSet[e] = this.EdgeSet[swap_id];
                // The heap stores edge indices. The moved edge's heap slot is rewritten to its new
                // index.
                heap.HeapVector[this.EdgeSet[e].HeapPos] = e;
            }

            this.EdgeSet.RemoveAt(this.EdgeSet.Count - 1);
        }

        public void DeleteFace(LOD_ExternBufferEditor extern_editor, int f)
        {
            if (this.FaceSet.Count == 1)
            {
                FaceSet.Clear();
                return;
            }

            int swap_id = this.FaceSet.Count - 1;

            if (swap_id != f)
            {
                // FaceEdges reads the vertex stars, so the last face's adjacency must still be
                // intact here.
                List<int> edges = FaceEdges(swap_id);

                foreach (int ei in edges)
                {
                    this.EdgeSet[ei].SwapFace(swap_id, f);
                }

                this.FaceSet[f] = this.FaceSet[swap_id];
            }

            this.FaceSet.RemoveAt(swap_id);
            extern_editor.CopyBackFace(f);
        }

        /// <summary>
        /// sanity check a face
        /// </summary>
        /// <param name="f"> index to the face to check</param>
        public void SC_TriFace(int f)
        {
            LOD_TriFace face = this.FaceSet[f];

            if (face.m_verts[0] == face.m_verts[1] ||
                face.m_verts[1] == face.m_verts[2] ||
                face.m_verts[2] == face.m_verts[0])
            {
                throw new Exception("Face vertices are not unique");
            }
        }

        /// <summary>
        /// Find edge regardless of order of vertices
        /// Returns TaggedIndex.Empty if the edge is not found
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        private int FindEdge(int v1, int v2)
        {
            LOD_Edge to_find = new LOD_Edge();

            to_find.m_verts[0] = v1;
            to_find.m_verts[1] = v2;

            // Searching v1's star is enough, because an edge joining v1 and v2 is listed on both
            // vertices.
            foreach (int ei in this.VertexSet[v1].m_edges)
            {
                LOD_Edge at_ei = this.EdgeSet[ei];

                if (at_ei == to_find)
                {
                    return ei;
                }
            }

            return -1;
        }

        /// <summary>
        /// Insert edge if not already been added. Always inserts v1 first
        /// Also updates the other directional info in the vertex.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        private bool InsertEdge(int v1, int v2, int f, List<int> new_edges)
        {
            int ei = FindEdge(v1, v2);
            if (TaggedIndex.IsEmpty(ei))
            {
                // generate new edge
                LOD_Edge new_edge = new LOD_Edge();
                new_edge.m_verts[0] = v1;
                new_edge.m_verts[1] = v2;

                // A new edge takes the index equal to the count before it is added.
                ei = m_edges.Count;
                new_edge.m_faces2.Add(f);
                m_edges.Add(new_edge);

                // add new edge to both vertices
                this.VertexSet[v1].AddEdge(ei);
                this.VertexSet[v2].AddEdge(ei);
                // Only edges created here are reported; reused edges only gain face f.
                new_edges.Add(ei);
            }
            else
            {
                // fix existing edge
                LOD_Edge edge = this.EdgeSet[ei];
                edge.SwapFace(TaggedIndex.Empty, f); // insert the new face
            }

            return true;
        }
    }
}
