// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form121 : Form
    {
        public Form121(CMainframe AMF1, Form104 AF104, Form106 AF106) { }
        
    }
}
