using System;

namespace ModelImporter
{
    static class Scalar
    {
        /// <summary>
        /// True when x is too small to divide by safely.
        /// </summary>
        public static bool fuzzyZero(double x)
        {
            return Math.Abs(x) < 1e-10;
        }
    }
}
