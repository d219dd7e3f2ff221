using System.Collections.Generic;
using System.Linq;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    /// <summary>
    /// Edits nodes after they are created: moves them with the beam ends on them, and inserts
    /// nodes on the selected beams, splitting the beams there. The Draw methods need the GL context
    /// (render thread); the others run on the UI thread.
    /// </summary>
    public class CEditItems
    {
        public List<Vector3> MidNodes = new List<Vector3>(); // preview of the nodes to insert
        public List<CNodeData> NewInsertNodes = new List<CNodeData>(); // nodes made by the last insert
        private CMainframe _MF1;
        private Form104 _F104;
        private Form106 _F106;

        public void MIntialize(CMainframe AMF1, Form104 AF104, Form106 AF106)
        {
            _MF1 = AMF1;
            _F104 = AF104;
            _F106 = AF106;
        }

        /// <summary>
        /// Draws the vertices in view as points, selected ones larger and in red.
        /// </summary>
        public void DrawVertices(List<CVertexData> AVertices)
        {
            GL.Disable(EnableCap.Lighting);
            foreach (bool selected in new[] { false, true })
            {
                GL.PointSize(selected ? 10f : 6f);
                GL.Color3(selected ? 1f : 0f, 0f, selected ? 0f : 1f);
                GL.Begin(PrimitiveType.Points);
                foreach (var v in AVertices)
                {
                    if (v.InViewV && v.Selectionsts == selected)
                        GL.Vertex3(v.GlobalCoordinate);
                }
                GL.End();
            }
            GL.PointSize(1f);
        }

        /// <summary>
        /// Rebuilds CD1.ReleaseNodes from the beams' release flags: a point 5% in from each
        /// released end, as CDisplay.MReleasePointsforEditorFile places them.
        /// </summary>
        public void MUpdateReleaseNodes()
        {
            var points = new List<Vector3>();
            foreach (var b in _MF1.CBD1._Beams)
            {
                Vector3 dir = b.Endcord - b.Startcord;
                float len = dir.Length;
                if (len <= float.Epsilon) continue;
                Vector3 step = dir / len * (len * 0.05f);
                if (b.StartReleases) points.Add(b.Startcord + step);
                if (b.EndReleases) points.Add(b.Endcord - step);
            }
            _MF1.CD1.ReleaseNodes = points;
        }

        /// <summary>
        /// Moves the nodes by AOffset, and every beam end that lay within 1e-4 of one of them
        /// before the move, so the beams stay on their nodes. Ends are matched against the old
        /// positions only, so an end is never moved twice.
        /// </summary>
        public void MMovenodes(List<CNodeData> ANodes, Vector3 AOffset)
        {
            var nodes = ANodes.Distinct().ToList();
            var olds = nodes.Select(n => n.Coordinates).ToList();
            foreach (var b in _MF1.CBD1._Beams)
            {
                bool start = olds.Any(p => (b.Startcord - p).LengthSquared < 1e-8f);
                bool end = olds.Any(p => (b.Endcord - p).LengthSquared < 1e-8f);
                if (start) b.Startcord += AOffset;
                if (end) b.Endcord += AOffset;
            }
            foreach (var n in nodes)
                n.Coordinates += AOffset;
        }

        /// <summary>
        /// Fills MidNodes with the points dividing each selected beam into ASegments equal parts
        /// (2 gives the mid-point).
        /// </summary>
        public void MCalculateMidNodes(int ASegments)
        {
            var points = new List<Vector3>();
            foreach (var b in _MF1.CBD1._Beams.Where(b => b.beamSelectionsts))
            {
                for (int k = 1; k < ASegments; k++)
                    points.Add(b.Startcord + (b.Endcord - b.Startcord) * k / ASegments);
            }
            MidNodes = points;
        }

        /// <summary>
        /// Draws MidNodes as orange points while MF._drawMidNode is set (MDraw).
        /// </summary>
        public void MDrawMidNodes()
        {
            GL.Disable(EnableCap.Lighting);
            GL.PointSize(10f);
            GL.Color3(1f, 0.5f, 0f);
            GL.Begin(PrimitiveType.Points);
            foreach (var p in MidNodes)
                GL.Vertex3(p);
            GL.End();
            GL.PointSize(1f);
        }

        /// <summary>
        /// Adds a node at each MidNodes point that lies on a selected beam (not at its ends) and
        /// replaces that beam by the segments between its nodes, made with CAB1.CreateBeam. The
        /// segments keep the beam's section, material, beta, staircase and local offsets; the first
        /// keeps the start release and global start offset, the last the end ones.
        /// </summary>
        public void MInsertNodes()
        {
            NewInsertNodes = new List<CNodeData>();
            var split = new List<CBeamData>();
            foreach (var b in _MF1.CBD1._Beams.Where(b => b.beamSelectionsts).ToList())
            {
                Vector3 dir = b.Endcord - b.Startcord;
                float len2 = dir.LengthSquared;
                if (len2 <= 1e-8f) continue;
                // Points within 0.01 of the beam line and more than 0.01 from both ends, from
                // start to end.
                var points = MidNodes
                    .Select(p => new { p, t = Vector3.Dot(p - b.Startcord, dir) / len2 })
                    .Where(x => (x.p - (b.Startcord + dir * x.t)).LengthSquared < 0.0001f
                             && (x.p - b.Startcord).LengthSquared >= 0.0001f && (x.p - b.Endcord).LengthSquared >= 0.0001f
                             && x.t > 0 && x.t < 1)
                    .OrderBy(x => x.t)
                    .Select(x => x.p)
                    .ToList();
                CNodeData first = MFindnode(b.Startcord);
                CNodeData last = MFindnode(b.Endcord);
                if (points.Count == 0 || first == null || last == null) continue;

                var chain = new List<CNodeData> { first };
                foreach (var p in points)
                {
                    int count = _MF1.CND1._Nodes.Count;
                    _MF1.CND1.MAddnodeinlist(b.Site, b.Zone, b.Deptname, b.StructureName, p, Vector3.Zero, false, true);
                    CNodeData node = MFindnode(p);
                    if (_MF1.CND1._Nodes.Count > count) NewInsertNodes.Add(node);
                    if (!chain.Contains(node)) chain.Add(node);
                }
                chain.Add(last);

                for (int i = 0; i < chain.Count - 1; i++)
                {
                    bool isFirst = i == 0, isLast = i == chain.Count - 2;
                    int count = _MF1.CBD1._Beams.Count;
                    _MF1.CAB1.CreateBeam(chain[i], chain[i + 1], b.ProfileType, b.SectionName, b.MaterialName, b.BetaV,
                        isFirst ? b.GStartOffset : Vector3.Zero, isLast ? b.GEndOffset : Vector3.Zero, b.LStartOffset, b.LEndOffset);
                    // No new beam means one already joins these two nodes.
                    if (_MF1.CBD1._Beams.Count == count) continue;
                    CBeamData s = _MF1.CBD1._Beams[_MF1.CBD1._Beams.Count - 1];
                    s.D = b.D;
                    s.Bf = b.Bf;
                    s.Tf = b.Tf;
                    s.Tw = b.Tw;
                    s.StaircaseName = b.StaircaseName;
                    s.StartReleases = isFirst && b.StartReleases;
                    s.EndReleases = isLast && b.EndReleases;
                }
                split.Add(b);
            }
            // The render thread enumerates _Beams, so the split beams are dropped by assigning a
            // new list.
            _MF1.CBD1._Beams = _MF1.CBD1._Beams.Where(b => !split.Contains(b)).ToList();
        }

        // The first node within 0.01 of APoint, as MAddnodeinlist matches duplicates.
        private CNodeData MFindnode(Vector3 APoint)
        {
            return _MF1.CND1._Nodes.FirstOrDefault(n => (n.Coordinates - APoint).LengthSquared < 0.0001f);
        }
    }
}
