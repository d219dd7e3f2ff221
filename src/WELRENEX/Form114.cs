// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form114 : Form
    {
        public Form114(CMainframe AMF1, Form104 AF104) { }
        public void MUpdateUIFromCamera() { }
        public void MLoaddefaultvalues() { }
    }
}
