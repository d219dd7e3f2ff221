// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form113 : Form
    {
        public Form113(CMainframe AMF1) { }
        
    }
}
