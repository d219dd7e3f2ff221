using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form112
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
            rbSelected = new RadioButton();
            rbByName = new RadioButton();
            txtNodeNames = new TextBox();
            label1 = new Label();
            txtX = new TextBox();
            label2 = new Label();
            txtY = new TextBox();
            label3 = new Label();
            txtZ = new TextBox();
            label4 = new Label();
            txtCopies = new TextBox();
            btnCopy = new Button();
            SuspendLayout();
            // 
            // rbSelected
            // 
            rbSelected.AutoSize = true;
            rbSelected.Checked = true;
            rbSelected.Location = new Point(10, 12);
            rbSelected.Name = "rbSelected";
            rbSelected.Size = new Size(113, 17);
            rbSelected.TabIndex = 0;
            rbSelected.TabStop = true;
            rbSelected.Text = "SELECTED NODES";
            rbSelected.UseVisualStyleBackColor = true;
            // 
            // rbByName
            // 
            rbByName.AutoSize = true;
            rbByName.Location = new Point(10, 37);
            rbByName.Name = "rbByName";
            rbByName.Size = new Size(70, 17);
            rbByName.TabIndex = 1;
            rbByName.Text = "BY NAME:";
            rbByName.UseVisualStyleBackColor = true;
            rbByName.CheckedChanged += rbByName_CheckedChanged;
            // 
            // txtNodeNames
            // 
            txtNodeNames.Location = new Point(100, 36);
            txtNodeNames.Name = "txtNodeNames";
            txtNodeNames.Size = new Size(135, 20);
            txtNodeNames.TabIndex = 2;
            txtNodeNames.Enabled = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(10, 72);
            label1.Name = "label1";
            label1.Size = new Size(58, 13);
            label1.TabIndex = 3;
            label1.Text = "OFFSET X:";
            // 
            // txtX
            // 
            txtX.Location = new Point(100, 69);
            txtX.Name = "txtX";
            txtX.Size = new Size(82, 20);
            txtX.TabIndex = 4;
            txtX.Text = "0";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(10, 98);
            label2.Name = "label2";
            label2.Size = new Size(58, 13);
            label2.TabIndex = 5;
            label2.Text = "OFFSET Y:";
            // 
            // txtY
            // 
            txtY.Location = new Point(100, 95);
            txtY.Name = "txtY";
            txtY.Size = new Size(82, 20);
            txtY.TabIndex = 6;
            txtY.Text = "0";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(10, 124);
            label3.Name = "label3";
            label3.Size = new Size(58, 13);
            label3.TabIndex = 7;
            label3.Text = "OFFSET Z:";
            // 
            // txtZ
            // 
            txtZ.Location = new Point(100, 121);
            txtZ.Name = "txtZ";
            txtZ.Size = new Size(82, 20);
            txtZ.TabIndex = 8;
            txtZ.Text = "0";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(10, 150);
            label4.Name = "label4";
            label4.Size = new Size(86, 13);
            label4.TabIndex = 9;
            label4.Text = "NO. OF COPIES:";
            // 
            // txtCopies
            // 
            txtCopies.Location = new Point(100, 147);
            txtCopies.Name = "txtCopies";
            txtCopies.Size = new Size(82, 20);
            txtCopies.TabIndex = 10;
            txtCopies.Text = "1";
            // 
            // btnCopy
            // 
            btnCopy.Location = new Point(85, 183);
            btnCopy.Name = "btnCopy";
            btnCopy.Size = new Size(75, 23);
            btnCopy.TabIndex = 11;
            btnCopy.Text = "COPY";
            btnCopy.UseVisualStyleBackColor = true;
            btnCopy.Click += btnCopy_Click;
            // 
            // Form112
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(245, 220);
            Controls.Add(btnCopy);
            Controls.Add(txtCopies);
            Controls.Add(label4);
            Controls.Add(txtZ);
            Controls.Add(label3);
            Controls.Add(txtY);
            Controls.Add(label2);
            Controls.Add(txtX);
            Controls.Add(label1);
            Controls.Add(txtNodeNames);
            Controls.Add(rbByName);
            Controls.Add(rbSelected);
            Name = "Form112";
            Text = "Copy Nodes";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private RadioButton rbSelected;
        private RadioButton rbByName;
        private TextBox txtNodeNames;
        private Label label1;
        private TextBox txtX;
        private Label label2;
        private TextBox txtY;
        private Label label3;
        private TextBox txtZ;
        private Label label4;
        private TextBox txtCopies;
        private Button btnCopy;
    }
}
