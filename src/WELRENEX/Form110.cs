// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form110 : Form
    {
        public Form110(CMainframe AMF1) { }
        
    }
}
