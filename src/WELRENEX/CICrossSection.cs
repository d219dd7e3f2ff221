/*
 * Draws each visible beam whose ProfileType is "S5" as a translucent, lit I-shape built from three
 * boxes: two flanges and a web, placed in the beam's own local frame. MDrawISection saves the
 * lighting state, sets up lighting and blending, draws, and then restores that state in finally.
 * When the beam count differs from the previous call, it resets the shared vertex list in
 * _MF1.CVD1 to its IFC base and clears the profile flag. While that flag is false, each box also
 * records its eight corners through MStoreVertex and its six faces through _MF1.CFC1.AddFace.
 */
using System;
using System.Linq;
using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using WELRENEX;

namespace WELRENEX
{
    public class CICrossSection
    {
        public CMainframe _MF1 { get; set; }
        /// <summary>
        /// Beam count seen on the previous call; it starts at 0. A different count on the next call
        /// triggers the geometry reset.
        /// </summary>
        public int nob { get; set; }

        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        public void MDrawISection()
        {
            // These four states are captured so that finally can put them back as they were.
            // Blending and depth writing are not captured: finally always disables blending and
            // re-enables depth writes.
            bool lightingEnabled = GL.IsEnabled(EnableCap.Lighting);
            bool light0Enabled = GL.IsEnabled(EnableCap.Light0);
            bool normalizeEnabled = GL.IsEnabled(EnableCap.Normalize);
            bool colorMaterialEnabled = GL.IsEnabled(EnableCap.ColorMaterial);

            try
            {
                // Color material is turned off so that the GL.Material calls in
                // DrawISectionAlongBeam decide the colors instead of the current vertex color.
                GL.Disable(EnableCap.ColorMaterial);
                GL.Enable(EnableCap.Lighting);
                GL.Enable(EnableCap.Light0);
                GL.Enable(EnableCap.Normalize);

                GL.ColorMaterial(MaterialFace.FrontAndBack, ColorMaterialParameter.AmbientAndDiffuse);

                // A w of 1 makes this a positional light. GL transforms the position by the
                // modelview matrix current at this call.
                float[] lightPosition = new float[] { 3.0f, 3.0f, 6.0f, 1.0f };
                GL.Light(LightName.Light0, LightParameter.Position, lightPosition);
                // Two-sided lighting also lights back faces, which can show through the
                // translucent boxes.
                GL.LightModel(LightModelParameter.LightModelTwoSide, 1);

                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                // Translucent sections do not write depth, so they do not hide geometry drawn
                // after them.
                GL.DepthMask(false); // Disable depth writing

                if (nob != _MF1.CBD1._Beams.Count) // New for Movements
                {                    

                    _MF1.CVD1.VertexDataList.Clear();
                    // The vertex list goes back to exactly the IFC base vertices, dropping profile
                    // vertices stored by earlier passes.
                    _MF1.CVD1.VertexDataList.AddRange(_MF1.CVD1.IFCVertexData);  // Rebuild base geometry
                    _MF1.CVD1._profileVertexDataInitialized = false;             // Allow reinit for new I-section cuts

                }

                // Recorded after the comparison, so the reset happens only once per change in
                // count.
                nob = _MF1.CBD1._Beams.Count;

                // These lists are cleared and refilled by the section drawers only while
                // _profileVertexDataInitialized is false; MDraw sets it after all of them ran.
                if (!_MF1.CVD1._profileVertexDataInitialized)
                {
                    _MF1.CVD1.ProfileVertexData.Clear();
                    _MF1.CVD1.FaceDataList.Clear();
                }

                // ToList iterates a separate list, so the loop runs over the beams as they were at
                // this moment.
                var loadbeams = _MF1.CBD1._Beams.ToList();

                foreach (var beam in loadbeams)
                {
                    if (beam.InViewB == false)
                        continue;

                    // TryParse sets beta to 0 when BetaV is null or not a number in the current
                    // culture, so such beams are drawn unrotated.
                    float beta = 0f;
                    float.TryParse(beam.BetaV, out beta);

                    // Only the "S5" profile type is drawn here; every other profile type is
                    // skipped.
                    if (beam.ProfileType == "S5") // I-Section type
                    {

                        DrawISectionAlongBeam(beam, beam.Startcord, beam.Endcord, beam.D, beam.Bf, beam.Tf, beam.Tw,beta,
                            beam.GStartOffset, beam.GEndOffset, beam.LStartOffset, beam.LEndOffset);
                    }
                }

            }
            finally
            {
                if (!lightingEnabled)
                    GL.Disable(EnableCap.Lighting);
                if (!light0Enabled)
                    GL.Disable(EnableCap.Light0);
                if (!normalizeEnabled)
                    GL.Disable(EnableCap.Normalize);
                if (colorMaterialEnabled)
                    GL.Enable(EnableCap.ColorMaterial);

                GL.DepthMask(true);

                GL.Disable(EnableCap.Blend);
            }
        }


        /// <summary>
        /// Adds the global offsets to both endpoints, then builds an orthonormal frame: X along the
        /// beam, Z = X × up, Y = Z × X. It moves the origin to the beam midpoint and rotates by
        /// beta about X. For a beam along world X, up is world Y, so Z is (0,0,1) and Y is (0,1,0).
        /// </summary>
        private void DrawISectionAlongBeam(CBeamData beam, Vector3 start, Vector3 end, float d, float bf, float tf, float tw, float beta, Vector3 GSOffset, Vector3 GEOffset, Vector3 LSOffset, Vector3 LEOffset)
        {
            Vector3 adjustedStart = start + GSOffset;
            Vector3 adjustedEnd = end + GEOffset;

            // Compute direction (X axis)
            Vector3 dir = adjustedEnd - adjustedStart;
            float length = dir.Length;
            // Skips beams shorter than 1e-4, where normalizing the direction would divide by
            // nearly zero. No matrix has been pushed yet, so returning early here leaves the stack
            // balanced.
            if (length < 1e-4f) return;

            Vector3 X = Vector3.Normalize(dir);

            // Up vector (Z if dir is nearly parallel to Y)
            Vector3 up = new Vector3(0, 1, 0);
            // Near-vertical beams (|cos| above 0.999, within about 2.6 degrees) would make the
            // cross product almost zero, so world Z is used as up. For a beam along (0,1,0), this
            // gives Z = (1,0,0) and Y = (0,0,1).
            if (Math.Abs(Vector3.Dot(X, up)) > 0.999f)
                up = new Vector3(0, 0, 1);

            Vector3 Z = Vector3.Normalize(Vector3.Cross(X, up));
            Vector3 Y = Vector3.Normalize(Vector3.Cross(Z, X));

            Vector3 midpoint = (adjustedStart + adjustedEnd) * 0.5f;

            //Transform to local coordinates
            GL.PushMatrix();
            GL.Translate(midpoint);
            // Each row is one basis vector, so local x maps onto the beam direction X, local y
            // onto Y, and local z onto Z, all around the midpoint set by the translate.
            Matrix4 rotationMatrix = new Matrix4(
                X.X, X.Y, X.Z, 0,
                 Y.X, Y.Y, Y.Z, 0,
                 Z.X, Z.Y, Z.Z, 0,
                 0, 0, 0, 1);

            GL.MultMatrix(ref rotationMatrix);

            //BETA		
            GL.Rotate(beta, 1, 0, 0);


            float alpha = 0.6f;  // 60% opacity

            // Material properties with alpha:
            float[] ambient = new float[] { 0.6f, 0.1f, 0.6f, alpha };
            // All three colors carry alpha 0.6, so with the SrcAlpha blend set earlier the section
            // is drawn 60% opaque.
            float[] diffuse = new float[] { 0.8f, 0.2f, 0.8f, alpha };
            float[] specular = new float[] { 0.5f, 0.5f, 0.5f, alpha };

            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Ambient, ambient);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Diffuse, diffuse);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Specular, specular);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Shininess, 50f);


            // Draw the I-section
            DrawISection(beam, length,  d,  bf,  tf,  tw, LSOffset,  LEOffset,X, Y, Z, midpoint, beta);

            // Pops the matrix pushed above, so the next beam starts from the caller's modelview.
            GL.PopMatrix();
        }

        private void DrawISection(CBeamData beam, float length, float d, float bf, float tf, float tw, Vector3 localStartOffset, Vector3 localEndOffset, Vector3 X, Vector3 Y, Vector3 Z, Vector3 midpoint, float beta)
        {
            // Section sizes arrive in millimetres and are divided by 1000. For example, d = 300
            // becomes 0.3.
            float hy = d / 1000f; // Height (y-direction) in meters
            float bflanges = bf / 1000f; // Flange width in meters
            float tflanges = tf / 1000f; // Flange thickness in meters
            float twebs = tw / 1000f; // Web thickness in meters
            float halfLength = length * 0.5f;


            // Check drawing mode
            if (_MF1._drawWireframe)
            {
                // The polygon mode chosen here stays in effect after drawing, since finally does
                // not reset it.
                GL.LineWidth(1);
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line); // Wireframe mode
            }
            else
            {
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill); // Solid mode
            }


            // === Define Local Cross-Sectional Geometry ===
            // I-Section: Two flanges + one web
            // Local coordinates: X-axis is beam axis, Y is height, Z is width

            // Top flange
            float topFlangeOffset = (hy - tflanges) * 0.5f;
            // MDrawBox takes half-extents. With d = 300 and tf = 15, the top flange's center sits
            // at (0.3 − 0.015)/2 = 0.1425 with half-height 0.0075, so it spans 0.135 to 0.15.
            MDrawBox(-halfLength, halfLength, tflanges * 0.5f, bflanges * 0.5f, topFlangeOffset, 0, localStartOffset, localEndOffset, beam, X, Y, Z, midpoint, beta);

            // Bottom flange
            float bottomFlangeOffset = -(hy - tflanges) * 0.5f;
            // Mirror of the top flange about the beam axis. With the same numbers it spans −0.15
            // to −0.135.
            MDrawBox(-halfLength, halfLength, tflanges * 0.5f, bflanges * 0.5f, bottomFlangeOffset, 0, localStartOffset, localEndOffset, beam, X, Y, Z, midpoint, beta);

            // Web
            MDrawBox(-halfLength, halfLength, (hy - 2 * tflanges) * 0.5f, twebs * 0.5f, 0, 0, localStartOffset, localEndOffset, beam, X, Y, Z, midpoint, beta);
        }

        // Helper function to draw a box with starting (start) and ending (end) cross-sections
        private void MDrawBox(float xMin, float xMax, float hy, float hz, float localOffsetY, float localOffsetZ, Vector3 localStartOffset, Vector3 localEndOffset, CBeamData beam, Vector3 X, Vector3 Y, Vector3 Z, Vector3 midpoint,float beta)
        {
            // Each box is its own Begin/End block, and the 24 vertices emitted inside form six
            // quads.
            GL.Begin(PrimitiveType.Quads);
            MDrawVertices(xMin, xMax, hy, hz, localOffsetY, localOffsetZ, localStartOffset, localEndOffset, beam, X, Y, Z, midpoint, beta);
            GL.End();
        }

        private void MDrawVertices(float xMin, float xMax, float hy, float hz, float localOffsetY, float localOffsetZ, Vector3 localStartOffset, Vector3 localEndOffset, CBeamData beam, Vector3 X, Vector3 Y, Vector3 Z, Vector3 midpoint, float beta)
        {
            // The start face is shifted by the local start offset and the end face by the local
            // end offset. This lets each end of the box move independently in the beam's local
            // frame while the four sides still join them.
            Vector3 s = localStartOffset;
            Vector3 e = localEndOffset;

            // starting square face
            Vector3 v0 = new Vector3(xMin + s.X, -hy + s.Y + localOffsetY, -hz + s.Z + localOffsetZ); // Bottom-left
            // hy and hz are half-extents here, so the box spans 2·hy by 2·hz around the given Y
            // and Z offsets.
            Vector3 v1 = new Vector3(xMin + s.X, hy + s.Y + localOffsetY, -hz + s.Z + localOffsetZ); // Top-left
            Vector3 v2 = new Vector3(xMin + s.X, hy + s.Y + localOffsetY, hz + s.Z + localOffsetZ); // Top-right
            Vector3 v3 = new Vector3(xMin + s.X, -hy + s.Y + localOffsetY, hz + s.Z + localOffsetZ); // Bottom-right

            // ending square face
            Vector3 v4 = new Vector3(xMax + e.X, -hy + e.Y + localOffsetY, -hz + e.Z + localOffsetZ);  // Bottom-left
            Vector3 v5 = new Vector3(xMax + e.X, hy + e.Y + localOffsetY, -hz + e.Z + localOffsetZ);   // Top-left
            Vector3 v6 = new Vector3(xMax + e.X, hy + e.Y + localOffsetY, hz + e.Z + localOffsetZ);    // Top-right
            Vector3 v7 = new Vector3(xMax + e.X, -hy + e.Y + localOffsetY, hz + e.Z + localOffsetZ);   // Bottom-right

            // === Faces to Define the Profile ===

            // start Face (X = xMin)
            GL.Normal3(-1, 0, 0);
            // The normals are fixed axis directions in the local frame. The pushed rotation turns
            // them with the box, and GL_NORMALIZE rescales them.
            GL.Vertex3(v0);
            GL.Vertex3(v1);
            GL.Vertex3(v2);
            GL.Vertex3(v3);

            // End Face (X = xMax)
            GL.Normal3(1, 0, 0);
            GL.Vertex3(v4);
            GL.Vertex3(v5);
            GL.Vertex3(v6);
            GL.Vertex3(v7);

            // Top Face
            GL.Normal3(0, 1, 0);
            GL.Vertex3(v1);
            GL.Vertex3(v5);
            GL.Vertex3(v6);
            GL.Vertex3(v2);

            // Bottom Face
            GL.Normal3(0, -1, 0);
            GL.Vertex3(v0);
            GL.Vertex3(v4);
            GL.Vertex3(v7);
            GL.Vertex3(v3);

            // Front Face (Z = -hz)
            GL.Normal3(0, 0, -1);
            GL.Vertex3(v0);
            GL.Vertex3(v4);
            GL.Vertex3(v5);
            GL.Vertex3(v1);

            // Back Face (Z = +hz)
            GL.Normal3(0, 0, 1);
            GL.Vertex3(v3);
            GL.Vertex3(v7);
            GL.Vertex3(v6);
            GL.Vertex3(v2);


            // Store the vertices if this is the first initialization
            if (_MF1.CVD1._profileVertexDataInitialized == false)
            {
                // Captured before storing, so the eight corners just added can be read back by
                // position as v0 to v7.
                int startIndex = _MF1.CVD1.ProfileVertexData.Count;

                _MF1.CVD1.MStoreVertex(beam, v0, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v1, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v2, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v3, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v4, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v5, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v6, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v7, X, Y, Z, midpoint, beta);

                // Retrieve actual names for final faces
                var stored = _MF1.CVD1.ProfileVertexData;
                string name0 = stored[startIndex + 0].VertexName;
                string name1 = stored[startIndex + 1].VertexName;
                string name2 = stored[startIndex + 2].VertexName;
                string name3 = stored[startIndex + 3].VertexName;
                string name4 = stored[startIndex + 4].VertexName;
                string name5 = stored[startIndex + 5].VertexName;
                string name6 = stored[startIndex + 6].VertexName;
                string name7 = stored[startIndex + 7].VertexName;

                // Add faces using real names
                _MF1.CFC1.AddFace(beam, name0, name1, name2, name3); // Start
                _MF1.CFC1.AddFace(beam, name4, name5, name6, name7); // End
                _MF1.CFC1.AddFace(beam, name1, name5, name6, name2); // Top
                _MF1.CFC1.AddFace(beam, name0, name4, name7, name3); // Bottom
                _MF1.CFC1.AddFace(beam, name0, name4, name5, name1); // Front
                _MF1.CFC1.AddFace(beam, name3, name7, name6, name2); // Back
            }
        }
    }
}
