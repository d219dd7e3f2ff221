// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using WELRENEX;

namespace COMPUTERGRAPHICS3D
{
    public partial class Form106 : Form
    {
        public Form106(CMainframe AMF1, Form104 AF104) { }
        public DataGridView dataGridView1 = new DataGridView();
        public void MPrintbeamlist() { }
    }
}
