namespace ModelImporter
{
    /// <summary>
    /// Reduces a copy of a mesh by collapsing edges; a copied decimator goes on on its own.
    /// </summary>
    public class MOD_decimate
    {
        /// <summary>
        /// A load's progress from 0 to 1, or, while reducing, the face count reached.
        /// </summary>
        public delegate void ProgressListener(float progress);

        private LOD lod;

        /// <summary>
        /// Fans polygons into triangles, leaving out repeated corners, and fills in missing or zero normals and missing colours.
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
                    tris.face_norms.Add(fi < pd.face_norms.Count && !pd.face_norms[fi].fuzzyZero() ? new Vector3(pd.face_norms[fi]) : Normal(pd, f[0], f[i - 1], f[i]));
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
        /// Collapses edges down to targetFaces, throwing LOD_MeshException when none can collapse.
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
            return LOD_QSDecimator.Normal(pd.verts[a], pd.verts[b], pd.verts[c]) ?? new Vector3(1.0, 0, 0);
        }
    }
}
