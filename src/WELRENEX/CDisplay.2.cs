/*
 * Immediate-mode OpenGL drawing helpers and per-beam end-release flags for the model's beams.
 * MBeamdistribution colors the two end segments of every beam. Releases are booleans on each beam,
 * which are set or cleared for the selected beams by a trimmed, case-insensitive name match.
 * MDrawReleasePoints and MDrawBeamOffsets mark positions 5% of the beam length in from a flagged
 * end. MReleasePointsforEditorFile computes the same positions into a point list instead of
 * drawing them. Several methods set display flags on the mainframe. The draw methods must run
 * while a GL context is current.
 */
using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using WELRENEX.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static COMPUTERGRAPHICS3D.CMainframe;

namespace WELRENEX
{
    public class CDisplay
    {
        public CMainframe _MF1 { get; set; }
        public COMPUTERGRAPHICS3D.Form104 _F104 { get; set; }
        public COMPUTERGRAPHICS3D.Form106 _F106 { get; set; }

        public List<Vector3> ReleaseNodes = new List<Vector3>();
        public void MIntialize(CMainframe AMF1, COMPUTERGRAPHICS3D.Form104 AF104, COMPUTERGRAPHICS3D.Form106 AF106)
        {
            _MF1 = AMF1;
            _F104 = AF104;
            _F106 = AF106;
        }

        public void MBeamdistribution()
        {
            List<CBeamData> beam = _MF1.CBD1._Beams;
            if (beam == null || beam.Count == 0) { return; }
            GL.Disable(EnableCap.Lighting);
            GL.Enable(EnableCap.DepthTest);
            GL.LineWidth(7.0f);
            // A single Lines batch covers all beams, and each consecutive vertex pair is a
            // separate segment.
            GL.Begin(PrimitiveType.Lines);

            foreach (var d in beam)
            {
                Vector3 A = d.Startcord;
                Vector3 B = d.Endcord;
                Vector3 direction = (B - A);
                float length = direction.Length;

                Vector3 unitvector = direction / length;

                // The two end segments are each 15% of the length, e.g. a 10-unit beam gets 1.5
                // units green at the start and 1.5 units blue at the end, with the middle undrawn.
                float distance = length * 0.15f;

                Vector3 Sp = A + unitvector * distance;
                GL.Color3(0f, 0.6f, 0f);
                GL.Vertex3(A);
                GL.Vertex3(Sp);

                Vector3 Ep = B - unitvector * distance;
                GL.Color3(0.0f, 0.0f, 1.0f);
                GL.Vertex3(Ep);
                GL.Vertex3(B);

            }
            GL.End();
        }

        public void MAddreleases(bool Start,bool End)
        {
            // The computed release point list is emptied before the flags are updated.
            ReleaseNodes.Clear();
            var selectedBeams = _MF1.CBD1.CBS1._Selectedbeams;
            var beamlist = _MF1.CBD1._Beams;
            if (selectedBeams == null || selectedBeams.Count == 0)
            {
                return;
            }
            foreach (var beam in beamlist)
            {
                // Trimmed names are compared ignoring case, so " b1" in the selection matches a
                // beam named "B1".
                if (selectedBeams.Any(n => n.Trim().Equals(beam.Beamname.Trim(), StringComparison.OrdinalIgnoreCase)))
                {
                    // Flags are only ever set to true here, so passing false for an end leaves
                    // that end's existing flag unchanged.
                    if (Start)
                    {
                        beam.StartReleases = true;
                    }
                    if (End)
                    {
                        beam.EndReleases = true;
                    }
                }
            }
            _MF1._showReleasePoints = true;
        }

        public void MReleasePointsforEditorFile(Vector3 A, Vector3 B , bool start ,  bool end)
        {
            Vector3 direction = (B - A);
            float length = direction.Length;
            // Zero-length beams are skipped, which avoids dividing by a zero length below.
            if (length <= float.Epsilon)
            { return; }

            Vector3 unitvector = direction / length;

            // The marker sits 5% of the length in from each end, e.g. 1 unit in on a 20-unit beam.
            float distance = length * 0.05f;
            if (start)
            {
                Vector3 RPs = A + unitvector * distance;
                // Points go into the ReleaseNodes list held by the mainframe's CD1 and add to what
                // is already there.
                _MF1.CD1.ReleaseNodes.Add(RPs);
            }
            if (end)
            {
                Vector3 RPe = B - unitvector * distance;
                _MF1.CD1.ReleaseNodes.Add(RPe);
            }
            _MF1._showReleasePoints = true;
        }

        public void MRemoveReleases(bool Start , bool End)
        {
            var selectedBeams = _MF1.CBD1.CBS1._Selectedbeams;
            var beamlist = _MF1.CBD1._Beams;

            if (selectedBeams == null || selectedBeams.Count == 0)
            {
                return;
            }
            foreach (var beam in beamlist)
            {
                if (selectedBeams.Any(n => n.Trim().Equals(beam.Beamname.Trim(), StringComparison.OrdinalIgnoreCase)))
                {
                    // As with adding, only true arguments change a flag, and here the change
                    // clears it.
                    if (Start)
                    {
                        beam.StartReleases = false;
                    }
                    if (End)
                    {
                        beam.EndReleases = false;
                    }
                }
            }
        }

        public void MDrawBeamOffsets()
        {
            var beamlist = _MF1.CBD1._Beams;
            if (beamlist == null)
            { return; }

            foreach (var beam in beamlist)
            {

                Vector3 A = beam.Startcord;
                Vector3 B = beam.Endcord;
                Vector3 direction = (B - A);
                float length = direction.Length;


                if (length <= float.Epsilon)
                {
                    continue;
                }

                Vector3 unitvector = direction / length;
                float distance = length * 0.05f;

                // An offset counts as present when its squared length exceeds float.Epsilon, so
                // tiny nonzero offsets are treated as none.
                if (beam.GStartOffset.LengthSquared > float.Epsilon)
                {
                    Vector3 OSp = A + unitvector * distance;
                    var offsets = new List<Vector3>
                    {
                        OSp
                    };
                    // Each diamond is drawn through a one-element list, so this call draws a
                    // single marker.
                    MDrawDiamondpoints(offsets);
                }
                if (beam.GEndOffset.LengthSquared > float.Epsilon)
                {
                    Vector3 OEp = B - unitvector * distance;
                    var offsetend = new List<Vector3>
                    {
                        OEp
                    };
                    MDrawDiamondpoints(offsetend);
                }
            }
            _MF1._showoffset = true;
        }

        public void MDrawReleasePoints()
        {
            // All release markers go into one Points batch, drawn at the same 5% positions that
            // MReleasePointsforEditorFile computes.
            GL.PointSize(10f);
            GL.Color3(0f, 0.6f, 0f);
            GL.Begin(PrimitiveType.Points);

            foreach (var beam in _MF1.CBD1._Beams)
            {

                Vector3 A = beam.Startcord;
                Vector3 B = beam.Endcord;
                Vector3 direction = (B - A);
                float length = direction.Length;


                if (length <= float.Epsilon)
                {
                    continue;
                }

                Vector3 unitvector = direction / length;
                float distance = length * 0.05f;

                if (beam.StartReleases)
                {
                    Vector3 RPs = A + unitvector * distance;
                    GL.Vertex3(RPs);
                }
                if (beam.EndReleases)
                {
                    Vector3 RPe = B - unitvector * distance;
                    GL.Vertex3(RPe);
                }
            }
            GL.End();
        }

        public void MDrawDiamondpoints(List<Vector3> points)
        {
            if (points == null || points.Count == 0)
                return;

            // The size is a fixed world-space half-diagonal, so for p=(1,2,3) the corners are
            // (1,2.08,3), (1.08,2,3), (1,1.92,3) and (0.92,2,3), all in the XY plane.
            float size = 0.08f; // size of diamond

            GL.Color3(1f, 0f, 0.5f); // rose color
            // Fill mode is set on both faces and stays in effect for later drawing.
            GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);

            foreach (var p in points)
            {
                // Each diamond is its own Quads batch of four vertices.
                GL.Begin(PrimitiveType.Quads);

                GL.Vertex3(p.X, p.Y + size, p.Z);
                GL.Vertex3(p.X + size, p.Y, p.Z);
                GL.Vertex3(p.X, p.Y - size, p.Z);
                GL.Vertex3(p.X - size, p.Y, p.Z);

                GL.End();
            }
        }
    }
}
