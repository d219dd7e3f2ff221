// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using WELRENEX;

namespace COMPUTERGRAPHICS3D
{
    public partial class Form102 : Form
    {
        public Form102(CMainframe AMF1) { }
        public TreeView TreeViewControl = new TreeView();
    }
}
