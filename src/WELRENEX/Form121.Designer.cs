using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form121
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
            numSegments = new NumericUpDown();
            btnShow = new Button();
            btnInsert = new Button();
            btnClear = new Button();
            ((System.ComponentModel.ISupportInitialize)numSegments).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(10, 18);
            label1.Name = "label1";
            label1.Size = new Size(115, 13);
            label1.TabIndex = 0;
            label1.Text = "SEGMENTS PER BEAM:";
            // 
            // numSegments
            // 
            numSegments.Location = new Point(135, 16);
            numSegments.Name = "numSegments";
            numSegments.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            numSegments.Size = new Size(60, 20);
            numSegments.TabIndex = 1;
            numSegments.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // btnShow
            // 
            btnShow.Location = new Point(10, 53);
            btnShow.Name = "btnShow";
            btnShow.Size = new Size(72, 23);
            btnShow.TabIndex = 2;
            btnShow.Text = "SHOW";
            btnShow.UseVisualStyleBackColor = true;
            btnShow.Click += btnShow_Click;
            // 
            // btnInsert
            // 
            btnInsert.Location = new Point(86, 53);
            btnInsert.Name = "btnInsert";
            btnInsert.Size = new Size(72, 23);
            btnInsert.TabIndex = 3;
            btnInsert.Text = "INSERT";
            btnInsert.UseVisualStyleBackColor = true;
            btnInsert.Click += btnInsert_Click;
            // 
            // btnClear
            // 
            btnClear.Location = new Point(162, 53);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(72, 23);
            btnClear.TabIndex = 4;
            btnClear.Text = "CLEAR";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += btnClear_Click;
            // 
            // Form121
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(245, 93);
            Controls.Add(btnClear);
            Controls.Add(btnInsert);
            Controls.Add(btnShow);
            Controls.Add(numSegments);
            Controls.Add(label1);
            Name = "Form121";
            Text = "Insert Nodes";
            FormClosed += Form121_FormClosed;
            ((System.ComponentModel.ISupportInitialize)numSegments).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private NumericUpDown numSegments;
        private Button btnShow;
        private Button btnInsert;
        private Button btnClear;
    }
}
