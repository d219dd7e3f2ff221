/*
 * Holds one plate's identity, material, thickness, corner nodes and triangle indices. Triangles
 * starts empty, Nodes stays null until assigned, and OffsetFactor defaults to -0.5.
 */
using OpenTK;
using System.Collections.Generic;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public class CPlateData
    {
        public int RefId { get; set; }
        public string PlateNo { get; set; }
        public string Material { get; set; }
        public float Thickness { get; set; }
        public List<CNodeData> Nodes { get; set; }
        public List<int> Triangles { get; set; } = new List<int>();
        public bool IsSelected { get; set; }
        public float OffsetFactor { get; set; } = -0.5f;
    }
}
