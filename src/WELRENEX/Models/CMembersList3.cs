/*
 * Holds a reduced member record with C3-prefixed fields: beam number, end nodes and their
 * coordinates, property, material, beta, length and CID, with no release or section values.
 */
using OpenTK;

namespace WELRENEX.Models
{
    public class CMembersList3
    {
        public string C3BeamNumber {get;set;}
        public int C3FirstNode {get;set;}
        public int C3LastNode {get;set;}
        public string C3Property {get;set;}
        public string C3Material {get;set;}
        public string C3Beta {get;set;}
        public float C3BeamLength {get;set;}
        public Vector3 C3FirstNodeCoordinates {get;set;}
        public Vector3 C3LastNodeCoordinates {get;set;}
        public int C3CID {get;set;}
    }
}
