/*
 * Draws every in-view beam whose profile type is "S1" as a translucent, lit box, using
 * fixed-function OpenGL. MDrawRecSection sets up the lighting, blending and depth state. It then
 * passes each beam's end coordinates, section sizes, roll angle and offsets to
 * DrawRectangleAlongBeam. That method builds a local frame at the beam midpoint, with local X
 * along the beam, and sets the material. DrawRectangle then derives the half-extents and the
 * polygon mode, and MDrawBox emits six quads. MInitialize must run first, because drawing reads
 * the beam list and the wireframe flag through _MF1.
 */
using System;
using System.Linq;
using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace WELRENEX
{
    public class CRectangularSection
    {
        /// <summary>
        /// Stays null until MInitialize runs; MDrawRecSection dereferences it for the beam list and
        /// DrawRectangle reads the wireframe flag from it.
        /// </summary>
        public CMainframe _MF1 { get; set; }
        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        public void MDrawRecSection()
        {
            // Light model and materials set below are put back by the PopAttrib at the end.
            GL.PushAttrib(AttribMask.LightingBit);
            // --- Save current state ---
            bool oldLighting = GL.IsEnabled(EnableCap.Lighting);
            // Only the enable flags that the finally block can restore individually are captured
            // here.
            bool oldLight0 = GL.IsEnabled(EnableCap.Light0);
            bool oldColorMaterial = GL.IsEnabled(EnableCap.ColorMaterial);
            bool oldDepthTest = GL.IsEnabled(EnableCap.DepthTest);

            // The finally block runs even if drawing a beam throws, so lighting and depth test go
            // back to their captured on/off state.
            try
            {
                // --- Setup lighting ---
                GL.Disable(EnableCap.DepthTest);
                GL.Enable(EnableCap.Lighting);
                GL.Enable(EnableCap.Light0);
                GL.Enable(EnableCap.ColorMaterial);
                GL.ColorMaterial(MaterialFace.FrontAndBack,
                    ColorMaterialParameter.AmbientAndDiffuse);

                // A w of 1 makes Light0 positional, and the current modelview transforms its
                // position at this call.
                float[] lightPos = { 3f, 3f, 6f, 1f };
                GL.Light(LightName.Light0, LightParameter.Position, lightPos);
                // Two-sided lighting also lights back faces, which matters because the boxes are
                // translucent and their inner faces show through.
                GL.LightModel(LightModelParameter.LightModelTwoSide, 1);

                // --- Transparency ---
                GL.Enable(EnableCap.Blend);
                // Standard alpha blending: each material's alpha of 0.6 keeps 60% of the box
                // colour and 40% of whatever lies behind it.
                GL.BlendFunc(BlendingFactor.SrcAlpha,
                    BlendingFactor.OneMinusSrcAlpha);
                GL.DepthMask(false);

                // --- Draw rectangles ---
                foreach (CBeamData beamData in _MF1.CBD1._Beams.ToList())
                {
                    if (beamData.InViewB)
                    {
                        float beta;
                        // If parsing fails, beta stays 0, so an empty or unreadable BetaV draws
                        // the section unrolled.
                        float.TryParse(beamData.BetaV, out beta);

                        // Other profile types are skipped here.
                        if (beamData.ProfileType == "S1")
                        {
                            DrawRectangleAlongBeam(
                                beamData.Startcord, beamData.Endcord,
                                beamData.Bf, beamData.D, beta,
                                beamData.GStartOffset, beamData.GEndOffset,
                                beamData.LStartOffset, beamData.LEndOffset
                            );
                        }
                    }
                }
            }
            finally
            {
                // --- Restore original states ---
                if (!oldLighting) GL.Disable(EnableCap.Lighting);
                if (!oldLight0) GL.Disable(EnableCap.Light0);
                if (!oldColorMaterial) GL.Disable(EnableCap.ColorMaterial);
                if (oldDepthTest) GL.Enable(EnableCap.DepthTest);

                GL.DepthMask(true);
                GL.Disable(EnableCap.Blend);
            }
            GL.PopAttrib();
        }

        private void DrawRectangleAlongBeam(
    Vector3 start, Vector3 end, float b, float d, float beta, Vector3 SOffset, Vector3 EOffset, Vector3 LSOffset, Vector3 LEOffset)
        {
            // Global offsets move the endpoints before the length and direction are computed, so
            // they lengthen or shorten the drawn box.
            Vector3 realstartvector = start + SOffset;
            Vector3 realendvector = end + EOffset;
            Vector3 dir = realendvector - realstartvector;
            float length = dir.Length;
            // A near-zero span would make Normalize divide by zero, so such beams are not drawn.
            if (length < 0.0001f)
                return;

            Vector3 xDir = Vector3.Normalize(dir);
            Vector3 reference = new Vector3(0, 1, 0);
            // Y serves as the reference unless the beam is within about 2.6 degrees of vertical
            // (|dot| > 0.999). In that case the cross product would collapse, so Z is used
            // instead.
            if (Math.Abs(Vector3.Dot(xDir, reference)) > 0.999f)
                reference = new Vector3(0, 0, 1);

            // Example with a beam along +X: xDir=(1,0,0), yDir=(1,0,0)x(0,1,0)=(0,0,1), and
            // zDir=(0,0,1)x(1,0,0)=(0,1,0).
            Vector3 yDir = Vector3.Normalize(Vector3.Cross(xDir, reference));
            Vector3 zDir = Vector3.Normalize(Vector3.Cross(yDir, xDir));

            Vector3 midpoint = (realstartvector + realendvector) * 0.5f;

            GL.PushMatrix();
            GL.Translate(midpoint);

            // Orientation
            Matrix4 orientation;
            // GL reads these rows as columns, so local X maps to xDir, local Y to zDir and local Z
            // to yDir. For the +X beam this puts local Y straight up.
            orientation.Row0 = new Vector4(xDir.X, xDir.Y, xDir.Z, 0);
            orientation.Row1 = new Vector4(zDir.X, zDir.Y, zDir.Z, 0);
            orientation.Row2 = new Vector4(yDir.X, yDir.Y, yDir.Z, 0);
            orientation.Row3 = new Vector4(0, 0, 0, 1);
            GL.MultMatrix(ref orientation);
            // GL.Rotate takes degrees, and the roll is about local X, the beam axis.
            GL.Rotate(beta, 1, 0, 0);

            // Visual style
            float alpha = 0.6f;
            float[] amb = { 0.6f, 0.1f, 0.6f, alpha };
            float[] dif = { 0.8f, 0.2f, 0.8f, alpha };
            float[] spec = { 0.5f, 0.5f, 0.5f, alpha };
            float shine = 50f;
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Ambient, amb);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Diffuse, dif);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Specular, spec);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Shininess, shine);

            // d is passed before b, so d sets the local Y extent and b the local Z extent.
            DrawRectangle(length, d, b, LSOffset, LEOffset);

            GL.PopMatrix();
        }

        private void DrawRectangle(float length, float d, float bf, Vector3 localStartOffset, Vector3 localEndOffset)
        {
            // Convert mm -> meters
            float halfD = d / 1000f;
            float halfB = bf / 1000f;

            float xStart = -length * 0.5f;  // local X at start
            float xEnd = length * 0.5f;  // local X at end

            // Example: d=300 gives 0.3, then hy=0.15, so the box spans 0.3 in local Y.
            float hy = halfD * 0.5f;
            float hz = halfB * 0.5f;

            // The chosen polygon mode stays in effect after this method returns.
            if (_MF1._drawWireframe)
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
            else
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);

            MDrawBox(xStart, xEnd, hy /* y half height */, hz /* z half width */, localStartOffset, localEndOffset);
        }

        /// <summary>
        /// Quads mode takes every four consecutive vertices as one face, so MDrawVertices must emit
        /// a multiple of four vertices.
        /// </summary>
        private void MDrawBox(float xMin, float xMax, float hy, float hz, Vector3 localStartOffset, Vector3 localEndOffset)
        {
            GL.Begin(PrimitiveType.Quads);
            MDrawVertices(xMin, xMax, hy, hz, localStartOffset, localEndOffset);
            GL.End();
        }

        /// <summary>
        /// Start-face corners sit at xMin shifted by localStartOffset, and end-face corners at xMax
        /// shifted by localEndOffset. Different offsets skew the box: for example,
        /// ofStart=(0,0.1,0) with a zero ofEnd raises only the start end by 0.1.
        /// </summary>
        private void MDrawVertices(float xMin, float xMax, float hy, float hz, Vector3 localStartOffset, Vector3 localEndOffset)
        {
            // Assign offsets
            Vector3 ofStart = localStartOffset;
            Vector3 ofEnd = localEndOffset;

            // Start face vertices (Y = -hy, Y = +hy, Z = -hz, Z = +hz)
            Vector3 v0 = new Vector3(xMin + ofStart.X, -hy + ofStart.Y, -hz + ofStart.Z); // front bottom left
            Vector3 v1 = new Vector3(xMin + ofStart.X, hy + ofStart.Y, -hz + ofStart.Z); // front top left
            Vector3 v2 = new Vector3(xMin + ofStart.X, hy + ofStart.Y, hz + ofStart.Z); // back top right
            Vector3 v3 = new Vector3(xMin + ofStart.X, -hy + ofStart.Y, hz + ofStart.Z); // back bottom right
                                                                                          // End face vertices
            Vector3 v4 = new Vector3(xMax + ofEnd.X, -hy + ofEnd.Y, -hz + ofEnd.Z); // front bottom left
            Vector3 v5 = new Vector3(xMax + ofEnd.X, hy + ofEnd.Y, -hz + ofEnd.Z); // front top left
            Vector3 v6 = new Vector3(xMax + ofEnd.X, hy + ofEnd.Y, hz + ofEnd.Z); // back top right
            Vector3 v7 = new Vector3(xMax + ofEnd.X, -hy + ofEnd.Y, hz + ofEnd.Z); // back bottom right

            // Left face (x = xMin)
            GL.Normal3(-1, 0, 0);
            // The normal set just before each group is current state, so it applies to all four
            // vertices of that face.
            GL.Vertex3(v0);
            GL.Vertex3(v1);
            GL.Vertex3(v2);
            GL.Vertex3(v3);

            // Right face (x = xMax)
            GL.Normal3(1, 0, 0);
            GL.Vertex3(v4);
            GL.Vertex3(v5);
            GL.Vertex3(v6);
            GL.Vertex3(v7);

            // Top face (y = +hy)
            GL.Normal3(0, 1, 0);
            GL.Vertex3(v1);
            GL.Vertex3(v5);
            GL.Vertex3(v6);
            GL.Vertex3(v2);

            // Bottom face (y = -hy)
            GL.Normal3(0, -1, 0);
            GL.Vertex3(v0);
            GL.Vertex3(v4);
            GL.Vertex3(v7);
            GL.Vertex3(v3);

            // Front face (z = -hz)
            GL.Normal3(0, 0, -1);
            GL.Vertex3(v0);
            GL.Vertex3(v4);
            GL.Vertex3(v5);
            GL.Vertex3(v1);

            // Back face (z = +hz)
            GL.Normal3(0, 0, 1);
            GL.Vertex3(v3);
            GL.Vertex3(v7);
            GL.Vertex3(v6);
            GL.Vertex3(v2);
        }
    }
}
