/*
 * Pairs a node number with its float coordinate vector.
 */
using OpenTK;

namespace WELRENEX.Models
{
    public class CNodeE
    {
        public int NodeNumber { get; set; }
        public Vector3 Coordinates { get; set; }
    }
}
