using System.Drawing;
using System.Windows.Forms;

namespace COMPUTERGRAPHICS3D
{
    partial class Form106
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
            PROFILETYPE = new DataGridViewTextBoxColumn();
            SECTION = new DataGridViewTextBoxColumn();
            MATERIAL = new DataGridViewTextBoxColumn();
            BETA = new DataGridViewTextBoxColumn();
            SITE = new DataGridViewTextBoxColumn();
            ZONE = new DataGridViewTextBoxColumn();
            DEPARTMENTNAME = new DataGridViewTextBoxColumn();
            STRUCTURENAME = new DataGridViewTextBoxColumn();
            BeamName = new DataGridViewTextBoxColumn();
            StartNode = new DataGridViewTextBoxColumn();
            EndNode = new DataGridViewTextBoxColumn();
            VIEWPROFILE = new DataGridViewTextBoxColumn();
            StartReleases = new DataGridViewTextBoxColumn();
            EndReleases = new DataGridViewTextBoxColumn();
            D = new DataGridViewTextBoxColumn();
            Bf = new DataGridViewTextBoxColumn();
            Tf = new DataGridViewTextBoxColumn();
            Tw = new DataGridViewTextBoxColumn();
            SO = new DataGridViewTextBoxColumn();
            EO = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { ID, PROFILETYPE, SECTION, MATERIAL, BETA, SITE, ZONE, DEPARTMENTNAME, STRUCTURENAME, BeamName, StartNode, EndNode, VIEWPROFILE, StartReleases, EndReleases, D, Bf, Tf, Tw, SO, EO });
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
            // MATERIAL
            // 
            MATERIAL.HeaderText = "MATERIAL";
            MATERIAL.Name = "MATERIAL";
            // 
            // BETA
            // 
            BETA.HeaderText = "BETA";
            BETA.Name = "BETA";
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
            // BeamName
            // 
            BeamName.HeaderText = "BeamName";
            BeamName.Name = "BeamName";
            // 
            // StartNode
            // 
            StartNode.HeaderText = "StartNode";
            StartNode.Name = "StartNode";
            // 
            // EndNode
            // 
            EndNode.HeaderText = "EndNode";
            EndNode.Name = "EndNode";
            // 
            // VIEWPROFILE
            // 
            VIEWPROFILE.HeaderText = "VIEWPROFILE";
            VIEWPROFILE.Name = "VIEWPROFILE";
            // 
            // StartReleases
            // 
            StartReleases.HeaderText = "StartReleases";
            StartReleases.Name = "StartReleases";
            // 
            // EndReleases
            // 
            EndReleases.HeaderText = "EndReleases";
            EndReleases.Name = "EndReleases";
            // 
            // D
            // 
            D.HeaderText = "D";
            D.Name = "D";
            // 
            // Bf
            // 
            Bf.HeaderText = "Bf";
            Bf.Name = "Bf";
            // 
            // Tf
            // 
            Tf.HeaderText = "Tf";
            Tf.Name = "Tf";
            // 
            // Tw
            // 
            Tw.HeaderText = "Tw";
            Tw.Name = "Tw";
            // 
            // SO
            // 
            SO.HeaderText = "SO";
            SO.Name = "SO";
            // 
            // EO
            // 
            EO.HeaderText = "EO";
            EO.Name = "EO";
            // 
            // Form106
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 400);
            Controls.Add(dataGridView1);
            Name = "Form106";
            Text = "BEAM DATA";
            FormClosing += Form106_FormClosing;
            VisibleChanged += Form106_VisibleChanged;
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn PROFILETYPE;
        private DataGridViewTextBoxColumn SECTION;
        private DataGridViewTextBoxColumn MATERIAL;
        private DataGridViewTextBoxColumn BETA;
        private DataGridViewTextBoxColumn SITE;
        private DataGridViewTextBoxColumn ZONE;
        private DataGridViewTextBoxColumn DEPARTMENTNAME;
        private DataGridViewTextBoxColumn STRUCTURENAME;
        private DataGridViewTextBoxColumn BeamName;
        private DataGridViewTextBoxColumn StartNode;
        private DataGridViewTextBoxColumn EndNode;
        private DataGridViewTextBoxColumn VIEWPROFILE;
        private DataGridViewTextBoxColumn StartReleases;
        private DataGridViewTextBoxColumn EndReleases;
        private DataGridViewTextBoxColumn D;
        private DataGridViewTextBoxColumn Bf;
        private DataGridViewTextBoxColumn Tf;
        private DataGridViewTextBoxColumn Tw;
        private DataGridViewTextBoxColumn SO;
        private DataGridViewTextBoxColumn EO;
        public DataGridView dataGridView1;
    }
}
