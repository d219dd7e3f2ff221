using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form113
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
            gbMode = new GroupBox();
            rbBeams = new RadioButton();
            rbStairs = new RadioButton();
            label5 = new Label();
            txtBeamNames = new TextBox();
            gbOffset = new GroupBox();
            rbOffset = new RadioButton();
            rbRefTarget = new RadioButton();
            label1 = new Label();
            txtX = new TextBox();
            label2 = new Label();
            txtY = new TextBox();
            label3 = new Label();
            txtZ = new TextBox();
            btnReference = new Button();
            lblReference = new Label();
            btnTarget = new Button();
            lblTarget = new Label();
            label4 = new Label();
            txtCopies = new TextBox();
            btnCopy = new Button();
            gbMode.SuspendLayout();
            gbOffset.SuspendLayout();
            SuspendLayout();
            // 
            // gbMode
            // 
            gbMode.Controls.Add(rbStairs);
            gbMode.Controls.Add(rbBeams);
            gbMode.Location = new Point(8, 6);
            gbMode.Name = "gbMode";
            gbMode.Size = new Size(229, 42);
            gbMode.TabIndex = 0;
            gbMode.TabStop = false;
            gbMode.Text = "COPY";
            // 
            // rbBeams
            // 
            rbBeams.AutoSize = true;
            rbBeams.Checked = true;
            rbBeams.Location = new Point(10, 17);
            rbBeams.Name = "rbBeams";
            rbBeams.Size = new Size(58, 17);
            rbBeams.TabIndex = 1;
            rbBeams.TabStop = true;
            rbBeams.Text = "BEAMS";
            rbBeams.UseVisualStyleBackColor = true;
            // 
            // rbStairs
            // 
            rbStairs.AutoSize = true;
            rbStairs.Location = new Point(100, 17);
            rbStairs.Name = "rbStairs";
            rbStairs.Size = new Size(63, 17);
            rbStairs.TabIndex = 2;
            rbStairs.Text = "STAIRS";
            rbStairs.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(10, 60);
            label5.Name = "label5";
            label5.Size = new Size(76, 13);
            label5.TabIndex = 3;
            label5.Text = "BEAM NAMES:";
            // 
            // txtBeamNames
            // 
            txtBeamNames.Location = new Point(100, 57);
            txtBeamNames.Name = "txtBeamNames";
            txtBeamNames.Size = new Size(135, 20);
            txtBeamNames.TabIndex = 4;
            // 
            // gbOffset
            // 
            gbOffset.Controls.Add(rbRefTarget);
            gbOffset.Controls.Add(rbOffset);
            gbOffset.Location = new Point(8, 84);
            gbOffset.Name = "gbOffset";
            gbOffset.Size = new Size(229, 42);
            gbOffset.TabIndex = 5;
            gbOffset.TabStop = false;
            gbOffset.Text = "OFFSET";
            // 
            // rbOffset
            // 
            rbOffset.AutoSize = true;
            rbOffset.Checked = true;
            rbOffset.Location = new Point(10, 17);
            rbOffset.Name = "rbOffset";
            rbOffset.Size = new Size(59, 17);
            rbOffset.TabIndex = 6;
            rbOffset.TabStop = true;
            rbOffset.Text = "TYPED";
            rbOffset.UseVisualStyleBackColor = true;
            // 
            // rbRefTarget
            // 
            rbRefTarget.AutoSize = true;
            rbRefTarget.Location = new Point(80, 17);
            rbRefTarget.Name = "rbRefTarget";
            rbRefTarget.Size = new Size(138, 17);
            rbRefTarget.TabIndex = 7;
            rbRefTarget.Text = "REFERENCE TO TARGET";
            rbRefTarget.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(10, 137);
            label1.Name = "label1";
            label1.Size = new Size(58, 13);
            label1.TabIndex = 8;
            label1.Text = "OFFSET X:";
            // 
            // txtX
            // 
            txtX.Location = new Point(100, 134);
            txtX.Name = "txtX";
            txtX.Size = new Size(82, 20);
            txtX.TabIndex = 9;
            txtX.Text = "0";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(10, 163);
            label2.Name = "label2";
            label2.Size = new Size(58, 13);
            label2.TabIndex = 10;
            label2.Text = "OFFSET Y:";
            // 
            // txtY
            // 
            txtY.Location = new Point(100, 160);
            txtY.Name = "txtY";
            txtY.Size = new Size(82, 20);
            txtY.TabIndex = 11;
            txtY.Text = "0";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(10, 189);
            label3.Name = "label3";
            label3.Size = new Size(58, 13);
            label3.TabIndex = 12;
            label3.Text = "OFFSET Z:";
            // 
            // txtZ
            // 
            txtZ.Location = new Point(100, 186);
            txtZ.Name = "txtZ";
            txtZ.Size = new Size(82, 20);
            txtZ.TabIndex = 13;
            txtZ.Text = "0";
            // 
            // btnReference
            // 
            btnReference.Location = new Point(10, 216);
            btnReference.Name = "btnReference";
            btnReference.Size = new Size(140, 23);
            btnReference.TabIndex = 14;
            btnReference.Text = "PICK REFERENCE NODE";
            btnReference.UseVisualStyleBackColor = true;
            btnReference.Click += btnReference_Click;
            // 
            // lblReference
            // 
            lblReference.BorderStyle = BorderStyle.FixedSingle;
            lblReference.Location = new Point(155, 217);
            lblReference.Name = "lblReference";
            lblReference.Size = new Size(80, 20);
            lblReference.TabIndex = 15;
            lblReference.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnTarget
            // 
            btnTarget.Location = new Point(10, 245);
            btnTarget.Name = "btnTarget";
            btnTarget.Size = new Size(140, 23);
            btnTarget.TabIndex = 16;
            btnTarget.Text = "PICK TARGET NODE";
            btnTarget.UseVisualStyleBackColor = true;
            btnTarget.Click += btnTarget_Click;
            // 
            // lblTarget
            // 
            lblTarget.BorderStyle = BorderStyle.FixedSingle;
            lblTarget.Location = new Point(155, 246);
            lblTarget.Name = "lblTarget";
            lblTarget.Size = new Size(80, 20);
            lblTarget.TabIndex = 17;
            lblTarget.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(10, 281);
            label4.Name = "label4";
            label4.Size = new Size(86, 13);
            label4.TabIndex = 18;
            label4.Text = "NO. OF COPIES:";
            // 
            // txtCopies
            // 
            txtCopies.Location = new Point(100, 278);
            txtCopies.Name = "txtCopies";
            txtCopies.Size = new Size(82, 20);
            txtCopies.TabIndex = 19;
            txtCopies.Text = "1";
            // 
            // btnCopy
            // 
            btnCopy.Location = new Point(85, 312);
            btnCopy.Name = "btnCopy";
            btnCopy.Size = new Size(75, 23);
            btnCopy.TabIndex = 20;
            btnCopy.Text = "COPY";
            btnCopy.UseVisualStyleBackColor = true;
            btnCopy.Click += btnCopy_Click;
            // 
            // Form113
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(245, 350);
            Controls.Add(btnCopy);
            Controls.Add(txtCopies);
            Controls.Add(label4);
            Controls.Add(lblTarget);
            Controls.Add(btnTarget);
            Controls.Add(lblReference);
            Controls.Add(btnReference);
            Controls.Add(txtZ);
            Controls.Add(label3);
            Controls.Add(txtY);
            Controls.Add(label2);
            Controls.Add(txtX);
            Controls.Add(label1);
            Controls.Add(gbOffset);
            Controls.Add(txtBeamNames);
            Controls.Add(label5);
            Controls.Add(gbMode);
            Name = "Form113";
            Text = "Copy Beams / Stairs";
            Activated += Form113_Activated;
            gbMode.ResumeLayout(false);
            gbMode.PerformLayout();
            gbOffset.ResumeLayout(false);
            gbOffset.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private GroupBox gbMode;
        private RadioButton rbBeams;
        private RadioButton rbStairs;
        private Label label5;
        private TextBox txtBeamNames;
        private GroupBox gbOffset;
        private RadioButton rbOffset;
        private RadioButton rbRefTarget;
        private Label label1;
        private TextBox txtX;
        private Label label2;
        private TextBox txtY;
        private Label label3;
        private TextBox txtZ;
        private Button btnReference;
        private Label lblReference;
        private Button btnTarget;
        private Label lblTarget;
        private Label label4;
        private TextBox txtCopies;
        private Button btnCopy;
    }
}
