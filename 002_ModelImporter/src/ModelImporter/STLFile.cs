/*
 * Loads an STL mesh in either of its two encodings and turns it into a PolyData. import peeks at
 * the first 64 bytes: text starting with "solid " after leading whitespace, in any letter case,
 * goes to the ASCII parser, and anything else goes to the binary one. Both parsers fill the same
 * array of triangle facets plus a title string. ToPolyData then merges corner positions into
 * shared vertex indices and builds one face per facet. It attaches each facet's normal and a
 * colour taken from the facet's 16-bit attribute or from a COLOR= entry in the title.
 */
using LevelBuilder;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace ModelImporter
{
    public class STLFile
    {
        public class Facet
        {
            public Vector3[] v; //vertices in counterclockwise order
            public Vector3 n; //normal
            /// <summary>
            /// 16-bit attribute word of a binary facet; ASCII facets leave it 0.
            /// </summary>
            public UInt16 c;
        }

        public Facet[] facets;
        public String stltitle;



        /// <summary>
        /// Progress is passed to reporter as a percentage from 0 to 100 of facets converted;
        /// reporter may be null.
        /// </summary>
        public PolyData ToPolyData(MOD_decimate.ProgressListener reporter)
        {
            Console.WriteLine("Converting");

            Dictionary<Vector3, int> vert_map = new Dictionary<Vector3, int>();
            List<Vector3> verts = new List<Vector3>();
            List<Serialization.Color> colors = new List<Serialization.Color>();
            List<Vector3> norms = new List<Vector3>();
            List<int[]> faces = new List<int[]>();
            Serialization.Color default_color = new Serialization.Color(1.0f, 0.5f, 0.5f, 0.5f);

            int color_start = stltitle.IndexOf("COLOR=");
            if(color_start >= 0)
            {
                // ISO-8859-1 maps each character to a single byte, so the characters after
                // 'COLOR=' come back as raw bytes; the first three are scaled from 0–255 to 0–1 as
                // red, green and blue, with alpha fixed at 1.
                byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes( stltitle.Substring(color_start+6) ).Take(4).ToArray();
                default_color = new Serialization.Color( 1.0f, bytes[0]/255.0f, bytes[1]/255.0f, bytes[2]/255.0f );
                Console.WriteLine("Default color: " + default_color.A + " " + default_color.R + " " + default_color.G + " " + default_color.B);
            }



            foreach( Facet f in facets )
            {
                if( faces.Count%1000==0 && reporter != null)
                    reporter( (float)(100*faces.Count)/(float)facets.Length );

                // A set is used, so a facet whose corners share an index yields a face with fewer
                // than three entries.
                HashSet<int> curfacevert = new HashSet<int>();
                foreach(Vector3 v in f.v)
                {
                    int ci;
                    // Positions that the dictionary treats as the same key reuse the index given
                    // when first seen, so neighbouring facets share vertices.
                    if(!vert_map.TryGetValue(v, out ci) ) {
                        ci = verts.Count;
                        verts.Add(v);
                    vert_map.Add(v,ci);
                    }
                    curfacevert.Add(ci);
                }

                faces.Add( curfacevert.ToArray() );

                // A word with bit 15 clear that is nonzero counts as a colour: bits 0–4, 5–9 and
                // 10–14 become red, green and blue, each divided by 31. Example: 0x001F gives red
                // 1, green 0, blue 0, while 0x8000 or 0 falls back to the default.
                if( (f.c >> 15) == 0 && f.c != 0 ) //if valid color format
                    colors.Add(new Serialization.Color( 1.0f, (f.c & 0x1F) / 31.0f, ((f.c >> 5) & 0x1F) / 31.0f, ((f.c >> 10) & 0x1F) / 31.0f ) );
                else
                    colors.Add(default_color);
                norms.Add(f.n);
            }


            PolyData pol = new PolyData();
            pol.verts = verts;
            pol.faces = new List<int[]>(faces);
            // Per-facet colours are used only when the title has a COLOR= entry; otherwise every
            // face gets the default opaque grey.
            if(color_start>=0)
                pol.face_colors = colors;
            else
                pol.face_colors = Enumerable.Repeat(default_color,faces.Count).ToList();
            pol.face_norms = norms;
            return pol;
        }



        public static STLFile import(String filename, MOD_decimate.ProgressListener reporter)
        {
            using(FileStream fstm = File.OpenRead(filename))
            {
                byte[] detectASCII = new byte[64];
                // The stream is rewound after the peek so the chosen parser reads from the start.
                fstm.Read(detectASCII, 0, detectASCII.Length);
                fstm.Seek(0, SeekOrigin.Begin);
                if( Encoding.Default.GetString(detectASCII).TrimStart().ToLower().StartsWith("solid ") )
                    return importASCII( fstm, reporter );
                else
                    return importBinary( fstm, reporter );
            }
        }

        /// <summary>
        /// Expects a strict line grammar: the solid line, then per facet 'facet normal x y z',
        /// 'outer loop', exactly three 'vertex x y z' lines, 'endloop' and 'endfacet', until a line
        /// whose first word is endsolid. Lines are trimmed and lowercased before the checks.
        /// </summary>
        static STLFile importASCII( Stream fstm, MOD_decimate.ProgressListener reporter )
        {
            STLFile stls = new STLFile();
            List<Facet> fas = new List<Facet>();
            using (StreamReader sr = new StreamReader(fstm))
            {
                String line;
                String[] items;
                int lineno = 0;
                line = sr.ReadLine().Trim().ToLower();
                lineno++;

                if( !line.StartsWith("solid ") )
                    throw new FormatException("Error reading start of file on line " + lineno);

                stls.stltitle = line.Substring(6); //Trim "solid "

                bool hasNext = true;
                while( hasNext )
                {
                    Facet f = new Facet();

                    // Reports for the first ten facets of every thousand, using the stream
                    // position as a share of the file length.
                    if( fas.Count%1000 < 10 && reporter != null)
                        reporter( (float)(100*sr.BaseStream.Position)/(float)sr.BaseStream.Length );

                    line = sr.ReadLine().Trim().ToLower();
                    lineno++;
                    items = line.Split( new char[]{' ','\t'}, StringSplitOptions.RemoveEmptyEntries );

                    if( items[0].Equals("endsolid") ) {
                        break; //All done!
                    }

                    if( !items[0].Equals("facet") || !items[1].Equals("normal")  )
                        throw new FormatException("Error reading facet start tag on line "+lineno);

                    if( items.Length != 5)
                        throw new FormatException("Error reading facet normal on line "+lineno);

                    f.n = Vector3.zeros();
                    for( int i=0; i<3; i++ ) f.n[i] = double.Parse( items[2+i], CultureInfo.InvariantCulture );

                    //read outer loop
                    line = sr.ReadLine().Trim().ToLower();
                    lineno++;
                    items = line.Split( new char[]{' ','\t'}, StringSplitOptions.RemoveEmptyEntries );

                    if( !items[0].Equals("outer") || !items[1].Equals("loop")  )
                        throw new FormatException("Error reading loop start tag on line "+lineno);

                    f.v = new Vector3[3];
                    for( int vi=0; vi<3; vi++ )
                    {
                        line = sr.ReadLine().Trim().ToLower();
                        lineno++;
                        items = line.Split( new char[]{' ','\t'}, StringSplitOptions.RemoveEmptyEntries );

                        if( !items[0].Equals("vertex") )
                            throw new FormatException("Error reading vertex tag on line "+lineno);

                        if( items.Length != 4 )
                            throw new FormatException("Error reading vertex on line " + lineno);

                        f.v[vi] = Vector3.zeros();
                        for( int i=0; i<3; i++ )
                            f.v[vi][i] = double.Parse(items[1+i], CultureInfo.InvariantCulture);
                    }

                    line = sr.ReadLine().Trim().ToLower();
                    lineno++;
                    if( !line.Equals("endloop") )
                        throw new FormatException("Error reading loop end tag on line "+lineno);

                    line = sr.ReadLine().Trim().ToLower();
                    lineno++;
                    if( !line.Equals("endfacet") )
                        throw new FormatException("Error reading facet end tag on line "+lineno);
                    
                    fas.Add(f);

                }


            }
            stls.facets = fas.ToArray();
            return stls;
        }


        static STLFile importBinary(Stream fstm, MOD_decimate.ProgressListener reporter)
        {
            STLFile stls = new STLFile();
            using (BinaryReader br = new BinaryReader(fstm))
            {
                // The 80-byte header becomes the title, one character per byte.
                stls.stltitle = Encoding.GetEncoding("ISO-8859-1").GetString( br.ReadBytes(80) );
                UInt32 numTris = br.ReadUInt32();
                // Each facet takes 50 bytes: twelve 4-byte floats for the normal and three
                // corners, plus a 2-byte attribute. The count is widened to long so the product
                // cannot overflow; for example, 1000 facets need 50000 remaining bytes, and this
                // is checked before the array is allocated.
                if( (long)numTris * 50 > br.BaseStream.Length - br.BaseStream.Position )
                    throw new FormatException("Error reading facet count: file too short for " + numTris + " facets");
                stls.facets = new Facet[numTris];
                for( UInt32 i=0; i < numTris; i++ )
                {
                    if( i%1000==0 && reporter != null)
                        reporter( (float)(100*i)/(float)numTris );
                    stls.facets[i] = new Facet();
                    stls.facets[i].n = new Vector3( br.ReadSingle(), br.ReadSingle(), br.ReadSingle() );
                    stls.facets[i].v = new Vector3[3];
                    for( int j=0; j<3; j++ )
                        stls.facets[i].v[j] = new Vector3( br.ReadSingle(), br.ReadSingle(), br.ReadSingle() );
                    stls.facets[i].c = br.ReadUInt16();
                }
            }
            return stls;
        }

        /// <summary>
        /// Compares index arrays as sets: the hash is the element sum, which ignores order, and
        /// Equals holds when every element of a also occurs in b, so {1,2,3} equals {3,1,2}.
        /// </summary>
        private class intSetEquality : IEqualityComparer<int[]>
        {
            public int GetHashCode(int[] o)
            {
                return o.Sum();
            }

            public bool Equals(int[] a, int[] b)
            {
                return a.Intersect(b).Count() == a.Length;
            }
        }
    }
}
