// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form118 : Form
    {
        public Form118(CMainframe AMF1) { }
        public DataGridView dataGridView1 = new DataGridView();
    }
}
