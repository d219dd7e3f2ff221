using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form115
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
            txtX = new TextBox();
            label2 = new Label();
            txtY = new TextBox();
            label3 = new Label();
            txtZ = new TextBox();
            btnMove = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(10, 18);
            label1.Name = "label1";
            label1.Size = new Size(58, 13);
            label1.TabIndex = 0;
            label1.Text = "OFFSET X:";
            // 
            // txtX
            // 
            txtX.Location = new Point(100, 15);
            txtX.Name = "txtX";
            txtX.Size = new Size(82, 20);
            txtX.TabIndex = 1;
            txtX.Text = "0";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(10, 44);
            label2.Name = "label2";
            label2.Size = new Size(58, 13);
            label2.TabIndex = 2;
            label2.Text = "OFFSET Y:";
            // 
            // txtY
            // 
            txtY.Location = new Point(100, 41);
            txtY.Name = "txtY";
            txtY.Size = new Size(82, 20);
            txtY.TabIndex = 3;
            txtY.Text = "0";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(10, 70);
            label3.Name = "label3";
            label3.Size = new Size(58, 13);
            label3.TabIndex = 4;
            label3.Text = "OFFSET Z:";
            // 
            // txtZ
            // 
            txtZ.Location = new Point(100, 67);
            txtZ.Name = "txtZ";
            txtZ.Size = new Size(82, 20);
            txtZ.TabIndex = 5;
            txtZ.Text = "0";
            // 
            // btnMove
            // 
            btnMove.Location = new Point(85, 101);
            btnMove.Name = "btnMove";
            btnMove.Size = new Size(75, 23);
            btnMove.TabIndex = 6;
            btnMove.Text = "MOVE";
            btnMove.UseVisualStyleBackColor = true;
            btnMove.Click += btnMove_Click;
            // 
            // Form115
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(245, 140);
            Controls.Add(btnMove);
            Controls.Add(txtZ);
            Controls.Add(label3);
            Controls.Add(txtY);
            Controls.Add(label2);
            Controls.Add(txtX);
            Controls.Add(label1);
            Name = "Form115";
            Text = "Move Beams / Stairs";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private TextBox txtX;
        private Label label2;
        private TextBox txtY;
        private Label label3;
        private TextBox txtZ;
        private Button btnMove;
    }
}
