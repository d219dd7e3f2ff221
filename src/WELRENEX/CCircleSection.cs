/*
 * Renders round-bar beams through the shared CProfileSection pipeline. MDrawCircleSection passes
 * "S2" to MDrawSections, which builds each beam's frame and calls back into MDrawProfile here. The
 * bar is a 24-sided prism whose normals come from the unit circle.
 */
using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;

namespace WELRENEX
{
    /// <summary>
    /// Draws visible "S2" beams as translucent solid round bars of diameter D.
    /// </summary>
    public class CCircleSection : CProfileSection
    {
        public void MDrawCircleSection()
        {
            MDrawSections("S2");
        }

        /// <summary>
        /// 24 segments put the ring points 15 degrees apart, starting on local +Y and turning
        /// towards +Z.
        /// </summary>
        const int Segments = 24;

        /// <summary>
        /// Cylinder along local X with radial normals and two end caps; each end ring moves by the
        /// beam's local offset of that end. Stores the ring points and side faces while profile
        /// vertices are not stored.
        /// </summary>
        protected override void MDrawProfile(CBeamData beam, float half, Vector3 X, Vector3 Y, Vector3 Z, Vector3 midpoint, float beta)
        {
            // D is in millimetres and the radius in metres, so D = 100 gives r = 0.05.
            float r = beam.D / 2000f;
            Vector3 s = beam.LStartOffset;
            Vector3 e = beam.LEndOffset;
            var ring0 = new Vector3[Segments];
            var ring1 = new Vector3[Segments];
            var normals = new Vector3[Segments];
            for (int i = 0; i < Segments; i++)
            {
                double a = 2 * Math.PI * i / Segments;
                float cy = (float)Math.Cos(a), cz = (float)Math.Sin(a);
                normals[i] = new Vector3(0, cy, cz);
                ring0[i] = new Vector3(-half + s.X, r * cy + s.Y, r * cz + s.Z);
                ring1[i] = new Vector3(half + e.X, r * cy + e.Y, r * cz + e.Z);
            }

            GL.Begin(PrimitiveType.QuadStrip);
            // The loop runs to i = Segments, and k wraps to 0, so the last quad closes the seam at
            // the first point: 25 vertex pairs give 24 quads.
            for (int i = 0; i <= Segments; i++)
            {
                int k = i % Segments;
                GL.Normal3(normals[k]);
                GL.Vertex3(ring0[k]);
                GL.Vertex3(ring1[k]);
            }
            GL.End();

            GL.Begin(PrimitiveType.Polygon);
            GL.Normal3(-Vector3.UnitX);
            // The start cap is listed in reverse so its winding faces -X like its normal; the end
            // cap keeps ring order, which faces +X.
            for (int i = Segments - 1; i >= 0; i--)
                GL.Vertex3(ring0[i]);
            GL.End();

            GL.Begin(PrimitiveType.Polygon);
            GL.Normal3(Vector3.UnitX);
            for (int i = 0; i < Segments; i++)
                GL.Vertex3(ring1[i]);
            GL.End();

            if (!_MF1.CVD1._profileVertexDataInitialized)
            {
                // The index is read before storing, so stored[startIndex + i] is ring0 point i and
                // stored[startIndex + Segments + i] is its ring1 partner. j wraps 23 back to 0 for
                // the last side quad.
                int startIndex = _MF1.CVD1.ProfileVertexData.Count;
                foreach (var p in ring0)
                    _MF1.CVD1.MStoreVertex(beam, p, X, Y, Z, midpoint, beta);
                foreach (var p in ring1)
                    _MF1.CVD1.MStoreVertex(beam, p, X, Y, Z, midpoint, beta);
                var stored = _MF1.CVD1.ProfileVertexData;
                for (int i = 0; i < Segments; i++)
                {
                    int j = (i + 1) % Segments;
                    _MF1.CFC1.AddFace(beam, stored[startIndex + i].VertexName, stored[startIndex + Segments + i].VertexName,
                        stored[startIndex + Segments + j].VertexName, stored[startIndex + j].VertexName);
                }
            }
        }
    }
}
