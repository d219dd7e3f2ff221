using System;
using System.Linq;
using System.Windows.Forms;

namespace WELRENEX
{
    /// <summary>
    /// Edit > Rotate. Turns the selected nodes and the ends of the selected beams about the global
    /// Y axis through a pivot node; a positive angle turns +X towards -Z.
    /// </summary>
    public partial class Form123 : Form
    {
        public COMPUTERGRAPHICS3D.CMainframe _MF1 { get; set; }
        public Form123(COMPUTERGRAPHICS3D.CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
        }

        // The last node clicked in the 3D view is offered as the pivot.
        private void Form123_Activated(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtPivot.Text))
                txtPivot.Text = _MF1.selectednode;
        }

        private void btnRotate_Click(object sender, EventArgs e)
        {
            if (!double.TryParse(txtAngle.Text, out double angle))
            {
                MessageBox.Show("Please enter a valid angle.");
                return;
            }
            if (string.IsNullOrWhiteSpace(txtPivot.Text))
            {
                MessageBox.Show("Please enter the pivot node.");
                return;
            }
            var nodes = _MF1.CND1._Nodes.Where(n => n.Selectionsts).Select(n => n.Nodename).ToList();
            var beams = _MF1.CBD1._Beams.Where(b => b.beamSelectionsts).Select(b => b.Beamname).ToList();
            if (nodes.Count == 0 && beams.Count == 0)
            {
                MessageBox.Show("Please select nodes or beams first.");
                return;
            }
            try
            {
                _MF1.CRA1.MRotate(nodes, beams, _MF1.CND1._Nodes, _MF1.CBD1._Beams, txtPivot.Text.Trim(), angle);
            }
            catch (Exception ex)
            {
                // "Pivot node not found.", or two names that differ only in case.
                MessageBox.Show(ex.Message);
                return;
            }
            _MF1.CV1.MProjvolsize();
        }
    }
}
