using System;
using System.Linq;
using System.Windows.Forms;
using OpenTK;

namespace WELRENEX
{
    /// <summary>
    /// Edit > Move > Nodes. Moves the selected or the named nodes by an offset, together with the
    /// beam ends on them.
    /// </summary>
    public partial class Form122 : Form
    {
        public COMPUTERGRAPHICS3D.CMainframe _MF1 { get; set; }
        public Form122(COMPUTERGRAPHICS3D.CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
        }

        private void rbByName_CheckedChanged(object sender, EventArgs e)
        {
            txtNodeNames.Enabled = rbByName.Checked;
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            if (!float.TryParse(txtX.Text, out float dx) || !float.TryParse(txtY.Text, out float dy) || !float.TryParse(txtZ.Text, out float dz))
            {
                MessageBox.Show("Please enter valid offsets.");
                return;
            }
            // Names are trimmed and matched exactly, as CNodeCopy matches them.
            var names = txtNodeNames.Text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim()).ToList();
            var nodes = rbByName.Checked
                ? _MF1.CND1._Nodes.Where(n => names.Contains(n.Nodename)).ToList()
                : _MF1.CND1._Nodes.Where(n => n.Selectionsts).ToList();
            if (nodes.Count == 0)
            {
                MessageBox.Show("Please select nodes first.");
                return;
            }
            // Moves the nodes and every beam end on them, so the beams stay joined.
            _MF1.CE1.MMovenodes(nodes, new Vector3(dx, dy, dz));
            _MF1.CE1.MUpdateReleaseNodes();
            _MF1.Gfn.MPrintnodelist();
            _MF1.Gfb.MPrintbeamlist();
            _MF1.CV1.MProjvolsize();
        }
    }
}
