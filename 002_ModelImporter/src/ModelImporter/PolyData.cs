using System;
using System.Collections.Generic;
using System.Linq;

namespace ModelImporter
{
    /// <summary>
    /// Indexed mesh with one normal and one colour per face. face_norms and face_colors must stay
    /// the same length as faces and in the same order.
    /// </summary>
    public class PolyData
    {
        public List<Vector3> verts;
        public List<int[]> faces;
        public List<Vector3> face_norms;
        public List<Serialization.Color> face_colors;

        public PolyData()
        {
            verts = new List<Vector3>();
            faces = new List<int[]>();
            face_norms = new List<Vector3>();
            face_colors = new List<Serialization.Color>();
        }
        /// <summary>
        /// Deep copy: vertices, face arrays, normals and colours are all duplicated, so edits to
        /// the copy do not reach other.
        /// </summary>
        public PolyData(PolyData other)
        {
            this.verts = other.verts.ConvertAll( v => new Vector3(v) );
            this.faces = other.faces.ConvertAll( f => (int[])f.Clone() );
            this.face_norms = other.face_norms.ConvertAll( v => new Vector3(v) );
            this.face_colors = other.face_colors.ConvertAll( v => new Serialization.Color(v) );
        }

        public LevelBuilder.Model ToModel()
        {
            LevelBuilder.Model mod = new LevelBuilder.Model();
            FacesToVerts( out mod.faces, out mod.verts, out mod.vert_norms, out mod.vert_colors );
            mod.color.A = 1; mod.color.R=0.5f; mod.color.G=0.5f; mod.color.B=0.5f;
            return mod;
        }

        /// <summary>
        /// Splits each shared vertex into one copy per group of its faces with similar normal and
        /// colour, and averages the group's normals and colours. Faces must be triangles, because
        /// only the first three corners are rewritten.
        /// </summary>
        public void FacesToVerts( out int[][] ofaces, out Vector3[] overts, out Vector3[] onorms, out Serialization.Color[] ocolors )
        {
            // Starts at 15 degrees and widens by 15 degrees each pass until at most 65535 vertices
            // result, to fit 16-bit indices. Past 180 degrees every normal matches, so the count
            // can only shrink to the colour-driven splits. If those alone exceed 65535 the mesh
            // cannot be reduced enough.
            for(double angleThreshold = 15.0*Math.PI/180.0; ; angleThreshold += 15.0*Math.PI/180.0)
            {
                double angleThresh = Math.Cos(angleThreshold);     //threshold to avoid merging flat edges

                List<int>[] face_sets = new List<int>[verts.Count];
                for(int i=0; i<verts.Count; i++)
                    face_sets[i] = new List<int>();

                for(int fi=0; fi<faces.Count; fi++)
                {
                    // Normalizes the stored face normals in place, so the dot product below is a
                    // cosine.
                    face_norms[fi].normalize();
                    foreach(int vi in faces[fi])
                        face_sets[vi].Add(fi); //add each face as a candidate for all of its constituent vertices
                }

                ofaces = faces.Select(f => (int[])f.Clone()).ToArray();
                List<Vector3> newverts = new List<Vector3>();
                List<Vector3> newnorms = new List<Vector3>();
                List<Serialization.Color> newcolors = new List<Serialization.Color>();
                for(int i=0; i<verts.Count; i++)
                {
                    List<List<int>> setofsets = new List<List<int>>();
                    foreach(int face in face_sets[i])
                    {
                        Vector3 norm = face_norms[face];
                        Serialization.Color color = face_colors[face];
                        //find a set of neighbors with a similar surface normal and color
                        List<int> similarFaces = setofsets.FirstOrDefault(f => f.Min(p => norm.dot(face_norms[p])) > angleThresh && f.Max(p => colorDistance(color, face_colors[p])) < 0.1);
                        if(similarFaces != null)
                            similarFaces.Add(face);
                        else
                            setofsets.Add(new List<int> { face });
                    }

                    foreach(List<int> faceset in setofsets)
                    {
                        foreach(int face in faceset) //for each member of each face
                        {
                            for(int vi=0; vi<3; vi++) //for each vertex
                            {
                                if(faces[face][vi] == i)  //if it's the one that needs to be changed
                                {
                                    ofaces[face][vi] = newverts.Count; //replace it with the next new vertex
                                    break;
                                }
                            }
                        }

                        newverts.Add(verts[i]);                     //add new vertex
                        // A plain mean of unit normals, which is not renormalized. Two normals 90
                        // degrees apart average to length about 0.707.
                        newnorms.Add(faceset.Select(j => face_norms[j]).Aggregate((a, b) => a + b) / faceset.Count);  //calculate and add normal
                        newcolors.Add(avgColors(faceset.Select(j => face_colors[j])));
                    }
                }

                overts = newverts.ToArray();
                onorms = newnorms.ToArray();
                ocolors = newcolors.ToArray();
                if(overts.Length <= 65535) break;
                if(angleThreshold >= Math.PI - 7.5*Math.PI/180.0) throw new LOD_MeshException(LOD_MeshException.ExceptionType.e_irreducible);
            }
        }

        /// <summary>
        /// Mean absolute difference over the four channels. With channels in the 0 to 1 range this
        /// is also 0 to 1.
        /// </summary>
        double colorDistance(Serialization.Color a, Serialization.Color b)
        {
            return (Math.Abs(a.A - b.A)+Math.Abs(a.R - b.R)+Math.Abs(a.G - b.G)+Math.Abs(a.B - b.B))/4.0f;
        }

        Serialization.Color avgColors(IEnumerable<Serialization.Color> l)
        {
            int n = l.Count();
            // Sums the channels before dividing, so l must be non-empty; Aggregate throws on an
            // empty sequence.
            Serialization.Color c = l.Aggregate((a, b) => new Serialization.Color(a.A+b.A, a.R+b.R, a.G+b.G, a.B+b.B));
            c.A/=n; c.R/=n; c.G/=n; c.B/=n;
            return c;
        }
    }
}
