/*
 * Signals a reduction that must stop; any kind other than e_non_manifold gets the irreducible
 * message.
 */
using System;

namespace ModelImporter
{
    class LOD_MeshException : Exception
    {
        public enum ExceptionType { e_non_manifold, e_irreducible }

        public LOD_MeshException(ExceptionType type)
            : base(type == ExceptionType.e_non_manifold ? "the mesh is not manifold" : "no edge can be collapsed any more")
        {
        }
    }
}
