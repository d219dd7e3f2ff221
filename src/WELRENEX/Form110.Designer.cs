using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form110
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
            txtBeams = new TextBox();
            btnSelect = new Button();
            btnUnselect = new Button();
            btnInverse = new Button();
            btnSelectAll = new Button();
            btnUnselectAll = new Button();
            btnWindow = new Button();
            label2 = new Label();
            comboDirection = new ComboBox();
            btnDirection = new Button();
            label3 = new Label();
            comboPlane = new ComboBox();
            btnPlane = new Button();
            label4 = new Label();
            comboSection = new ComboBox();
            btnSection = new Button();
            label5 = new Label();
            btnBracingXZ = new Button();
            btnBracingYZ = new Button();
            btnBracingXY = new Button();
            chkPick = new CheckBox();
            chkClearPrevious = new CheckBox();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(40, 13);
            label1.TabIndex = 0;
            label1.Text = "BEAMS:";
            // 
            // txtBeams
            // 
            txtBeams.Location = new Point(60, 12);
            txtBeams.Name = "txtBeams";
            txtBeams.Size = new Size(165, 20);
            txtBeams.TabIndex = 1;
            // 
            // btnSelect
            // 
            btnSelect.Location = new Point(12, 42);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new Size(70, 23);
            btnSelect.TabIndex = 2;
            btnSelect.Text = "SELECT";
            btnSelect.UseVisualStyleBackColor = true;
            btnSelect.Click += btnSelect_Click;
            // 
            // btnUnselect
            // 
            btnUnselect.Location = new Point(86, 42);
            btnUnselect.Name = "btnUnselect";
            btnUnselect.Size = new Size(70, 23);
            btnUnselect.TabIndex = 3;
            btnUnselect.Text = "UNSELECT";
            btnUnselect.UseVisualStyleBackColor = true;
            btnUnselect.Click += btnUnselect_Click;
            // 
            // btnInverse
            // 
            btnInverse.Location = new Point(160, 42);
            btnInverse.Name = "btnInverse";
            btnInverse.Size = new Size(70, 23);
            btnInverse.TabIndex = 4;
            btnInverse.Text = "INVERSE";
            btnInverse.UseVisualStyleBackColor = true;
            btnInverse.Click += btnInverse_Click;
            // 
            // btnSelectAll
            // 
            btnSelectAll.Location = new Point(12, 72);
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Size = new Size(70, 23);
            btnSelectAll.TabIndex = 5;
            btnSelectAll.Text = "ALL";
            btnSelectAll.UseVisualStyleBackColor = true;
            btnSelectAll.Click += btnSelectAll_Click;
            // 
            // btnUnselectAll
            // 
            btnUnselectAll.Location = new Point(86, 72);
            btnUnselectAll.Name = "btnUnselectAll";
            btnUnselectAll.Size = new Size(70, 23);
            btnUnselectAll.TabIndex = 6;
            btnUnselectAll.Text = "NONE";
            btnUnselectAll.UseVisualStyleBackColor = true;
            btnUnselectAll.Click += btnUnselectAll_Click;
            // 
            // btnWindow
            // 
            btnWindow.Location = new Point(160, 72);
            btnWindow.Name = "btnWindow";
            btnWindow.Size = new Size(70, 23);
            btnWindow.TabIndex = 7;
            btnWindow.Text = "WINDOW";
            btnWindow.UseVisualStyleBackColor = true;
            btnWindow.Click += btnWindow_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 110);
            label2.Name = "label2";
            label2.Size = new Size(64, 13);
            label2.TabIndex = 8;
            label2.Text = "DIRECTION:";
            // 
            // comboDirection
            // 
            comboDirection.DropDownStyle = ComboBoxStyle.DropDownList;
            comboDirection.FormattingEnabled = true;
            comboDirection.Items.AddRange(new object[] { "To X", "To Y", "To Z" });
            comboDirection.Location = new Point(80, 107);
            comboDirection.Name = "comboDirection";
            comboDirection.Size = new Size(80, 21);
            comboDirection.TabIndex = 9;
            // 
            // btnDirection
            // 
            btnDirection.Location = new Point(166, 106);
            btnDirection.Name = "btnDirection";
            btnDirection.Size = new Size(64, 23);
            btnDirection.TabIndex = 10;
            btnDirection.Text = "SELECT";
            btnDirection.UseVisualStyleBackColor = true;
            btnDirection.Click += btnDirection_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 140);
            label3.Name = "label3";
            label3.Size = new Size(40, 13);
            label3.TabIndex = 11;
            label3.Text = "PLANE:";
            // 
            // comboPlane
            // 
            comboPlane.DropDownStyle = ComboBoxStyle.DropDownList;
            comboPlane.FormattingEnabled = true;
            comboPlane.Items.AddRange(new object[] { "Plane X - Z", "Plane Y - Z", "Plane X - Y" });
            comboPlane.Location = new Point(80, 137);
            comboPlane.Name = "comboPlane";
            comboPlane.Size = new Size(80, 21);
            comboPlane.TabIndex = 12;
            // 
            // btnPlane
            // 
            btnPlane.Location = new Point(166, 136);
            btnPlane.Name = "btnPlane";
            btnPlane.Size = new Size(64, 23);
            btnPlane.TabIndex = 13;
            btnPlane.Text = "SELECT";
            btnPlane.UseVisualStyleBackColor = true;
            btnPlane.Click += btnPlane_Click;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(12, 170);
            label4.Name = "label4";
            label4.Size = new Size(52, 13);
            label4.TabIndex = 14;
            label4.Text = "SECTION:";
            // 
            // comboSection
            // 
            comboSection.DropDownStyle = ComboBoxStyle.DropDownList;
            comboSection.FormattingEnabled = true;
            comboSection.Location = new Point(80, 167);
            comboSection.Name = "comboSection";
            comboSection.Size = new Size(80, 21);
            comboSection.TabIndex = 15;
            comboSection.DropDown += comboSection_DropDown;
            // 
            // btnSection
            // 
            btnSection.Location = new Point(166, 166);
            btnSection.Name = "btnSection";
            btnSection.Size = new Size(64, 23);
            btnSection.TabIndex = 16;
            btnSection.Text = "SELECT";
            btnSection.UseVisualStyleBackColor = true;
            btnSection.Click += btnSection_Click;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(12, 200);
            label5.Name = "label5";
            label5.Size = new Size(52, 13);
            label5.TabIndex = 17;
            label5.Text = "BRACING:";
            // 
            // btnBracingXZ
            // 
            btnBracingXZ.Location = new Point(80, 196);
            btnBracingXZ.Name = "btnBracingXZ";
            btnBracingXZ.Size = new Size(48, 23);
            btnBracingXZ.TabIndex = 18;
            btnBracingXZ.Text = "X - Z";
            btnBracingXZ.UseVisualStyleBackColor = true;
            btnBracingXZ.Click += btnBracingXZ_Click;
            // 
            // btnBracingYZ
            // 
            btnBracingYZ.Location = new Point(131, 196);
            btnBracingYZ.Name = "btnBracingYZ";
            btnBracingYZ.Size = new Size(48, 23);
            btnBracingYZ.TabIndex = 19;
            btnBracingYZ.Text = "Y - Z";
            btnBracingYZ.UseVisualStyleBackColor = true;
            btnBracingYZ.Click += btnBracingYZ_Click;
            // 
            // btnBracingXY
            // 
            btnBracingXY.Location = new Point(182, 196);
            btnBracingXY.Name = "btnBracingXY";
            btnBracingXY.Size = new Size(48, 23);
            btnBracingXY.TabIndex = 20;
            btnBracingXY.Text = "X - Y";
            btnBracingXY.UseVisualStyleBackColor = true;
            btnBracingXY.Click += btnBracingXY_Click;
            // 
            // chkPick
            // 
            chkPick.AutoSize = true;
            chkPick.Location = new Point(12, 234);
            chkPick.Name = "chkPick";
            chkPick.Size = new Size(48, 17);
            chkPick.TabIndex = 21;
            chkPick.Text = "PICK";
            chkPick.UseVisualStyleBackColor = true;
            chkPick.CheckedChanged += chkPick_CheckedChanged;
            // 
            // chkClearPrevious
            // 
            chkClearPrevious.AutoSize = true;
            chkClearPrevious.Location = new Point(86, 234);
            chkClearPrevious.Name = "chkClearPrevious";
            chkClearPrevious.Size = new Size(111, 17);
            chkClearPrevious.TabIndex = 22;
            chkClearPrevious.Text = "SINGLE SELECT";
            chkClearPrevious.UseVisualStyleBackColor = true;
            chkClearPrevious.CheckedChanged += chkClearPrevious_CheckedChanged;
            // 
            // Form110
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 265);
            Controls.Add(chkClearPrevious);
            Controls.Add(chkPick);
            Controls.Add(btnBracingXY);
            Controls.Add(btnBracingYZ);
            Controls.Add(btnBracingXZ);
            Controls.Add(label5);
            Controls.Add(btnSection);
            Controls.Add(comboSection);
            Controls.Add(label4);
            Controls.Add(btnPlane);
            Controls.Add(comboPlane);
            Controls.Add(label3);
            Controls.Add(btnDirection);
            Controls.Add(comboDirection);
            Controls.Add(label2);
            Controls.Add(btnWindow);
            Controls.Add(btnUnselectAll);
            Controls.Add(btnSelectAll);
            Controls.Add(btnInverse);
            Controls.Add(btnUnselect);
            Controls.Add(btnSelect);
            Controls.Add(txtBeams);
            Controls.Add(label1);
            Name = "Form110";
            Text = "SELECT BEAM";
            FormClosing += Form110_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private TextBox txtBeams;
        private Button btnSelect;
        private Button btnUnselect;
        private Button btnInverse;
        private Button btnSelectAll;
        private Button btnUnselectAll;
        private Button btnWindow;
        private Label label2;
        private ComboBox comboDirection;
        private Button btnDirection;
        private Label label3;
        private ComboBox comboPlane;
        private Button btnPlane;
        private Label label4;
        private ComboBox comboSection;
        private Button btnSection;
        private Label label5;
        private Button btnBracingXZ;
        private Button btnBracingYZ;
        private Button btnBracingXY;
        private CheckBox chkPick;
        private CheckBox chkClearPrevious;
    }
}
