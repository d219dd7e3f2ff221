using System;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form109 : Form
    {
        public CMainframe _MF1 { get; set; }
        public Form104 _F104 { get; set; }
        public Form109(CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
        }

        // Every request names its method first: MDraw applies the method the next frame.
        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNodes.Text))
            {
                MessageBox.Show("Please enter node names.");
                return;
            }
            CNodeSelection S = _MF1.CND1.CNS1;
            S._Methodselected = "Select";
            S.MSelectnodes(txtNodes.Text);
        }

        private void btnUnselect_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNodes.Text))
            {
                MessageBox.Show("Please enter node names.");
                return;
            }
            CNodeSelection S = _MF1.CND1.CNS1;
            S._Methodselected = "Unselect";
            S.MUnselectnodes(txtNodes.Text);
            // "Unselect" clears only the flags; Delete > Node reads the name list.
            S._Selectednodes.RemoveAll(S._Unselectednodes.Contains);
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            _MF1.CND1.CNS1._Methodselected = "SelectAll";
            _MF1.CND1.CNS1.MSelectallnodes();
        }

        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            _MF1.CND1.CNS1._Methodselected = "UnselectAll";
            _MF1.CND1.CNS1.MUnselectallnodes();
        }

        private void btnWindow_Click(object sender, EventArgs e)
        {
            // The next left drag in the 3D window selects the nodes inside it.
            _MF1.StartNodeSelection = true;
        }

        private void chkPick_CheckedChanged(object sender, EventArgs e)
        {
            // A pick appends the node's name to the list; "Select" then flags it.
            if (chkPick.Checked)
                _MF1.CND1.CNS1._Methodselected = "Select";
            _MF1.MBbtnsltnode_Click(chkPick.Checked ? "Yes" : "No");
        }

        private void Form109_FormClosing(object sender, FormClosingEventArgs e)
        {
            chkPick.Checked = false;
            _MF1.StartNodeSelection = false;
        }
    }
}
