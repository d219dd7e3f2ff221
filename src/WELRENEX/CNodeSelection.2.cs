/*
 * Keeps node-selection state: name lists parsed from comma-separated input, and a rubber-band pick
 * that marks nodes whose screen positions fall inside a rectangle. Each method sets Isnodeselect
 * to "Yes" to flag pending work. MSelectNodeinRect also needs MInitialize to have run, since it
 * reads _MF1.
 */
using COMPUTERGRAPHICS3D;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom;

namespace WELRENEX
{
    public class CNodeSelection
    {
        public string Isnodeselect { get; set; }
        public List<string> _Selectednodes { get; set; }
        public List<string> _Unselectednodes { get; set; }
        public string _Methodselected { get; set; }
        public CMainframe _MF1 { get; set; }
        public void MInitialize(CMainframe AMF1)
        {
            this._MF1 = AMF1;
        }
        // CONSTRUCTOR 
        public CNodeSelection()
        {
            _Selectednodes = new List<string>();
            _Unselectednodes = new List<string>();
        }

        // SELECT-------------------
        public void MSelectnodes(string inputname)
        {
            List<string> find = inputname.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
        .Select(n => n.Trim()).ToList();
            // Appends, so repeated calls build up the list and the same name can appear more than
            // once.
            _Selectednodes.AddRange(find);
            Isnodeselect = "Yes";
        }

        // UNSELECT-----------------
        public void MUnselectnodes(string inputname)
        {
            List<string> find = inputname.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim())
                .ToList();

            // Unlike selection, this replaces the previous unselect list instead of adding to it.
            _Unselectednodes = find;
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

        public void MSelectNodeinRect(CView ACV, CNodeData ACND, float rectStartX, float rectStartY, float rectEndX, float rectEndY)
        {
            // Min and max make the test independent of drag direction: dragging from (100,50) to
            // (40,80) gives x 40–100 and y 50–80.
            float minX = Math.Min(rectStartX, rectEndX);
            float maxX = Math.Max(rectStartX, rectEndX);
            float minY = Math.Min(rectStartY, rectEndY);
            float maxY = Math.Max(rectStartY, rectEndY);

            // Screen coordinates are refreshed first because the test below reads Scoords, which
            // go stale once the view changes.
            ACV.MCalculateScreenCo();

            foreach (CNodeData N in ACND._Nodes)
            {
                // Every node is cleared first, so a rectangle pick replaces the previous selection
                // instead of adding to it; names go to ACND.CNS1's list, not to this instance's
                // _Selectednodes.
                N.Selectionsts = false;
            }
            ACND.CNS1._Selectednodes.Clear();

            foreach (var Node in ACND._Nodes)
            {
            	// When _MF1._viewselecteddata is on, nodes that are not in the current view are
            	// skipped.
            	if (!_MF1._viewselecteddata || Node.InViewN) 
				{
		
					float screenX = Node.Scoords.X;
					float screenY = Node.Scoords.Y;

					// Half a pixel of slack on each side lets a node on the rectangle's edge still
					// count; with an x range of 40–100, a node at 39.6 is picked.
					if (screenX >= minX - 0.5f && screenX <= maxX + 0.5f &&
						screenY >= minY - 0.5f && screenY <= maxY + 0.5f)
					{
						if (!Node.Selectionsts)
						{
							Node.Selectionsts = true;
							if (!ACND.CNS1._Selectednodes.Contains(Node.Nodename))
							{
								ACND.CNS1._Selectednodes.Add(Node.Nodename);
							}
						}
					}
				}
            }
        }
    }
}
