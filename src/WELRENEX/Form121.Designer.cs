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
            lblCount = new Label();
            label1 = new Label();
            numSegments = new NumericUpDown();
            btnShow = new Button();
            btnInsert = new Button();
            btnClear = new Button();
            ((System.ComponentModel.ISupportInitialize)numSegments).BeginInit();
            SuspendLayout();
            // 
            // lblCount
            // 
            lblCount.AutoSize = true;
            lblCount.Location = new Point(15, 15);
            lblCount.Name = "lblCount";
            lblCount.Size = new Size(110, 13);
            lblCount.TabIndex = 0;
            lblCount.Text = "0 BEAMS SELECTED";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(15, 45);
            label1.Name = "label1";
            label1.Size = new Size(115, 13);
            label1.TabIndex = 1;
            label1.Text = "SEGMENTS PER BEAM:";
            // 
            // numSegments
            // 
            numSegments.Location = new Point(140, 43);
            numSegments.Name = "numSegments";
            numSegments.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            numSegments.Size = new Size(60, 20);
            numSegments.TabIndex = 2;
            numSegments.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // btnShow
            // 
            btnShow.Location = new Point(15, 80);
            btnShow.Name = "btnShow";
            btnShow.Size = new Size(75, 23);
            btnShow.TabIndex = 3;
            btnShow.Text = "SHOW";
            btnShow.UseVisualStyleBackColor = true;
            btnShow.Click += btnShow_Click;
            // 
            // btnInsert
            // 
            btnInsert.Location = new Point(107, 80);
            btnInsert.Name = "btnInsert";
            btnInsert.Size = new Size(75, 23);
            btnInsert.TabIndex = 4;
            btnInsert.Text = "INSERT";
            btnInsert.UseVisualStyleBackColor = true;
            btnInsert.Click += btnInsert_Click;
            // 
            // btnClear
            // 
            btnClear.Location = new Point(199, 80);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(75, 23);
            btnClear.TabIndex = 5;
            btnClear.Text = "CLEAR";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += btnClear_Click;
            // 
            // Form121
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 120);
            Controls.Add(btnClear);
            Controls.Add(btnInsert);
            Controls.Add(btnShow);
            Controls.Add(numSegments);
            Controls.Add(label1);
            Controls.Add(lblCount);
            Name = "Form121";
            Text = "Insert Nodes";
            Activated += Form121_Activated;
            FormClosed += Form121_FormClosed;
            ((System.ComponentModel.ISupportInitialize)numSegments).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label lblCount;
        private Label label1;
        private NumericUpDown numSegments;
        private Button btnShow;
        private Button btnInsert;
        private Button btnClear;
    }
}
