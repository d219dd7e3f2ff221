using System;
using System.Collections.Generic;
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
            if (!float.TryParse(txtX.Text, out float x) || !float.TryParse(txtY.Text, out float y) || !float.TryParse(txtZ.Text, out float z))
            {
                MessageBox.Show("Please enter valid coordinates.");
                return;
            }

            // MAddnodeinlist appends to the list it holds. It runs on a copy that then replaces
            // _Nodes, so the render thread's foreach never sees the list change.
            CNodeData ND = _MF1.CND1;
            CNodeData copy = new CNodeData { _Nodes = new List<CNodeData>(ND._Nodes), _nextID = ND._nextID, _nextNodeNo = ND._nextNodeNo };
            copy.MAddnodeinlist(txtSite.Text.Trim(), txtZone.Text.Trim(), txtDept.Text.Trim(), txtStructure.Text.Trim(), new Vector3(x, y, z), Vector3.Zero, false);
            // A point within 0.01 of an existing node is dropped.
            if (copy._Nodes.Count == ND._Nodes.Count)
            {
                MessageBox.Show("A node already exists at this position.");
                return;
            }
            ND._nextID = copy._nextID;
            ND._nextNodeNo = copy._nextNodeNo;
            ND._Nodes = copy._Nodes;

            // Nodes are drawn only while _stsAddNode is "Yes".
            _MF1.MBnodesbuttontatus("Yes");
            _MF1.CV1.MProjvolsize();
            // The node grid is what File > Save writes.
            _F104.MPrintnodelist();
        }
    }
}
