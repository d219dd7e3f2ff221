// SKELETON: signatures only, to be replaced by the real class.
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using COMPUTERGRAPHICS3D;
using WELRENEX;
namespace WELRENEX
{
    public class CAddbeam
    {
        public int nodeclickcounter;
        public void MInitialize(CMainframe AMF1, Form106 AF106, Form104 AF104, Form105 AF105) { }
        public void MAddline(CBeamData ACBD1) { }
        public void MDrawtempline() { }
        public void CancelBeamMode() { }
        public void MAddbeamonclick(CNodeData AClickednode, Vector3 AGStartOffset, Vector3 AGEndOffset, Vector3 ALStartOffset, Vector3 ALEndOffset) { }
        public void CreateBeam(CNodeData AStartNode, CNodeData AEndNode, string AProfileType, string ASectionName, string AMaterialName, string ABetaV, Vector3 AGStartOffset, Vector3 AGEndOffset, Vector3 ALStartOffset, Vector3 ALEndOffset) { }
    }
}
