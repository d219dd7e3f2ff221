using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form109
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
            txtNodes = new TextBox();
            btnSelect = new Button();
            btnUnselect = new Button();
            btnWindow = new Button();
            btnSelectAll = new Button();
            btnUnselectAll = new Button();
            chkPick = new CheckBox();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(40, 13);
            label1.TabIndex = 0;
            label1.Text = "NODES:";
            // 
            // txtNodes
            // 
            txtNodes.Location = new Point(60, 12);
            txtNodes.Name = "txtNodes";
            txtNodes.Size = new Size(165, 20);
            txtNodes.TabIndex = 1;
            // 
            // btnSelect
            // 
            btnSelect.Location = new Point(12, 45);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new Size(70, 23);
            btnSelect.TabIndex = 2;
            btnSelect.Text = "SELECT";
            btnSelect.UseVisualStyleBackColor = true;
            btnSelect.Click += btnSelect_Click;
            // 
            // btnUnselect
            // 
            btnUnselect.Location = new Point(86, 45);
            btnUnselect.Name = "btnUnselect";
            btnUnselect.Size = new Size(70, 23);
            btnUnselect.TabIndex = 3;
            btnUnselect.Text = "UNSELECT";
            btnUnselect.UseVisualStyleBackColor = true;
            btnUnselect.Click += btnUnselect_Click;
            // 
            // btnWindow
            // 
            btnWindow.Location = new Point(160, 45);
            btnWindow.Name = "btnWindow";
            btnWindow.Size = new Size(70, 23);
            btnWindow.TabIndex = 4;
            btnWindow.Text = "WINDOW";
            btnWindow.UseVisualStyleBackColor = true;
            btnWindow.Click += btnWindow_Click;
            // 
            // btnSelectAll
            // 
            btnSelectAll.Location = new Point(12, 75);
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Size = new Size(70, 23);
            btnSelectAll.TabIndex = 5;
            btnSelectAll.Text = "ALL";
            btnSelectAll.UseVisualStyleBackColor = true;
            btnSelectAll.Click += btnSelectAll_Click;
            // 
            // btnUnselectAll
            // 
            btnUnselectAll.Location = new Point(86, 75);
            btnUnselectAll.Name = "btnUnselectAll";
            btnUnselectAll.Size = new Size(70, 23);
            btnUnselectAll.TabIndex = 6;
            btnUnselectAll.Text = "NONE";
            btnUnselectAll.UseVisualStyleBackColor = true;
            btnUnselectAll.Click += btnUnselectAll_Click;
            // 
            // chkPick
            // 
            chkPick.AutoSize = true;
            chkPick.Location = new Point(164, 78);
            chkPick.Name = "chkPick";
            chkPick.Size = new Size(48, 17);
            chkPick.TabIndex = 7;
            chkPick.Text = "PICK";
            chkPick.UseVisualStyleBackColor = true;
            chkPick.CheckedChanged += chkPick_CheckedChanged;
            // 
            // Form109
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 115);
            Controls.Add(chkPick);
            Controls.Add(btnUnselectAll);
            Controls.Add(btnSelectAll);
            Controls.Add(btnWindow);
            Controls.Add(btnUnselect);
            Controls.Add(btnSelect);
            Controls.Add(txtNodes);
            Controls.Add(label1);
            Name = "Form109";
            Text = "SELECT NODE";
            FormClosing += Form109_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private TextBox txtNodes;
        private Button btnSelect;
        private Button btnUnselect;
        private Button btnWindow;
        private Button btnSelectAll;
        private Button btnUnselectAll;
        private CheckBox chkPick;
    }
}
