using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form128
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
            comboFaces = new ComboBox();
            label2 = new Label();
            txtDist = new TextBox();
            btnAddDist = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(31, 28);
            label1.Name = "label1";
            label1.Size = new Size(89, 13);
            label1.TabIndex = 0;
            label1.Text = "SELECT PLANE:";
            // 
            // comboFaces
            // 
            comboFaces.FormattingEnabled = true;
            comboFaces.Location = new Point(126, 25);
            comboFaces.Name = "comboFaces";
            comboFaces.Size = new Size(82, 21);
            comboFaces.TabIndex = 1;
            comboFaces.SelectedIndexChanged += comboFaces_SelectedIndexChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(31, 67);
            label2.Name = "label2";
            label2.Size = new Size(67, 13);
            label2.TabIndex = 2;
            label2.Text = "DISTANCE: ";
            // 
            // txtDist
            // 
            txtDist.Location = new Point(126, 64);
            txtDist.Name = "txtDist";
            txtDist.Size = new Size(82, 20);
            txtDist.TabIndex = 3;
            // 
            // btnAddDist
            // 
            btnAddDist.Location = new Point(84, 100);
            btnAddDist.Name = "btnAddDist";
            btnAddDist.Size = new Size(75, 23);
            btnAddDist.TabIndex = 4;
            btnAddDist.Text = "ADD";
            btnAddDist.UseVisualStyleBackColor = true;
            btnAddDist.Click += btnAddDist_Click;
            // 
            // Form128
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 146);
            Controls.Add(btnAddDist);
            Controls.Add(txtDist);
            Controls.Add(label2);
            Controls.Add(comboFaces);
            Controls.Add(label1);
            Name = "Form128";
            Text = "Form128";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private ComboBox comboFaces;
        private Label label2;
        private TextBox txtDist;
        private Button btnAddDist;
    }
}
