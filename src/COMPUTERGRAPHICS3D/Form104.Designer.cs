using System.Drawing;
using System.Windows.Forms;

namespace COMPUTERGRAPHICS3D
{
    partial class Form104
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
            dataGridView1 = new DataGridView();
            ID = new DataGridViewTextBoxColumn();
            SITE = new DataGridViewTextBoxColumn();
            ZONE = new DataGridViewTextBoxColumn();
            DEPARTMENTNAME = new DataGridViewTextBoxColumn();
            STRUCTURENAME = new DataGridViewTextBoxColumn();
            NODENAME = new DataGridViewTextBoxColumn();
            X = new DataGridViewTextBoxColumn();
            Y = new DataGridViewTextBoxColumn();
            Z = new DataGridViewTextBoxColumn();
            Vx = new DataGridViewTextBoxColumn();
            Vy = new DataGridViewTextBoxColumn();
            Vz = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { ID, SITE, ZONE, DEPARTMENTNAME, STRUCTURENAME, NODENAME, X, Y, Z, Vx, Vy, Vz });
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Location = new Point(0, 0);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Size = new Size(289, 400);
            dataGridView1.TabIndex = 0;
            // 
            // ID
            // 
            ID.HeaderText = "ID";
            ID.Name = "ID";
            // 
            // SITE
            // 
            SITE.HeaderText = "SITE";
            SITE.Name = "SITE";
            // 
            // ZONE
            // 
            ZONE.HeaderText = "ZONE";
            ZONE.Name = "ZONE";
            // 
            // DEPARTMENTNAME
            // 
            DEPARTMENTNAME.HeaderText = "DEPARTMENTNAME";
            DEPARTMENTNAME.Name = "DEPARTMENTNAME";
            // 
            // STRUCTURENAME
            // 
            STRUCTURENAME.HeaderText = "STRUCTURENAME";
            STRUCTURENAME.Name = "STRUCTURENAME";
            // 
            // NODENAME
            // 
            NODENAME.HeaderText = "NODENAME";
            NODENAME.Name = "NODENAME";
            // 
            // X
            // 
            X.HeaderText = "X";
            X.Name = "X";
            // 
            // Y
            // 
            Y.HeaderText = "Y";
            Y.Name = "Y";
            // 
            // Z
            // 
            Z.HeaderText = "Z";
            Z.Name = "Z";
            // 
            // Vx
            // 
            Vx.HeaderText = "Vx";
            Vx.Name = "Vx";
            // 
            // Vy
            // 
            Vy.HeaderText = "Vy";
            Vy.Name = "Vy";
            // 
            // Vz
            // 
            Vz.HeaderText = "Vz";
            Vz.Name = "Vz";
            // 
            // Form104
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 400);
            Controls.Add(dataGridView1);
            Name = "Form104";
            Text = "NODE DATA";
            FormClosing += Form104_FormClosing;
            VisibleChanged += Form104_VisibleChanged;
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn SITE;
        private DataGridViewTextBoxColumn ZONE;
        private DataGridViewTextBoxColumn DEPARTMENTNAME;
        private DataGridViewTextBoxColumn STRUCTURENAME;
        private DataGridViewTextBoxColumn NODENAME;
        private DataGridViewTextBoxColumn X;
        private DataGridViewTextBoxColumn Y;
        private DataGridViewTextBoxColumn Z;
        private DataGridViewTextBoxColumn Vx;
        private DataGridViewTextBoxColumn Vy;
        private DataGridViewTextBoxColumn Vz;
        public DataGridView dataGridView1;
    }
}
