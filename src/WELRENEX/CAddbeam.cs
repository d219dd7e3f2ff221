using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace WELRENEX
{
    /// <summary>
    /// Adds beams between two clicked nodes (Geometry > Beam) or between two given nodes
    /// (CreateBeam), and draws every beam as a line. nodeclickcounter is 0 while waiting for the
    /// first end node and 1 once it is picked, as in CDimensions.
    /// </summary>
    public class CAddbeam
    {
        public CMainframe _MF1 { get; set; }
        public Form106 _F106 { get; set; }
        public Form104 _F104 { get; set; }
        public Form105 _F105 { get; set; }

        public int nodeclickcounter;
        CNodeData firstnode;
        bool Islineactive;

        public void MInitialize(CMainframe AMF1, Form106 AF106, Form104 AF104, Form105 AF105)
        {
            _MF1 = AMF1;
            _F106 = AF106;
            _F104 = AF104;
            _F105 = AF105;
        }

        /// <summary>
        /// Draws every beam in view as a line from start to end node, without offsets (CDisplay
        /// shows those). Selected beams are red and wider.
        /// </summary>
        public void MAddline(CBeamData ACBD1)
        {
            if (!_MF1._drawcenterline)
                return;

            var beams = ACBD1._Beams.ToList();
            GL.Disable(EnableCap.Lighting);

            // Line width cannot change inside Begin/End, so plain and selected beams are two passes.
            GL.LineWidth(2f);
            GL.Color3(0f, 0f, 0f); // Black
            GL.Begin(PrimitiveType.Lines);
            foreach (var beam in beams)
            {
                if (beam.InViewB && !beam.beamSelectionsts)
                {
                    GL.Vertex3(beam.Startcord);
                    GL.Vertex3(beam.Endcord);
                }
            }
            GL.End();

            GL.LineWidth(4f);
            GL.Color3(1f, 0f, 0f); // Red: selected
            GL.Begin(PrimitiveType.Lines);
            foreach (var beam in beams)
            {
                if (beam.InViewB && beam.beamSelectionsts)
                {
                    GL.Vertex3(beam.Startcord);
                    GL.Vertex3(beam.Endcord);
                }
            }
            GL.End();

            GL.LineWidth(1f);
        }

        /// <summary>
        /// Rubber band from the first picked node to the cursor while a beam is half drawn.
        /// </summary>
        public void MDrawtempline()
        {
            if (firstnode != null && Islineactive)
            {
                GL.Disable(EnableCap.Lighting);
                GL.LineWidth(3f);
                GL.Color3(Color.DeepSkyBlue);
                GL.Begin(PrimitiveType.Lines);
                GL.Vertex3(firstnode.Coordinates);
                GL.Vertex3(_MF1.MouseWcord);
                GL.End();
            }
        }

        /// <summary>
        /// Drops a half-drawn beam. Beam mode itself stays on (Form105 ends it).
        /// </summary>
        public void CancelBeamMode()
        {
            if (firstnode != null)
                firstnode.Selectionsts = false;
            // The picks also went into the node selection (MNodeSelectcursor), which Delete > Node reads.
            _MF1.CND1.CNS1._Selectednodes.RemoveAll(n => n == firstnode?.Nodename);
            firstnode = null;
            nodeclickcounter = 0;
            Islineactive = false;
        }

        /// <summary>
        /// First click picks the start node, second click the end node and adds the beam with the
        /// section, material and beta chosen in Form105. A second click on the start node is
        /// ignored.
        /// </summary>
        public void MAddbeamonclick(CNodeData AClickednode, Vector3 AGStartOffset, Vector3 AGEndOffset, Vector3 ALStartOffset, Vector3 ALEndOffset)
        {
            if (AClickednode == null)
                return;

            if (nodeclickcounter == 0)
            {
                firstnode = AClickednode;
                firstnode.Selectionsts = true;
                Islineactive = true;
                nodeclickcounter = 1;
                return;
            }

            if (AClickednode == firstnode)
                return;

            CreateBeam(firstnode, AClickednode, _F105.ProfileType, _F105.SectionName, _F105.MaterialName, _F105.BetaAngle,
                AGStartOffset, AGEndOffset, ALStartOffset, ALEndOffset);
            _MF1.CND1.CNS1._Selectednodes.RemoveAll(n => n == AClickednode.Nodename);
            CancelBeamMode();
            _F106.MPrintbeamlist();
        }

        /// <summary>
        /// Appends a beam from AStartNode to AEndNode. Adds nothing when a node is missing, both
        /// are the same node, the ends are closer than 0.0001, or a beam already joins the two
        /// positions (either direction, within 0.01). Callers compare _Beams.Count to tell.
        /// </summary>
        public void CreateBeam(CNodeData AStartNode, CNodeData AEndNode, string AProfileType, string ASectionName, string AMaterialName, string ABetaV, Vector3 AGStartOffset, Vector3 AGEndOffset, Vector3 ALStartOffset, Vector3 ALEndOffset)
        {
            if (AStartNode == null || AEndNode == null || AStartNode == AEndNode)
                return;

            Vector3 start = AStartNode.Coordinates;
            Vector3 end = AEndNode.Coordinates;
            if ((end - start).Length < 0.0001f)
                return;

            var beams = _MF1.CBD1._Beams;
            if (beams.Any(b => ((b.Startcord - start).LengthSquared < 0.0001f && (b.Endcord - end).LengthSquared < 0.0001f)
                            || ((b.Startcord - end).LengthSquared < 0.0001f && (b.Endcord - start).LengthSquared < 0.0001f)))
                return;

            // Numbers restart from the highest ID, as CNodeData.MAddnodeinlist does, so IDs loaded
            // from a file are not handed out again.
            if (beams.Count > 0)
                _MF1.CBD1._nextID = beams.Max(b => b.ID);
            _MF1.CBD1._nextID++;

            var beam = new CBeamData
            {
                ID = _MF1.CBD1._nextID,
                Beamname = $"B{_MF1.CBD1._nextID}",
                Site = AStartNode.Site,
                Zone = AStartNode.Zone,
                Deptname = AStartNode.Deptname,
                StructureName = AStartNode.StructureName,
                Startcord = start,
                Endcord = end,
                ProfileType = AProfileType,
                SectionName = ASectionName,
                MaterialName = AMaterialName,
                BetaV = ABetaV,
                GStartOffset = AGStartOffset,
                GEndOffset = AGEndOffset,
                LStartOffset = ALStartOffset,
                LEndOffset = ALEndOffset,
                InViewB = true,
                ViewProfile = true,
                ViewReleases = true,
                beamSelectionsts = false,
                StaircaseName = ""
            };

            // Sizes come from the profile of that name (mm).
            var profile = string.IsNullOrEmpty(ASectionName) ? null : _MF1.CPL1._ProfileList.FirstOrDefault(p => p.SectionName == ASectionName);
            if (profile != null)
            {
                beam.D = profile.D;
                beam.Bf = profile.Bf;
                beam.Tf = profile.Tf;
                beam.Tw = profile.Tw;
                if (string.IsNullOrEmpty(beam.ProfileType))
                    beam.ProfileType = profile.ProfileType;
            }

            // A new list is assigned, so the render thread's loops over the old one are not broken.
            _MF1.CBD1._Beams = new List<CBeamData>(beams) { beam };
            _MF1.CBD1.MUpdateTreeView(beam);
        }
    }
}
