using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form114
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
            txtEyeX = new TextBox();
            txtEyeY = new TextBox();
            txtEyeZ = new TextBox();
            label2 = new Label();
            txtTargetX = new TextBox();
            txtTargetY = new TextBox();
            txtTargetZ = new TextBox();
            label3 = new Label();
            lblView = new Label();
            label4 = new Label();
            txtWidth = new TextBox();
            txtHeight = new TextBox();
            txtNear = new TextBox();
            txtFar = new TextBox();
            btnApply = new Button();
            label6 = new Label();
            txtRotX = new TextBox();
            txtRotY = new TextBox();
            txtRotZ = new TextBox();
            btnRotate = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(10, 12);
            label1.Name = "label1";
            label1.Size = new Size(80, 13);
            label1.TabIndex = 0;
            label1.Text = "EYE X / Y / Z:";
            // 
            // txtEyeX
            // 
            txtEyeX.Location = new Point(10, 29);
            txtEyeX.Name = "txtEyeX";
            txtEyeX.Size = new Size(72, 20);
            txtEyeX.TabIndex = 1;
            // 
            // txtEyeY
            // 
            txtEyeY.Location = new Point(85, 29);
            txtEyeY.Name = "txtEyeY";
            txtEyeY.Size = new Size(72, 20);
            txtEyeY.TabIndex = 2;
            // 
            // txtEyeZ
            // 
            txtEyeZ.Location = new Point(160, 29);
            txtEyeZ.Name = "txtEyeZ";
            txtEyeZ.Size = new Size(72, 20);
            txtEyeZ.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(10, 57);
            label2.Name = "label2";
            label2.Size = new Size(99, 13);
            label2.TabIndex = 4;
            label2.Text = "TARGET X / Y / Z:";
            // 
            // txtTargetX
            // 
            txtTargetX.Location = new Point(10, 74);
            txtTargetX.Name = "txtTargetX";
            txtTargetX.Size = new Size(72, 20);
            txtTargetX.TabIndex = 5;
            // 
            // txtTargetY
            // 
            txtTargetY.Location = new Point(85, 74);
            txtTargetY.Name = "txtTargetY";
            txtTargetY.Size = new Size(72, 20);
            txtTargetY.TabIndex = 6;
            // 
            // txtTargetZ
            // 
            txtTargetZ.Location = new Point(160, 74);
            txtTargetZ.Name = "txtTargetZ";
            txtTargetZ.Size = new Size(72, 20);
            txtTargetZ.TabIndex = 7;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(10, 105);
            label3.Name = "label3";
            label3.Size = new Size(36, 13);
            label3.TabIndex = 8;
            label3.Text = "VIEW:";
            // 
            // lblView
            // 
            lblView.BorderStyle = BorderStyle.FixedSingle;
            lblView.Location = new Point(85, 102);
            lblView.Name = "lblView";
            lblView.Size = new Size(72, 20);
            lblView.TabIndex = 9;
            lblView.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(10, 130);
            label4.Name = "label4";
            label4.Size = new Size(167, 13);
            label4.TabIndex = 10;
            label4.Text = "WIDTH / HEIGHT / NEAR / FAR:";
            // 
            // txtWidth
            // 
            txtWidth.Location = new Point(10, 147);
            txtWidth.Name = "txtWidth";
            txtWidth.Size = new Size(52, 20);
            txtWidth.TabIndex = 11;
            // 
            // txtHeight
            // 
            txtHeight.Location = new Point(67, 147);
            txtHeight.Name = "txtHeight";
            txtHeight.Size = new Size(52, 20);
            txtHeight.TabIndex = 12;
            // 
            // txtNear
            // 
            txtNear.Location = new Point(124, 147);
            txtNear.Name = "txtNear";
            txtNear.Size = new Size(52, 20);
            txtNear.TabIndex = 13;
            // 
            // txtFar
            // 
            txtFar.Location = new Point(181, 147);
            txtFar.Name = "txtFar";
            txtFar.Size = new Size(52, 20);
            txtFar.TabIndex = 14;
            // 
            // btnApply
            // 
            btnApply.Location = new Point(85, 177);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(75, 23);
            btnApply.TabIndex = 15;
            btnApply.Text = "APPLY";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += btnApply_Click;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(10, 214);
            label6.Name = "label6";
            label6.Size = new Size(157, 13);
            label6.TabIndex = 16;
            label6.Text = "ROTATE EYE X / Y / Z (DEG):";
            // 
            // txtRotX
            // 
            txtRotX.Location = new Point(10, 231);
            txtRotX.Name = "txtRotX";
            txtRotX.Size = new Size(72, 20);
            txtRotX.TabIndex = 17;
            // 
            // txtRotY
            // 
            txtRotY.Location = new Point(85, 231);
            txtRotY.Name = "txtRotY";
            txtRotY.Size = new Size(72, 20);
            txtRotY.TabIndex = 18;
            // 
            // txtRotZ
            // 
            txtRotZ.Location = new Point(160, 231);
            txtRotZ.Name = "txtRotZ";
            txtRotZ.Size = new Size(72, 20);
            txtRotZ.TabIndex = 19;
            // 
            // btnRotate
            // 
            btnRotate.Location = new Point(85, 261);
            btnRotate.Name = "btnRotate";
            btnRotate.Size = new Size(75, 23);
            btnRotate.TabIndex = 20;
            btnRotate.Text = "ROTATE";
            btnRotate.UseVisualStyleBackColor = true;
            btnRotate.Click += btnRotate_Click;
            // 
            // Form114
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(245, 298);
            Controls.Add(btnRotate);
            Controls.Add(txtRotZ);
            Controls.Add(txtRotY);
            Controls.Add(txtRotX);
            Controls.Add(label6);
            Controls.Add(btnApply);
            Controls.Add(txtFar);
            Controls.Add(txtNear);
            Controls.Add(txtHeight);
            Controls.Add(txtWidth);
            Controls.Add(label4);
            Controls.Add(lblView);
            Controls.Add(label3);
            Controls.Add(txtTargetZ);
            Controls.Add(txtTargetY);
            Controls.Add(txtTargetX);
            Controls.Add(label2);
            Controls.Add(txtEyeZ);
            Controls.Add(txtEyeY);
            Controls.Add(txtEyeX);
            Controls.Add(label1);
            Name = "Form114";
            Text = "Set Camera";
            Activated += Form114_Activated;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private TextBox txtEyeX;
        private TextBox txtEyeY;
        private TextBox txtEyeZ;
        private Label label2;
        private TextBox txtTargetX;
        private TextBox txtTargetY;
        private TextBox txtTargetZ;
        private Label label3;
        private Label lblView;
        private Label label4;
        private TextBox txtWidth;
        private TextBox txtHeight;
        private TextBox txtNear;
        private TextBox txtFar;
        private Button btnApply;
        private Label label6;
        private TextBox txtRotX;
        private TextBox txtRotY;
        private TextBox txtRotZ;
        private Button btnRotate;
    }
}
