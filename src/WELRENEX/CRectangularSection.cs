using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Linq;


namespace WELRENEX
{
    /// <summary>
    /// Draws visible "S1" beams as lit translucent boxes. While vertex data is uninitialized, it
    /// also records their vertices and faces.
    /// </summary>
    public class CRectangularSection
    {
        public CMainframe _MF1 { get; set; }

        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        public void MDrawRecSection()
        {
            // Light model and materials set below are put back by the PopAttrib at the end.
            GL.PushAttrib(AttribMask.LightingBit);

            // The earlier states are captured so the finally block switches off only what was off
            // before.
            bool wasLightingEnabled = GL.IsEnabled(EnableCap.Lighting);
            bool wasLight0Enabled = GL.IsEnabled(EnableCap.Light0);
            bool wasDepthTestEnabled = GL.IsEnabled(EnableCap.DepthTest);
            bool wasColorMaterialEnabled = GL.IsEnabled(EnableCap.ColorMaterial);

            try
            {
                // Material colors come from GL.Material, not from GL.Color
                GL.Disable(EnableCap.ColorMaterial);
                GL.Enable(EnableCap.Lighting);
                GL.Enable(EnableCap.Light0);
                GL.Enable(EnableCap.DepthTest);

                GL.ColorMaterial(MaterialFace.FrontAndBack, ColorMaterialParameter.AmbientAndDiffuse);

                // Light position
                float[] lightDir = { 3.0f, 3.0f, 6.0f, 1.0f };
                GL.Light(LightName.Light0, LightParameter.Position, lightDir);
                // Two-sided lighting also lights back faces, which show through the translucency.
                GL.LightModel(LightModelParameter.LightModelTwoSide, 1);

                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

                // Depth writes are off so boxes behind a translucent box still show.
                GL.DepthMask(false);
                // Iterates over a copy, so changes to _Beams during drawing do not break the loop.
                foreach (var beam in _MF1.CBD1._Beams.ToList())
                {
                    if (!beam.InViewB)
                        continue;
                    if (beam.ProfileType == "S1") // Indicates that it is a rectangular section.
                    {
                        float betaValue = 0f;
                        // An unparsable BetaV leaves 0. The value is used as degrees by GL.Rotate.
                        float.TryParse(beam.BetaV, out betaValue);

                        DrawRectangleAlongBeam(beam, beam.Startcord, beam.Endcord, beam.Bf, beam.D, betaValue, beam.GStartOffset, beam.GEndOffset, beam.LStartOffset, beam.LEndOffset);


                    }


                }
            }
            finally
            {

                // Restore previous state
                if (!wasLightingEnabled)
                    GL.Disable(EnableCap.Lighting);
                if (!wasLight0Enabled)
                    GL.Disable(EnableCap.Light0);
                if (!wasDepthTestEnabled)
                    GL.Disable(EnableCap.DepthTest);
                if (wasColorMaterialEnabled)
                    GL.Enable(EnableCap.ColorMaterial);


                // Depth mask and blending are always reset to these values, whatever they were
                // before.
                GL.DepthMask(true);
                GL.Disable(EnableCap.Blend);


            }

            GL.PopAttrib();
        }

        /// <summary>
        /// Builds a local frame whose X runs along the offset beam and whose origin is its
        /// midpoint, then draws the box in that frame.
        /// </summary>
        private void DrawRectangleAlongBeam(CBeamData beam, Vector3 start, Vector3 end, float b, float d, float beta, Vector3 SOffset, Vector3 EOffset, Vector3 LSOffset, Vector3 LEOffset)
        {
            // Apply offsets to the actual start and end coordinates
            Vector3 actualStart = start + SOffset;
            Vector3 actualEnd = end + EOffset;

            Vector3 direction = actualEnd - actualStart;
            float length = direction.Length;

            // Beams shorter than 0.0001 have no usable direction.
            if (length < 0.0001f)
                return; // Degenerate beam

            // Compute orthonormal frame
            Vector3 X = Vector3.Normalize(direction); // Beam axis
            Vector3 up = new Vector3(0, 1, 0);
            // Near world Y (|dot| > 0.999) the cross product with Y shrinks to zero, so world Z is
            // used instead.
            if (Math.Abs(Vector3.Dot(X, up)) > 0.999f)
                up = new Vector3(0, 0, 1); // Fallback if beam is vertical

            // Z = X × up and Y = Z × X give a right-handed orthonormal frame. For a beam along
            // world X, Y and Z equal world Y and Z.
            Vector3 Z = Vector3.Normalize(Vector3.Cross(X, up));
            Vector3 Y = Vector3.Normalize(Vector3.Cross(Z, X));

            // Translate to midpoint
            Vector3 midpoint = (actualStart + actualEnd) / 2f;

            // Push a matrix to not affect the global state
            GL.PushMatrix();

            // Apply the transformation matrix (translation, rotation)
            GL.Translate(midpoint);
            // Each row is one local axis, so local (1,0,0) is sent along X once multiplied onto
            // the GL matrix.
            Matrix4 rotationMatrix = new Matrix4(
                new Vector4(X.X, X.Y, X.Z, 0),
                new Vector4(Y.X, Y.Y, Y.Z, 0),
                new Vector4(Z.X, Z.Y, Z.Z, 0),
                new Vector4(0, 0, 0, 1)
            );
            GL.MultMatrix(ref rotationMatrix);

            // Apply beta rotation (around the local X axis)
            GL.Rotate(beta, 1, 0, 0);  // Beta rotation around the x-axis (local)

            // Draw the rectangle around the new axis orientation

            float a = 0.6f; // Alpha (transparency) of the material

            // With lighting on, the diffuse alpha sets the fragment alpha used for blending.
            float[] ambient = { 0.6f, 0.1f, 0.6f, a };
            float[] diffuse = { 0.8f, 0.2f, 0.8f, a };  // Magenta
            float[] specular = { 0.5f, 0.5f, 0.5f, a };
            float shininess = 50.0f;

            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Ambient, ambient);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Diffuse, diffuse);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Specular, specular);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Shininess, shininess);
            DrawRectangle(beam, length, d, b, LSOffset, LEOffset, X, Y, Z, midpoint,beta); // Draw rectangle with local coordinate axes
            // Pop the matrix state to restore the previous state and not affect other rendering
            GL.PopMatrix();
        }

        private void DrawRectangle(CBeamData beam, float length, float d, float bf, Vector3 localStartOffset, Vector3 localEndOffset, Vector3 X, Vector3 Y, Vector3 Z, Vector3 midpoint, float beta)
        {
            // Convert dimensions from mm to meters
            float depth = d / 1000f;     // web height (local Y)
            float width = bf / 1000f;    // flange width (local Z)

            // Calculate half lengths (you're rendering centered at origin)
            float xMin = -length * 0.5f;
            float xMax = +length * 0.5f;
            float halfWidth = width * 0.5f;
            float halfDepth = depth * 0.5f;
            // The polygon mode set here stays in effect after drawing.
            if (_MF1._drawWireframe)
            {
                // Use wireframe mode
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
            }
            else
            {
                // Use solid fill mode
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
            }

            // halfDepth goes in as hy and halfWidth as hz, so d spans local Y and bf spans local
            // Z.
            MDrawBox(xMin, xMax, halfDepth, halfWidth, localStartOffset, localEndOffset, beam, X, Y, Z, midpoint, beta);
        }

        private void MDrawBox(
            float xMin, float xMax, float hy, float hz,
            Vector3 localStartOffset, Vector3 localEndOffset, CBeamData beam, Vector3 X, Vector3 Y, Vector3 Z, Vector3 midpoint, float beta)
        {
            GL.Begin(PrimitiveType.Quads);

            // Apply offsets based on the local Start and End node
            MDrawVertices(xMin, xMax, hy, hz, localStartOffset, localEndOffset, beam, X, Y, Z, midpoint, beta);

            GL.End();
        }

        private void MDrawVertices(
            float xMin, float xMax, float hy, float hz,
            Vector3 localStartOffset, Vector3 localEndOffset, CBeamData beam, Vector3 X, Vector3 Y, Vector3 Z, Vector3 midpoint, float beta)
        {

            Vector3 startOffset = localStartOffset; // Apply offset for the start node
            Vector3 endOffset = localEndOffset;     // Apply offset for the end node

            // Define the vertices for the rectangle (along the local axis system)
            Vector3 v1 = new Vector3(xMin + startOffset.X, -hy + startOffset.Y, -hz + startOffset.Z); // Front, bottom, left
            Vector3 v2 = new Vector3(xMin + startOffset.X, hy + startOffset.Y, -hz + startOffset.Z); // Front, top, left
            Vector3 v3 = new Vector3(xMin + startOffset.X, hy + startOffset.Y, hz + startOffset.Z); // Front, top, right
            Vector3 v4 = new Vector3(xMin + startOffset.X, -hy + startOffset.Y, hz + startOffset.Z); // Front, bottom, right

            Vector3 v5 = new Vector3(xMax + endOffset.X, -hy + endOffset.Y, -hz + endOffset.Z); // Rear, bottom, left
            Vector3 v6 = new Vector3(xMax + endOffset.X, hy + endOffset.Y, -hz + endOffset.Z); // Rear, top, left
            Vector3 v7 = new Vector3(xMax + endOffset.X, hy + endOffset.Y, hz + endOffset.Z); // Rear, top, right
            Vector3 v8 = new Vector3(xMax + endOffset.X, -hy + endOffset.Y, hz + endOffset.Z); // Rear, bottom, right
            //Front Face
            GL.Normal3(-1, 0, 0);  // Normal along XY-plane (beam direction)
            GL.Vertex3(v1);
            GL.Vertex3(v2);
            GL.Vertex3(v3);
            GL.Vertex3(v4);
            // Rear Face
            GL.Normal3(1, 0, 0);  // Normal along XY-plane (beam direction)
            GL.Vertex3(v5);
            GL.Vertex3(v6);
            GL.Vertex3(v7);
            GL.Vertex3(v8);
            // Top Face
            GL.Normal3(0, 1, 0);  // Normal along XZ-plane (beam direction)
            GL.Vertex3(v2);
            GL.Vertex3(v6);
            GL.Vertex3(v7);
            GL.Vertex3(v3);
            // Bottom Face
            GL.Normal3(0, -1, 0); // Normal along XZ-plane (beam direction)
            GL.Vertex3(v1);
            GL.Vertex3(v5);
            GL.Vertex3(v8);
            GL.Vertex3(v4);
            // Left Face
            GL.Normal3(0, 0, -1); // Normal along YZ-plane (beam direction)
            GL.Vertex3(v1);
            GL.Vertex3(v5);
            GL.Vertex3(v6);
            GL.Vertex3(v2);
            // Right Face
            GL.Normal3(0, 0, 1); // Normal along YZ-plane (beam direction)
            GL.Vertex3(v4);
            GL.Vertex3(v8);
            GL.Vertex3(v7);
            GL.Vertex3(v3);

            // Recording runs on every draw until the flag is set elsewhere.
            if (!_MF1.CVD1._profileVertexDataInitialized)
            {
                // The eight stored vertices are read back as consecutive entries from this index,
                // in v1 to v8 order.
                int SavingLocationFORVertexData = _MF1.CVD1.ProfileVertexData.Count;

                _MF1.CVD1.MStoreVertex(beam, v1, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v2, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v3, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v4, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v5, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v6, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v7, X, Y, Z, midpoint, beta);
                _MF1.CVD1.MStoreVertex(beam, v8, X, Y, Z, midpoint, beta);

                var vertices = _MF1.CVD1.ProfileVertexData;
                string V1 = vertices[SavingLocationFORVertexData].VertexName;
                string V2 = vertices[SavingLocationFORVertexData + 1].VertexName;
                string V3 = vertices[SavingLocationFORVertexData + 2].VertexName;
                string V4 = vertices[SavingLocationFORVertexData + 3].VertexName;
                string V5 = vertices[SavingLocationFORVertexData + 4].VertexName;
                string V6 = vertices[SavingLocationFORVertexData + 5].VertexName;
                string V7 = vertices[SavingLocationFORVertexData + 6].VertexName;
                string V8 = vertices[SavingLocationFORVertexData + 7].VertexName;

                // Adding new Face if Not exists
                _MF1.CFC1.AddFace(beam, V1, V2, V3, V4);
                _MF1.CFC1.AddFace(beam, V5, V6, V7, V8);
                _MF1.CFC1.AddFace(beam, V2, V6, V7, V3);
                _MF1.CFC1.AddFace(beam, V1, V5, V8, V4);
                _MF1.CFC1.AddFace(beam, V1, V5, V6, V2);
                _MF1.CFC1.AddFace(beam, V4, V8, V7, V3);
            }
        }

    }
}
