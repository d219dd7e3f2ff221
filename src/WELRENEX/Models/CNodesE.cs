/*
 * CGroupE holds nodes as one string; CNodeE pairs a number with coordinates.
 */
using OpenTK;

namespace WELRENEX.Models
{
    public class CGroupE
    {
        public string ColNodes { get; set; }
    }

    public class CNodeE
    {
        public int NodeNumber { get; set; }
        public Vector3 Coordinates { get; set; }
    }
}
