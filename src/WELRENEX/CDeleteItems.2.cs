/*
 * Deletes the selected nodes or beams from the model held by CMainframe and keeps nodes and beams
 * consistent with each other. Deleting nodes also drops every beam whose start or end coordinate
 * equals a deleted node's coordinate. Deleting beams drops every node that is no longer an
 * endpoint of a remaining beam. Both paths clear their selection and then have the forms refresh.
 * MInitialize must run first, because both methods use MF1 and the forms.
 */
using COMPUTERGRAPHICS3D;
using OpenTK;
using System;
using System.Linq;
using System.Windows.Forms;
using static COMPUTERGRAPHICS3D.CMainframe;

namespace WELRENEX
{
    public class CDeleteItems
    {
        public Form104 _F104 { get; set; }
        public Form106 _F106 { get; set; }
        public Form111 _F111 { get; set; }

        public CMainframe MF1 { get; set; }

        public void MInitialize(CMainframe AMF1, Form104 AF104, Form106 AF106, Form111 AF111)
        {
            MF1 = AMF1;
            _F104 = AF104;
            _F106 = AF106;
            _F111 = AF111;
        }
        public void MDeleteSelectedNode()
        {
            var selected = MF1.CND1.CNS1._Selectednodes;
            // Only null is rejected here; an empty selection falls through to the count check
            // below and reports "not found".
            if (selected == null)
            {
                MessageBox.Show("No nodes selected to delete.");
                return;
            }
            var fetchnode = MF1.CND1._Nodes.Where(n => selected.Contains(n.Nodename)).Select(n => n.Coordinates).ToList();
            if (fetchnode.Count == 0)
            {
                MessageBox.Show(" Selected node not found");
                return;
            }
            MF1.CND1._Nodes = MF1.CND1._Nodes.Where(n => !selected.Contains(n.Nodename)).ToList();

            // Beams are linked to nodes by exact coordinate equality, not by node name.
            MF1.CBD1._Beams = MF1.CBD1._Beams.Where(b => !fetchnode.Contains(b.Startcord) && !fetchnode.Contains(b.Endcord)).ToList();

            MF1.CND1.CNS1._Selectednodes.Clear();
            _F111.MLoadselectednode();
            _F104.MPrintnodelist();
        }
        public void MDeleteSelectedBeams()
        {
            var selected = MF1.CBD1.CBS1._Selectedbeams;

            if (selected == null || selected.Count == 0)
            {
                MessageBox.Show("No beams selected to delete.");
                return;
            }

            MF1.CBD1._Beams = MF1.CBD1._Beams.Where(b => !selected.Contains(b.Beamname)).ToList();

            MF1.CBD1.CBS1._Selectedbeams.Clear();

            var usedCoordinates = MF1.CBD1._Beams
    .SelectMany(b => new[] { b.Startcord, b.Endcord })
    .Distinct()
    .ToHashSet();

            // Every node that is not at the end of a remaining beam is removed, including
            // free-standing nodes that never touched a deleted beam.
            MF1.CND1._Nodes = MF1.CND1._Nodes
                .Where(n => usedCoordinates.Contains(n.Coordinates))
                .ToList();

            _F106.MPrintbeamlist();
            _F111.MLoadselectedbeam();
            _F104.MPrintnodelist();
        }
    }
}
