using System;
using System.Linq;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form110 : Form
    {
        public CMainframe _MF1 { get; set; }
        public Form110(CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
            // Starting both lists at their first entry keeps their Text non-empty for the first
            // SELECT.
            comboDirection.SelectedIndex = 0;
            comboPlane.SelectedIndex = 0;
            // The box mirrors the stored setting, and its change handler writes back the same
            // value.
            chkClearPrevious.Checked = _MF1.CBD1.CBS1.ClearSelectionEnabled;
        }

        // Every request names its method first: MDraw applies the method the next frame and then
        // rebuilds _Selectedbeams from the beam flags. The CBeamSelection methods also end
        // picking, so the PICK box is cleared with them.
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only names are rejected before any state changes.
            if (string.IsNullOrWhiteSpace(txtBeams.Text))
            {
                MessageBox.Show("Please enter beam names.");
                return;
            }
            // Unchecking fires chkPick_CheckedChanged only if the box was checked, and that ends
            // picking in the main frame.
            chkPick.Checked = false;
            CBeamSelection B = _MF1.CBD1.CBS1;
            // In single select mode the names replace the selection.
            if (B.ClearSelectionEnabled)
                B._Selectedbeams.Clear();
            B._Methodselected = "Select";
            B.MSelectbeams(txtBeams.Text);
        }

        private void btnUnselect_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtBeams.Text))
            {
                MessageBox.Show("Please enter beam names.");
                return;
            }
            chkPick.Checked = false;
            _MF1.CBD1.CBS1._Methodselected = "Unselect";
            _MF1.CBD1.CBS1.MUnselectbeams(txtBeams.Text);
        }

        private void btnInverse_Click(object sender, EventArgs e)
        {
            chkPick.Checked = false;
            _MF1.CBD1.CBS1._Methodselected = "Inverse";
            _MF1.CBD1.CBS1.MInverseselection();
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            chkPick.Checked = false;
            _MF1.CBD1.CBS1._Methodselected = "SelectAll";
            _MF1.CBD1.CBS1.MSelectallbeams();
        }

        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            chkPick.Checked = false;
            _MF1.CBD1.CBS1._Methodselected = "UnselectAll";
            _MF1.CBD1.CBS1.MUnselectallbeams();
        }

        private void btnWindow_Click(object sender, EventArgs e)
        {
            // The next left drag in the 3D window selects the beams inside it.
            _MF1.StartBeamSelection = true;
        }

        private void btnDirection_Click(object sender, EventArgs e)
        {
            chkPick.Checked = false;
            _MF1.CBD1.CBS1._Methodselected = "SelectDirection";
            // comboDirection.Text is one of "To X", "To Y" or "To Z", as listed in the designer.
            _MF1.CBD1.CBS1.MSelectDir(comboDirection.Text);
        }

        private void btnPlane_Click(object sender, EventArgs e)
        {
            chkPick.Checked = false;
            // comboPlane.Text is passed as shown, for example "Plane X - Z".
            _MF1.CBD1.CBS1.MSelectbyplane(_MF1.CND1, _MF1.CBD1, comboPlane.Text);
            // MSelectbyplane empties the node name list but leaves the level node flagged.
            _MF1.CND1.CNS1.MClearSelection();
            MRebuildselection();
        }

        private void comboSection_DropDown(object sender, EventArgs e)
        {
            // The list is rebuilt on every drop-down from the current beams, once per distinct
            // non-empty section name; if the earlier name is gone, nothing stays selected and
            // SELECT asks for a section.
            string current = comboSection.Text;
            comboSection.Items.Clear();
            foreach (string name in _MF1.CBD1._Beams.Select(b => b.SectionName).Where(n => !string.IsNullOrEmpty(n)).Distinct())
                comboSection.Items.Add(name);
            comboSection.SelectedItem = current;
        }

        private void btnSection_Click(object sender, EventArgs e)
        {
            if (comboSection.SelectedItem == null)
            {
                MessageBox.Show("Please select a section.");
                return;
            }
            chkPick.Checked = false;
            CBeamSelection B = _MF1.CBD1.CBS1;
            // No selecting call is made here; the name and method wait for MDraw.
            B._SelectedSectionName = comboSection.Text;
            B._Methodselected = "SelectBySection";
            B.Isbeamselect = "Yes";
        }

        private void btnBracingXZ_Click(object sender, EventArgs e)
        {
            chkPick.Checked = false;
            _MF1.CSB1.GetBeamsParallelToXZ();
            MRebuildselection();
        }

        private void btnBracingYZ_Click(object sender, EventArgs e)
        {
            chkPick.Checked = false;
            _MF1.CSB1.GetBeamsParallelToYZ();
            MRebuildselection();
        }

        private void btnBracingXY_Click(object sender, EventArgs e)
        {
            chkPick.Checked = false;
            _MF1.CSB1.GetBeamsParallelToXY();
            MRebuildselection();
        }

        // The plane and bracing selections set the beam flags only. A request with no method
        // makes MDraw rebuild _Selectedbeams, which Delete > Beam and the releases read.
        private void MRebuildselection()
        {
            _MF1.CBD1.CBS1._Methodselected = "";
            _MF1.CBD1.CBS1.Isbeamselect = "Yes";
        }

        private void chkPick_CheckedChanged(object sender, EventArgs e)
        {
            // The main frame takes "Yes" or "No" rather than a bool.
            _MF1.MBbtnsltbeams_Click(chkPick.Checked ? "Yes" : "No");
        }

        private void chkClearPrevious_CheckedChanged(object sender, EventArgs e)
        {
            _MF1.CBD1.CBS1.ClearSelectionEnabled = chkClearPrevious.Checked;
        }

        private void Form110_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing ends picking and any pending window drag, so the 3D view stops selecting
            // beams once the form is gone.
            chkPick.Checked = false;
            _MF1.StartBeamSelection = false;
        }
    }
}
