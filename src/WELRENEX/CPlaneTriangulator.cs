// SKELETON: signatures only, to be replaced by the real class.
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using COMPUTERGRAPHICS3D;
using WELRENEX;
namespace WELRENEX.Plate
{
    public static class CPlaneTriangulator { public static List<int> Triangulate(List<Vector3> APoints) { return new List<int>(); } }
}
