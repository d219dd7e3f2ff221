using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form116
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
            label1 = new Label();
            txtProjectName = new TextBox();
            label2 = new Label();
            txtLocation = new TextBox();
            btnBrowse = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 20);
            label1.Name = "label1";
            label1.Size = new Size(91, 13);
            label1.TabIndex = 0;
            label1.Text = "PROJECT NAME:";
            // 
            // txtProjectName
            // 
            txtProjectName.Location = new Point(110, 17);
            txtProjectName.Name = "txtProjectName";
            txtProjectName.Size = new Size(230, 20);
            txtProjectName.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 53);
            label2.Name = "label2";
            label2.Size = new Size(66, 13);
            label2.TabIndex = 2;
            label2.Text = "LOCATION:";
            // 
            // txtLocation
            // 
            txtLocation.Location = new Point(110, 50);
            txtLocation.Name = "txtLocation";
            txtLocation.Size = new Size(230, 20);
            txtLocation.TabIndex = 3;
            // 
            // btnBrowse
            // 
            btnBrowse.Location = new Point(346, 48);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(30, 23);
            btnBrowse.TabIndex = 4;
            btnBrowse.Text = "...";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += btnBrowse_Click;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(184, 88);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 5;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(265, 88);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "CANCEL";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // Form116
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(390, 126);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(btnBrowse);
            Controls.Add(txtLocation);
            Controls.Add(label2);
            Controls.Add(txtProjectName);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form116";
            ShowInTaskbar = false;
            Text = "NEW PROJECT";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private TextBox txtProjectName;
        private Label label2;
        private TextBox txtLocation;
        private Button btnBrowse;
        private Button btnOK;
        private Button btnCancel;
    }
}
