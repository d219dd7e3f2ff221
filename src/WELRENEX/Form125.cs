// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form125 : Form
    {
        public Form125(CMainframe AMF1) { }
        public void MPrintPlateList() { }
    }
}
