// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using WELRENEX;

namespace COMPUTERGRAPHICS3D
{
    public partial class Form103 : Form
    {
        public Form103(CMainframe AMF1, Form104 AF104, Form102 AF102) { }
        
    }
}
