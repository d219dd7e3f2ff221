/*
 * Measures the straight-line distance between two clicked nodes using a two-click state kept in
 * nodeclickcounter. The first click stores and highlights the node and turns on a rubber-band
 * line. MDrawtempline1 draws that line from the node to the mouse's world position on each render.
 * The second click computes the distance, records the pair, shows it in Form120 and resets the
 * state, so the next click starts a new measurement.
 */
using System.Collections.Generic;
using COMPUTERGRAPHICS3D;
using OpenTK.Graphics.OpenGL;
using System.Drawing;
using OpenTK;
using System.Windows.Forms;

namespace WELRENEX
{
    public class CDimensions
    {
        private CMainframe _MF1 { get; set; }
        public Form120 _F120 {  get; set; }
        private CNodeData firstnode;
        private CNodeData lastnode;
        private int nodeclickcounter;
        private bool Islineactive; 
        /// <summary>
        /// Each completed measurement appends its node pair here.
        /// </summary>
        private List<CNodeData[]> Dimensions = new List<CNodeData[]>();
        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
            _F120 = new Form120(_MF1);
        }
        public void MShowDimension(CNodeData clickednode)
        {
            if (clickednode == null) { return; }
            // Counter 0 means no first node is pending and 1 means one is waiting for its partner.
            if (nodeclickcounter == 0)
            {
                firstnode = clickednode;
                firstnode.Selectionsts = true;
                Islineactive = true;
                nodeclickcounter = 1;
            }
            else if (nodeclickcounter == 1)
            {
                if (clickednode == null)
                { return; }
                lastnode = clickednode;
                double Xdr1 = firstnode.Coordinates.X;
                double Ydr1 = firstnode.Coordinates.Y;
                double Zdr1 = firstnode.Coordinates.Z;
                double Xdr2 = lastnode.Coordinates.X;
                double Ydr2 = lastnode.Coordinates.Y;
                double Zdr2 = lastnode.Coordinates.Z;
                // Euclidean length of the difference, e.g. (0,0,0) to (3,4,0) gives 5.
                double DistBW = (lastnode.Coordinates - firstnode.Coordinates).Length;
                Dimensions.Add(new[]{firstnode, lastnode});
                _F120.MSetDimensionData(
                    firstnode.Nodename,
                    lastnode.Nodename,
                    Xdr1, Ydr1, Zdr1,
                    Xdr2, Ydr2, Zdr2,
                    DistBW
                );
                // ShowDialog blocks, so the highlight and state are reset only after the user
                // closes the dialog.
                _F120.ShowDialog();
                firstnode.Selectionsts = false;
                lastnode.Selectionsts = false;
                firstnode = null;
                lastnode = null;
                nodeclickcounter = 0;
                Islineactive = false;
                // Clearing the shared node selection keeps the two measured nodes from staying
                // selected elsewhere.
                _MF1.CND1.CNS1._Selectednodes.Clear();
            }
        }
        public void MDrawtempline1()
        {
            // Draws nothing until a first node is picked, and stops once the second click resets
            // Islineactive.
            if (firstnode != null && Islineactive)
            {
                // Lighting is turned off so the flat line color is used as given.
                GL.Disable(EnableCap.Lighting);
                GL.LineWidth(3.0f);
                GL.Color3(Color.DeepSkyBlue);
                GL.Begin(PrimitiveType.Lines);
                GL.Vertex3(firstnode.Coordinates);
                GL.Vertex3(_MF1.MouseWcord);
                GL.End();
            }
        }
    }
}
