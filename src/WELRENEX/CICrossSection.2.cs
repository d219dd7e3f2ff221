/*
 * Draws every visible beam of profile type S5 as a translucent, lit I-section in OpenGL.
 * MDrawISection sets up lighting and blending for each such beam, then restores state.
 * DrawISectionAlongBeam moves and turns the drawing frame onto the beam's axis. DrawISection then
 * places the top flange, bottom flange and web as three boxes through MDrawBox and MDrawVertices.
 * MInitialize must be called first, because the beam list and the wireframe flag are read through
 * _MF1.
 */
using COMPUTERGRAPHICS3D;
using System;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace WELRENEX
{
    public class CICrossSection
    {
        /// <summary>
        /// The main frame supplies the beam collection and the wireframe switch; it is null until
        /// MInitialize runs.
        /// </summary>
        public CMainframe _MF1 { get; set; }
        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }
        public void MDrawISection()
        {
            // Initial states are recorded so that lighting, the light, colour material and the
            // depth test return to what they were before.
            bool originalLightingState = GL.IsEnabled(EnableCap.Lighting);
            bool originalLight0State = GL.IsEnabled(EnableCap.Light0);
            bool originalColorMaterialState = GL.IsEnabled(EnableCap.ColorMaterial);
            bool originalDepthState = GL.IsEnabled(EnableCap.DepthTest);
            try
            {
                // With the depth test off, the sections are drawn over the existing scene
                // regardless of depth.
                GL.Disable(EnableCap.DepthTest);
                GL.Enable(EnableCap.Lighting);
                GL.Enable(EnableCap.Light0);
                GL.Enable(EnableCap.ColorMaterial);
                GL.ColorMaterial(MaterialFace.FrontAndBack, ColorMaterialParameter.AmbientAndDiffuse);
                // A w of 1 makes this a positional light, placed in whatever modelview matrix is
                // current at this call.
                float[] lightPosition = new float[] { 3.0f, 3.0f, 6.0f, 1.0f };
                GL.Light(LightName.Light0, LightParameter.Position, lightPosition);
                // Two-sided lighting lights the back faces too, matching the FrontAndBack material
                // settings below.
                GL.LightModel(LightModelParameter.LightModelTwoSide, 1);
                GL.Enable(EnableCap.Blend);
                // Standard alpha blending uses the 0.6 alpha of the material colours to make the
                // sections see-through.
                GL.BlendFunc(BlendingFactor.SrcAlpha, BlendingFactor.OneMinusSrcAlpha);
                // Writing to the depth buffer is switched off so the translucent boxes do not hide
                // geometry drawn later.
                GL.DepthMask(false);
                foreach (CBeamData b in _MF1.CBD1._Beams)
                {
                    if (b.InViewB == true)
                    {
                        float beta = 0f;
                        // If the text does not parse, TryParse sets beta to 0 and the section is
                        // drawn unrotated.
                        float.TryParse(b.BetaV, out beta);
                        if (b.ProfileType == "S5")
                        {
                            DrawISectionAlongBeam(b.Startcord, b.Endcord, b.D, b.Bf, b.Tf, b.Tw, beta, b.GStartOffset, b.GEndOffset, b.LStartOffset, b.LEndOffset);
                        }
                    }
                }
            }
            finally
            {
                if (!originalLightingState) GL.Disable(EnableCap.Lighting);
                if (!originalLight0State) GL.Disable(EnableCap.Light0);
                if (!originalColorMaterialState) GL.Disable(EnableCap.ColorMaterial);
                if (originalDepthState) GL.Enable(EnableCap.DepthTest);
                // The depth mask always ends as true and blending always ends as off, whatever
                // they were before.
                GL.DepthMask(true);
                GL.Disable(EnableCap.Blend);
            }
        }
        private void DrawISectionAlongBeam(Vector3 start, Vector3 end, float d, float bf, float tf, float tw, float beta, Vector3 GSOffset, Vector3 GEOffset, Vector3 LSOffset, Vector3 LEOffset)
        {
            // Global offsets move the endpoints in world space before the axis and length are
            // measured.
            Vector3 adjustedStart = start + GSOffset;
            Vector3 adjustedEnd = end + GEOffset;
            Vector3 axis = adjustedEnd - adjustedStart;
            float length = axis.Length;
            // Members that are near zero length are skipped; normalizing a zero vector would give
            // NaN.
            if (length < 0.0001f) return;
            Vector3 axisDir = Vector3.Normalize(axis);
            Vector3 temp = new Vector3(0.0f, 1.0f, 0.0f);
            // The helper vector is swapped for Z when the beam runs almost along Y, because a
            // cross product with a parallel vector is zero. For example, axis (0,1,0) gives cross1
            // (1,0,0) and cross2 (0,0,1).
            if (Math.Abs(Vector3.Dot(axisDir, temp)) > 0.999f)
            {
                temp = new Vector3(0.0f, 0.0f, 1.0f);
            }
            // cross1 and cross2 are unit vectors, perpendicular to the axis and to each other. For
            // a beam along X they come out as (0,0,1) and (0,1,0), so local Y is world up.
            Vector3 cross1 = Vector3.Normalize(Vector3.Cross(axisDir, temp));
            Vector3 cross2 = Vector3.Normalize(Vector3.Cross(cross1, axisDir));
            // The box is centred on the midpoint so that it can run from -half to +half along
            // local X.
            Vector3 midPoint = (adjustedStart + adjustedEnd) * 0.5f;
            GL.PushMatrix();
            GL.Translate(midPoint);
            Matrix4 rotationMatrix = new Matrix4
            {
                Row0 = new Vector4(axisDir.X, axisDir.Y, axisDir.Z, 0),
                Row1 = new Vector4(cross2.X, cross2.Y, cross2.Z, 0),
                Row2 = new Vector4(cross1.X, cross1.Y, cross1.Z, 0),
                Row3 = new Vector4(0, 0, 0, 1)
            };
            // Local X now follows the beam axis, local Y follows cross2 and local Z follows
            // cross1. The following GL.Rotate treats beta as degrees.
            GL.MultMatrix(ref rotationMatrix);
            // APPLY BETA ANGLE ROTATION
            // Beta angle: Rotation about the beam's own longitudinal axis (local X-axis after main rotation)
            // After main rotation, beam axis is aligned with local X-axis
            // So beta rotation should be about local X-axis
            GL.Rotate(beta, 1.0f, 0.0f, 0.0f); // Rotate about local X-axis (beam axis) by beta angle
            // Every material colour carries the same alpha, which the blend function set earlier
            // uses.
            float alpha = 0.6f;
            float[] ambient = new float[] { 0.6f, 0.1f, 0.6f, alpha };
            float[] diffuse = new float[] { 0.8f, 0.2f, 0.8f, alpha };
            float[] specular = new float[] { 0.5f, 0.5f, 0.5f, alpha };
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Ambient, ambient);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Diffuse, diffuse);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Specular, specular);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Shininess, 50.0f);
            // Draw I-Section in local beam space with local start/end offsets applied
            DrawISection(length, d, bf, tf, tw, LSOffset, LEOffset);
            GL.PopMatrix();
        }
        private void DrawISection(float length, float d, float bf, float tf, float tw, Vector3 localStartOffset, Vector3 localEndOffset)
        {
            // Convert mm to meters
            float hy_bf = d / 1000.0f;        // Overall depth (Hy in beam's yz-plane)
            float hz = bf / 1000.0f;          // Overall width (Hz in beam's yz-plane)
            float tf_m = tf / 1000.0f;        // Flange thickness
            float tw_m = tw / 1000.0f;        // Web thickness
            // The length is not divided by 1000, so world coordinates are taken in the same unit
            // the section sizes are converted to.
            float half = length * 0.5f;
            // The polygon mode chosen here is not reset after drawing.
            if (_MF1._drawWireframe)
            {
                GL.LineWidth(1.0f);
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
            }
            else
            {
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
            }
            // Top flange
            GL.PushMatrix();
            // The flange centre sits half a flange below the top edge. For d=300 and tf=10 that is
            // 0.145, so the flange spans 0.14 to 0.15.
            GL.Translate(0, (hy_bf * 0.5f) - (tf_m * 0.5f), 0);
            MDrawBox(-half, half, tf_m * 0.5f, hz * 0.5f, localStartOffset, localEndOffset);
            GL.PopMatrix();
            // Bottom flange
            GL.PushMatrix();
            GL.Translate(0, -((hy_bf * 0.5f) - (tf_m * 0.5f)), 0);
            MDrawBox(-half, half, tf_m * 0.5f, hz * 0.5f, localStartOffset, localEndOffset);
            GL.PopMatrix();
            // Web
            GL.PushMatrix();
            // The web fills the clear depth between the flanges, d minus 2tf: 300 minus 20 gives
            // 280 mm, a half-height of 0.14. Its half-width is tw/2.
            MDrawBox(-half, half, (hy_bf - (2f * tf_m)) * 0.5f, tw_m * 0.5f, localStartOffset, localEndOffset);
            GL.PopMatrix();
        }
        /// <summary>
        /// hy and hz are half-extents about the current origin; xMin and xMax bound the box along
        /// the beam.
        /// </summary>
        private void MDrawBox(float xMin, float xMax, float hy, float hz, Vector3 localStartOffset, Vector3 localEndOffset)
        {
            GL.Begin(PrimitiveType.Quads);
            MDrawVertices(xMin, xMax, hy, hz, localStartOffset, localEndOffset);
            GL.End();
        }
        private void MDrawVertices(float xMin, float xMax, float hy, float hz, Vector3 localStartOffset, Vector3 localEndOffset)
        {
            Vector3 startOff = localStartOffset;
            Vector3 endOff = localEndOffset;
            // Start-face corners are shifted by the local start offset and end-face corners by the
            // local end offset, so either end can move independently in the rotated beam frame.
            Vector3 p1 = new Vector3(xMin + startOff.X, -hy + startOff.Y, -hz + startOff.Z);
            Vector3 p2 = new Vector3(xMin + startOff.X, +hy + startOff.Y, -hz + startOff.Z);
            Vector3 p3 = new Vector3(xMin + startOff.X, +hy + startOff.Y, +hz + startOff.Z);
            Vector3 p4 = new Vector3(xMin + startOff.X, -hy + startOff.Y, +hz + startOff.Z);
            Vector3 p5 = new Vector3(xMax + endOff.X, -hy + endOff.Y, -hz + endOff.Z);
            Vector3 p6 = new Vector3(xMax + endOff.X, +hy + endOff.Y, -hz + endOff.Z);
            Vector3 p7 = new Vector3(xMax + endOff.X, +hy + endOff.Y, +hz + endOff.Z);
            Vector3 p8 = new Vector3(xMax + endOff.X, -hy + endOff.Y, +hz + endOff.Z);
            // Each of the six quads gets one axis-aligned normal, even when different end offsets
            // skew the side faces.
            GL.Normal3(-1, 0, 0); GL.Vertex3(p1); GL.Vertex3(p2); GL.Vertex3(p3); GL.Vertex3(p4);
            GL.Normal3(1, 0, 0); GL.Vertex3(p5); GL.Vertex3(p6); GL.Vertex3(p7); GL.Vertex3(p8);
            GL.Normal3(0, 1, 0); GL.Vertex3(p2); GL.Vertex3(p6); GL.Vertex3(p7); GL.Vertex3(p3);
            GL.Normal3(0, -1, 0); GL.Vertex3(p1); GL.Vertex3(p5); GL.Vertex3(p8); GL.Vertex3(p4);
            GL.Normal3(0, 0, -1); GL.Vertex3(p1); GL.Vertex3(p5); GL.Vertex3(p6); GL.Vertex3(p2);
            GL.Normal3(0, 0, 1); GL.Vertex3(p4); GL.Vertex3(p8); GL.Vertex3(p7); GL.Vertex3(p3);
        }
    }
}
