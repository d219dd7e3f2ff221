using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form118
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
            comboProfileType = new ComboBox();
            label2 = new Label();
            txtSection = new TextBox();
            label3 = new Label();
            txtD = new TextBox();
            label4 = new Label();
            txtBf = new TextBox();
            label5 = new Label();
            txtTf = new TextBox();
            label6 = new Label();
            txtTw = new TextBox();
            label7 = new Label();
            txtA = new TextBox();
            label8 = new Label();
            txtT = new TextBox();
            btnAdd = new Button();
            btnAssign = new Button();
            dataGridView1 = new DataGridView();
            REFID = new DataGridViewTextBoxColumn();
            PROFILETYPE = new DataGridViewTextBoxColumn();
            SECTION = new DataGridViewTextBoxColumn();
            D = new DataGridViewTextBoxColumn();
            BF = new DataGridViewTextBoxColumn();
            TF = new DataGridViewTextBoxColumn();
            TW = new DataGridViewTextBoxColumn();
            A = new DataGridViewTextBoxColumn();
            T = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(59, 13);
            label1.TabIndex = 0;
            label1.Text = "PROFILE:";
            // 
            // comboProfileType
            // 
            comboProfileType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboProfileType.FormattingEnabled = true;
            comboProfileType.Items.AddRange(new object[] { "S1 Rectangle", "S2 Circle", "S3 Angle", "S4 Channel", "S5 I-Section" });
            comboProfileType.Location = new Point(85, 12);
            comboProfileType.Name = "comboProfileType";
            comboProfileType.Size = new Size(145, 21);
            comboProfileType.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 42);
            label2.Name = "label2";
            label2.Size = new Size(59, 13);
            label2.TabIndex = 2;
            label2.Text = "SECTION:";
            // 
            // txtSection
            // 
            txtSection.Location = new Point(85, 39);
            txtSection.Name = "txtSection";
            txtSection.Size = new Size(145, 20);
            txtSection.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 69);
            label3.Name = "label3";
            label3.Size = new Size(18, 13);
            label3.TabIndex = 4;
            label3.Text = "D:";
            // 
            // txtD
            // 
            txtD.Location = new Point(37, 66);
            txtD.Name = "txtD";
            txtD.Size = new Size(43, 20);
            txtD.TabIndex = 5;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(86, 69);
            label4.Name = "label4";
            label4.Size = new Size(23, 13);
            label4.TabIndex = 6;
            label4.Text = "BF:";
            // 
            // txtBf
            // 
            txtBf.Location = new Point(112, 66);
            txtBf.Name = "txtBf";
            txtBf.Size = new Size(45, 20);
            txtBf.TabIndex = 7;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(163, 69);
            label5.Name = "label5";
            label5.Size = new Size(23, 13);
            label5.TabIndex = 8;
            label5.Text = "TF:";
            // 
            // txtTf
            // 
            txtTf.Location = new Point(188, 66);
            txtTf.Name = "txtTf";
            txtTf.Size = new Size(42, 20);
            txtTf.TabIndex = 9;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(12, 96);
            label6.Name = "label6";
            label6.Size = new Size(25, 13);
            label6.TabIndex = 10;
            label6.Text = "TW:";
            // 
            // txtTw
            // 
            txtTw.Location = new Point(37, 93);
            txtTw.Name = "txtTw";
            txtTw.Size = new Size(43, 20);
            txtTw.TabIndex = 11;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(86, 96);
            label7.Name = "label7";
            label7.Size = new Size(17, 13);
            label7.TabIndex = 12;
            label7.Text = "A:";
            // 
            // txtA
            // 
            txtA.Location = new Point(112, 93);
            txtA.Name = "txtA";
            txtA.Size = new Size(45, 20);
            txtA.TabIndex = 13;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(163, 96);
            label8.Name = "label8";
            label8.Size = new Size(17, 13);
            label8.TabIndex = 14;
            label8.Text = "T:";
            // 
            // txtT
            // 
            txtT.Location = new Point(188, 93);
            txtT.Name = "txtT";
            txtT.Size = new Size(42, 20);
            txtT.TabIndex = 15;
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(85, 120);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(70, 23);
            btnAdd.TabIndex = 16;
            btnAdd.Text = "ADD";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // btnAssign
            // 
            btnAssign.Location = new Point(160, 120);
            btnAssign.Name = "btnAssign";
            btnAssign.Size = new Size(70, 23);
            btnAssign.TabIndex = 17;
            btnAssign.Text = "ASSIGN";
            btnAssign.UseVisualStyleBackColor = true;
            btnAssign.Click += btnAssign_Click;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { REFID, PROFILETYPE, SECTION, D, BF, TF, TW, A, T });
            dataGridView1.Location = new Point(6, 152);
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new Size(277, 240);
            dataGridView1.TabIndex = 18;
            // 
            // REFID
            // 
            REFID.HeaderText = "REFID";
            REFID.Name = "REFID";
            // 
            // PROFILETYPE
            // 
            PROFILETYPE.HeaderText = "PROFILETYPE";
            PROFILETYPE.Name = "PROFILETYPE";
            // 
            // SECTION
            // 
            SECTION.HeaderText = "SECTION";
            SECTION.Name = "SECTION";
            // 
            // D
            // 
            D.HeaderText = "D";
            D.Name = "D";
            // 
            // BF
            // 
            BF.HeaderText = "BF";
            BF.Name = "BF";
            // 
            // TF
            // 
            TF.HeaderText = "TF";
            TF.Name = "TF";
            // 
            // TW
            // 
            TW.HeaderText = "TW";
            TW.Name = "TW";
            // 
            // A
            // 
            A.HeaderText = "A";
            A.Name = "A";
            // 
            // T
            // 
            T.HeaderText = "T";
            T.Name = "T";
            // 
            // Form118
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 400);
            Controls.Add(dataGridView1);
            Controls.Add(btnAssign);
            Controls.Add(btnAdd);
            Controls.Add(txtT);
            Controls.Add(label8);
            Controls.Add(txtA);
            Controls.Add(label7);
            Controls.Add(txtTw);
            Controls.Add(label6);
            Controls.Add(txtTf);
            Controls.Add(label5);
            Controls.Add(txtBf);
            Controls.Add(label4);
            Controls.Add(txtD);
            Controls.Add(label3);
            Controls.Add(txtSection);
            Controls.Add(label2);
            Controls.Add(comboProfileType);
            Controls.Add(label1);
            Name = "Form118";
            Text = "SECTIONS";
            FormClosing += Form118_FormClosing;
            VisibleChanged += Form118_VisibleChanged;
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private ComboBox comboProfileType;
        private Label label2;
        private TextBox txtSection;
        private Label label3;
        private TextBox txtD;
        private Label label4;
        private TextBox txtBf;
        private Label label5;
        private TextBox txtTf;
        private Label label6;
        private TextBox txtTw;
        private Label label7;
        private TextBox txtA;
        private Label label8;
        private TextBox txtT;
        private Button btnAdd;
        private Button btnAssign;
        private DataGridViewTextBoxColumn REFID;
        private DataGridViewTextBoxColumn PROFILETYPE;
        private DataGridViewTextBoxColumn SECTION;
        private DataGridViewTextBoxColumn D;
        private DataGridViewTextBoxColumn BF;
        private DataGridViewTextBoxColumn TF;
        private DataGridViewTextBoxColumn TW;
        private DataGridViewTextBoxColumn A;
        private DataGridViewTextBoxColumn T;
        public DataGridView dataGridView1;
    }
}
