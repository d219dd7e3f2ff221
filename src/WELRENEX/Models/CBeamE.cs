/*
 * Holds one beam member: its number, end node numbers and coordinates, property, material, beta,
 * length, shape code and section values.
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
        /// <summary>
        /// Releases are integers here, whereas CReleasesE holds them as strings.
        /// </summary>
        public int StartRelease { get; set; }
        public int EndRelease { get; set; }
        public Vector3 FirstNodeCoordinates { get; set; }
        public Vector3 LastNodeCoordinates { get; set; }
        public float D { get; set; }
        public float BF { get; set; }
        public float TF {  get; set; }
        public float TW {  get; set; }
    }
}
