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
            dataGridView1.Rows.Clear();
            // The copy is filtered, so the render thread's changes to the list cannot break the loop.
            foreach (CNodeData n in _MF1.CND1._Nodes.ToList().Where(n => n.Selectionsts))
            {
                dataGridView1.Rows.Add(n.ID, n.Nodename, n.Site, n.Zone, n.Deptname, n.StructureName,
                    n.Coordinates.X, n.Coordinates.Y, n.Coordinates.Z);
            }
        }

        public void MLoadselectedbeam()
        {
            dataGridView2.Rows.Clear();
            foreach (CBeamData b in _MF1.CBD1._Beams.ToList().Where(b => b.beamSelectionsts))
            {
                dataGridView2.Rows.Add(b.ID, b.Beamname, MPointtext(b.Startcord), MPointtext(b.Endcord),
                    b.ProfileType, b.SectionName, b.MaterialName, b.BetaV,
                    b.StartReleases.ToString(), b.EndReleases.ToString());
            }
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
