// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form123 : Form
    {
        public Form123(CMainframe AMF1) { }
        
    }
}
