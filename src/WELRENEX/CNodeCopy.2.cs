/*
 * Produces offset copies of chosen nodes. One of the two setup methods stores the offsets, the
 * copy count and, for name-based copying, the node names, and MCopy then does the work. MCopy
 * picks its source nodes by _CopyMethodSelected, which neither setup method sets, so the caller
 * must assign it. New nodes go to _newnodelist rather than _Nodelist, and the caller merges them.
 */
using COMPUTERGRAPHICS3D;
using OpenTK.Graphics.OpenGL;
using OpenTK.Graphics.OpenGL4;
using WELRENEX.ATOP;
using System;
using System.Collections.Generic;
using System.Linq;
using OpenTK;

using System.Windows.Forms;
using WinColor = System.Drawing.Color;

namespace WELRENEX
{
    public class CNodeCopy
    {
        public string Isnodecopy { get; set; }
        public string _CopyMethodSelected { get; set; }
        public List<string> _Copynodes { get; set; }
        private float _offsetX { get; set; }
        private float _offsetY { get; set; }
        private float _offsetZ { get; set; }
        public int _numcopies { get; set; }
        public List<CNodeData> _newnodelist { get; set; }
        public List<CNodeData> _Nodelist { get; set; } = new List<CNodeData>();
        
        // CONSTRUCTOR 
        public CNodeCopy()
        {
            _Copynodes = new List<string>();
        }

        public void MCopynode(string nodeinputname, float offsetX, float offsetY, float offsetZ, int numcopies)
        {
            // Entries are split before they are trimmed, so "N1, N2,,N3" yields N1, N2 and N3,
            // while a blank entry such as " " survives as an empty name.
            _Copynodes = nodeinputname.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                         .Select(n => n.Trim())
                                         .ToList();
            _offsetX = offsetX;
            _offsetY = offsetY;
            _offsetZ = offsetZ;
            _numcopies = numcopies;
            // "Yes" marks a pending copy; MCopy resets it to "No" once it has run.
            Isnodecopy = "Yes";
        }

        public void MCopyselectednodes(float offsetX, float offsetY, float offsetZ, int nodescopies)
        {
            _offsetX = offsetX;
            _offsetY = offsetY;
            _offsetZ = offsetZ;
            _numcopies = nodescopies;
            Isnodecopy = "Yes";
        }

        public void MCopy()
        {
            // Recreated on every call, so nodes from an earlier copy are no longer in this list.
            _newnodelist = new List<CNodeData>();

            List<CNodeData> nodestocopy = new List<CNodeData>(); 
            switch (_CopyMethodSelected)
            {
                case "CopyByName":
                    nodestocopy = _Nodelist.Where(n => _Copynodes.Contains(n.Nodename)).ToList();
                    break;

                case "CopySelected":
                    nodestocopy = _Nodelist.Where(n => n.Selectionsts == true).ToList();
                    break;

                default:
                    // Any other method value returns before the reset at the end, so Isnodecopy
                    // keeps its value and _newnodelist stays empty.
                    return;
            }

            foreach (var N in nodestocopy)
                {
                    // Copy i is shifted by i times the offset: a node at (0,0,0) with offset
                    // (2,0,0) and 3 copies yields nodes at (2,0,0), (4,0,0) and (6,0,0). A count
                    // of zero or less makes no copies but still deselects the source node.
                    for (int i = 1; i <= _numcopies; i++)
                    {
                        Vector3 offset = new Vector3(_offsetX * i, _offsetY * i, _offsetZ * i);
                        Vector3 newCoordinates = N.Coordinates + offset;

                        // Only location and grouping fields are carried over; Nodename and Nodeno
                        // are not set here, and Scoords holds the world position until screen
                        // coordinates are recomputed.
                        CNodeData NewN = new CNodeData
                        {
                            Site = N.Site,
                            Zone = N.Zone,
                            Deptname = N.Deptname,
                            StructureName = N.StructureName,
                            Coordinates = newCoordinates,
                            Scoords = newCoordinates,
                            Selectionsts = false
                        };

                        _newnodelist.Add(NewN);
                    }

                    N.Selectionsts = false;
                }

            _CopyMethodSelected = string.Empty;
            Isnodecopy = "No";
        }
    }
}
