using OpenTK;

namespace WELRENEX.ATOP
{
    /// <summary>
    /// Member record in the WELRENEX.ATOP namespace. It adds start and end offsets alongside the
    /// node coordinates and release codes.
    /// </summary>
    public class CFinalMembers
    {
        public string MemBeamNumber { get; set; }
        public int MemFirstNode { get; set; }
        public int MemLastNode { get; set; }
        public string MemProperty { get; set; }
        public string MemMaterial { get; set; }
        public string MemBeta { get; set; }
        public float MemBeamLength { get; set; }
        public string MemShapeCode { get; set; }
        public Vector3 MemFirstNodeCoordinates { get; set; }
        public Vector3 MemLastNodeCoordinates { get; set; }
        public int MemCID { get; set; }
        public float MemD { get; set; }
        public float MemBF { get; set; }
        public float MemTF { get; set; }
        public float MemTW { get; set; }
        public int MemStartRel { get; set; }
        public int MemEndRel { get; set; }
        /// <summary>
        /// Offsets are stored apart from the node coordinates; nothing here applies them.
        /// </summary>
        public Vector3 MemStartOffset { get; set; }
        public Vector3 MemEndOffset { get; set; }
    }
}
