using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Linq;

namespace WELRENEX
{
    /// <summary>
    /// Draws visible "S2" beams as translucent solid round bars of diameter D, in the same way as
    /// CICrossSection draws I-sections.
    /// </summary>
    public class CCircleSection
    {
        public CMainframe _MF1 { get; set; }

        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        public void MDrawCircleSection()
        {
            bool lightingEnabled = GL.IsEnabled(EnableCap.Lighting);
            bool light0Enabled = GL.IsEnabled(EnableCap.Light0);
            bool depthTestEnabled = GL.IsEnabled(EnableCap.DepthTest);
            bool colorMaterialEnabled = GL.IsEnabled(EnableCap.ColorMaterial);

            try
            {
                GL.Disable(EnableCap.ColorMaterial);
                GL.Enable(EnableCap.Lighting);
                GL.Enable(EnableCap.Light0);
                GL.Enable(EnableCap.DepthTest);

                float[] lightPosition = { 3.0f, 3.0f, 6.0f, 1.0f };
                GL.Light(LightName.Light0, LightParameter.Position, lightPosition);
                GL.LightModel(LightModelParameter.LightModelTwoSide, 1);

                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                GL.DepthMask(false);

                foreach (var beam in _MF1.CBD1._Beams.ToList())
                {
                    if (!beam.InViewB || beam.ProfileType != "S2")
                        continue;

                    float beta = 0f;
                    float.TryParse(beam.BetaV, out beta);
                    DrawCircleAlongBeam(beam, beta);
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

                GL.DepthMask(true);
                GL.Disable(EnableCap.Blend);
            }
        }

        /// <summary>
        /// Local frame as in CICrossSection: X along the offset beam, Y section depth, Z section
        /// width, origin at the midpoint, then beta about X.
        /// </summary>
        private void DrawCircleAlongBeam(CBeamData beam, float beta)
        {
            Vector3 start = beam.Startcord + beam.GStartOffset;
            Vector3 end = beam.Endcord + beam.GEndOffset;
            Vector3 dir = end - start;
            float length = dir.Length;
            if (length < 1e-4f) return;

            Vector3 X = Vector3.Normalize(dir);
            Vector3 up = new Vector3(0, 1, 0);
            if (Math.Abs(Vector3.Dot(X, up)) > 0.999f)
                up = new Vector3(0, 0, 1);
            Vector3 Z = Vector3.Normalize(Vector3.Cross(X, up));
            Vector3 Y = Vector3.Normalize(Vector3.Cross(Z, X));
            Vector3 midpoint = (start + end) * 0.5f;

            GL.PushMatrix();
            GL.Translate(midpoint);
            Matrix4 rotationMatrix = new Matrix4(
                X.X, X.Y, X.Z, 0,
                Y.X, Y.Y, Y.Z, 0,
                Z.X, Z.Y, Z.Z, 0,
                0, 0, 0, 1);
            GL.MultMatrix(ref rotationMatrix);
            GL.Rotate(beta, 1, 0, 0);

            float alpha = 0.6f;
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Ambient, new float[] { 0.6f, 0.1f, 0.6f, alpha });
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Diffuse, new float[] { 0.8f, 0.2f, 0.8f, alpha });
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Specular, new float[] { 0.5f, 0.5f, 0.5f, alpha });
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Shininess, 50f);

            if (_MF1._drawWireframe)
            {
                GL.LineWidth(1);
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
            }
            else
            {
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
            }

            DrawCylinder(beam, length * 0.5f, beam.D / 2000f, X, Y, Z, midpoint, beta);

            GL.PopMatrix();
        }

        const int Segments = 24;

        /// <summary>
        /// Cylinder along local X with radial normals and two end caps; each end ring moves by the
        /// beam's local offset of that end. Stores the ring points and side faces while profile
        /// vertices are not stored.
        /// </summary>
        private void DrawCylinder(CBeamData beam, float half, float r, Vector3 X, Vector3 Y, Vector3 Z, Vector3 midpoint, float beta)
        {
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
