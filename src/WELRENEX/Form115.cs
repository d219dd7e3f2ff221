using System;
using System.Linq;
using System.Windows.Forms;
using OpenTK;

namespace WELRENEX
{
    /// <summary>
    /// Edit > Move > Beam and Edit > Move > Stairs. Moves the selected beams by an offset together
    /// with their end nodes; Select > Stairs selects all the beams of one staircase.
    /// </summary>
    public partial class Form115 : Form
    {
        public COMPUTERGRAPHICS3D.CMainframe _MF1 { get; set; }
        public Form115(COMPUTERGRAPHICS3D.CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            if (!float.TryParse(txtX.Text, out float dx) || !float.TryParse(txtY.Text, out float dy) || !float.TryParse(txtZ.Text, out float dz))
            {
                MessageBox.Show("Please enter valid offsets.");
                return;
            }
            var beams = _MF1.CBD1._Beams.Where(b => b.beamSelectionsts).ToList();
            if (beams.Count == 0)
            {
                MessageBox.Show("Please select beams or a staircase first.");
                return;
            }
            // Beams know their nodes only by the end coordinates (same 1e-4 match as CRotationYAxis).
            var nodes = _MF1.CND1._Nodes.Where(n => beams.Any(b => (n.Coordinates - b.Startcord).LengthSquared < 1e-8f ||
                                                                    (n.Coordinates - b.Endcord).LengthSquared < 1e-8f)).ToList();
            // Moves the nodes and every beam end on them, so the beams stay joined.
            _MF1.CE1.MMovenodes(nodes, new Vector3(dx, dy, dz));
            _MF1.CE1.MUpdateReleaseNodes();
            _MF1.Gfn.MPrintnodelist();
            _MF1.Gfb.MPrintbeamlist();
            _MF1.CV1.MProjvolsize();
        }
    }
}
