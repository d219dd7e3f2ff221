// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form111 : Form
    {
        public Form111(CMainframe AMF1) { }
        public void MLoadselectednode() { }
        public void MLoadselectedbeam() { }
    }
}
