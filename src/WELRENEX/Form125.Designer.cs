using System.Drawing;
using System.Windows.Forms;

namespace WELRENEX
{
    partial class Form125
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
            REFID = new DataGridViewTextBoxColumn();
            PLATENO = new DataGridViewTextBoxColumn();
            NODES = new DataGridViewTextBoxColumn();
            THICKNESS = new DataGridViewTextBoxColumn();
            OFFSET = new DataGridViewTextBoxColumn();
            MATERIAL = new DataGridViewTextBoxColumn();
            SELECTED = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.ReadOnly = true;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { REFID, PLATENO, NODES, THICKNESS, OFFSET, MATERIAL, SELECTED });
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Location = new Point(0, 0);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Size = new Size(289, 400);
            dataGridView1.TabIndex = 0;
            // 
            // REFID
            // 
            REFID.HeaderText = "REFID";
            REFID.Name = "REFID";
            // 
            // PLATENO
            // 
            PLATENO.HeaderText = "PLATENO";
            PLATENO.Name = "PLATENO";
            // 
            // NODES
            // 
            NODES.HeaderText = "NODES";
            NODES.Name = "NODES";
            // 
            // THICKNESS
            // 
            THICKNESS.HeaderText = "THICKNESS";
            THICKNESS.Name = "THICKNESS";
            // 
            // OFFSET
            // 
            OFFSET.HeaderText = "OFFSET";
            OFFSET.Name = "OFFSET";
            // 
            // MATERIAL
            // 
            MATERIAL.HeaderText = "MATERIAL";
            MATERIAL.Name = "MATERIAL";
            // 
            // SELECTED
            // 
            SELECTED.HeaderText = "SELECTED";
            SELECTED.Name = "SELECTED";
            // 
            // Form125
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 400);
            Controls.Add(dataGridView1);
            Name = "Form125";
            Text = "PLATE DATA";
            FormClosing += Form125_FormClosing;
            VisibleChanged += Form125_VisibleChanged;
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DataGridViewTextBoxColumn REFID;
        private DataGridViewTextBoxColumn PLATENO;
        private DataGridViewTextBoxColumn NODES;
        private DataGridViewTextBoxColumn THICKNESS;
        private DataGridViewTextBoxColumn OFFSET;
        private DataGridViewTextBoxColumn MATERIAL;
        private DataGridViewTextBoxColumn SELECTED;
        private DataGridView dataGridView1;
    }
}
