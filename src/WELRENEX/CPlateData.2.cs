/*
 * Holds one plate: its outline nodes, triangle indices, thickness, and the selection and offset
 * state used when drawing it.
 */
using COMPUTERGRAPHICS3D;
using OpenTK;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using WELRENEX.ATOP;

namespace WELRENEX
{
    public class CPlateData
    {
        public int RefId { get; set; }
        public string PlateNo { get; set; }
        public string Material { get; set; }
        public float Thickness { get; set; }
        public List<CNodeData> Nodes { get; set; }
        /// <summary>
        /// Flat index triples into Nodes, filled by the triangulator.
        /// </summary>
        public List<int> Triangles { get; set; } = new List<int>();
        public bool IsSelected { get; set; }
        public float OffsetFactor { get; set; } = -0.5f; // -0.5 = bottom, 0 = center, 0.5 = top
    }
}
