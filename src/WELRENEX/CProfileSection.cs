/*
 * Draws the beam sections other than I-sections through one shared path. MInitialize must set _MF1
 * first, since every step reads beams, flags and the vertex and face stores from it. A subclass
 * calls MDrawSections with its profile type. For each matching beam, DrawAlongBeam builds the
 * local frame and matrix and then calls the subclass's MDrawProfile. That method usually draws
 * through MDrawBox, which also records corners and faces while CVD1._profileVertexDataInitialized
 * is false.
 */
using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Linq;

namespace WELRENEX
{
    /// <summary>
    /// Shared drawing of the S2, S3 and S4 sections (CCircleSection, CAngleSection,
    /// CChannelSection): translucent solids along each beam, as CICrossSection draws I-sections.
    /// </summary>
    public abstract class CProfileSection
    {
        public CMainframe _MF1 { get; set; }

        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        /// <summary>
        /// Draws every visible beam of the given profile type, in the same way as CICrossSection
        /// draws I-sections.
        /// </summary>
        protected void MDrawSections(string AProfileType)
        {
            // The prior states are captured so the finally block can restore them even if drawing
            // throws.
            bool lightingEnabled = GL.IsEnabled(EnableCap.Lighting);
            bool light0Enabled = GL.IsEnabled(EnableCap.Light0);
            bool depthTestEnabled = GL.IsEnabled(EnableCap.DepthTest);
            bool colorMaterialEnabled = GL.IsEnabled(EnableCap.ColorMaterial);

            try
            {
                // With colour material off, the per-beam GL.Material values set the colour instead
                // of the current GL colour.
                GL.Disable(EnableCap.ColorMaterial);
                GL.Enable(EnableCap.Lighting);
                GL.Enable(EnableCap.Light0);
                GL.Enable(EnableCap.DepthTest);

                float[] lightPosition = { 3.0f, 3.0f, 6.0f, 1.0f };
                // w = 1 makes a positional light, placed through the modelview current at this
                // call, before any per-beam transform.
                GL.Light(LightName.Light0, LightParameter.Position, lightPosition);
                // Two-sided lighting also lights back faces, which stay visible through the
                // translucent solids.
                GL.LightModel(LightModelParameter.LightModelTwoSide, 1);

                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                // With depth writes off, translucent surfaces do not hide what is drawn behind
                // them later; depth testing still applies.
                GL.DepthMask(false);

                // The loop runs over a copy of _Beams, so replacing the list during the loop does
                // not disturb it.
                foreach (var beam in _MF1.CBD1._Beams.ToList())
                {
                    if (!beam.InViewB || beam.ProfileType != AProfileType)
                        continue;

                    float beta = 0f;
                    // A BetaV that does not parse leaves beta at 0, because TryParse sets it to 0
                    // on failure.
                    float.TryParse(beam.BetaV, out beta);
                    DrawAlongBeam(beam, beta);
                }
            }
            finally
            {
                if (!lightingEnabled)
                    GL.Disable(EnableCap.Lighting);
                if (!light0Enabled)
                    GL.Disable(EnableCap.Light0);
                if (!depthTestEnabled)
                    GL.Disable(EnableCap.DepthTest);
                if (colorMaterialEnabled)
                    GL.Enable(EnableCap.ColorMaterial);

                // Depth writes and blending were not captured, so they always end on and off,
                // whatever they were before.
                GL.DepthMask(true);
                GL.Disable(EnableCap.Blend);
            }
        }

        /// <summary>
        /// Local frame as in CICrossSection: X along the offset beam, Y section depth, Z section
        /// width, origin at the midpoint, then beta about X.
        /// </summary>
        private void DrawAlongBeam(CBeamData beam, float beta)
        {
            Vector3 start = beam.Startcord + beam.GStartOffset;
            Vector3 end = beam.Endcord + beam.GEndOffset;
            Vector3 dir = end - start;
            float length = dir.Length;
            // A beam shorter than 1e-4 after its offsets has no usable direction and is skipped.
            if (length < 1e-4f) return;

            Vector3 X = Vector3.Normalize(dir);
            Vector3 up = new Vector3(0, 1, 0);
            // For a near-vertical beam (|cos| above 0.999), the cross product with +Y would be
            // near zero, so +Z is used instead. For X = (0,1,0) this gives Z = (1,0,0) and Y =
            // (0,0,1); a beam along +X gets Z = (0,0,1) and Y = (0,1,0).
            if (Math.Abs(Vector3.Dot(X, up)) > 0.999f)
                up = new Vector3(0, 0, 1);
            Vector3 Z = Vector3.Normalize(Vector3.Cross(X, up));
            Vector3 Y = Vector3.Normalize(Vector3.Cross(Z, X));
            Vector3 midpoint = (start + end) * 0.5f;

            GL.PushMatrix();
            GL.Translate(midpoint);
            // OpenTK's Matrix4 takes rows, and GL.MultMatrix reads that memory as columns, so
            // local x, y and z map onto X, Y and Z.
            Matrix4 rotationMatrix = new Matrix4(
                X.X, X.Y, X.Z, 0,
                Y.X, Y.Y, Y.Z, 0,
                Z.X, Z.Y, Z.Z, 0,
                0, 0, 0, 1);
            GL.MultMatrix(ref rotationMatrix);
            // beta is in degrees and turns the section about the beam axis after the frame is
            // applied.
            GL.Rotate(beta, 1, 0, 0);

            float alpha = 0.6f;
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Ambient, new float[] { 0.6f, 0.1f, 0.6f, alpha });
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Diffuse, new float[] { 0.8f, 0.2f, 0.8f, alpha });
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Specular, new float[] { 0.5f, 0.5f, 0.5f, alpha });
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Shininess, 50f);

            // The polygon mode is not restored afterwards; it stays as set for the last beam
            // drawn.
            if (_MF1._drawWireframe)
            {
                GL.LineWidth(1);
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
            }
            else
            {
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
            }

            // Passing half the length lets the profile run from -half to +half around the midpoint
            // origin.
            MDrawProfile(beam, length * 0.5f, X, Y, Z, midpoint, beta);

            GL.PopMatrix();
        }

        /// <summary>
        /// Draws the section of one beam in its local frame, from -AHalf to +AHalf along X; sizes
        /// are in mm and drawn in metres.
        /// </summary>
        protected abstract void MDrawProfile(CBeamData beam, float AHalf, Vector3 X, Vector3 Y, Vector3 Z, Vector3 midpoint, float beta);

        /// <summary>
        /// Box of half sizes hy, hz centred at (oy, oz); the end faces move by the beam's local
        /// offsets. Stores its eight corners and six faces while profile vertices are not stored.
        /// </summary>
        protected void MDrawBox(float xMin, float xMax, float hy, float hz, float oy, float oz, CBeamData beam, Vector3 X, Vector3 Y, Vector3 Z, Vector3 midpoint, float beta)
        {
            // Corners 0 to 3 form the start face at xMin plus the start offset, and corners 4 to 7
            // the end face at xMax plus the end offset. For example, hy = 0.1, oy = 0.2 and zero
            // offsets give y from 0.1 to 0.3.
            Vector3 s = beam.LStartOffset;
            Vector3 e = beam.LEndOffset;
            Vector3[] v =
            {
                new Vector3(xMin + s.X, -hy + s.Y + oy, -hz + s.Z + oz),
                new Vector3(xMin + s.X, hy + s.Y + oy, -hz + s.Z + oz),
                new Vector3(xMin + s.X, hy + s.Y + oy, hz + s.Z + oz),
                new Vector3(xMin + s.X, -hy + s.Y + oy, hz + s.Z + oz),
                new Vector3(xMax + e.X, -hy + e.Y + oy, -hz + e.Z + oz),
                new Vector3(xMax + e.X, hy + e.Y + oy, -hz + e.Z + oz),
                new Vector3(xMax + e.X, hy + e.Y + oy, hz + e.Z + oz),
                new Vector3(xMax + e.X, -hy + e.Y + oy, hz + e.Z + oz),
            };
            int[,] faces = { { 0, 1, 2, 3 }, { 4, 5, 6, 7 }, { 1, 5, 6, 2 }, { 0, 4, 7, 3 }, { 0, 4, 5, 1 }, { 3, 7, 6, 2 } };
            // Each normal pairs with the face of the same index; the normals stay axis-aligned
            // even when the end offsets skew the box.
            Vector3[] normals = { -Vector3.UnitX, Vector3.UnitX, Vector3.UnitY, -Vector3.UnitY, -Vector3.UnitZ, Vector3.UnitZ };

            GL.Begin(PrimitiveType.Quads);
            for (int f = 0; f < 6; f++)
            {
                GL.Normal3(normals[f]);
                for (int k = 0; k < 4; k++)
                    GL.Vertex3(v[faces[f, k]]);
            }
            GL.End();

            if (!_MF1.CVD1._profileVertexDataInitialized)
            {
                // The index is read before storing, so corner k of this box is stored[startIndex +
                // k] when each face's names are looked up.
                int startIndex = _MF1.CVD1.ProfileVertexData.Count;
                foreach (var corner in v)
                    _MF1.CVD1.MStoreVertex(beam, corner, X, Y, Z, midpoint, beta);
                var stored = _MF1.CVD1.ProfileVertexData;
                for (int f = 0; f < 6; f++)
                    _MF1.CFC1.AddFace(beam, stored[startIndex + faces[f, 0]].VertexName, stored[startIndex + faces[f, 1]].VertexName,
                        stored[startIndex + faces[f, 2]].VertexName, stored[startIndex + faces[f, 3]].VertexName);
            }
        }
    }
}
