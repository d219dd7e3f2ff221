/*
 * Holds one member's final data as plain settable properties: beam number, end node numbers and
 * their coordinates, property, material, beta, length, shape code, CID, D, BF, TF and TW, integer
 * start and end releases, and start and end offset vectors. Nothing here checks or derives any
 * value.
 */
using System.Security.Permissions;
using OpenTK;

namespace WELRENEX.ATOP
{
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
        public Vector3 MemStartOffset { get; set; }
        public Vector3 MemEndOffset { get; set; }
    }
}
