/*
 * Holds a member record with C2-prefixed fields: beam number, end nodes and their coordinates,
 * property, material, beta, length and CID. It keeps both the plain start and end releases and
 * separate final start and end releases, each an independent integer.
 */
using OpenTK;

namespace WELRENEX.Models
{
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
    }
