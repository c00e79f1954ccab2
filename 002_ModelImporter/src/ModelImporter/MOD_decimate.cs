namespace ModelImporter
{
    /// <summary>
    /// Reduces the detail of a copy of a mesh by collapsing edges. Copies of a decimator go on
    /// from the same state without touching each other.
    /// </summary>
    public class MOD_decimate
    {
        /// <summary>
        /// Progress of a load as a fraction from 0 to 1, or, while reducing, the face count reached.
        /// </summary>
        public delegate void ProgressListener(float progress);

        private LOD lod;

        /// <summary>
        /// Polygons are fanned into triangles and faces with a repeated corner are left out. Faces
        /// without a normal get the one of their plane, and faces without a colour get grey.
        /// </summary>
        public MOD_decimate(PolyData pd, ProgressListener reporter)
        {
            var tris = new PolyData() { verts = pd.verts.ConvertAll(v => new Vector3(v)) };
            for (int fi = 0; fi < pd.faces.Count; fi++)
            {
                int[] f = pd.faces[fi];
                for (int i = 2; i < f.Length; i++)
                {
                    if (f[0] == f[i - 1] || f[i - 1] == f[i] || f[i] == f[0]) continue;
                    tris.faces.Add(new int[] { f[0], f[i - 1], f[i] });
                    tris.face_norms.Add(fi < pd.face_norms.Count ? new Vector3(pd.face_norms[fi]) : Normal(pd, f[0], f[i - 1], f[i]));
                    tris.face_colors.Add(fi < pd.face_colors.Count ? new Serialization.Color(pd.face_colors[fi]) : new Serialization.Color(1.0f, 0.5f, 0.5f, 0.5f));
                }
            }
            lod = new LOD(tris, reporter);
        }

        public MOD_decimate(MOD_decimate other)
        {
            lod = new LOD(other.lod);
        }

        public int FacesCount { get { return lod.info.faces.Count; } }

        /// <summary>
        /// Collapses edges until at most targetFaces faces are left, telling the listener the face
        /// count every 100 faces. Throws LOD_MeshException when no edge can collapse any more.
        /// </summary>
        public void applyModifier(int targetFaces, ProgressListener listener)
        {
            int reported = FacesCount;
            while (FacesCount > targetFaces)
            {
                if (!lod.CollapseEdge())
                {
                    throw new LOD_MeshException(LOD_MeshException.ExceptionType.e_irreducible);
                }
                if (listener != null && reported - FacesCount >= 100)
                {
                    reported = FacesCount;
                    listener(reported);
                }
            }
        }

        /// <summary>
        /// The reduced mesh itself, not a copy.
        /// </summary>
        public PolyData GetPolyData()
        {
            return lod.info;
        }

        private static Vector3 Normal(PolyData pd, int a, int b, int c)
        {
            Vector3 n = (pd.verts[b] - pd.verts[a]).cross(pd.verts[c] - pd.verts[a]);
            if (n.fuzzyZero()) return new Vector3(1.0, 0, 0);
            n.normalize();
            return n;
        }
    }
}
