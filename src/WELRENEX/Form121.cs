using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;
using OpenTK;

namespace WELRENEX
{
    /// <summary>
    /// Edit > Insert Nodes. Shows the points that divide each selected beam into equal segments,
    /// then inserts nodes there through CE1, which splits the beams at them.
    /// </summary>
    public partial class Form121 : Form
    {
        public COMPUTERGRAPHICS3D.CMainframe _MF1 { get; set; }
        public Form104 _F104 { get; set; }
        public Form106 _F106 { get; set; }
        public Form121(COMPUTERGRAPHICS3D.CMainframe AMF1, Form104 AF104, Form106 AF106)
        {
            InitializeComponent();
            _MF1 = AMF1;
            _F104 = AF104;
            _F106 = AF106;
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            MShowmidnodes();
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            // The points are worked out again, so they follow the current selection and count.
            if (!MShowmidnodes())
                return;
            _MF1.MInsertnode(true);
            _MF1.CE1.MInsertNodes();
            _MF1.MInsertnode(false);
            MClearmidnodes();

            _MF1.CE1.MUpdateReleaseNodes();
            _F104.MPrintnodelist();
            _F106.MPrintbeamlist();
            _MF1.CV1.MProjvolsize();
            foreach (var b in _MF1.CBD1._Beams)
                b.beamSelectionsts = false;
            _MF1.CBD1.CBS1._Selectedbeams = new List<string>();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            MClearmidnodes();
        }

        private void Form121_FormClosed(object sender, FormClosedEventArgs e)
        {
            MClearmidnodes();
        }

        private bool MShowmidnodes()
        {
            if (!_MF1.CBD1._Beams.Any(b => b.beamSelectionsts))
            {
                MessageBox.Show("Please select beams first.");
                return false;
            }
            _MF1.CE1.MCalculateMidNodes((int)numSegments.Value);
            _MF1.MDrawmidnodes(true);
            return true;
        }

        // A new list is assigned, so a frame that is drawing the old one is not disturbed.
        private void MClearmidnodes()
        {
            _MF1.MDrawmidnodes(false);
            _MF1.CE1.MidNodes = new List<Vector3>();
        }
    }
}
