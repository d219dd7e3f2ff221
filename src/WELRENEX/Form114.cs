using System;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    /// <summary>
    /// View > Set Camera. Shows and sets the eye (CV1.Cx..Cz), the target (CV1.Vx1..Vz1) and the
    /// projection volume used by the frame (_MF1._Cww, _Cwh, _Dnear, _Dfar), and turns the eye
    /// about the target. One instance is built in Form101_Load and reused, so closing only hides it.
    /// </summary>
    public partial class Form114 : Form
    {
        public COMPUTERGRAPHICS3D.CMainframe _MF1 { get; set; }
        public Form104 _F104 { get; set; }
        public Form114(COMPUTERGRAPHICS3D.CMainframe AMF1, Form104 AF104)
        {
            InitializeComponent();
            _MF1 = AMF1;
            _F104 = AF104;
            // CV1 holds no camera yet: the render thread sets the view when it starts.
            MLoaddefaultvalues();
        }

        /// <summary>
        /// Sets the boxes only, so it may run before the form is shown.
        /// </summary>
        public void MUpdateUIFromCamera()
        {
            txtEyeX.Text = _MF1.CV1.Cx.ToString();
            txtEyeY.Text = _MF1.CV1.Cy.ToString();
            txtEyeZ.Text = _MF1.CV1.Cz.ToString();
            txtTargetX.Text = _MF1.CV1.Vx1.ToString();
            txtTargetY.Text = _MF1.CV1.Vy1.ToString();
            txtTargetZ.Text = _MF1.CV1.Vz1.ToString();
            txtWidth.Text = _MF1._Cww.ToString();
            txtHeight.Text = _MF1._Cwh.ToString();
            txtNear.Text = _MF1._Dnear.ToString();
            txtFar.Text = _MF1._Dfar.ToString();
            lblView.Text = _MF1.CV1._View;
        }

        /// <summary>
        /// Resets the rotation angles; the camera boxes are left as MUpdateUIFromCamera set them.
        /// </summary>
        public void MLoaddefaultvalues()
        {
            txtRotX.Text = "0";
            txtRotY.Text = "0";
            txtRotZ.Text = "0";
        }

        // Form101 never rebuilds this form, so a user close hides it instead of disposing it.
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        private void Form114_Activated(object sender, EventArgs e)
        {
            MUpdateUIFromCamera();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            if (!float.TryParse(txtEyeX.Text, out float ex) || !float.TryParse(txtEyeY.Text, out float ey) || !float.TryParse(txtEyeZ.Text, out float ez) ||
                !float.TryParse(txtTargetX.Text, out float tx) || !float.TryParse(txtTargetY.Text, out float ty) || !float.TryParse(txtTargetZ.Text, out float tz) ||
                !float.TryParse(txtWidth.Text, out float width) || !float.TryParse(txtHeight.Text, out float height) ||
                !float.TryParse(txtNear.Text, out float near) || !float.TryParse(txtFar.Text, out float far))
            {
                MessageBox.Show("Please enter valid camera values.");
                return;
            }
            _MF1.CV1.Cx = ex;
            _MF1.CV1.Cy = ey;
            _MF1.CV1.Cz = ez;
            _MF1.CV1.Vx1 = tx;
            _MF1.CV1.Vy1 = ty;
            _MF1.CV1.Vz1 = tz;
            if (width > 0 && height > 0)
            {
                _MF1._Cww = width;
                _MF1._Cwh = height;
                _MF1._Dnear = near;
                _MF1._Dfar = far;
            }
            // Rebuilds the eye and target vectors the frame reads. MProjvolsize is not called: in
            // Iso it would move the camera back to fit the model.
            _MF1.CV1.MSelectedview(_MF1.CV1._View ?? "Iso");
        }

        private void btnRotate_Click(object sender, EventArgs e)
        {
            if (!float.TryParse(txtRotX.Text, out float rx) || !float.TryParse(txtRotY.Text, out float ry) || !float.TryParse(txtRotZ.Text, out float rz))
            {
                MessageBox.Show("Please enter valid angles.");
                return;
            }
            // Turns the eye about the target.
            _MF1.CV1.MRotate(rx, ry, rz);
            _MF1.CV1.MSelectedview(_MF1.CV1._View ?? "Iso");
            MUpdateUIFromCamera();
        }
    }
}
