using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form124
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
            comboPlate = new ComboBox();
            btnSelect = new Button();
            btnUnselect = new Button();
            btnDelete = new Button();
            label2 = new Label();
            comboOffset = new ComboBox();
            btnOffset = new Button();
            label3 = new Label();
            txtThickness = new TextBox();
            btnThickness = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(46, 13);
            label1.TabIndex = 0;
            label1.Text = "PLATE:";
            // 
            // comboPlate
            // 
            comboPlate.DropDownStyle = ComboBoxStyle.DropDownList;
            comboPlate.FormattingEnabled = true;
            comboPlate.Location = new Point(85, 12);
            comboPlate.Name = "comboPlate";
            comboPlate.Size = new Size(145, 21);
            comboPlate.TabIndex = 1;
            // 
            // btnSelect
            // 
            btnSelect.Location = new Point(12, 40);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new Size(70, 23);
            btnSelect.TabIndex = 2;
            btnSelect.Text = "SELECT";
            btnSelect.UseVisualStyleBackColor = true;
            btnSelect.Click += btnSelect_Click;
            // 
            // btnUnselect
            // 
            btnUnselect.Location = new Point(86, 40);
            btnUnselect.Name = "btnUnselect";
            btnUnselect.Size = new Size(70, 23);
            btnUnselect.TabIndex = 3;
            btnUnselect.Text = "UNSELECT";
            btnUnselect.UseVisualStyleBackColor = true;
            btnUnselect.Click += btnUnselect_Click;
            // 
            // btnDelete
            // 
            btnDelete.Location = new Point(160, 40);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(70, 23);
            btnDelete.TabIndex = 4;
            btnDelete.Text = "DELETE";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 78);
            label2.Name = "label2";
            label2.Size = new Size(52, 13);
            label2.TabIndex = 5;
            label2.Text = "OFFSET:";
            // 
            // comboOffset
            // 
            comboOffset.Items.AddRange(new object[] { "0", "T/2", "-T/2" });
            comboOffset.FormattingEnabled = true;
            comboOffset.Location = new Point(85, 75);
            comboOffset.Name = "comboOffset";
            comboOffset.Size = new Size(75, 21);
            comboOffset.TabIndex = 6;
            // 
            // btnOffset
            // 
            btnOffset.Location = new Point(165, 73);
            btnOffset.Name = "btnOffset";
            btnOffset.Size = new Size(65, 23);
            btnOffset.TabIndex = 7;
            btnOffset.Text = "ASSIGN";
            btnOffset.UseVisualStyleBackColor = true;
            btnOffset.Click += btnOffset_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 105);
            label3.Name = "label3";
            label3.Size = new Size(70, 13);
            label3.TabIndex = 8;
            label3.Text = "THICKNESS:";
            // 
            // txtThickness
            // 
            txtThickness.Location = new Point(85, 102);
            txtThickness.Name = "txtThickness";
            txtThickness.Size = new Size(75, 20);
            txtThickness.TabIndex = 9;
            // 
            // btnThickness
            // 
            btnThickness.Location = new Point(165, 100);
            btnThickness.Name = "btnThickness";
            btnThickness.Size = new Size(65, 23);
            btnThickness.TabIndex = 10;
            btnThickness.Text = "ASSIGN";
            btnThickness.UseVisualStyleBackColor = true;
            btnThickness.Click += btnThickness_Click;
            // 
            // Form124
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 140);
            Controls.Add(btnThickness);
            Controls.Add(txtThickness);
            Controls.Add(label3);
            Controls.Add(btnOffset);
            Controls.Add(comboOffset);
            Controls.Add(label2);
            Controls.Add(btnDelete);
            Controls.Add(btnUnselect);
            Controls.Add(btnSelect);
            Controls.Add(comboPlate);
            Controls.Add(label1);
            Name = "Form124";
            Text = "PLATES";
            FormClosing += Form124_FormClosing;
            VisibleChanged += Form124_VisibleChanged;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private Button btnSelect;
        private Button btnUnselect;
        private Button btnDelete;
        private Label label2;
        private ComboBox comboOffset;
        private Button btnOffset;
        private Label label3;
        private TextBox txtThickness;
        private Button btnThickness;
        public ComboBox comboPlate;
    }
}
