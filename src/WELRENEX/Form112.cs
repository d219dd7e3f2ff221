// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form112 : Form
    {
        public Form112(CMainframe AMF1) { }
        
    }
}
