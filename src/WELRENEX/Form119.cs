// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form119 : Form
    {
        public Form119(CMainframe AMF1) { }
        
    }
}
