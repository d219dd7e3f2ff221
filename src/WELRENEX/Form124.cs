using System;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    /// <summary>
    /// Plate specification (Form105._F124): works on the plates drawn with Geometry > Plate.
    /// CPlateDraw adds each new plate's name to comboPlate.
    /// </summary>
    public partial class Form124 : Form
    {
        public CMainframe _MF1 { get; set; }

        public Form124(CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
            // CPlateDraw adds plate names from the render thread with BeginInvoke, which needs the
            // handle before the form is first shown.
            IntPtr handle = Handle;
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            _MF1.CP1.MSelectPlate(comboPlate.Text);
            _MF1.CP1._F125.MPrintPlateList();
        }

        private void btnUnselect_Click(object sender, EventArgs e)
        {
            _MF1.CP1.MUnselectPlate(comboPlate.Text);
            _MF1.CP1._F125.MPrintPlateList();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (comboPlate.SelectedItem == null)
            {
                MessageBox.Show("Please select a plate.");
                return;
            }
            string name = comboPlate.Text;
            _MF1.CP1.MDeletePlate(name);
            comboPlate.Items.Remove(name);

            // MDeletePlate leaves the deleted plate in CPD1; its Form118 row carries it as Tag.
            DataGridView dgv = _MF1.CP1._F105._F118.dataGridView1;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.Tag == _MF1.CPD1)
                {
                    dgv.Rows.Remove(row);
                    break;
                }
            }
            _MF1.CP1._F125.MPrintPlateList();
        }

        private void btnOffset_Click(object sender, EventArgs e)
        {
            if (_MF1.CP1.SelectedPlate == null)
            {
                MessageBox.Show("Please select a plate.");
                return;
            }
            // "0", "T/2" and "-T/2" are matched as text; other text is a thickness multiple.
            _MF1.CP1.MAssignPlateOffset(comboOffset.Text);
            _MF1.CP1._F125.MPrintPlateList();
        }

        private void btnThickness_Click(object sender, EventArgs e)
        {
            CPlateDraw P = _MF1.CP1;
            if (P.SelectedPlate == null)
            {
                MessageBox.Show("Please select a plate.");
                return;
            }
            if (!float.TryParse(txtThickness.Text, out float t))
            {
                MessageBox.Show("Please enter a valid thickness.");
                return;
            }
            // World units, like the 0.005 default; plates drawn later take it too.
            P.SelectedPlate.Thickness = t;
            P.Thickness = t;
            P.MUpdatePlateRow(P.SelectedPlate);
            // MUpdatePlateRow prints the plate table only when it adds the row.
            P._F125.MPrintPlateList();
        }

        private void Form124_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CPlateDraw and Form105 keep this one instance, so a user close only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void Form124_VisibleChanged(object sender, EventArgs e)
        {
            // Mono shows a hidden MDI child again under its siblings; restacking it once it is
            // up brings it to the front.
            if (Visible && IsMdiChild)
                BeginInvoke(new Action(() => { SendToBack(); BringToFront(); }));
        }
    }
}
