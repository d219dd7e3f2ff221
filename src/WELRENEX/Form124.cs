// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form124 : Form
    {
        public Form124(CMainframe AMF1) { }
        public ComboBox comboPlate = new ComboBox();
    }
}
