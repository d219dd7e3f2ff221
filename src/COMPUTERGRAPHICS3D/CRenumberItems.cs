/*
 * Renumbers the model in spatial order once MInitialize has supplied the mainframe. Nodes are
 * sorted by Y, then X, then Z, and given ID, Nodeno and name counting from 1. The node list is
 * replaced by the sorted one, and each beam's end labels are then looked up again by coordinates.
 * Beams are numbered the same way from their end coordinates.
 */
using OpenTK;
using WELRENEX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace COMPUTERGRAPHICS3D
{
    public class CRenumberItems
    {
        public CMainframe _MF1 { get; set; }
        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }
        public void MRenumberNodes()
        {
            // Sort nodes: Y → X → Z
            var sortedNodes = _MF1.CND1._Nodes
                .OrderBy(n => n.Coordinates.Y)
                .ThenBy(n => n.Coordinates.X)
                .ThenBy(n => n.Coordinates.Z)
                .ToList();
            int counter = 1;
            // Example: nodes at (5,0,0), (0,3,0) and (0,0,0) become N1 = (0,0,0), N2 = (5,0,0) and
            // N3 = (0,3,0), since Y decides first.
            foreach (var node in sortedNodes)
            {
                // ID follows too: the node table and the saved file carry it, and opening a file
                // takes Nodeno from it.
                node.ID = counter;
                node.Nodeno = counter;
                node.Nodename = $"N{counter}";
                counter++;
            }
            _MF1.CND1._Nodes = sortedNodes;
            _MF1.Gfn.MPrintnodelist();   // refresh node list
            // now update beams
            var nodeMap = new Dictionary<Vector3, int>();
            foreach (var n in sortedNodes)
            {
                nodeMap[n.Coordinates] = n.Nodeno;
            }

            // Each beam end matches the first node within 0.001 on every axis. An end with no such
            // node gets an empty label rather than a stale one.
            foreach (var beam in _MF1.CBD1._Beams)
            {
                // Find node number matching beam start/end coords
                var startNode = _MF1.CND1._Nodes.FirstOrDefault(n =>
                    Math.Abs(n.Coordinates.X - beam.Startcord.X) < 1e-3 &&
                    Math.Abs(n.Coordinates.Y - beam.Startcord.Y) < 1e-3 &&
                    Math.Abs(n.Coordinates.Z - beam.Startcord.Z) < 1e-3);

                var endNode = _MF1.CND1._Nodes.FirstOrDefault(n =>
                    Math.Abs(n.Coordinates.X - beam.Endcord.X) < 1e-3 &&
                    Math.Abs(n.Coordinates.Y - beam.Endcord.Y) < 1e-3 &&
                    Math.Abs(n.Coordinates.Z - beam.Endcord.Z) < 1e-3);

                beam.StartNodeNo = startNode != null ? $"N{startNode.Nodeno}" : "";
                beam.EndNodeNo = endNode != null ? $"N{endNode.Nodeno}" : "";
            }
        }
        public void MRenumberBeams()
        {
            // Start and end keys alternate per axis. Beams with start/end Y of 0/3 and 0/0 sort
            // with the 0/0 beam first (B1), then the 0/3 beam (B2).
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
                beam.ID = counter;
                beam.Beamname = $"B{counter}";   // "B" is rename prefix
                counter++;
            }

            _MF1.CBD1._Beams = sortedBeams;
            _MF1.Gfb.MPrintbeamlist();   // refresh beam list
        }

    }
}
