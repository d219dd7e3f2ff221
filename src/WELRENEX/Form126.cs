using System;
using System.Linq;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;
using WELRENEX.Models;

namespace WELRENEX
{
    public partial class Form126 : Form
    {
        public CMainframe _MF1 { get; set; }
        public Form126(CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
            comboProfile.SelectedIndex = 0;
        }

        private void Form126_Shown(object sender, EventArgs e)
        {
            MShowselectednode();
        }

        private void Form126_Activated(object sender, EventArgs e)
        {
            MShowselectednode();
        }

        // The staircase starts at a selected node; the last one selected is offered.
        private void MShowselectednode()
        {
            CNodeData node = _MF1.CND1._Nodes.LastOrDefault(n => n.Selectionsts);
            if (node != null)
                txtStartNode.Text = node.Nodename;
        }

        private void comboSection_DropDown(object sender, EventArgs e)
        {
            string current = comboSection.Text;
            comboSection.Items.Clear();
            foreach (CProfile profile in _MF1.CPL1._ProfileList)
                comboSection.Items.Add(profile.SectionName);
            comboSection.Text = current;
        }

        // A profile from the section table fills the stringer section; the values stay editable.
        private void comboSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            CProfile profile = _MF1.CPL1._ProfileList.FirstOrDefault(p => p.SectionName == comboSection.Text);
            if (profile == null)
                return;
            comboProfile.SelectedItem = profile.ProfileType;
            txtD.Text = profile.D.ToString();
            txtBf.Text = profile.Bf.ToString();
            txtTf.Text = profile.Tf.ToString();
            txtTw.Text = profile.Tw.ToString();
        }

        private void btnDraw_Click(object sender, EventArgs e)
        {
            // MDrawStair returns silently on bad data, so it is checked here first.
            if (!float.TryParse(txtHeight.Text, out float height) || !int.TryParse(txtRiserNo.Text, out int riserNo) ||
                !float.TryParse(txtTreadWidth.Text, out float treadWidth) || !float.TryParse(txtTreadThickness.Text, out float treadThickness) ||
                !float.TryParse(txtClearWidth.Text, out float clearWidth) || !float.TryParse(txtClearGap.Text, out float clearGap) ||
                !float.TryParse(txtBeta.Text, out float beta) || !float.TryParse(txtD.Text, out float d) ||
                !float.TryParse(txtBf.Text, out float bf) || !float.TryParse(txtTf.Text, out float tf) || !float.TryParse(txtTw.Text, out float tw) ||
                riserNo < 1 || height <= 0 || treadWidth <= 0 || clearWidth <= 0)
            {
                MessageBox.Show("Please enter valid staircase data.");
                return;
            }
            CNodeData node = _MF1.CND1._Nodes.FirstOrDefault(n => n.Nodename == txtStartNode.Text.Trim());
            if (node == null)
            {
                MessageBox.Show("Start node not found.");
                return;
            }
            if (!node.Selectionsts)
            {
                MessageBox.Show("Please select the start node first.");
                return;
            }

            // Numbered as CreateCopiedStaircase numbers copies.
            int id = _MF1.CDSC1.Staircases.Any() ? _MF1.CDSC1.Staircases.Max(s => s.ID) + 1 : 1;
            CStaircaseD stair = new CStaircaseD
            {
                ID = id,
                Name = $"SC {id}",
                Height = height,
                RiserNo = riserNo,
                TreadWidth = treadWidth,
                TreadThickness = treadThickness,
                ClearWidth = clearWidth,
                ClearGap = clearGap,
                BetaAngle = beta,
                SectionName = comboSection.Text.Trim(),
                SectionProfile = comboProfile.Text,
                SectionD = d,
                SectionBf = bf,
                SectionTf = tf,
                SectionTw = tw
            };

            int before = _MF1.CBD1._Beams.Count;
            _MF1.CDSC1.MDrawStair(stair, node.Nodename);
            if (_MF1.CBD1._Beams.Count == before)
            {
                MessageBox.Show("Staircase was not drawn.");
                return;
            }
            // Edit > Copy > Stairs copies from this list.
            _MF1.CDSC1.Staircases.Add(stair);

            _MF1.Gfn.MPrintnodelist();
            _MF1.Gfb.MPrintbeamlist();
            _MF1.CV1.MProjvolsize();
            // MDrawStair clears only the start node's flag.
            _MF1.CND1.CNS1._Selectednodes.RemoveAll(n => n == node.Nodename);
        }
    }
}
