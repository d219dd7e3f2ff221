/*
 * Tracks node selection by name and by each node's Selectionsts flag. Typed selection appends
 * names to _Selectednodes, typed unselection replaces _Unselectednodes, and the select-all and
 * unselect-all calls only set the Isnodeselect flag for others to act on. MSelectNodeinRect does a
 * rubber-band pick against screen coordinates and writes into the selection list reached through
 * ACND.CNS1. MClearSelection resets both the name list and every node's flag in the main node
 * collection. Methods that use _MF1 need MInitialize first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenTK;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public class CNodeSelection
    {
        public string? Isnodeselect { get; set; }
        public List<string> _Selectednodes { get; set; }
        public List<string> _Unselectednodes { get; set; }
        public string? _Methodselected { get; set; }
        public COMPUTERGRAPHICS3D.CMainframe? _MF1 { get; set; }
        public void MInitialize(COMPUTERGRAPHICS3D.CMainframe AMF1)
        {
            _MF1 = AMF1;
        }
        public CNodeSelection()
        {
            _Selectednodes = new List<string>();
            _Unselectednodes = new List<string>();
        }

        public void MSelectnodes(string inputname)
        {
            var nodeList = inputname.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                     .Select(n => n.Trim())
                                     .ToList();
            // Appends without removing duplicates, so typing the same name twice lists it twice.
            _Selectednodes.AddRange(nodeList);
            Isnodeselect = "Yes";
        }
        public void MUnselectnodes(string inputname)
        {
            var nodeList = inputname.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                     .Select(n => n.Trim())
                                     .ToList();
            // Replaces any earlier unselection list rather than adding to it.
            _Unselectednodes = nodeList;
            Isnodeselect = "Yes";
        }
        public void MSelectallnodes()
        {
            Isnodeselect = "Yes";
        }
        public void MUnselectallnodes()
        {
            Isnodeselect = "Yes";
        }
        public void MSelectNodeinRect(COMPUTERGRAPHICS3D.CView ACV, COMPUTERGRAPHICS3D.CNodeData ACND, float rectStartX, float rectStartY, float rectEndX, float rectEndY)
        {
            // Normalising the corners lets the drag go in any direction.
            float minX = Math.Min(rectStartX, rectEndX);
            float maxX = Math.Max(rectStartX, rectEndX);
            float minY = Math.Min(rectStartY, rectEndY);
            float maxY = Math.Max(rectStartY, rectEndY);
            // Runs before the loop, ahead of any read of node.Scoords.
            ACV.MCalculateScreenCo();
            // Clear previously selected nodes

            foreach (var node in ACND._Nodes)
            {
                // A rectangle pick replaces the previous selection instead of adding to it.
                node.Selectionsts = false;
            }

            ACND.CNS1._Selectednodes.Clear();
            // Loop through all nodes and check if their screen coordinates fall inside rectangle

            foreach (var node in ACND._Nodes)
            {
                // When _viewselecteddata is on, only nodes flagged InViewN can be picked;
                // otherwise every node is tested.
                if (!_MF1._viewselecteddata || node.InViewN)
                {
                    float screenX = node.Scoords.X;
                    float screenY = node.Scoords.Y;

                    // A half-unit margin widens the box, so a zero-area click still picks a node
                    // within 0.5 of the point; for example a click at (100,100) picks a node at
                    // (100.4,99.6).
                    if (screenX >= minX - 0.5f && screenX <= maxX + 0.5f && screenY >= minY - 0.5f && screenY <= maxY + 0.5f && !node.Selectionsts)
                    {
                        node.Selectionsts = true;
                        // Guards against duplicate names when two nodes share a name.
                        if (!ACND.CNS1._Selectednodes.Contains(node.Nodename))
                        {
                            ACND.CNS1._Selectednodes.Add(node.Nodename);
                        }
                    }
                }
               
            }
        }
        public void MClearSelection()
        {
            // Only this instance's list is cleared, while the flags are reset on every node in
            // _MF1.CND1.
            _Selectednodes.Clear();

            // Reset all node selection states
            foreach (var node in _MF1.CND1._Nodes)
            {
                node.Selectionsts = false;
            }
        }
    }
}
