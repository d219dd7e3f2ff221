using System;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    /// <summary>
    /// Asked by File > Save when no project is set (CFiles.MSaveCurrrentProject): the project
    /// name and the folder it is created in. OK creates the project; the caller then saves.
    /// </summary>
    public partial class Form116 : Form
    {
        public CMainframe _MF1 { get; set; }
        public Form101 _F101 { get; set; }

        public Form116(CMainframe AMF1, Form101 AF101)
        {
            InitializeComponent();
            _MF1 = AMF1;
            _F101 = AF101;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folder = new FolderBrowserDialog())
            {
                if (folder.ShowDialog() == DialogResult.OK)
                {
                    txtLocation.Text = folder.SelectedPath;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtProjectName.Text.Trim();
            // MCreateProject shows its own message on failure; the dialog then stays open.
            if (!_MF1.CFS1.MCreateProject(name, txtLocation.Text.Trim()))
                return;

            // The model on screen is the one being saved, so only the title changes.
            _F101.Text = $"Welrenex - {name}";
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
