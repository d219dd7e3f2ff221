// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form126 : Form
    {
        public Form126(CMainframe AMF1) { }
        
    }
}
