using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELRENEX
{
    /// <summary>
    /// Every GL call here needs the OpenGL context current, during a frame.
    /// </summary>
    public class CDisplay
    {
        public CMainframe _MF1 { get; set; }
        public Form104 _F104 { get; set; }
        public Form106 _F106 { get; set; }
        public void MIntialize(CMainframe AMF1, Form104 AF104, Form106 AF106)
        {
            _MF1 = AMF1;
            _F104 = AF104;
            _F106 = AF106;
        }

        /// <summary>
        /// Each beam draws only its end segments: 15% in green from the start and 15% in blue at
        /// the end, leaving the middle 70% undrawn. For a length-10 beam, green covers 0–1.5 and
        /// blue covers 8.5–10.
        /// </summary>
        public void MBeamdistribution()
        {
            var beams = _MF1.CBD1._Beams;

            if (beams == null || beams.Count == 0)
            {
                return;
            }

            // Lighting stays disabled and depth testing stays enabled after this method.
            GL.Disable(EnableCap.Lighting);
            GL.Enable(EnableCap.DepthTest);
            GL.LineWidth(7f);
            // One Begin/End pair covers all beams. Only colour and vertex calls may appear inside
            // the loop.
            GL.Begin(PrimitiveType.Lines);

            foreach (var beam in beams)
            {
                // Beams hidden by View > View Selected get no marker.
                if (!beam.InViewB) continue;
                Vector3 start = beam.Startcord;
                Vector3 end = beam.Endcord;

                Vector3 dir = end - start;
                float totalLength = dir.Length;
                if (totalLength <= float.Epsilon) continue;
                Vector3 unit = dir / totalLength;

                float releaseLength = totalLength * 0.15f; // 15% on each side

                Vector3 greenEnd = start + unit * releaseLength;
                Vector3 blueStart = end - unit * releaseLength;

                GL.Color3(0.0f, 0.6f, 0.0f); // Dark green
                GL.Vertex3(start);
                GL.Vertex3(greenEnd);

                GL.Color3(0.0f, 0.0f, 1.0f); // Blue
                GL.Vertex3(blueStart);
                GL.Vertex3(end);
            }

            GL.End();

        }

        /// <summary>
        /// Marks start and/or end releases on the selected beams, matched by beam name.
        /// </summary>
        public void MAddreleases(bool Start, bool End)
        {
            // Clear previous release nodes
            ReleaseNodes.Clear();

            // Flags are only ever set here. Passing false leaves an existing release in place.
            var selectedBeamNames = _MF1.CBD1.CBS1._Selectedbeams;
            var allBeams = _MF1.CBD1._Beams;

            if (selectedBeamNames == null || selectedBeamNames.Count == 0)
                return;

            foreach (var beam in allBeams)
            {
                // Names are compared trimmed and case-insensitive, so " b1" selects "B1".
                bool isSelected = selectedBeamNames.Any(n => n.Trim().Equals(beam.Beamname.Trim(), StringComparison.OrdinalIgnoreCase));

                if (isSelected)
                {
                    if (Start)
                        beam.StartReleases = true;
                    if (End)
                        beam.EndReleases = true;
                }
            }

            // Set even when no selected name matched any beam.
            _MF1._showReleasePoints = true;
        }


        /// <summary>
        /// Adds markers 5% in from each flagged end, e.g. 1 unit in on a length-20 beam. Points are
        /// appended without clearing, so repeated calls accumulate. The release display is
        /// switched on.
        /// </summary>
        public void MReleasePointsforEditorFile(Vector3 A, Vector3 B, bool start, bool end)
        {
            Vector3 dir = B - A;
            float len = dir.Length;

            // Zero-length beams are skipped to avoid dividing by zero.
            if (len <= float.Epsilon) return;

            Vector3 unit = dir / len;
            float offset = len * 0.05f; // 5% of length

            if (start)
            {
                Vector3 P1 = A + unit * offset;
                _MF1.CD1.ReleaseNodes.Add(P1);
            }

            if (end)
            {
                Vector3 P2 = B - unit * offset;
                _MF1.CD1.ReleaseNodes.Add(P2);
            }

            _MF1._showReleasePoints = true;

        }


        /// <summary>
        /// Removes releases from selected beams.
        /// Sets StartReleases and/or EndReleases to false for beams whose names are selected.
        /// </summary>
        public void MRemoveReleases(bool Start, bool End)
        {
            // Uses the same trimmed, case-insensitive matching as MAddreleases. Passing false
            // leaves that end unchanged.
            var selectedBeamNames = _MF1.CBD1.CBS1._Selectedbeams;
            var allBeams = _MF1.CBD1._Beams;

            if (selectedBeamNames == null || selectedBeamNames.Count == 0)
                return;

            foreach (var beam in allBeams)
            {
                bool isSelected = selectedBeamNames.Any(n =>
                    n.Trim().Equals(beam.Beamname.Trim(), StringComparison.OrdinalIgnoreCase));

                if (isSelected)
                {
                    if (Start)
                        beam.StartReleases = false;

                    if (End)
                        beam.EndReleases = false;
                }
            }
        }
        /// <summary>
        /// Draws diamond markers near the ends of every beam that has a start or end offset.
        /// </summary>
        public void MDrawBeamOffsets()
        {
            // Offset markers sit 5% from each end, the same spot as release markers. A beam with
            // both a release and an offset draws both markers at one point.
            var beams = _MF1.CBD1._Beams;
            if (beams == null) return;

            foreach (var beam in beams)
            {
                if (!beam.InViewB) continue;
                var A = beam.Startcord;
                var B = beam.Endcord;

                Vector3 dir = B - A;
                float len = dir.Length;
                if (len <= float.Epsilon) continue;

                Vector3 unit = dir / len;
                float offset = len * 0.05f;         // 5% of length

                // Start offset
                if (beam.GStartOffset.LengthSquared > float.Epsilon)
                {
                    Vector3 P1 = A + unit * offset;
                    MDrawDiamondpoints(new List<Vector3> { P1 });
                }

                // End offset
                if (beam.GEndOffset.LengthSquared > float.Epsilon)
                {
                    Vector3 P2 = B - unit * offset;
                    MDrawDiamondpoints(new List<Vector3> { P2 });
                }
            }

            // Set on every call, even when no beam has an offset.
            _MF1._showoffset = true;
        }

        /// <summary>
        /// Draws the release points of all beams as points in 3D.
        /// </summary>

        public void MDrawReleasePoints()
        {
            // Reads each beam's release flags directly rather than ReleaseNodes. The markers
            // therefore follow MAddreleases and MRemoveReleases immediately.
            GL.PointSize(10f);
            GL.Color3(0f, 0.6f, 0f);       // DARK GREEN
            GL.Begin(PrimitiveType.Points);

            foreach (var beam in _MF1.CBD1._Beams)
            {
                if (!beam.InViewB) continue;
                Vector3 A = beam.Startcord;
                Vector3 B = beam.Endcord;

                Vector3 dir = B - A;
                float len = dir.Length;
                if (len <= float.Epsilon) continue;

                Vector3 unit = dir / len;
                float offset = len * 0.05f; // 5% from each end

                if (beam.StartReleases)
                    GL.Vertex3(A + unit * offset);

                if (beam.EndReleases)
                    GL.Vertex3(B - unit * offset);
            }

            GL.End();
        }

        /// <summary>
        /// Draws small filled diamond shapes at given points using GL quads with offset in X and Y.
        /// The diamond size is fixed in world units.
        /// </summary>
        public void MDrawDiamondpoints(List<Vector3> points)
        {
            if (points == null || points.Count == 0)
                return;

            // Half-diagonal in world units, so each diamond is 0.16 across and shrinks on screen
            // as the view zooms out. It lies in the XY plane at the centre's Z, so it is seen
            // edge-on when looking along X or Y.
            float diamondSize = 0.08f;

            GL.Color3(1f, 0f, 0.5f); // Magenta
            // Fill mode is left set after return.
            GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill); // Filled

            foreach (var center in points)
            {
                // Each diamond gets its own Begin/End pair.
                GL.Begin(PrimitiveType.Quads);

                // Diamond shape
                GL.Vertex3(center.X, center.Y + diamondSize, center.Z); // Top
                GL.Vertex3(center.X + diamondSize, center.Y, center.Z); // Right
                GL.Vertex3(center.X, center.Y - diamondSize, center.Z); // Bottom
                GL.Vertex3(center.X - diamondSize, center.Y, center.Z); // Left

                GL.End();
            }
        }
        /// <summary>
        /// Cleared at the start of MAddreleases and appended to by MReleasePointsforEditorFile.
        /// </summary>
        public List<Vector3> ReleaseNodes = new List<Vector3>();
    }



}
