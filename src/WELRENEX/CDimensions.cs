/*
 * Measures the straight-line distance between two points picked by successive clicks. There are
 * two independent two-click state machines, one for model nodes and one for vertices. The first
 * click stores the point, marks it selected and turns on a rubber-band line. While that line is
 * on, the draw methods render it from the stored point to the mouse's world coordinate. The second
 * click computes the distance, records the pair, shows a modal dialog with the two points and the
 * distance, and then resets the state for the next measurement.
 */
using COMPUTERGRAPHICS3D;
using OpenTK.Graphics.OpenGL;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace WELRENEX
{
    public class CDimensions
    {
        /// <summary>
        /// Stores dimension lines (2-node pairs)
        /// </summary>
        List<CNodeData[]> Dimensions = new List<CNodeData[]>();
        /// <summary>
        /// Measured vertex pairs are appended in order; this class never removes them.
        /// </summary>
        public List<CVertexData[]> VertexDimensions = new List<CVertexData[]>();
        CNodeData firstnode;
        CNodeData lastnode;

        /// <summary>
        /// Takes the value 0 while waiting for the first node and 1 while waiting for the second.
        /// The vertex counter works the same way.
        /// </summary>
        int nodeclickcounter = 0;
        bool Islineactive;
        CVertexData firstVertex;
        CVertexData lastVertex;
        int vertexClickCounter = 0;
        bool IsVertexLineActive;

        private CMainframe _MF1 { get; set; }
        public Form120 _F120 { get; set; }
        public Form127 _F127 { get; set; }

        /// <summary>
        /// MInitialize must run before any other method. It creates the two dialog forms once, and
        /// they are reused for every measurement.
        /// </summary>
        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
            _F120 = new Form120(_MF1);
            _F127 = new Form127(_MF1);
        }

        /// <summary>
        /// A null click leaves the state unchanged. Clicking the same node twice is accepted and
        /// gives a distance of 0.
        /// </summary>
        public void MShowDimension(CNodeData clickednode)
        {
            if (clickednode == null)
            {
                return;
            }

            if (nodeclickcounter == 0)
            {
                // FIRST CLICK
                firstnode = clickednode;
                firstnode.Selectionsts = true;
                // This flag, together with a non-null firstnode, is what makes MDrawtempline1
                // draw.
                Islineactive = true;
                nodeclickcounter = 1;
                return;
            }

            if (nodeclickcounter == 1)
            {
                lastnode = clickednode;
                // SECOND CLICK
               
                double X1 = firstnode.Coordinates.X;
                double Y1 = firstnode.Coordinates.Y;
                double Z1 = firstnode.Coordinates.Z;

                double X2 = lastnode.Coordinates.X;
                double Y2 = lastnode.Coordinates.Y;
                double Z2 = lastnode.Coordinates.Z;


                // The distance is the Euclidean length of the difference vector; for example, (0,
                // 0, 0) to (3, 4, 0) gives 5.
                double distance = (lastnode.Coordinates - firstnode.Coordinates).Length;

                Dimensions.Add(new CNodeData[] { firstnode, lastnode });
                _F120.MSetDimensionData(firstnode.Nodename, lastnode.Nodename, X1, Y1, Z1, X2, Y2, Z2, distance);
                // ShowDialog blocks until the dialog is closed, so the highlight and state are
                // reset only after the user dismisses it.
                _F120.ShowDialog();
                firstnode.Selectionsts = false;
                lastnode.Selectionsts = false;
                firstnode = null;
                lastnode = null;
                nodeclickcounter = 0;
                Islineactive = false;
                // The node path also clears the frame's shared node selection; the vertex path
                // does not touch it.
                _MF1.CND1.CNS1._Selectednodes.Clear();
            }
        }

        public void MShowVertexDimension(CVertexData clickedVertex)
        {
            if (clickedVertex == null)
            {
                return;
            }

            if (vertexClickCounter == 0)
            {
                firstVertex = clickedVertex;
                firstVertex.Selectionsts = true;
                IsVertexLineActive = true;
                vertexClickCounter = 1;
                return;
            }

            if (vertexClickCounter == 1)
            {
                // Clicking the first vertex again is ignored, so the state stays waiting for a
                // different second vertex.
                if (clickedVertex == firstVertex)
                {
                    return;
                }

                lastVertex = clickedVertex;
                lastVertex.Selectionsts = true;

                // Get global coordinates for both vertices
                OpenTK.Vector3 firstGlobal = firstVertex.GlobalCoordinate;
                OpenTK.Vector3 lastGlobal = lastVertex.GlobalCoordinate;

                double totalDistance = (lastGlobal - firstGlobal).Length;

                VertexDimensions.Add(new CVertexData[] { firstVertex, lastVertex });
                _F127.MSetVertexDimensionData(
                    firstVertex.VertexName,
                    lastVertex.VertexName,
                    firstGlobal.X, firstGlobal.Y, firstGlobal.Z,
                    lastGlobal.X, lastGlobal.Y, lastGlobal.Z,
                    totalDistance);

                _F127.ShowDialog();

                // Reset selection
                firstVertex.Selectionsts = false;
                lastVertex.Selectionsts = false;
                firstVertex = null;
                lastVertex = null;
                vertexClickCounter = 0;
                IsVertexLineActive = false;
            }
        }

        /// <summary>
        /// Draws the temporary rubber-band line from first clicked node to the current mouse position.
        /// Uses deep sky blue color to indicate temporary drawing.
        /// Lighting is disabled before drawing.
        /// </summary>
        public void MDrawtempline1()
        {
            // This draws only between the first and second click. Lighting stays disabled and the
            // line width stays 3 after it returns, so later drawing that needs other settings must
            // set them again.
            if (firstnode != null && Islineactive)
            {
                GL.Disable(EnableCap.Lighting);
                GL.LineWidth(3f);
                GL.Color3(Color.DeepSkyBlue);
                GL.Begin(PrimitiveType.Lines);
                // Draw from first clicked node to current mouse position
                GL.Vertex3(firstnode.Coordinates);
                GL.Vertex3(_MF1.MouseWcord);
                GL.End();
            }
        }

        /// <summary>
        /// Draws the temporary rubber-band line from first clicked vertex to the current mouse position.
        /// Uses deep sky blue color to indicate temporary drawing.
        /// Lighting is disabled before drawing.
        /// </summary>
        public void MDrawTempVertexLine()
        {
            // This mirrors MDrawtempline1 for vertices and leaves the same GL state behind.
            if (firstVertex != null && IsVertexLineActive)
            {
                GL.Disable(EnableCap.Lighting);
                GL.LineWidth(3f);
                GL.Color3(Color.DeepSkyBlue);
                GL.Begin(PrimitiveType.Lines);
                // Draw from first clicked vertex to current mouse position
                GL.Vertex3(firstVertex.GlobalCoordinate);
                GL.Vertex3(_MF1.MouseWcord);
                GL.End();
            }
        }
    }
}
