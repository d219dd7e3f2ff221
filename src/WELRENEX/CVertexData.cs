// SKELETON: signatures only, to be replaced by the real class.
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using COMPUTERGRAPHICS3D;
using WELRENEX;
namespace WELRENEX
{
    public class CVertexData
    {
        public string VertexName { get; set; }
        public Vector3 GlobalCoordinate { get; set; }
        public Vector3 VScoords { get; set; }
        public bool InViewV { get; set; } = true;
        public bool Selectionsts { get; set; }
        public List<CVertexData> VertexDataList { get; set; } = new List<CVertexData>();
        public List<CVertexData> ProfileVertexData { get; set; } = new List<CVertexData>();
        public List<CVertexData> IFCVertexData { get; set; } = new List<CVertexData>();
        public List<CFaceData> FaceDataList { get; set; } = new List<CFaceData>();
        public List<string> _Selectedvertices { get; set; } = new List<string>();
        public bool _profileVertexDataInitialized;
        public bool _IFCVertexDataInitialized;
        public void MInitialize(CMainframe AMF1) { }
        public void MStoreVertex(CBeamData ABeam, Vector3 ALocal, Vector3 AX, Vector3 AY, Vector3 AZ, Vector3 AMid, float ABetaDeg) { }
        public void MStoreIfcVertices(WELRENEX.IFC.IfcModel AModel) { }
        public void MUpdateVertexDataList() { }
    }
}
