/*
 * Dialog for adjusting a view volume. It lists six face choices, signed X, Y and Z directions, and
 * forwards each face selection to CVV1.SetSelectedFace. ADD validates the face and a float
 * distance and then calls CVV1.ExpandViewVolume with the face label and the value.
 */
using System;
using System.Windows.Forms;

namespace WELRENEX
{
    public partial class Form128 : Form
    {
        public COMPUTERGRAPHICS3D.CMainframe _MF1 {  get; set; }
        public Form128(COMPUTERGRAPHICS3D.CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
            // These exact label strings are what SetSelectedFace and ExpandViewVolume receive.
            comboFaces.Items.Add("X -Ve");
            comboFaces.Items.Add("X +Ve");
            comboFaces.Items.Add("Y -Ve");
            comboFaces.Items.Add("Y +Ve");
            comboFaces.Items.Add("Z -Ve");
            comboFaces.Items.Add("Z +Ve");
            comboFaces.SelectedIndexChanged += new EventHandler(comboFaces_SelectedIndexChanged);
        }

        private void btnAddDist_Click(object sender, EventArgs e)
        {
            if (comboFaces.SelectedItem == null)
            {
                MessageBox.Show("Please select a face.");
                return;
            }

            // Parsing follows the current culture and accepts negative values; text such as "abc"
            // or an empty box stops here with a message.
            if (!float.TryParse(txtDist.Text, out float value))
            {
                MessageBox.Show("Please enter a valid distance.");
                return;
            }

            string selectedFace = comboFaces.SelectedItem.ToString();
            _MF1.CVV1.ExpandViewVolume(selectedFace, value);
        }

        private void comboFaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also reached when the selection is cleared, so a null item is ignored.
            if (comboFaces.SelectedItem == null)
                return;

            string selectedFace = comboFaces.SelectedItem.ToString();
            _MF1.CVV1.SetSelectedFace(selectedFace);
        }
    }
}
