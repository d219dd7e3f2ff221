// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form122 : Form
    {
        public Form122(CMainframe AMF1) { }
        
    }
}
