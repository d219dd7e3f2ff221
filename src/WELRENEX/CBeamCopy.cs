// SKELETON: signatures only, to be replaced by the real class.
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using COMPUTERGRAPHICS3D;
using WELRENEX;
namespace WELRENEX
{
    public class CBeamCopy
    {
        public string Isbeamcopy { get; set; }
        public string _CopyMethodSelected { get; set; }
        public List<string> _Copybeams { get; set; } = new List<string>();
        public List<CBeamData> _Beamlist { get; set; } = new List<CBeamData>();
        public List<CBeamData> _newbeamlist { get; set; } = new List<CBeamData>();
        public List<CNodeData> _Nodelist { get; set; } = new List<CNodeData>();
        public List<CNodeData> _newnodelist { get; set; } = new List<CNodeData>();
        public CNodeData _TargetNode { get; set; }
        public void MIntialize(CMainframe AMF1) { }
        public void MCopybeam(string Abeamnames, float AoffsetX, float AoffsetY, float AoffsetZ, int Anumcopies) { }
        public void MCopyselectedbeams(float AoffsetX, float AoffsetY, float AoffsetZ, int Anumcopies) { }
        public void MCopy() { }
        public CNodeData FindNodeByCoordinates(Vector3 ACoords) { return null; }
    }
}
