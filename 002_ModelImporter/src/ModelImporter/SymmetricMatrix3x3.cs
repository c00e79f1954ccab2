/*
 * Stores a symmetric 3×3 matrix as six values, taken row by row from the upper triangle: m00, m01,
 * m02, m11, m12, m22. invert replaces them with the inverse, computed as cofactors over the
 * determinant, and the * operator multiplies by a Vector3 using the mirrored entries.
 */
using System;

namespace ModelImporter
{
    internal class SymmetricMatrix3x3
    {
        protected Double[] m_sel;

        /// <summary>
        /// The params array is kept by reference, so an array passed in is changed by invert.
        /// </summary>
        public SymmetricMatrix3x3( params Double[] m )
        {
            m_sel = m;
        }

        Double sqcofac( int r1, int r2, int d )
        {
            Double dd = m_sel[d];
            return m_sel[r1] * m_sel[r2] - dd * dd;
        }

        // minor determinant
        Double cofac( int r1, int c1, int r2, int c2 )
        {
            return m_sel[r1] * m_sel[c2] - m_sel[r2] * m_sel[c1];
        }

        /// <summary>
        /// All six cofactors are read before any entry is overwritten. Returns false and leaves the
        /// matrix unchanged when the determinant is near zero. Example: {2,0,0,4,0,8} has det 64
        /// and becomes {0.5,0,0,0.25,0,0.125}.
        /// </summary>
        public bool invert()
        {
            Double a = sqcofac( 3, 5, 4 );
            Double b = cofac( 4, 1, 5, 2 );
            Double c = cofac( 1, 3, 2, 4 );
            Double det = m_sel[0] * a + m_sel[1] * b + m_sel[2] * c;
            if( Scalar.fuzzyZero( det ) )
                return( false );

            Double idet = 1/det;
            Double f0 = a * idet;
            Double f1 = b * idet;
            Double f2 = c * idet;

            Double f3 = sqcofac( 0, 5, 2 ) * idet;
            Double f4 = cofac( 1, 0, 4, 2 ) * idet;
            Double f5 = sqcofac( 0, 3, 1 ) * idet;

            m_sel[0] = f0;
            m_sel[1] = f1;
            m_sel[2] = f2;
            m_sel[3] = f3;
            m_sel[4] = f4;
            m_sel[5] = f5;

            return  true;
        }

        // product with 3D vector
        public static Vector3 operator *( SymmetricMatrix3x3 m, Vector3 v )
        {
            return new Vector3( m.m_sel[0] * v[0] + m.m_sel[1] * v[1] + m.m_sel[2] * v[2],
                                m.m_sel[1] * v[0] + m.m_sel[3] * v[1] + m.m_sel[4] * v[2],
                                m.m_sel[2] * v[0] + m.m_sel[4] * v[1] + m.m_sel[5] * v[2] );
        }
    }
}
