using System.Drawing;
using System.Windows.Forms;

namespace COMPUTERGRAPHICS3D
{
    partial class Form105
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
            comboSection = new ComboBox();
            label2 = new Label();
            txtMaterial = new TextBox();
            label3 = new Label();
            txtBeta = new TextBox();
            label4 = new Label();
            txtSX = new TextBox();
            txtSY = new TextBox();
            txtSZ = new TextBox();
            label5 = new Label();
            txtEX = new TextBox();
            txtEY = new TextBox();
            txtEZ = new TextBox();
            btnStart = new Button();
            btnStop = new Button();
            label6 = new Label();
            chkStartRelease = new CheckBox();
            chkEndRelease = new CheckBox();
            btnAddRelease = new Button();
            btnRemoveRelease = new Button();
            btnProperty = new Button();
            btnPlate = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(52, 13);
            label1.TabIndex = 0;
            label1.Text = "SECTION:";
            // 
            // comboSection
            // 
            comboSection.DropDownStyle = ComboBoxStyle.DropDownList;
            comboSection.FormattingEnabled = true;
            comboSection.Location = new Point(100, 12);
            comboSection.Name = "comboSection";
            comboSection.Size = new Size(125, 21);
            comboSection.TabIndex = 1;
            comboSection.DropDown += comboSection_DropDown;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 42);
            label2.Name = "label2";
            label2.Size = new Size(58, 13);
            label2.TabIndex = 2;
            label2.Text = "MATERIAL:";
            // 
            // txtMaterial
            // 
            txtMaterial.Location = new Point(100, 39);
            txtMaterial.Name = "txtMaterial";
            txtMaterial.Size = new Size(125, 20);
            txtMaterial.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 69);
            label3.Name = "label3";
            label3.Size = new Size(34, 13);
            label3.TabIndex = 4;
            label3.Text = "BETA:";
            // 
            // txtBeta
            // 
            txtBeta.Location = new Point(100, 66);
            txtBeta.Name = "txtBeta";
            txtBeta.Size = new Size(40, 20);
            txtBeta.TabIndex = 5;
            txtBeta.Text = "0";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(12, 96);
            label4.Name = "label4";
            label4.Size = new Size(82, 13);
            label4.TabIndex = 6;
            label4.Text = "START OFFSET:";
            // 
            // txtSX
            // 
            txtSX.Location = new Point(100, 93);
            txtSX.Name = "txtSX";
            txtSX.Size = new Size(40, 20);
            txtSX.TabIndex = 7;
            txtSX.Text = "0";
            // 
            // txtSY
            // 
            txtSY.Location = new Point(143, 93);
            txtSY.Name = "txtSY";
            txtSY.Size = new Size(40, 20);
            txtSY.TabIndex = 8;
            txtSY.Text = "0";
            // 
            // txtSZ
            // 
            txtSZ.Location = new Point(186, 93);
            txtSZ.Name = "txtSZ";
            txtSZ.Size = new Size(40, 20);
            txtSZ.TabIndex = 9;
            txtSZ.Text = "0";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(12, 123);
            label5.Name = "label5";
            label5.Size = new Size(70, 13);
            label5.TabIndex = 10;
            label5.Text = "END OFFSET:";
            // 
            // txtEX
            // 
            txtEX.Location = new Point(100, 120);
            txtEX.Name = "txtEX";
            txtEX.Size = new Size(40, 20);
            txtEX.TabIndex = 11;
            txtEX.Text = "0";
            // 
            // txtEY
            // 
            txtEY.Location = new Point(143, 120);
            txtEY.Name = "txtEY";
            txtEY.Size = new Size(40, 20);
            txtEY.TabIndex = 12;
            txtEY.Text = "0";
            // 
            // txtEZ
            // 
            txtEZ.Location = new Point(186, 120);
            txtEZ.Name = "txtEZ";
            txtEZ.Size = new Size(40, 20);
            txtEZ.TabIndex = 13;
            txtEZ.Text = "0";
            // 
            // btnStart
            // 
            btnStart.Location = new Point(30, 152);
            btnStart.Name = "btnStart";
            btnStart.Size = new Size(75, 23);
            btnStart.TabIndex = 14;
            btnStart.Text = "START";
            btnStart.UseVisualStyleBackColor = true;
            btnStart.Click += btnStart_Click;
            // 
            // btnStop
            // 
            btnStop.Location = new Point(125, 152);
            btnStop.Name = "btnStop";
            btnStop.Size = new Size(75, 23);
            btnStop.TabIndex = 15;
            btnStop.Text = "STOP";
            btnStop.UseVisualStyleBackColor = true;
            btnStop.Click += btnStop_Click;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(12, 196);
            label6.Name = "label6";
            label6.Size = new Size(58, 13);
            label6.TabIndex = 16;
            label6.Text = "RELEASES:";
            // 
            // chkStartRelease
            // 
            chkStartRelease.AutoSize = true;
            chkStartRelease.Location = new Point(100, 195);
            chkStartRelease.Name = "chkStartRelease";
            chkStartRelease.Size = new Size(55, 17);
            chkStartRelease.TabIndex = 17;
            chkStartRelease.Text = "START";
            chkStartRelease.UseVisualStyleBackColor = true;
            // 
            // chkEndRelease
            // 
            chkEndRelease.AutoSize = true;
            chkEndRelease.Location = new Point(165, 195);
            chkEndRelease.Name = "chkEndRelease";
            chkEndRelease.Size = new Size(41, 17);
            chkEndRelease.TabIndex = 18;
            chkEndRelease.Text = "END";
            chkEndRelease.UseVisualStyleBackColor = true;
            // 
            // btnAddRelease
            // 
            btnAddRelease.Location = new Point(30, 222);
            btnAddRelease.Name = "btnAddRelease";
            btnAddRelease.Size = new Size(75, 23);
            btnAddRelease.TabIndex = 19;
            btnAddRelease.Text = "ADD";
            btnAddRelease.UseVisualStyleBackColor = true;
            btnAddRelease.Click += btnAddRelease_Click;
            // 
            // btnRemoveRelease
            // 
            btnRemoveRelease.Location = new Point(125, 222);
            btnRemoveRelease.Name = "btnRemoveRelease";
            btnRemoveRelease.Size = new Size(75, 23);
            btnRemoveRelease.TabIndex = 20;
            btnRemoveRelease.Text = "REMOVE";
            btnRemoveRelease.UseVisualStyleBackColor = true;
            btnRemoveRelease.Click += btnRemoveRelease_Click;
            // 
            // btnProperty
            // 
            btnProperty.Location = new Point(30, 266);
            btnProperty.Name = "btnProperty";
            btnProperty.Size = new Size(75, 23);
            btnProperty.TabIndex = 21;
            btnProperty.Text = "SECTIONS";
            btnProperty.UseVisualStyleBackColor = true;
            btnProperty.Click += btnProperty_Click;
            // 
            // btnPlate
            // 
            btnPlate.Location = new Point(125, 266);
            btnPlate.Name = "btnPlate";
            btnPlate.Size = new Size(75, 23);
            btnPlate.TabIndex = 22;
            btnPlate.Text = "PLATES";
            btnPlate.UseVisualStyleBackColor = true;
            btnPlate.Click += btnPlate_Click;
            // 
            // Form105
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 305);
            Controls.Add(btnPlate);
            Controls.Add(btnProperty);
            Controls.Add(btnRemoveRelease);
            Controls.Add(btnAddRelease);
            Controls.Add(chkEndRelease);
            Controls.Add(chkStartRelease);
            Controls.Add(label6);
            Controls.Add(btnStop);
            Controls.Add(btnStart);
            Controls.Add(txtEZ);
            Controls.Add(txtEY);
            Controls.Add(txtEX);
            Controls.Add(label5);
            Controls.Add(txtSZ);
            Controls.Add(txtSY);
            Controls.Add(txtSX);
            Controls.Add(label4);
            Controls.Add(txtBeta);
            Controls.Add(label3);
            Controls.Add(txtMaterial);
            Controls.Add(label2);
            Controls.Add(comboSection);
            Controls.Add(label1);
            Name = "Form105";
            Text = "BEAM";
            FormClosing += Form105_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private ComboBox comboSection;
        private Label label2;
        private TextBox txtMaterial;
        private Label label3;
        private TextBox txtBeta;
        private Label label4;
        private TextBox txtSX;
        private TextBox txtSY;
        private TextBox txtSZ;
        private Label label5;
        private TextBox txtEX;
        private TextBox txtEY;
        private TextBox txtEZ;
        private Button btnStart;
        private Button btnStop;
        private Label label6;
        private CheckBox chkStartRelease;
        private CheckBox chkEndRelease;
        private Button btnAddRelease;
        private Button btnRemoveRelease;
        private Button btnProperty;
        private Button btnPlate;
    }
}
