using System;
using System.Windows.Forms;

namespace WELRENEX
{
    /// <summary>
    /// Edit > Measure > Node To Node. CDimensions fills and shows this one instance modally from
    /// the render thread after the second node is clicked.
    /// </summary>
    public partial class Form120 : Form
    {
        public COMPUTERGRAPHICS3D.CMainframe _MF1 { get; set; }
        public Form120(COMPUTERGRAPHICS3D.CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
        }

        /// <summary>
        /// Sets the texts only; it runs on the render thread before the form has a handle.
        /// </summary>
        public void MSetDimensionData(string firstNodeName, string lastNodeName, double x1, double y1, double z1, double x2, double y2, double z2, double distance)
        {
            lblFirstNode.Text = firstNodeName;
            lblLastNode.Text = lastNodeName;
            lblX1.Text = x1.ToString("0.###");
            lblY1.Text = y1.ToString("0.###");
            lblZ1.Text = z1.ToString("0.###");
            lblX2.Text = x2.ToString("0.###");
            lblY2.Text = y2.ToString("0.###");
            lblZ2.Text = z2.ToString("0.###");
            lblDistance.Text = distance.ToString("0.###");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Nothing else ends the measuring mode that Edit > Measure > Node To Node turns on.
        private void btnStop_Click(object sender, EventArgs e)
        {
            _MF1._nodedimensionmode = false;
            Close();
        }
    }
}
