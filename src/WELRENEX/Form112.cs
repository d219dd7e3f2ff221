using System;
using System.Linq;
using System.Windows.Forms;

namespace WELRENEX
{
    /// <summary>
    /// Edit > Copy > Node. The form only hands the request to CNC1; the next frame of MDraw makes
    /// the copies, names them, prints the node table and refits the view.
    /// </summary>
    public partial class Form112 : Form
    {
        public COMPUTERGRAPHICS3D.CMainframe _MF1 { get; set; }
        public Form112(COMPUTERGRAPHICS3D.CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
        }

        private void rbByName_CheckedChanged(object sender, EventArgs e)
        {
            txtNodeNames.Enabled = rbByName.Checked;
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Copy i lands at source + i * offset.
            if (!float.TryParse(txtX.Text, out float dx) || !float.TryParse(txtY.Text, out float dy) ||
                !float.TryParse(txtZ.Text, out float dz) || !int.TryParse(txtCopies.Text, out int copies) || copies < 1)
            {
                MessageBox.Show("Please enter valid offsets / number of copies.");
                return;
            }
            if (_MF1.CND1._Nodes.Count == 0)
            {
                MessageBox.Show("Please create nodes first.");
                return;
            }

            // MDraw numbers the copies from these counters, which a loaded project leaves stale.
            _MF1.CND1._nextID = _MF1.CND1._Nodes.Max(n => n.ID);
            _MF1.CND1._nextNodeNo = _MF1.CND1._Nodes.Max(n => n.Nodeno);

            // The method is set before the request, because the request flag may be read by the
            // render thread at once.
            if (rbByName.Checked)
            {
                if (string.IsNullOrWhiteSpace(txtNodeNames.Text))
                {
                    MessageBox.Show("Please enter the node names.");
                    return;
                }
                _MF1.CNC1._CopyMethodSelected = "CopyByName";
                _MF1.CNC1.MCopynode(txtNodeNames.Text, dx, dy, dz, copies);
            }
            else
            {
                if (!_MF1.CND1._Nodes.Any(n => n.Selectionsts))
                {
                    MessageBox.Show("Please select nodes first.");
                    return;
                }
                _MF1.CNC1._CopyMethodSelected = "CopySelected";
                _MF1.CNC1.MCopyselectednodes(dx, dy, dz, copies);
            }
        }
    }
}
