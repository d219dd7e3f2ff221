using System.Collections.Generic;
using OpenTK;

namespace WELRENEX.IFC
{
    /// <summary>
    /// Represents the geometry of an IFC element (triangles).
    /// </summary>
    public class IfcMesh
    {
        public List<Vector3> Vertices { get; set; } = new List<Vector3>();

        /// <summary>
        /// Normals for each vertex.
        /// </summary>
        public List<Vector3> Normals { get; private set; }

        /// <summary>
        /// Triangle indices into the Vertices list.
        /// </summary>
        public List<int> Indices { get; private set; }

        public int VertexCount => Vertices.Count;
        /// <summary>
        /// Valid only while Indices grows in threes, as both AddTriangle overloads ensure.
        /// </summary>
        public int TriangleCount => Indices.Count / 3;

        public IfcMesh()
        {
            Vertices = new List<Vector3>();
            Normals = new List<Vector3>();
            Indices = new List<int>();
        }

        /// <summary>
        /// Adds a triangle with automatically calculated normal.
        /// </summary>
        public void AddTriangle(Vector3 p1, Vector3 p2, Vector3 p3)
        {
            var normal = CalculateNormal(p1, p2, p3);
            AddTriangle(p1, p2, p3, normal);
        }

        /// <summary>
        /// Adds a triangle with an explicit normal.
        /// </summary>
        public void AddTriangle(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 normal)
        {
            // Vertices are never shared, and each triangle appends three new ones. When only
            // AddTriangle is used, Vertices, Normals and Indices stay the same length and each
            // index equals its position.
            int baseIndex = Vertices.Count;

            // Add vertices
            Vertices.Add(p1);
            Vertices.Add(p2);
            Vertices.Add(p3);

            // Add normal for each vertex (flat shading)
            Normals.Add(normal);
            Normals.Add(normal);
            Normals.Add(normal);

            // Add indices
            Indices.Add(baseIndex);
            Indices.Add(baseIndex + 1);
            Indices.Add(baseIndex + 2);
        }

        /// <summary>
        /// Below the threshold, the unnormalized near-zero cross product is returned, not zero as
        /// in the importer.
        /// </summary>
        private Vector3 CalculateNormal(Vector3 p1, Vector3 p2, Vector3 p3)
        {
            var v1 = p2 - p1;
            var v2 = p3 - p1;
            var cross = Vector3.Cross(v1, v2);
            
            // Normalize
            if (cross.LengthSquared > 0.0000001f)
                cross.Normalize();
                
            return cross;
        }
    }
}
