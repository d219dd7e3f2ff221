/*
 * Adds one node from typed site, zone, department, structure and X, Y, Z text through
 * CND1.MAddnodeinlist, then compares the node count before and after the call to tell whether it
 * was kept. Only a kept node makes the form turn node drawing on, call CV1.MProjvolsize and
 * reprint Form104's grid.
 */
using System;
using System.Windows.Forms;
using OpenTK;
using WELRENEX;

namespace COMPUTERGRAPHICS3D
{
    public partial class Form103 : Form
    {
        public CMainframe _MF1 { get; set; }
        public Form104 _F104 { get; set; }
        public Form102 _F102 { get; set; }
        public Form103(CMainframe AMF1, Form104 AF104, Form102 AF102)
        {
            InitializeComponent();
            _MF1 = AMF1;
            _F104 = AF104;
            _F102 = AF102;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The three coordinates are parsed with the current culture, and one failure stops the
            // click before any node is added.
            if (!float.TryParse(txtX.Text, out float x) || !float.TryParse(txtY.Text, out float y) || !float.TryParse(txtZ.Text, out float z))
            {
                MessageBox.Show("Please enter valid coordinates.");
                return;
            }

            // The count is taken before the call, so an unchanged count afterwards means the node
            // was dropped.
            int count = _MF1.CND1._Nodes.Count;
            _MF1.CND1.MAddnodeinlist(txtSite.Text.Trim(), txtZone.Text.Trim(), txtDept.Text.Trim(), txtStructure.Text.Trim(), new Vector3(x, y, z), Vector3.Zero, false);
            // A point within 0.01 of an existing node is dropped.
            if (_MF1.CND1._Nodes.Count == count)
            {
                MessageBox.Show("A node already exists at this position.");
                return;
            }

            // Nodes are drawn only while _stsAddNode is "Yes".
            _MF1.MBnodesbuttontatus("Yes");
            _MF1.CV1.MProjvolsize();
            // The node grid is what File > Save writes.
            _F104.MPrintnodelist();
        }
    }
}
