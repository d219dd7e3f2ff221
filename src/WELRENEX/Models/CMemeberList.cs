/*
 * Three plain member records, marked by the prefixes Col, C2 and C3, each with fewer fields than
 * the one before. All three keep a beam number, end nodes and their coordinates, property,
 * material, beta, length and CID. CMemeberList also has two release pairs, UX/UY/UZ and section
 * values. CMembersList2 keeps both release pairs but drops the rest. CMembersList3 has no releases
 * at all. None of them has behaviour; any code that copies between them must map each prefixed
 * property by hand.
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
        /// A second release pair kept next to the Col pair; nothing in these classes sets or
        /// relates them.
        /// </summary>
        public int FinalStartRelease { get; set; }
        public int FinalEndRelease { get; set; }
        public float UX { get; set; }
        public float UY { get; set; }
        public float UZ { get; set; }
        public float ColD { get; set; }
        public float ColBF { get; set; }
        public float ColTF { get; set; }
        public float ColTW { get; set; }
        public int ColCID { get; set; }
    }

    /// <summary>
    /// Same member data without UX/UY/UZ and section values.
    /// </summary>
    public class CMembersList2
    {
        public string C2BeamNumber { get; set; }
        public int C2FirstNode { get; set; }
        public int C2LastNode { get; set; }
        public string C2Property { get; set; }
        public string C2Material { get; set; }
        public string C2Beta { get; set; }
        public float C2BeamLength { get; set; }
        public Vector3 C2FirstNodeCoordinates { get; set; }
        public Vector3 C2LastNodeCoordinates { get; set; }
        public int C2StartRelease { get; set; }
        public int C2EndRelease { get; set; }
        public int C2FinalStartRelease { get; set; }
        public int C2FinalEndRelease { get; set; }
        public int C2CID { get; set; }

    }
    /// <summary>
    /// Smallest variant, with no release codes.
    /// </summary>
    public class CMembersList3
    {
        public string C3BeamNumber { get; set; }
        public int C3FirstNode { get; set; }
        public int C3LastNode { get; set; }
        public string C3Property { get; set; }
        public string C3Material { get; set; }
        public string C3Beta { get; set; }
        public float C3BeamLength { get; set; }
        public Vector3 C3FirstNodeCoordinates { get; set; }
        public Vector3 C3LastNodeCoordinates { get; set; }    
        public int C3CID { get; set; }
    }
}
