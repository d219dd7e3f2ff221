/*
 * Builds staircase geometry from a selected start node. It adds four corner nodes, two sloped
 * stringer beams along the long edges and one tread beam per riser, all rotated about a vertical
 * axis through the start node by BetaAngle. Nodes are reused when one already lies within 0.001 of
 * a computed point. After each CreateBeam call, the beam list count is checked and the last beam
 * is taken as the new one, which then gets its section and staircase name. Every beam added after
 * the starting count, together with the collected nodes, is registered as a STAIRCASE group.
 * CreateCopiedStaircase clones a staircase's parameters under the next free ID.
 */
using OpenTK;
using WELRENEX.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using static COMPUTERGRAPHICS3D.CMainframe;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public class CDrawStaircase
    {
        public CMainframe _MF1 { get; set; }

        public List<CStaircaseD> Staircases { get; set; } = new List<CStaircaseD>();
        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        public void MDrawStair(CStaircaseD stair, string selectedNodeName)
        {
            // CND1 is checked for null before its node list is read.
            if (_MF1.CND1 == null || _MF1.CND1._Nodes.Count == 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(selectedNodeName))
            {
                return;
            }

            var CND1 = _MF1.CND1._Nodes.FirstOrDefault(x => x.Nodename == selectedNodeName);
            var name = stair.Name;

            if (CND1 == null)
            {
                return;
            }

            // The named node must also be currently selected, otherwise nothing is built.
            if (!CND1.Selectionsts)
            {
                return;
            }

            Vector3 nodestart = CND1.Coordinates;
            stair.StartNodeName = CND1.Nodename;

            float betaAngle = stair.BetaAngle;
            List<CNodeData> stairNodes = new List<CNodeData>();

            AddStairNode(stairNodes, CND1, stair);

            // Beams appended from this index onward make up the staircase group at the end.
            int beamstart = _MF1.CBD1._Beams.Count;
            // For example, Height 3 with RiserNo 10 gives 0.3 per riser.
            float riserHeight = stair.Height / stair.RiserNo;

            List<Vector3> risernode = new List<Vector3>();
            float x0 = nodestart.X;
            float y0 = nodestart.Y;

            risernode.Add(nodestart);

            float x1 = x0 + stair.TreadWidth / 2;
            float y1 = y0 + 0;
            risernode.Add(new Vector3(x1, y1, nodestart.Z));

            for (int i = 1; i < stair.RiserNo; i++)
            {
                y1 += riserHeight;
                x1 += stair.TreadWidth;
                risernode.Add(new Vector3(x1, y1, nodestart.Z));
            }

            // The top point is Height above the start node, at its Z.
            Vector3 Rlast = new Vector3((nodestart.X + (stair.TreadWidth * stair.RiserNo)), nodestart.Y + stair.Height, nodestart.Z);
            // The top point lies TreadWidth*RiserNo along X, e.g. start (0,0,0) with TreadWidth
            // 0.25, 10 risers and Height 3 gives (2.5,3,0) before rotation.
            Vector3 newRlast = RotateStairPointAboutYAxis(Rlast, nodestart, betaAngle);
            // Offsetting along Z by ClearWidth before rotating gives the parallel far edge of the
            // stair.
            Vector3 ClearWidthVector = new Vector3(0, 0, stair.ClearWidth);
            Vector3 newRlast2 = RotateStairPointAboutYAxis(Rlast, nodestart, betaAngle);
            // Because a node already exists at nodestart, Node1 resolves to the start node itself.
            CNodeData Node1 = GetOrCreateNode(nodestart, CND1);
            CNodeData Node2 = GetOrCreateNode(newRlast, CND1);
            Vector3 Coord3 = nodestart + ClearWidthVector;
            Vector3 Coord4 = Rlast + ClearWidthVector;
            Vector3 newRCoord3 = RotateStairPointAboutYAxis(Coord3, nodestart, betaAngle);
            Vector3 newRCoord4 = RotateStairPointAboutYAxis(Coord4, nodestart, betaAngle);
            CNodeData Node3 = GetOrCreateNode(newRCoord3, CND1);
            CNodeData Node4 = GetOrCreateNode(newRCoord4, CND1);
            AddStairNode(stairNodes, Node1, stair);
            AddStairNode(stairNodes, Node2, stair);
            AddStairNode(stairNodes, Node3, stair);
            AddStairNode(stairNodes, Node4, stair);

            // Dividing by 1000 scales the section depth and gap to coordinate units, e.g. SectionD
            // 200 and ClearGap 20 give an offset of 0.1-0.02=0.08.
            float stringerOffset = stair.SectionD / 2f / 1000f;
            float clearGap = stair.ClearGap / 1000f;

            int beamCountBeforeStringer1 = _MF1.CBD1._Beams.Count;
            _MF1.CAB1.CreateBeam(Node1, Node2, "", "", "", "180", Vector3.Zero, Vector3.Zero, Vector3.Zero, Vector3.Zero);

            // Section and name are assigned only if CreateBeam actually appended a beam.
            if (_MF1.CBD1._Beams.Count > beamCountBeforeStringer1)
            {
                var stringer1 = _MF1.CBD1._Beams[_MF1.CBD1._Beams.Count - 1];
                AssignStringerSection(stringer1, stair);
                SetStaircaseBeam(stringer1, stair);
                // The two stringers get opposite Y offsets of the same size, +0.08 here and -0.08
                // for the second one in the example above.
                stringer1.LStartOffset = new Vector3(0f, stringerOffset - clearGap, 0f);
                stringer1.LEndOffset = new Vector3(0f, stringerOffset - clearGap, 0f);
            }

            int beamCountBeforeStringer2 = _MF1.CBD1._Beams.Count;

            _MF1.CAB1.CreateBeam(Node3, Node4, "", "", "", "", Vector3.Zero, Vector3.Zero, Vector3.Zero, Vector3.Zero);

            if (_MF1.CBD1._Beams.Count > beamCountBeforeStringer2)
            {
                var stringer2 = _MF1.CBD1._Beams[_MF1.CBD1._Beams.Count - 1];
                AssignStringerSection(stringer2, stair);
                SetStaircaseBeam(stringer2, stair);
                stringer2.LStartOffset = new Vector3(0f, -stringerOffset + clearGap, 0f);
                stringer2.LEndOffset = new Vector3(0f, -stringerOffset + clearGap, 0f);
            }

            // ---------------- Treads ----------------
            float treadStartX = CND1.Coordinates.X + stair.TreadWidth / 2f;
            // Treads start at the start node's height and at half a tread width along X, e.g.
            // X=0.125, 0.375 and so on with Y rising 0.3 per step.
            float treadY = CND1.Coordinates.Y;

            for (int i = 0; i < stair.RiserNo; i++)
            {
                Vector3 A = new Vector3(treadStartX, treadY, nodestart.Z);
                // The tread spans the clear width in Z, and both ends are rotated with the rest of
                // the stair.
                Vector3 B = new Vector3(treadStartX, treadY, nodestart.Z + stair.ClearWidth);

                Vector3 TA = RotateStairPointAboutYAxis(A, nodestart, betaAngle);
                Vector3 TB = RotateStairPointAboutYAxis(B, nodestart, betaAngle);

                CNodeData RiserNode1 = GetOrCreateNode(TA, CND1);
                CNodeData RiserNode2 = GetOrCreateNode(TB, CND1);

                AddStairNode(stairNodes, RiserNode1, stair);
                AddStairNode(stairNodes, RiserNode2, stair);

                // Either node can be null if the lookup after adding finds no match, in which case
                // that tread is skipped.
                if (RiserNode1 != null && RiserNode2 != null)
                {
                    int beamCountBefore = _MF1.CBD1._Beams.Count;

                    _MF1.CAB1.CreateBeam(
                        RiserNode1,
                        RiserNode2,
                        "", "", "", "",
                        Vector3.Zero,
                        Vector3.Zero,
                        Vector3.Zero,
                        Vector3.Zero
                    );

                    if (_MF1.CBD1._Beams.Count > beamCountBefore)
                    {
                        var treadBeam = _MF1.CBD1._Beams[_MF1.CBD1._Beams.Count - 1];
                        AssignTreadSection(treadBeam, stair);
                        SetStaircaseBeam(treadBeam, stair);
                    }
                }

                // The next tread is one tread width further and one riser higher.
                treadStartX += stair.TreadWidth;
                treadY += riserHeight;
            }

            // Assign rotated Staircase grouping

            string nodest = string.Join(",", stairNodes
                            .Where(x => x != null)
                            .Select(x => x.Nodename)
                            .Distinct());
            // The group takes every beam added since beamstart, so a beam added at the far end of
            // the list from elsewhere during this call would also be included.
            string beamest = string.Join(",", _MF1.CBD1._Beams
                            .Skip(beamstart).
               Select(x => x.Beamname)
               .Distinct());

            _MF1.CG1.MAddgroupinlist("STAIR", "STAIRCASE", nodest, beamest);
            // The start node is deselected so the same click does not trigger another build.
            CND1.Selectionsts = false;
        }


        private void AssignTreadSection(CBeamData treadBeam, CStaircaseD stair)
        {
            if (treadBeam == null)
                return;

            // Tread widths are multiplied by 1000 for the section, e.g. TreadWidth 0.25 gives Bf
            // 250.
            treadBeam.ProfileType = "S1";
            treadBeam.Bf = stair.TreadWidth * 1000;
            treadBeam.D = stair.TreadThickness * 1000;
        }

        private void AssignStringerSection(CBeamData stringerBeam, CStaircaseD stair)
        {
            if (stringerBeam == null)
                return;

            // Stringer section values are copied unscaled from the staircase.
            stringerBeam.ProfileType = stair.SectionProfile;
            stringerBeam.D = stair.SectionD;
            stringerBeam.Bf = stair.SectionBf;
            stringerBeam.Tf = stair.SectionTf;
            stringerBeam.Tw = stair.SectionTw;
        }

        /// <summary>
        /// Tags the node with the staircase name and adds it to the list only once, judged by
        /// reference.
        /// </summary>
        private void AddStairNode(List<CNodeData> stairNodes, CNodeData node, CStaircaseD stair)
        {
            if (node == null)
                return;

            node.StaircaseName = stair.Name;

            if (!stairNodes.Contains(node))
                stairNodes.Add(node);
        }

        private void SetStaircaseBeam(CBeamData beam, CStaircaseD stair)
        {
            if (beam == null)
                return;

            beam.StaircaseName = stair.Name;
        }

        public CStaircaseD CreateCopiedStaircase(CStaircaseD sourceStaircase)
        {
            // The next ID is the highest existing ID plus one, or 1 for an empty list, e.g. IDs 1
            // and 4 give 5 and the name "SC 5".
            int nextID = _MF1.CDSC1.Staircases.Any()
                ? _MF1.CDSC1.Staircases.Max(x => x.ID) + 1
                : 1;

            CStaircaseD copiedStaircase = new CStaircaseD
            {
                ID = nextID,
                Name = $"SC {nextID}",

                Height = sourceStaircase.Height,
                RiserNo = sourceStaircase.RiserNo,
                TreadWidth = sourceStaircase.TreadWidth,
                TreadThickness = sourceStaircase.TreadThickness,
                ClearWidth = sourceStaircase.ClearWidth,
                BetaAngle = sourceStaircase.BetaAngle,

                SectionName = sourceStaircase.SectionName,
                SectionProfile = sourceStaircase.SectionProfile,
                SectionD = sourceStaircase.SectionD,
                SectionBf = sourceStaircase.SectionBf,
                SectionTf = sourceStaircase.SectionTf,
                SectionTw = sourceStaircase.SectionTw
            };

            _MF1.CDSC1.Staircases.Add(copiedStaircase);
            return copiedStaircase;
        }
        /// <summary>
        /// Rotates about a vertical line through the pivot and leaves Y unchanged, e.g. point
        /// (1,0,0), pivot origin and 90° give (0,0,-1).
        /// </summary>
        private Vector3 RotateStairPointAboutYAxis(Vector3 point, Vector3 pivotPoint, float betaAngle)
        {
            float angleInRadian = betaAngle * (float)Math.PI / 180f;

            float cos = (float)Math.Cos(angleInRadian);
            float sin = (float)Math.Sin(angleInRadian);

            float dx = point.X - pivotPoint.X;
            float dz = point.Z - pivotPoint.Z;

            float rotatedX = pivotPoint.X + (dx * cos + dz * sin);
            float rotatedZ = pivotPoint.Z + (-dx * sin + dz * cos);

            return new Vector3(rotatedX, point.Y, rotatedZ);
        }
        /// <summary>
        /// Returns the first node within 0.001 of the coordinate. Otherwise it adds a node carrying
        /// the reference node's Site, Zone, Deptname and StructureName, then searches again, so the
        /// result is null if the added node cannot be found.
        /// </summary>
        private CNodeData GetOrCreateNode(Vector3 coordinate, CNodeData referenceNode)
        {
            var existingNode = _MF1.CND1.MGetallnode()
                .FirstOrDefault(n => Vector3.Distance(n.Coordinates, coordinate) < 0.001f);

            if (existingNode != null)
            {
                return existingNode;
            }

            _MF1.CND1.MAddnodeinlist(
                referenceNode.Site,
                referenceNode.Zone,
                referenceNode.Deptname,
                referenceNode.StructureName,
                coordinate,
                Vector3.Zero,
                false,
                true
            );

            return _MF1.CND1.MGetallnode().FirstOrDefault(
                n => Vector3.Distance(n.Coordinates, coordinate) < 0.001f
            );
        }
    }
}
