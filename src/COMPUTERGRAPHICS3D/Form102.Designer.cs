using System.Drawing;
using System.Windows.Forms;

namespace COMPUTERGRAPHICS3D
{
    partial class Form102
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TreeNode treeNode1 = new TreeNode("Structure");
            TreeViewControl = new TreeView();
            SuspendLayout();
            // 
            // TreeViewControl
            // 
            TreeViewControl.Dock = DockStyle.Fill;
            TreeViewControl.Location = new Point(0, 0);
            TreeViewControl.Name = "TreeViewControl";
            treeNode1.Name = "Structure";
            treeNode1.Text = "Structure";
            TreeViewControl.Nodes.AddRange(new TreeNode[] { treeNode1 });
            TreeViewControl.Size = new Size(289, 600);
            TreeViewControl.TabIndex = 0;
            // 
            // Form102
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 600);
            Controls.Add(TreeViewControl);
            Name = "Form102";
            ShowInTaskbar = false;
            Text = "Form102";
            ResumeLayout(false);
        }

        #endregion

        public TreeView TreeViewControl;
    }
}
