using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form119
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
            comboGroupName = new ComboBox();
            label2 = new Label();
            comboGroupType = new ComboBox();
            label3 = new Label();
            txtNodenames = new TextBox();
            btnSelNodes = new Button();
            label4 = new Label();
            txtMembernames = new TextBox();
            btnSelBeams = new Button();
            btnAdd = new Button();
            dataGridView1 = new DataGridView();
            RefNo = new DataGridViewTextBoxColumn();
            Groupname = new DataGridViewTextBoxColumn();
            Grouptype = new DataGridViewTextBoxColumn();
            Nodenames = new DataGridViewTextBoxColumn();
            Membernames = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(34, 13);
            label1.TabIndex = 0;
            label1.Text = "NAME:";
            // 
            // comboGroupName
            // 
            comboGroupName.FormattingEnabled = true;
            comboGroupName.Items.AddRange(new object[] { "Col_Nodes" });
            comboGroupName.Location = new Point(80, 12);
            comboGroupName.Name = "comboGroupName";
            comboGroupName.Size = new Size(148, 21);
            comboGroupName.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 43);
            label2.Name = "label2";
            label2.Size = new Size(34, 13);
            label2.TabIndex = 2;
            label2.Text = "TYPE:";
            // 
            // comboGroupType
            // 
            comboGroupType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboGroupType.FormattingEnabled = true;
            comboGroupType.Items.AddRange(new object[] { "NODES", "MEMBERS", "STAIRCASE" });
            comboGroupType.Location = new Point(80, 40);
            comboGroupType.Name = "comboGroupType";
            comboGroupType.Size = new Size(148, 21);
            comboGroupType.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 71);
            label3.Name = "label3";
            label3.Size = new Size(40, 13);
            label3.TabIndex = 4;
            label3.Text = "NODES:";
            // 
            // txtNodenames
            // 
            txtNodenames.Location = new Point(80, 68);
            txtNodenames.Name = "txtNodenames";
            txtNodenames.Size = new Size(148, 20);
            txtNodenames.TabIndex = 5;
            // 
            // btnSelNodes
            // 
            btnSelNodes.Location = new Point(80, 93);
            btnSelNodes.Name = "btnSelNodes";
            btnSelNodes.Size = new Size(148, 23);
            btnSelNodes.TabIndex = 6;
            btnSelNodes.Text = "GET SELECTED NODES";
            btnSelNodes.UseVisualStyleBackColor = true;
            btnSelNodes.Click += btnSelNodes_Click;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(12, 127);
            label4.Name = "label4";
            label4.Size = new Size(52, 13);
            label4.TabIndex = 7;
            label4.Text = "MEMBERS:";
            // 
            // txtMembernames
            // 
            txtMembernames.Location = new Point(80, 124);
            txtMembernames.Name = "txtMembernames";
            txtMembernames.Size = new Size(148, 20);
            txtMembernames.TabIndex = 8;
            // 
            // btnSelBeams
            // 
            btnSelBeams.Location = new Point(80, 149);
            btnSelBeams.Name = "btnSelBeams";
            btnSelBeams.Size = new Size(148, 23);
            btnSelBeams.TabIndex = 9;
            btnSelBeams.Text = "GET SELECTED BEAMS";
            btnSelBeams.UseVisualStyleBackColor = true;
            btnSelBeams.Click += btnSelBeams_Click;
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(80, 183);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(75, 23);
            btnAdd.TabIndex = 10;
            btnAdd.Text = "ADD";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { RefNo, Groupname, Grouptype, Nodenames, Membernames });
            dataGridView1.Location = new Point(12, 218);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.Size = new Size(216, 160);
            dataGridView1.TabIndex = 11;
            // 
            // RefNo
            // 
            RefNo.HeaderText = "RefNo";
            RefNo.Name = "RefNo";
            RefNo.ReadOnly = true;
            // 
            // Groupname
            // 
            Groupname.HeaderText = "Groupname";
            Groupname.Name = "Groupname";
            Groupname.ReadOnly = true;
            // 
            // Grouptype
            // 
            Grouptype.HeaderText = "Grouptype";
            Grouptype.Name = "Grouptype";
            Grouptype.ReadOnly = true;
            // 
            // Nodenames
            // 
            Nodenames.HeaderText = "Nodenames";
            Nodenames.Name = "Nodenames";
            Nodenames.ReadOnly = true;
            // 
            // Membernames
            // 
            Membernames.HeaderText = "Membernames";
            Membernames.Name = "Membernames";
            Membernames.ReadOnly = true;
            // 
            // Form119
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 390);
            Controls.Add(dataGridView1);
            Controls.Add(btnAdd);
            Controls.Add(btnSelBeams);
            Controls.Add(txtMembernames);
            Controls.Add(label4);
            Controls.Add(btnSelNodes);
            Controls.Add(txtNodenames);
            Controls.Add(label3);
            Controls.Add(comboGroupType);
            Controls.Add(label2);
            Controls.Add(comboGroupName);
            Controls.Add(label1);
            Name = "Form119";
            Text = "GROUP";
            Activated += Form119_Activated;
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private ComboBox comboGroupName;
        private Label label2;
        private ComboBox comboGroupType;
        private Label label3;
        private TextBox txtNodenames;
        private Button btnSelNodes;
        private Label label4;
        private TextBox txtMembernames;
        private Button btnSelBeams;
        private Button btnAdd;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn RefNo;
        private DataGridViewTextBoxColumn Groupname;
        private DataGridViewTextBoxColumn Grouptype;
        private DataGridViewTextBoxColumn Nodenames;
        private DataGridViewTextBoxColumn Membernames;
    }
}
