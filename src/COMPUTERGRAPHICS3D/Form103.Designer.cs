using System.Drawing;
using System.Windows.Forms;

namespace COMPUTERGRAPHICS3D
{
    partial class Form103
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
            txtSite = new TextBox();
            label2 = new Label();
            txtZone = new TextBox();
            label3 = new Label();
            txtDept = new TextBox();
            label4 = new Label();
            txtStructure = new TextBox();
            label5 = new Label();
            txtX = new TextBox();
            label6 = new Label();
            txtY = new TextBox();
            label7 = new Label();
            txtZ = new TextBox();
            btnAdd = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(34, 13);
            label1.TabIndex = 0;
            label1.Text = "SITE:";
            // 
            // txtSite
            // 
            txtSite.Location = new Point(100, 12);
            txtSite.Name = "txtSite";
            txtSite.Size = new Size(120, 20);
            txtSite.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 43);
            label2.Name = "label2";
            label2.Size = new Size(34, 13);
            label2.TabIndex = 2;
            label2.Text = "ZONE:";
            // 
            // txtZone
            // 
            txtZone.Location = new Point(100, 40);
            txtZone.Name = "txtZone";
            txtZone.Size = new Size(120, 20);
            txtZone.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 71);
            label3.Name = "label3";
            label3.Size = new Size(70, 13);
            label3.TabIndex = 4;
            label3.Text = "DEPARTMENT:";
            // 
            // txtDept
            // 
            txtDept.Location = new Point(100, 68);
            txtDept.Name = "txtDept";
            txtDept.Size = new Size(120, 20);
            txtDept.TabIndex = 5;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(12, 99);
            label4.Name = "label4";
            label4.Size = new Size(64, 13);
            label4.TabIndex = 6;
            label4.Text = "STRUCTURE:";
            // 
            // txtStructure
            // 
            txtStructure.Location = new Point(100, 96);
            txtStructure.Name = "txtStructure";
            txtStructure.Size = new Size(120, 20);
            txtStructure.TabIndex = 7;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(12, 127);
            label5.Name = "label5";
            label5.Size = new Size(16, 13);
            label5.TabIndex = 8;
            label5.Text = "X:";
            // 
            // txtX
            // 
            txtX.Location = new Point(100, 124);
            txtX.Name = "txtX";
            txtX.Size = new Size(80, 20);
            txtX.TabIndex = 9;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(12, 155);
            label6.Name = "label6";
            label6.Size = new Size(16, 13);
            label6.TabIndex = 10;
            label6.Text = "Y:";
            // 
            // txtY
            // 
            txtY.Location = new Point(100, 152);
            txtY.Name = "txtY";
            txtY.Size = new Size(80, 20);
            txtY.TabIndex = 11;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(12, 183);
            label7.Name = "label7";
            label7.Size = new Size(16, 13);
            label7.TabIndex = 12;
            label7.Text = "Z:";
            // 
            // txtZ
            // 
            txtZ.Location = new Point(100, 180);
            txtZ.Name = "txtZ";
            txtZ.Size = new Size(80, 20);
            txtZ.TabIndex = 13;
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(84, 216);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(75, 23);
            btnAdd.TabIndex = 14;
            btnAdd.Text = "ADD";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // Form103
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 255);
            Controls.Add(btnAdd);
            Controls.Add(txtZ);
            Controls.Add(label7);
            Controls.Add(txtY);
            Controls.Add(label6);
            Controls.Add(txtX);
            Controls.Add(label5);
            Controls.Add(txtStructure);
            Controls.Add(label4);
            Controls.Add(txtDept);
            Controls.Add(label3);
            Controls.Add(txtZone);
            Controls.Add(label2);
            Controls.Add(txtSite);
            Controls.Add(label1);
            Name = "Form103";
            Text = "NODE";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private TextBox txtSite;
        private Label label2;
        private TextBox txtZone;
        private Label label3;
        private TextBox txtDept;
        private Label label4;
        private TextBox txtStructure;
        private Label label5;
        private TextBox txtX;
        private Label label6;
        private TextBox txtY;
        private Label label7;
        private TextBox txtZ;
        private Button btnAdd;
    }
}
