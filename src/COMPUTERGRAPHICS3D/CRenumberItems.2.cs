/*
 * Renumbers the mainframe's nodes and beams in a spatial order. Nodes are sorted by Y, then X,
 * then Z, and become N1 to Nn. The sorted list replaces the stored one, and each beam's start and
 * end labels are rebuilt by matching coordinates within 0.001 per axis. Beams are sorted on their
 * start and end coordinates and become B1 to Bn. MInitialize must set _MF1 before either method
 * runs.
 */
using COMPUTERGRAPHICS3D;
using OpenTK;
using System;
using System.Linq;
using System.Collections.Generic;
using WELRENEX;

namespace COMPUTERGRAPHICS3D
{
    public class CRenumberItems
    {
        public CMainframe _MF1 { get; set; }
        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }
        // ---------------- Renumber Nodes ----------------
        public void MRenumberNodes()
        {
            // Y is compared first, so (0,0,0), (5,0,0) and (0,3,0) become N1, N2 and N3. OrderBy
            // is stable, so nodes with equal coordinates keep their earlier order.
            var sortedNodes = _MF1.CND1._Nodes
                .OrderBy(n => n.Coordinates.Y)
                .ThenBy(n => n.Coordinates.X)
                .ThenBy(n => n.Coordinates.Z)
                .ToList();

            int counter = 1;
            foreach (var node in sortedNodes)
            {
                // Only Nodeno and Nodename change; each node's ID is left as it was.
                node.Nodeno = counter;
                node.Nodename = $"N{counter}";
                counter++;
            }

            // Update main node list
            _MF1.CND1._Nodes = sortedNodes;
            _MF1.Gfn.MPrintnodelist();
            // Update beam connections
            var nodeDict = new Dictionary<Vector3, int>();
            foreach (var node in sortedNodes)
                nodeDict[node.Coordinates] = node.Nodeno;
            foreach (var beam in _MF1.CBD1._Beams)
            {


                // Find start/end nodes by coordinates
                var startnode = _MF1.CND1._Nodes.FirstOrDefault(n =>
                    Math.Abs(n.Coordinates.X - beam.Startcord.X) < 1e-3 &&
                    Math.Abs(n.Coordinates.Y - beam.Startcord.Y) < 1e-3 &&
                    Math.Abs(n.Coordinates.Z - beam.Startcord.Z) < 1e-3);

                var endnode = _MF1.CND1._Nodes.FirstOrDefault(n =>
                    Math.Abs(n.Coordinates.X - beam.Endcord.X) < 1e-3 &&
                    Math.Abs(n.Coordinates.Y - beam.Endcord.Y) < 1e-3 &&
                    Math.Abs(n.Coordinates.Z - beam.Endcord.Z) < 1e-3);

                // Assign formatted node names (N{no})
                beam.StartNodeNo = startnode != null ? $"N{startnode.Nodeno}" : "";
                beam.EndNodeNo = endnode != null ? $"N{endnode.Nodeno}" : "";
            }
        }

        // ---------------- Renumber Beams ----------------
        public void MRenumberBeams()
        {
            // Beams are ordered by start Y, end Y, start X, end X, start Z and end Z in turn.
            var sortedBeams = _MF1.CBD1._Beams
                .OrderBy(b => b.Startcord.Y)
                .ThenBy(b => b.Endcord.Y)
                .ThenBy(b => b.Startcord.X)
                .ThenBy(b => b.Endcord.X)
                .ThenBy(b => b.Startcord.Z)
                .ThenBy(b => b.Endcord.Z)
                .ToList();

            int counter = 1;
            foreach (var beam in sortedBeams)
            {
                // Unlike nodes, beams have their ID overwritten along with the name.
                beam.ID = counter;
                beam.Beamname = $"B{counter}";
                counter++;
            }

            // Update main beam list
            _MF1.CBD1._Beams = sortedBeams;
            _MF1.Gfb.MPrintbeamlist();

        }
    }
}
