using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form126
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
            txtStartNode = new TextBox();
            label2 = new Label();
            txtHeight = new TextBox();
            label3 = new Label();
            txtRiserNo = new TextBox();
            label4 = new Label();
            txtTreadWidth = new TextBox();
            label5 = new Label();
            txtTreadThickness = new TextBox();
            label6 = new Label();
            txtClearWidth = new TextBox();
            label7 = new Label();
            txtClearGap = new TextBox();
            label8 = new Label();
            txtBeta = new TextBox();
            label9 = new Label();
            comboSection = new ComboBox();
            label10 = new Label();
            comboProfile = new ComboBox();
            label11 = new Label();
            txtD = new TextBox();
            label12 = new Label();
            txtBf = new TextBox();
            label13 = new Label();
            txtTf = new TextBox();
            label14 = new Label();
            txtTw = new TextBox();
            btnDraw = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(70, 13);
            label1.TabIndex = 0;
            label1.Text = "START NODE:";
            // 
            // txtStartNode
            // 
            txtStartNode.Location = new Point(140, 12);
            txtStartNode.Name = "txtStartNode";
            txtStartNode.Size = new Size(100, 20);
            txtStartNode.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 43);
            label2.Name = "label2";
            label2.Size = new Size(70, 13);
            label2.TabIndex = 2;
            label2.Text = "HEIGHT (m):";
            // 
            // txtHeight
            // 
            txtHeight.Location = new Point(140, 40);
            txtHeight.Name = "txtHeight";
            txtHeight.Size = new Size(100, 20);
            txtHeight.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 71);
            label3.Name = "label3";
            label3.Size = new Size(46, 13);
            label3.TabIndex = 4;
            label3.Text = "RISERS:";
            // 
            // txtRiserNo
            // 
            txtRiserNo.Location = new Point(140, 68);
            txtRiserNo.Name = "txtRiserNo";
            txtRiserNo.Size = new Size(100, 20);
            txtRiserNo.TabIndex = 5;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(12, 99);
            label4.Name = "label4";
            label4.Size = new Size(100, 13);
            label4.TabIndex = 6;
            label4.Text = "TREAD WIDTH (m):";
            // 
            // txtTreadWidth
            // 
            txtTreadWidth.Location = new Point(140, 96);
            txtTreadWidth.Name = "txtTreadWidth";
            txtTreadWidth.Size = new Size(100, 20);
            txtTreadWidth.TabIndex = 7;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(12, 127);
            label5.Name = "label5";
            label5.Size = new Size(124, 13);
            label5.TabIndex = 8;
            label5.Text = "TREAD THICKNESS (m):";
            // 
            // txtTreadThickness
            // 
            txtTreadThickness.Location = new Point(140, 124);
            txtTreadThickness.Name = "txtTreadThickness";
            txtTreadThickness.Size = new Size(100, 20);
            txtTreadThickness.TabIndex = 9;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(12, 155);
            label6.Name = "label6";
            label6.Size = new Size(100, 13);
            label6.TabIndex = 10;
            label6.Text = "CLEAR WIDTH (m):";
            // 
            // txtClearWidth
            // 
            txtClearWidth.Location = new Point(140, 152);
            txtClearWidth.Name = "txtClearWidth";
            txtClearWidth.Size = new Size(100, 20);
            txtClearWidth.TabIndex = 11;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(12, 183);
            label7.Name = "label7";
            label7.Size = new Size(94, 13);
            label7.TabIndex = 12;
            label7.Text = "CLEAR GAP (mm):";
            // 
            // txtClearGap
            // 
            txtClearGap.Location = new Point(140, 180);
            txtClearGap.Name = "txtClearGap";
            txtClearGap.Size = new Size(100, 20);
            txtClearGap.TabIndex = 13;
            txtClearGap.Text = "0";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(12, 211);
            label8.Name = "label8";
            label8.Size = new Size(70, 13);
            label8.TabIndex = 14;
            label8.Text = "BETA (deg):";
            // 
            // txtBeta
            // 
            txtBeta.Location = new Point(140, 208);
            txtBeta.Name = "txtBeta";
            txtBeta.Size = new Size(100, 20);
            txtBeta.TabIndex = 15;
            txtBeta.Text = "0";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(262, 15);
            label9.Name = "label9";
            label9.Size = new Size(52, 13);
            label9.TabIndex = 16;
            label9.Text = "SECTION:";
            // 
            // comboSection
            // 
            comboSection.FormattingEnabled = true;
            comboSection.Location = new Point(360, 12);
            comboSection.Name = "comboSection";
            comboSection.Size = new Size(120, 21);
            comboSection.TabIndex = 17;
            comboSection.DropDown += comboSection_DropDown;
            comboSection.SelectedIndexChanged += comboSection_SelectedIndexChanged;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(262, 43);
            label10.Name = "label10";
            label10.Size = new Size(52, 13);
            label10.TabIndex = 18;
            label10.Text = "PROFILE:";
            // 
            // comboProfile
            // 
            comboProfile.DropDownStyle = ComboBoxStyle.DropDownList;
            comboProfile.FormattingEnabled = true;
            comboProfile.Items.AddRange(new object[] { "S1", "S2", "S3", "S4", "S5" });
            comboProfile.Location = new Point(360, 40);
            comboProfile.Name = "comboProfile";
            comboProfile.Size = new Size(120, 21);
            comboProfile.TabIndex = 19;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(262, 71);
            label11.Name = "label11";
            label11.Size = new Size(46, 13);
            label11.TabIndex = 20;
            label11.Text = "D (mm):";
            // 
            // txtD
            // 
            txtD.Location = new Point(360, 68);
            txtD.Name = "txtD";
            txtD.Size = new Size(120, 20);
            txtD.TabIndex = 21;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(262, 99);
            label12.Name = "label12";
            label12.Size = new Size(52, 13);
            label12.TabIndex = 22;
            label12.Text = "BF (mm):";
            // 
            // txtBf
            // 
            txtBf.Location = new Point(360, 96);
            txtBf.Name = "txtBf";
            txtBf.Size = new Size(120, 20);
            txtBf.TabIndex = 23;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(262, 127);
            label13.Name = "label13";
            label13.Size = new Size(52, 13);
            label13.TabIndex = 24;
            label13.Text = "TF (mm):";
            // 
            // txtTf
            // 
            txtTf.Location = new Point(360, 124);
            txtTf.Name = "txtTf";
            txtTf.Size = new Size(120, 20);
            txtTf.TabIndex = 25;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(262, 155);
            label14.Name = "label14";
            label14.Size = new Size(52, 13);
            label14.TabIndex = 26;
            label14.Text = "TW (mm):";
            // 
            // txtTw
            // 
            txtTw.Location = new Point(360, 152);
            txtTw.Name = "txtTw";
            txtTw.Size = new Size(120, 20);
            txtTw.TabIndex = 27;
            // 
            // btnDraw
            // 
            btnDraw.Location = new Point(210, 245);
            btnDraw.Name = "btnDraw";
            btnDraw.Size = new Size(75, 23);
            btnDraw.TabIndex = 28;
            btnDraw.Text = "DRAW";
            btnDraw.UseVisualStyleBackColor = true;
            btnDraw.Click += btnDraw_Click;
            // 
            // Form126
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(494, 285);
            Controls.Add(btnDraw);
            Controls.Add(txtTw);
            Controls.Add(label14);
            Controls.Add(txtTf);
            Controls.Add(label13);
            Controls.Add(txtBf);
            Controls.Add(label12);
            Controls.Add(txtD);
            Controls.Add(label11);
            Controls.Add(comboProfile);
            Controls.Add(label10);
            Controls.Add(comboSection);
            Controls.Add(label9);
            Controls.Add(txtBeta);
            Controls.Add(label8);
            Controls.Add(txtClearGap);
            Controls.Add(label7);
            Controls.Add(txtClearWidth);
            Controls.Add(label6);
            Controls.Add(txtTreadThickness);
            Controls.Add(label5);
            Controls.Add(txtTreadWidth);
            Controls.Add(label4);
            Controls.Add(txtRiserNo);
            Controls.Add(label3);
            Controls.Add(txtHeight);
            Controls.Add(label2);
            Controls.Add(txtStartNode);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "Form126";
            Text = "STAIRCASE";
            Activated += Form126_Activated;
            Shown += Form126_Shown;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private TextBox txtStartNode;
        private Label label2;
        private TextBox txtHeight;
        private Label label3;
        private TextBox txtRiserNo;
        private Label label4;
        private TextBox txtTreadWidth;
        private Label label5;
        private TextBox txtTreadThickness;
        private Label label6;
        private TextBox txtClearWidth;
        private Label label7;
        private TextBox txtClearGap;
        private Label label8;
        private TextBox txtBeta;
        private Label label9;
        private ComboBox comboSection;
        private Label label10;
        private ComboBox comboProfile;
        private Label label11;
        private TextBox txtD;
        private Label label12;
        private TextBox txtBf;
        private Label label13;
        private TextBox txtTf;
        private Label label14;
        private TextBox txtTw;
        private Button btnDraw;
    }
}
