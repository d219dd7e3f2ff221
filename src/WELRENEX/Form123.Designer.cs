using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form123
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
            txtPivot = new TextBox();
            label2 = new Label();
            txtAngle = new TextBox();
            label3 = new Label();
            btnRotate = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(10, 18);
            label1.Name = "label1";
            label1.Size = new Size(72, 13);
            label1.TabIndex = 0;
            label1.Text = "PIVOT NODE:";
            // 
            // txtPivot
            // 
            txtPivot.Location = new Point(100, 15);
            txtPivot.Name = "txtPivot";
            txtPivot.Size = new Size(82, 20);
            txtPivot.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(10, 44);
            label2.Name = "label2";
            label2.Size = new Size(76, 13);
            label2.TabIndex = 2;
            label2.Text = "ANGLE (DEG):";
            // 
            // txtAngle
            // 
            txtAngle.Location = new Point(100, 41);
            txtAngle.Name = "txtAngle";
            txtAngle.Size = new Size(82, 20);
            txtAngle.TabIndex = 3;
            txtAngle.Text = "0";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(10, 72);
            label3.Name = "label3";
            label3.Size = new Size(178, 13);
            label3.TabIndex = 4;
            label3.Text = "AXIS: GLOBAL Y THROUGH PIVOT";
            // 
            // btnRotate
            // 
            btnRotate.Location = new Point(85, 100);
            btnRotate.Name = "btnRotate";
            btnRotate.Size = new Size(75, 23);
            btnRotate.TabIndex = 5;
            btnRotate.Text = "ROTATE";
            btnRotate.UseVisualStyleBackColor = true;
            btnRotate.Click += btnRotate_Click;
            // 
            // Form123
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(245, 140);
            Controls.Add(btnRotate);
            Controls.Add(label3);
            Controls.Add(txtAngle);
            Controls.Add(label2);
            Controls.Add(txtPivot);
            Controls.Add(label1);
            Name = "Form123";
            Text = "Rotate";
            Activated += Form123_Activated;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private TextBox txtPivot;
        private Label label2;
        private TextBox txtAngle;
        private Label label3;
        private Button btnRotate;
    }
}
