// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using WELRENEX;

namespace COMPUTERGRAPHICS3D
{
    public partial class Form104 : Form
    {
        public Form104(CMainframe AMF1) { }
        public DataGridView dataGridView1 = new DataGridView();
        public void MPrintnodelist() { }
    }
}
