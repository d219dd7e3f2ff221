// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using WELRENEX;

namespace COMPUTERGRAPHICS3D
{
    public partial class Form105 : Form
    {
        public Form105(CMainframe AMF1, Form118 AF118, Form124 AF124) { }
        public OpenTK.Vector3 startOffset;
        public OpenTK.Vector3 endOffset;
        public Form118 _F118 { get; set; }
        public Form124 _F124 { get; set; }
        public string ProfileType => "";
        public string SectionName => "";
        public string MaterialName => "";
        public string BetaAngle => "0";
    }
}
