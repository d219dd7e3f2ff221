using COMPUTERGRAPHICS3D;
using OpenTK.Graphics.OpenGL;
using System.Linq;

namespace WELRENEX
{
    /// <summary>
    /// Draws the nodes of the node list as points, every frame while MF._stsAddNode is "Yes".
    /// It adds no nodes; nodes are added by CNodeData.MAddnodeinlist.
    /// </summary>
    public class CAddnode
    {
        public void MAddnode(CNodeData ACND1)
        {
            // Drawn from a copy, so nodes added on the UI thread meanwhile do not break the loop.
            var nodes = ACND1._Nodes.ToList();

            GL.Disable(EnableCap.Lighting);

            // Point size cannot change inside Begin/End, so plain and selected nodes are two passes.
            GL.PointSize(6f);
            GL.Color3(0f, 0f, 0.8f); // Blue
            GL.Begin(PrimitiveType.Points);
            foreach (var node in nodes)
            {
                if (node.InViewN && !node.Selectionsts)
                    GL.Vertex3(node.Coordinates);
            }
            GL.End();

            GL.PointSize(10f);
            GL.Color3(1f, 0f, 0f); // Red: selected
            GL.Begin(PrimitiveType.Points);
            foreach (var node in nodes)
            {
                if (node.InViewN && node.Selectionsts)
                    GL.Vertex3(node.Coordinates);
            }
            GL.End();

            GL.PointSize(1f);
        }
    }
}
