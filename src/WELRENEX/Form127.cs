// SKELETON: signatures only, to be replaced by the real form.
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form127 : Form
    {
        public Form127(CMainframe AMF1) { }
        public void MSetVertexDimensionData(string firstVertexName, string lastVertexName, double x1, double y1, double z1, double x2, double y2, double z2, double distance) { }
    }
}
