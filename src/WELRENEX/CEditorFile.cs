// SKELETON: signatures only, to be replaced by the real class.
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using COMPUTERGRAPHICS3D;
using WELRENEX;
namespace WELRENEX
{
    public class CEditorFile
    {
        public void MInitialize(CMainframe AMF1, Form102 AF102, Form105 AF105) { }
        public void MReadStaadNodes(string AFilePath) { }
        public void MReadStaadBeams(string AFilePath) { }
    }
}
