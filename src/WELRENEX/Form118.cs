using System;
using System.Linq;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    /// <summary>
    /// The sections table (Form105._F118): adds sections to CPL1 and assigns the current row to
    /// the selected beams. CPlateDraw.MUpdatePlateRow adds the plate rows ("S6") to the same grid.
    /// </summary>
    public partial class Form118 : Form
    {
        public CMainframe _MF1 { get; set; }

        public Form118(CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (comboProfileType.SelectedItem == null)
            {
                MessageBox.Show("Please select a profile type.");
                return;
            }
            string section = txtSection.Text.Trim();
            if (section == "")
            {
                MessageBox.Show("Please enter a section name.");
                return;
            }
            if (!MReadsize(txtD, out float d) || !MReadsize(txtBf, out float bf) || !MReadsize(txtTf, out float tf)
                || !MReadsize(txtTw, out float tw) || !MReadsize(txtA, out float a) || !MReadsize(txtT, out float t))
            {
                MessageBox.Show("Please enter valid sizes in mm.");
                return;
            }

            // Plate rows are numbered by the row count and are not in CPL1, so a new section
            // continues after the largest REFID in the grid.
            _MF1.CPL1._nextRefNo = dataGridView1.Rows.Cast<DataGridViewRow>()
                .Select(r => Convert.ToInt32(r.Cells["REFID"].Value)).DefaultIfEmpty(0).Max();
            // The item text starts with the code the section drawers match, "S1" to "S5".
            _MF1.CPL1.MAddpropertyinlist(comboProfileType.Text.Substring(0, 2), section, d, bf, tf, tw, a, t);

            CProfile p = _MF1.CPL1._ProfileList.Last();
            int i = dataGridView1.Rows.Add(p.RefNo, p.ProfileType, p.SectionName, p.D, p.Bf, p.Tf, p.Tw, p.A, p.T);
            dataGridView1.Rows[i].Tag = p;
        }

        // A blank size is 0, since not every profile uses all six.
        private static bool MReadsize(TextBox ATxt, out float AValue)
        {
            AValue = 0;
            return ATxt.Text.Trim() == "" || float.TryParse(ATxt.Text, out AValue);
        }

        private void btnAssign_Click(object sender, EventArgs e)
        {
            // Plate rows carry their CPlateData, section rows their CProfile.
            if (!(dataGridView1.CurrentRow?.Tag is CProfile p))
            {
                MessageBox.Show("Please select a section row.");
                return;
            }

            int count = 0;
            foreach (CBeamData b in _MF1.CBD1._Beams.ToList().Where(b => b.beamSelectionsts))
            {
                b.ProfileType = p.ProfileType;
                b.SectionName = p.SectionName;
                b.D = p.D;
                b.Bf = p.Bf;
                b.Tf = p.Tf;
                b.Tw = p.Tw;
                count++;
            }
            if (count == 0)
            {
                MessageBox.Show("Please select the beams first.");
                return;
            }
            _MF1.Gfb.MPrintbeamlist();
        }

        private void Form118_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CPlateDraw and Form105 keep this one instance, so a user close only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void Form118_VisibleChanged(object sender, EventArgs e)
        {
            // Mono shows a hidden MDI child again under its siblings; restacking it once it is
            // up brings it to the front.
            if (Visible && IsMdiChild)
                BeginInvoke(new Action(() => { SendToBack(); BringToFront(); }));
        }
    }
}
