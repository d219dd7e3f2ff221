using System;
using System.Linq;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public partial class Form119 : Form
    {
        public CMainframe _MF1 { get; set; }
        public Form119(CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
            comboGroupType.SelectedIndex = 0;
            MPrintgrouplist();
        }

        private void btnSelNodes_Click(object sender, EventArgs e)
        {
            // The flags, because _Selectednodes may hold a name twice.
            txtNodenames.Text = string.Join(",", _MF1.CND1._Nodes.Where(n => n.Selectionsts).Select(n => n.Nodename));
        }

        private void btnSelBeams_Click(object sender, EventArgs e)
        {
            txtMembernames.Text = string.Join(",", _MF1.CBD1._Beams.Where(b => b.beamSelectionsts).Select(b => b.Beamname));
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string name = comboGroupName.Text.Trim();
            if (name == "")
            {
                MessageBox.Show("Please enter a group name.");
                return;
            }
            if (txtNodenames.Text.Trim() == "" && txtMembernames.Text.Trim() == "")
            {
                MessageBox.Show("Please enter node or member names.");
                return;
            }
            // Only the first group of a name is found (the ATOP export looks up "Col_Nodes").
            if (_MF1.CG1._GroupList.Any(g => g.Groupname == name))
            {
                MessageBox.Show("A group named " + name + " already exists.");
                return;
            }

            _MF1.CG1.MAddgroupinlist(name, comboGroupType.Text, txtNodenames.Text.Trim(), txtMembernames.Text.Trim());
            MPrintgrouplist();
        }

        // Staircases add groups and File > New clears them, so the list is read again on activation.
        private void Form119_Activated(object sender, EventArgs e)
        {
            MPrintgrouplist();
        }

        private void MPrintgrouplist()
        {
            dataGridView1.Rows.Clear();
            foreach (CGroup group in _MF1.CG1._GroupList)
                dataGridView1.Rows.Add(group.RefNo, group.Groupname, group.Grouptype, group.Nodenames, group.Membernames);
        }
    }
}
