// SKELETON: signatures only, to be replaced by the real class.
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using COMPUTERGRAPHICS3D;
using WELRENEX;
namespace WELRENEX
{
    public class CEditItems
    {
        public List<Vector3> MidNodes = new List<Vector3>();
        public List<CNodeData> NewInsertNodes = new List<CNodeData>();
        public void MIntialize(CMainframe AMF1, Form104 AF104, Form106 AF106) { }
        public void DrawVertices(List<CVertexData> AVertices) { }
        public void MUpdateReleaseNodes() { }
        public void MMovenodes(List<CNodeData> ANodes, Vector3 AOffset) { }
        public void MCalculateMidNodes(int ASegments) { }
        public void MDrawMidNodes() { }
        public void MInsertNodes() { }
    }
}
