// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form120 : Form
    {
        public Form120(CMainframe AMF1) { }
        public void MSetDimensionData(string firstNodeName, string lastNodeName, double x1, double y1, double z1, double x2, double y2, double z2, double distance) { }
    }
}
