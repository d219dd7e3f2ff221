using System;
using System.Linq;
using System.Windows.Forms;
using OpenTK;
using WELRENEX;

namespace COMPUTERGRAPHICS3D
{
    public partial class Form105 : Form
    {
        public CMainframe _MF1 { get; set; }
        public Form118 _F118 { get; set; }
        public Form124 _F124 { get; set; }

        // Read by CMainframe on every beam click, on the render thread.
        public Vector3 startOffset = Vector3.Zero;
        public Vector3 endOffset = Vector3.Zero;

        // Section, material and beta of new beams, read by CAddbeam. Set by START.
        public string ProfileType { get; private set; } = "";
        public string SectionName { get; private set; } = "";
        public string MaterialName { get; private set; } = "";
        public string BetaAngle { get; private set; } = "0";

        public Form105(CMainframe AMF1, Form118 AF118, Form124 AF124)
        {
            InitializeComponent();
            _MF1 = AMF1;
            // Form101 never creates a Form118 and passes null.
            _F118 = AF118 ?? new Form118(AMF1) { Name = "Form118" };
            _F124 = AF124;
        }

        private void comboSection_DropDown(object sender, EventArgs e)
        {
            // The profiles are defined in Form118, so the list is read again on each opening.
            string current = comboSection.Text;
            comboSection.Items.Clear();
            foreach (CProfile profile in _MF1.CPL1._ProfileList)
                comboSection.Items.Add(profile.SectionName);
            comboSection.SelectedItem = current;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!float.TryParse(txtBeta.Text, out float beta))
            {
                MessageBox.Show("Please enter a valid beta angle.");
                return;
            }
            if (!float.TryParse(txtSX.Text, out float sx) || !float.TryParse(txtSY.Text, out float sy) || !float.TryParse(txtSZ.Text, out float sz) ||
                !float.TryParse(txtEX.Text, out float ex) || !float.TryParse(txtEY.Text, out float ey) || !float.TryParse(txtEZ.Text, out float ez))
            {
                MessageBox.Show("Please enter valid offsets.");
                return;
            }

            startOffset = new Vector3(sx, sy, sz);
            endOffset = new Vector3(ex, ey, ez);
            SectionName = comboSection.Text;
            ProfileType = _MF1.CPL1._ProfileList.FirstOrDefault(p => p.SectionName == SectionName)?.ProfileType ?? "";
            MaterialName = txtMaterial.Text.Trim();
            BetaAngle = txtBeta.Text.Trim();

            // The user then clicks the start and end nodes in the 3D window. Clickednode is only
            // refreshed while node picking is on.
            _MF1.MSetmouseactive("Yes");
            _MF1.MBbtnsltnode_Click("Yes");
            _MF1.MBlinesbuttontatus("Yes");
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            MStopbeammode();
        }

        private void MStopbeammode()
        {
            _MF1.MSetmouseactive("No");
            _MF1.MBbtnsltnode_Click("No");
            _MF1.MBlinesbuttontatus("No");
            _MF1.CAB1.CancelBeamMode();
            // Every picked end node was appended to the node selection.
            _MF1.CND1.CNS1.MClearSelection();
        }

        private void btnAddRelease_Click(object sender, EventArgs e)
        {
            _MF1.CD1.MAddreleases(chkStartRelease.Checked, chkEndRelease.Checked);
            _MF1.Gfb.MPrintbeamlist();
        }

        private void btnRemoveRelease_Click(object sender, EventArgs e)
        {
            _MF1.CD1.MRemoveReleases(chkStartRelease.Checked, chkEndRelease.Checked);
            _MF1.Gfb.MPrintbeamlist();
        }

        private void btnProperty_Click(object sender, EventArgs e)
        {
            MShowform(_F118);
        }

        private void btnPlate_Click(object sender, EventArgs e)
        {
            MShowform(_F124);
        }

        // Shown like Form101 shows its MDI children.
        private void MShowform(Form AForm)
        {
            AForm.MdiParent = MdiParent;
            AForm.StartPosition = FormStartPosition.CenterParent;
            AForm.FormBorderStyle = FormBorderStyle.FixedSingle;
            AForm.Dock = DockStyle.Fill;
            AForm.Show();
            AForm.BringToFront();
        }

        private void Form105_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Beam mode would otherwise stay on, with rotation blocked.
            if (_MF1._stsMouseactive == "Yes")
                MStopbeammode();
            // CMainframe, CAddbeam and CPlateDraw keep this instance, so a user close only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
