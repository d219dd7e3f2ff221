/*
 * Deletes selected nodes or selected beams from the frame model and keeps the other list
 * consistent. Deleting nodes also removes every beam that starts or ends at a deleted node's
 * coordinates. Deleting beams also removes every node whose coordinates are no longer an end of a
 * remaining beam. Both paths replace the lists with new List objects, clear the selection, and
 * then refresh the list forms passed to MInitialize.
 */
using COMPUTERGRAPHICS3D;
using System;
using System.Linq;
using System.Windows.Forms;

namespace WELRENEX
{
    public class CDeleteItems
    {
        // References to other forms    
        public Form104 _F104 { get; set; }
        public Form106 _F106 { get; set; }
        public Form111 _F111 { get; set; }
        public CMainframe MF1 { get; set; }

        /// <summary>
        /// Initializes necessary properties for deletion operations, including the main frame and the list forms.
        /// </summary>
        public void MInitialize(CMainframe AMF1, Form104 AF104, Form106 AF106, Form111 AF111)
        {
            MF1 = AMF1;
            _F104 = AF104;
            _F106 = AF106;
            _F111 = AF111;

        }

        public void MDeleteSelectedNode()
        {
            // The selection holds node names, so nodes are matched by Nodename.
            var selected = MF1.CND1.CNS1._Selectednodes;
            if (selected == null)
            {
                MessageBox.Show("No nodes selected to delete.");
                return;
            }
            // The coordinates of the selected nodes are collected before those nodes are removed,
            // because beams are linked to nodes only by coordinates.
            var fetchnode = MF1.CND1._Nodes
                .Where(n => selected.Contains(n.Nodename))
                .Select(n => n.Coordinates)
                .ToList();

            // An empty selection, or names that match no node, end here with a message.
            if (fetchnode.Count == 0)
            {
                MessageBox.Show(" Selected node not found");
                return;
            }


            // Remove selected nodes from the node list
            MF1.CND1._Nodes = MF1.CND1._Nodes
                .Where(n => !selected.Contains(n.Nodename))
                .ToList();
            // List.Contains uses exact Vector3 equality, so a beam is removed only if one of its
            // end coordinates is identical to a deleted node's coordinates.
            MF1.CBD1._Beams = MF1.CBD1._Beams
                .Where(b => !fetchnode.Contains(b.Startcord) && !fetchnode.Contains(b.Endcord))
                .ToList();

            // Clear selection
            MF1.CND1.CNS1._Selectednodes.Clear();
            // The forms are refreshed only after the lists have been reassigned. Code that kept a
            // reference to an old list object still sees the old contents.
            _F111.MLoadselectednode();
            _F104.MPrintnodelist();
            _F106.MPrintbeamlist();
            _F111.MLoadselectedbeam();
        }
        public void MDeleteSelectedBeams()
        {
            var selected = MF1.CBD1.CBS1._Selectedbeams;

            if (selected == null || selected.Count == 0)
            {
                MessageBox.Show("No beams selected to delete.");
                return;
            }
            MF1.CBD1._Beams = MF1.CBD1._Beams
                .Where(b => !selected.Contains(b.Beamname))
                .ToList();

            MF1.CBD1.CBS1._Selectedbeams.Clear();

            // Remove nodes no longer used by any beam
            var usedCoordinates = MF1.CBD1._Beams
                .SelectMany(b => new[] { b.Startcord, b.Endcord })
                .Distinct()
                .ToHashSet();

            // Nodes are kept only if they lie on a remaining beam. Deleting the only beam between
            // N1 and N2 removes both nodes, and any node that was never on a beam is removed too.
            MF1.CND1._Nodes = MF1.CND1._Nodes
                .Where(n => usedCoordinates.Contains(n.Coordinates))
                .ToList();
            // Update menu and output
            _F106.MPrintbeamlist();
            _F111.MLoadselectedbeam();
            _F104.MPrintnodelist();
        }



    }
}
