/*
 * Wires one mesh, a normal editor and a decimator together. Both editors point at the same
 * PolyData, so decimation steps keep its buffers in step with the mesh.
 */
namespace ModelImporter
{
    class LOD_DecimationClass
    {
        public LOD_ManMesh2 Mesh;
        public LOD_QSDecimator Decimator;
        public LOD_ExternNormalEditor FaceEditor;

        public LOD_DecimationClass(PolyData extern_info)
        {
            Mesh = new LOD_ManMesh2();
            LOD_ExternBufferEditor buffer_editor = new LOD_ExternBufferEditor(extern_info);
            FaceEditor = new LOD_ExternNormalEditor(extern_info, Mesh);
            Decimator = new LOD_QSDecimator(Mesh, FaceEditor, buffer_editor);
        }

        /// <summary>
        /// Copies the mesh and decimator state but attaches fresh editors to extern_info, so steps
        /// on the copy edit only the new buffers.
        /// </summary>
        internal LOD_DecimationClass(LOD_DecimationClass other, PolyData extern_info)
        {
            Mesh = new LOD_ManMesh2(other.Mesh);
            LOD_ExternBufferEditor buffer_editor = new LOD_ExternBufferEditor(extern_info);
            FaceEditor = new LOD_ExternNormalEditor(extern_info, Mesh);
            Decimator = new LOD_QSDecimator(other.Decimator, Mesh, FaceEditor, buffer_editor);
        }
    }
}
