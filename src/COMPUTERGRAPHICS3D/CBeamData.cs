// SKELETON: signatures only, to be replaced by the real class.
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using COMPUTERGRAPHICS3D;
using WELRENEX;
namespace COMPUTERGRAPHICS3D
{
    public class CBeamData
    {
        public int ID { get; set; }
        public string Site { get; set; }
        public string Zone { get; set; }
        public string Deptname { get; set; }
        public string StructureName { get; set; }
        public string Beamname { get; set; }
        public Vector3 Startcord { get; set; }
        public Vector3 Endcord { get; set; }
        public string StartNodeNo { get; set; }
        public string EndNodeNo { get; set; }
        public string SectionName { get; set; }
        public string ProfileType { get; set; }
        public string MaterialName { get; set; }
        public string BetaV { get; set; }
        public Vector3 GStartOffset { get; set; }
        public Vector3 GEndOffset { get; set; }
        public Vector3 LStartOffset { get; set; }
        public Vector3 LEndOffset { get; set; }
        public bool ViewProfile { get; set; }
        public bool beamSelectionsts { get; set; }
        public bool StartReleases { get; set; }
        public bool EndReleases { get; set; }
        public bool ViewReleases { get; set; }
        public float D { get; set; }
        public float Bf { get; set; }
        public float Tf { get; set; }
        public float Tw { get; set; }
        public bool InViewB { get; set; } = true;
        public string StaircaseName { get; set; } = "";
        public CBeamSelection CBS1 = new CBeamSelection();
        public List<CBeamData> _Beams { get; set; } = new List<CBeamData>();
        public int _nextID;
        public void MInitialize(CMainframe AMF1, Form102 AF102) { }
        public List<CBeamData> MGetallbeam() { return _Beams; }
        public void MUpdateTreeView(CBeamData ABeam) { }
    }
}
