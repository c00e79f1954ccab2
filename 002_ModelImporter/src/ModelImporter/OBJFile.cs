/*
 * Parses a Wavefront OBJ text file into a PolyData holding vertex positions and polygon index
 * lists. Each line is split into tokens and dispatched on its first token: v, vt and vn fill
 * coordinate lists, p, l and f fill index lists, and every other command is skipped. A trailing
 * backslash on a p, l or f line joins the next line. After reading, if any face uses texture or
 * normal indices that differ from its position indices, each face corner is copied into a vertex
 * of its own; otherwise positions and faces are returned as read. Malformed input raises a
 * FormatException naming the line.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace ModelImporter
{
    public static class OBJFile
    {
        /// <summary>
        /// Returns a PolyData whose verts and faces are set, with 0-based face indices; its
        /// face_norms and face_colors stay the empty lists made by the PolyData constructor.
        /// </summary>
        public static PolyData import(string FileName)
        {
            PolyData pd = new PolyData();

            List<Vector3> verts = new List<Vector3>();
            // Each texture coordinate is kept as a two-element array holding u and v.
            List<float[]> vert_texs = new List<float[]>();
            List<Vector3> vert_norms = new List<Vector3>();
            // faces_v, faces_vt and faces_vn are parallel: entry k of each belongs to the k-th 'f'
            // line, with an empty array when that face has no texture or normal indices.
            List<int[]> faces_v = new List<int[]>();
            List<int[]> faces_vt = new List<int[]>();
            List<int[]> faces_vn = new List<int[]>();
            List<int[]> faces_points = new List<int[]>();
            List<int[]> faces_lines = new List<int[]>();

            bool hasvt = false;
            bool hasvn = false;
            // These stay true while every texture (or normal) index on every face equals the
            // position index of the same corner; in that case the position list can be used as it
            // is, without splitting corners.
            bool sameVsVT = true, sameVsVN = true;


            bool hasNextLine = true;
            using(StreamReader sr = new StreamReader(File.OpenRead(FileName)))
            {
                string line;
                int lno = 0;

                while (hasNextLine && !sr.EndOfStream)
                {
                    line = sr.ReadLine().Trim();
                    lno++;


                    // Splitting on spaces and tabs with empty entries removed lets tokens be
                    // separated by any run of whitespace.
                    string[] items = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if( items.Length == 0 ) continue; //ignore blank lines

                    string cmd = items[0];
                    switch(cmd)
                    {
                        case "v":
                            // A position needs exactly three numbers, so a line carrying an
                            // optional fourth weight component is rejected.
                            if(items.Length != 4)  throw new FormatException("Error reading 'v' at line " + lno);
                            // Numbers are parsed with the invariant culture, so '.' is always the decimal separator.
                            Vector3 vert = new Vector3( double.Parse( items[1], CultureInfo.InvariantCulture ), double.Parse( items[2], CultureInfo.InvariantCulture ), double.Parse( items[3], CultureInfo.InvariantCulture ) );
                            verts.Add(vert);
                            break;
                        case "vt":
                            // Accepts two or three numbers but keeps only u and v, dropping any
                            // third component.
                            if(items.Length != 3 && items.Length != 4) throw new FormatException("Error reading 'vt' at line " + lno);
                            float[] tex_vert = new float[2];
                            tex_vert[0] = float.Parse(items[1], CultureInfo.InvariantCulture);
                            tex_vert[1] = float.Parse(items[2], CultureInfo.InvariantCulture);
                            vert_texs.Add(tex_vert);
                            break;
                        case "vn":
                            if(items.Length != 4) throw new FormatException("Error reading 'vn' at line " + lno);
                            Vector3 vert_norm = new Vector3( double.Parse( items[1], CultureInfo.InvariantCulture ), double.Parse( items[2], CultureInfo.InvariantCulture ), double.Parse( items[3], CultureInfo.InvariantCulture ) );
                            vert_norms.Add(vert_norm);
                            break;
                        case "p":
                            List<int> face_v = new List<int>();
                            int nfv = 0;
                            for(int i=1; i < items.Length; i++)
                            {
                                int vi;
                                if(int.TryParse( items[i], out vi) ) {
                                    // File indices are 1-based; subtracting one stores them
                                    // 0-based, so 'p 1 4' stores 0 and 3.
                                    face_v.Add(vi-1); nfv++;
                                }
                                else if( items[i] == "\\" && i == items.Length-1 ) {
                                    if( sr.EndOfStream) throw new FormatException("Error reading continuation line at line " + lno);
                                    line = sr.ReadLine().Trim();
                                    lno++;
                                    items = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                                    i=-1;
                                }
                                else throw new FormatException("Error reading 'p' at line " + lno);
                            }
                            if(nfv<1) throw new FormatException("Error reading file near line " + lno + " while processing the 'p' command");
                            faces_points.Add( face_v.ToArray() );
                            break;
                        case "l":
                            List<int> face_vl = new List<int>();
                            int li =0;
                            for(int i=1; i < items.Length; i++)
                            {
                                int vi;
                                // Only the part before the first '/' is used, so 'l 3/7 4/8'
                                // stores vertex indices 2 and 3 and drops the texture indices.
                                if( int.TryParse( items[i].Split(new char[]{'/'})[0], out vi ) ) {
                                    face_vl.Add(vi-1); li++;
                                }
                                else if( items[i] == "\\" && i == items.Length-1 ) {
                                    if( sr.EndOfStream) throw new FormatException("Error reading continuation line at line " + lno);
                                    line = sr.ReadLine().Trim();
                                    lno++;
                                    items = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                                    i=-1;
                                }
                                else throw new FormatException("Error reading 'l' at line " + lno);
                            }
                            // A line element needs at least two vertex indices, while a point
                            // element needs at least one.
                            if(li<2) throw new FormatException("Error reading file near line " + lno + " while processing the 'l' command");
                            faces_lines.Add( face_vl.ToArray() );
                            break;
                        case "f":
                            List<int> face_v2 = new List<int>();
                            List<int> face_vt = new List<int>();
                            List<int> face_vn = new List<int>();
                            int nf = 0,fvt=0, fvn=0;

                            for( int i=1; i < items.Length; i++ )
                            {
                                string[] vitem = items[i].Split(new char[]{'/'});
                                int vi,vti,vni;
                                // The branches test the corner formats v/vt/vn, v//vn, v/vt and v
                                // in that order. For 'v//vn' the split gives an empty middle
                                // token, which fails the parse in the first branch and matches the
                                // second.
                                if( vitem.Length == 3 && int.TryParse( vitem[0], out vi ) && int.TryParse( vitem[1], out vti ) && int.TryParse( vitem[2], out vni ) ) {
                                    face_v2.Add(vi-1);nf++;
                                    face_vt.Add(vti-1);fvt++;
                                    face_vn.Add(vni-1);fvn++;
                                    if(vti != vi) sameVsVT = false;
                                    if(vni != vi) sameVsVN = false;
                                }
                                else if( vitem.Length == 3 && int.TryParse( vitem[0], out vi ) && vitem[1] == "" && int.TryParse( vitem[2], out vni ) ) {
                                    face_v2.Add(vi-1);nf++;
                                    face_vn.Add(vni-1);fvn++;
                                    if(vni != vi) sameVsVN = false;
                                }
                                else if( vitem.Length == 2 && int.TryParse( vitem[0], out vi ) && int.TryParse( vitem[1], out vti ) ) {
                                    face_v2.Add(vi-1);nf++;
                                    face_vt.Add(vti-1);fvt++;
                                    if(vti != vi) sameVsVT = false;
                                }
                                else if( vitem.Length == 1 && int.TryParse( vitem[0], out vi ) ) {
                                    face_v2.Add(vi-1);nf++;
                                }
                                else if( items[i] == "\\" && i == items.Length-1 ) {
                                    if( sr.EndOfStream) throw new FormatException("Error reading continuation line at line " + lno);
                                    line = sr.ReadLine().Trim();
                                    lno++;
                                    items = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                                    i=-1;
                                }
                                else throw new FormatException("Error reading 'f' at line " + lno);
                            }
                            // A face needs at least three corners, and texture or normal indices
                            // must be given on every corner or on none; for example 'f 1/1 2 3'
                            // gives nf 3 and fvt 1 and is rejected.
                            if(nf < 3 || (fvt>0 && fvt != nf) || (fvn>0 && fvn!=nf)) throw new FormatException("Error reading file near line " + lno + " while processing the 'f' command");

                            faces_v.Add( face_v2.ToArray() );
                            // Empty arrays are still added so that faces_vt and faces_vn keep the
                            // same positions as faces_v.
                            faces_vt.Add( face_vt.ToArray() );
                            faces_vn.Add( face_vn.ToArray() );
                            if( fvt > 0 ) hasvt = true;
                            if( fvn > 0 ) hasvn = true;

                            break;
                        default:
                            break;
                    }
                }
            }

            // && binds tighter than ||, so this reads (hasvt && !sameVsVT) || (hasvn &&
            // !sameVsVN).
            if( hasvt && !sameVsVT || hasvn && !sameVsVN )
            {
                List<Vector3> nverts = new List<Vector3>();
                List<float[]> nvert_tex = new List<float[]>();
                List<Vector3> nvert_norms = new List<Vector3>();
                List<int[]> nfaces_v = new List<int[]>();

                for( int fi=0; fi<faces_v.Count; fi++ )
                {
                    // When some face in the file has texture (or normal) indices, a face without
                    // them has an index array shorter than its position array here, so it is left
                    // out of the result and reported by its 1-based number.
                    if( (faces_v[fi].Length != faces_vt[fi].Length && hasvt) || (faces_v[fi].Length != faces_vn[fi].Length && hasvn) ) {
                        Console.WriteLine("Skipping poly " + (fi+1) + " (1-based index)");
                        continue;
                    }

                    for(int i=0; i < faces_v[fi].Length; i++)
                    {
                        if(faces_vt[fi].Length > 0)
                            nvert_tex.Add( vert_texs[ faces_vt[fi][i] ] );
                        if(faces_vn[fi].Length > 0)
                            nvert_norms.Add( vert_norms[ faces_vn[fi][i] ] );
                        nverts.Add( verts[ faces_v[fi][i] ] );
                        // Each corner gets a new vertex copied from its position, and the face's
                        // own array is overwritten with the new index. Example: faces [0,1,2] and
                        // [2,1,3] become [0,1,2] and [3,4,5] over six vertices.
                        faces_v[fi][i] = nverts.Count-1;
                    }

                    nfaces_v.Add( faces_v[fi] );
                }

                pd.verts = nverts;
                pd.faces = nfaces_v;
            }
            else
            {
                pd.verts = verts;
                pd.faces = faces_v;
            }


            return pd;
        }
    }
    
}
