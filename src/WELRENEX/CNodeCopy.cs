/*
 * Copies nodes by translation. MCopynode, a copy by a comma-separated list of names, and
 * MCopyselectednodes, a copy of the selected nodes, only store the offsets and copy count and set
 * Isnodecopy to "Yes". MCopy then does the work according to _CopyMethodSelected, which the caller
 * sets to "CopyByName" or "CopySelected". The new nodes are produced into _newnodelist from
 * _Nodelist, which the caller must populate. After a run, the method key is cleared and Isnodecopy
 * returns to "No".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenTK;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public class CNodeCopy
    {
        public string? Isnodecopy { get; set; }
        public string? _CopyMethodSelected { get; set; }
        public List<string> _Copynodes { get; set; }
        private float _offsetX { get; set; }
        private float _offsetY { get; set; }
        private float _offsetZ { get; set; }
        public int _numcopies { get; set; }
        public List<COMPUTERGRAPHICS3D.CNodeData>? _newnodelist { get; set; }
        public List<COMPUTERGRAPHICS3D.CNodeData>? _Nodelist { get; set; } = new List<COMPUTERGRAPHICS3D.CNodeData>();
        public CNodeCopy()
        {
            _Copynodes = new List<string>();
        }

        public void MCopynode(string nodeinputname, float offsetX, float offsetY, float offsetZ, int numcopies)
        {
            // Names are trimmed and empty entries are dropped; for example "N1, N2,,N3" gives N1,
            // N2 and N3, replacing any earlier list.
            _Copynodes = nodeinputname.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                     .Select(n => n.Trim())
                                     .ToList();
            _offsetX = offsetX;
            _offsetY = offsetY;
            _offsetZ = offsetZ;
            _numcopies = numcopies;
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
            // A fresh list on every call, so results of a previous copy are not carried over even
            // when nothing is copied.
            _newnodelist = new List<CNodeData>();
            var nodesToCopy = _CopyMethodSelected switch
            {
                "CopyByName" => _Nodelist.Where(n => _Copynodes.Contains(n.Nodename)).ToList(),
                "CopySelected" => _Nodelist.Where(n => n.Selectionsts).ToList(),
                _ => null
            };
            // An unrecognised or empty method key exits here, leaving Isnodecopy and the method
            // key unchanged.
            if (nodesToCopy == null)
                return;

            foreach (var node in nodesToCopy)
            {
                for (int i = 1; i <= _numcopies; i++)
                {
                    // Copy i is offset i times the step, so copies are evenly spaced: step (2,0,0)
                    // with 3 copies puts nodes at x+2, x+4 and x+6.
                    Vector3 offset = new Vector3(_offsetX * i, _offsetY * i, _offsetZ * i);
                    Vector3 newCoord = node.Coordinates + offset;

                    // Only location metadata and coordinates are carried over, and Scoords starts
                    // equal to the world position; new nodes are never selected.
                    CNodeData newNodedata = new CNodeData
                    {
                        Site = node.Site,
                        Zone = node.Zone,
                        Deptname = node.Deptname,
                        StructureName = node.StructureName,
                        Coordinates = newCoord,
                        Scoords = newCoord,
                        Selectionsts = false
                    };
                    _newnodelist.Add(newNodedata);
                }
                // The source node is deselected even when _numcopies is zero or negative and no
                // copies are made.
                node.Selectionsts = false;
            }
            _CopyMethodSelected = string.Empty;
            Isnodecopy = "No";
        }
    }
}
