using System;

namespace WELRENEX.IFC
{
    /// <summary>
    /// Represents an IFC Building Element with its 3D geometry.
    /// </summary>
    public class IfcElement
    {
        /// <summary>
        /// The unique IFC Entity Label (Step ID, e.g., #123).
        /// </summary>
        public int EntityLabel { get; set; }
        /// <summary>
        /// The IFC GlobalId, decoded from its 22-digit form by the importer.
        /// </summary>
        public Guid GlobalId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; } // e.g., "IfcWall", "IfcWindow"
        public IfcMesh Mesh { get; set; }

        public IfcElement() 
        {
            // The importer fills this mesh in place, so it must exist from construction.
            Mesh = new IfcMesh();
        }
    }
}
