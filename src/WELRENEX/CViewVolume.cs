// SKELETON: signatures only, to be replaced by the real class.
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using COMPUTERGRAPHICS3D;
using WELRENEX;
namespace WELRENEX
{
    public class CViewVolume
    {
        public bool _ViewVolumeEnabled;
        public float _VXmin, _VXmax, _VYmin, _VYmax, _VZmin, _VZmax;
        public void MIntialize(CMainframe AMF1) { }
        public void ApplyViewVolume() { }
        public void DrawBox() { }
        public void CreateViewVolume(List<CNodeData> ANodes) { }
        public bool IsBeamInBox(Vector3 AStart, Vector3 AEnd, float xmin, float xmax, float ymin, float ymax, float zmin, float zmax) { return true; }
        public void ExpandViewVolume(string AFace, float ADist) { }
        public void SetSelectedFace(string AFace) { }
    }
}
