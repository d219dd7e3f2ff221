/*
 * Holds one beam's data: its number, end nodes and their coordinates, property, material, beta,
 * length, shape code, integer start and end releases, and the float values D, BF, TF and TW. It
 * has only plain auto-properties, with no checks.
 */
using OpenTK;

namespace WELRENEX.Models
{
    public class CBeamE
    {
        public string BeamNumber { get; set; }
        public int FirstNode { get; set; }
        public int LastNode { get; set; }
        public string Property { get; set; }
        public string Material { get; set; }
        public string Beta { get; set; }
        public float BeamLength { get; set; }
        public string Shapecode { get; set; }
        public int StartRelease { get; set; }
        public int EndRelease { get; set; }
        public Vector3 FirstNodeCoordinates { get; set; }
        public Vector3 LastNodeCoordinates { get; set; }
        public float D { get; set; }
        public float BF { get; set; }
        public float TF { get; set; }
        public float TW { get; set; }
    }
}
