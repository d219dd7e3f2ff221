// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form115 : Form
    {
        public Form115(CMainframe AMF1) { }
        
    }
}
