// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form109 : Form
    {
        public Form109(CMainframe AMF1) { }
        public Form104 _F104 { get; set; }
    }
}
