using OpenTK;
using System;
using System.Collections.Generic;

namespace WELRENEX.Plate
{
    /// <summary>
    /// Splits a closed planar outline into triangles for CPlateDraw (Geometry > Plate).
    /// </summary>
    public static class CPlaneTriangulator
    {
        /// <summary>
        /// APoints is the outline in loop order. Returns indices into APoints, three per triangle,
        /// n - 2 triangles for n points, each turning the same way as the loop (ear clipping, so
        /// concave outlines work). Fewer than 3 points give an empty list; an outline that cannot
        /// be clipped (crossing or all in a line) gives a fan from point 0.
        /// </summary>
        public static List<int> Triangulate(List<Vector3> APoints)
        {
            var result = new List<int>();
            if (APoints == null || APoints.Count < 3)
                return result;
            int n = APoints.Count;

            // Newell normal: its direction follows the loop's turning.
            Vector3 normal = Vector3.Zero;
            for (int i = 0; i < n; i++)
            {
                Vector3 a = APoints[i], b = APoints[(i + 1) % n];
                normal.X += (a.Y - b.Y) * (a.Z + b.Z);
                normal.Y += (a.Z - b.Z) * (a.X + b.X);
                normal.Z += (a.X - b.X) * (a.Y + b.Y);
            }

            var remaining = new List<int>();
            for (int i = 0; i < n; i++)
                remaining.Add(i);

            if (normal.LengthSquared > 1e-12f)
            {
                while (remaining.Count > 3)
                {
                    bool clipped = false;
                    for (int i = 0; i < remaining.Count; i++)
                    {
                        int prev = remaining[(i + remaining.Count - 1) % remaining.Count];
                        int cur = remaining[i];
                        int next = remaining[(i + 1) % remaining.Count];
                        if (!IsEar(APoints, remaining, prev, cur, next, normal))
                            continue;
                        result.Add(prev);
                        result.Add(cur);
                        result.Add(next);
                        remaining.RemoveAt(i);
                        clipped = true;
                        break;
                    }
                    if (!clipped)
                        return Fan(n);
                }
                result.AddRange(remaining);
                return result;
            }
            return Fan(n);
        }

        static bool IsEar(List<Vector3> APoints, List<int> ARemaining, int AP, int AC, int AN, Vector3 ANormal)
        {
            Vector3 a = APoints[AP], b = APoints[AC], c = APoints[AN];
            // Convex corner: the triangle turns the same way as the loop.
            if (Vector3.Dot(Vector3.Cross(b - a, c - b), ANormal) <= 1e-12f)
                return false;
            foreach (int k in ARemaining)
            {
                if (k == AP || k == AC || k == AN)
                    continue;
                if (Inside(APoints[k], a, b, c, ANormal))
                    return false;
            }
            return true;
        }

        static bool Inside(Vector3 p, Vector3 a, Vector3 b, Vector3 c, Vector3 n)
        {
            return Vector3.Dot(Vector3.Cross(b - a, p - a), n) >= 0
                && Vector3.Dot(Vector3.Cross(c - b, p - b), n) >= 0
                && Vector3.Dot(Vector3.Cross(a - c, p - c), n) >= 0;
        }

        static List<int> Fan(int n)
        {
            var result = new List<int>();
            for (int i = 1; i < n - 1; i++)
            {
                result.Add(0);
                result.Add(i);
                result.Add(i + 1);
            }
            return result;
        }
    }
}
