using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;
using OpenTK;

namespace WELRENEX
{
    /// <summary>
    /// Display > Selected Item Table: the nodes and beams selected now. Both loads run on the UI
    /// thread, also before the form is first shown.
    /// </summary>
    public partial class Form111 : Form
    {
        public CMainframe _MF1 { get; set; }

        public Form111(CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
        }

        public void MLoadselectednode()
        {
            // The copy is filtered, so the render thread's changes to the list cannot break the loop.
            MFillgrid(dataGridView1, _MF1.CND1._Nodes.ToList().Where(n => n.Selectionsts)
                .Select(n => new object[] { n.ID, n.Nodename, n.Site, n.Zone, n.Deptname, n.StructureName,
                    n.Coordinates.X, n.Coordinates.Y, n.Coordinates.Z }));
        }

        public void MLoadselectedbeam()
        {
            MFillgrid(dataGridView2, _MF1.CBD1._Beams.ToList().Where(b => b.beamSelectionsts)
                .Select(b => new object[] { b.ID, b.Beamname, MPointtext(b.Startcord), MPointtext(b.Endcord),
                    b.ProfileType, b.SectionName, b.MaterialName, b.BetaV,
                    b.StartReleases.ToString(), b.EndReleases.ToString() }));
        }

        // The rows are built first and added at once; adding them one by one is slow.
        private static void MFillgrid(DataGridView AGrid, IEnumerable<object[]> AValues)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (object[] values in AValues)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(AGrid, values);
                rows.Add(row);
            }
            AGrid.Rows.Clear();
            AGrid.Rows.AddRange(rows.ToArray());
        }

        // "(x,y,z)" as in the beam table.
        private static string MPointtext(Vector3 AV)
        {
            return string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", AV.X, AV.Y, AV.Z);
        }

        private void Form111_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Form101 shows this one instance again (CDeleteItems refreshes it), so a user close
            // only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
