/*
 * Holds a member record with Col-prefixed fields: beam number, end nodes and their coordinates,
 * property, material, beta, length, CID, and the D, BF, TF and TW values. Nothing ties the fields
 * together, so every value must be set by the caller.
 */
using OpenTK;
namespace WELRENEX.Models
{
  public class CMemeberList
    {
        public string ColBeamNumber { get; set; }
        public int ColFirstNode { get; set; }
        public int ColLastNode { get; set; }
        public string ColProperty { get; set; }
        public string ColMaterial { get; set; }
        public string ColBeta { get; set; }
        public float ColBeamLength { get; set; }
        public Vector3 ColFirstNodeCoordinates { get; set; }
        public Vector3 ColLastNodeCoordinates { get; set; }
        public int ColStartRelease { get; set; }
        public int ColEndRelease { get; set; }
        /// <summary>
        /// These final releases are stored separately from ColStartRelease and ColEndRelease, and
        /// nothing here keeps them in step.
        /// </summary>
        public int FinalStartRelease { get; set; }
        public int FinalEndRelease { get; set; }
        /// <summary>
        /// Three independent floats, stored with no link to the coordinate vectors.
        /// </summary>
        public float UX { get; set; }
        public float UY { get; set; }
        public float UZ { get; set; }
        public float ColD { get; set; }
        public float ColBF { get; set; }
        public float ColTF { get; set; }
        public float ColTW { get; set; }
        public int ColCID { get; set; }
        
    }
}
