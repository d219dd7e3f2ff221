// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form116 : Form
    {
        public Form116(CMainframe AMF1, Form101 AF101) { }
        
    }
}
