/*
 * Builds a straight staircase into the frame model at a selected node: a sloping stringer beam on
 * each side and one tread beam per riser, then registers the nodes and beams it touched as a
 * "STAIR" group. The geometry runs along a horizontal direction set by BetaAngle. Nodes are reused
 * when one already lies within 0.001 of a target point; otherwise they are created from the start
 * node's site, zone, department and structure. Each new beam is found by comparing the beam count
 * before and after CreateBeam and taking the last element. MInitialize must run first, because
 * every operation goes through _MF1.
 */
using COMPUTERGRAPHICS3D;
using OpenTK;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WELRENEX.Models;

namespace WELRENEX
{

    /// <summary>
    /// The CDrawStaircase class is responsible for drawing staircases and their associated beams in a 3D environment.
    /// It manages the mainframe and staircase data, ensuring that the drawing operations are performed correctly.
    /// The class includes methods for initializing the mainframe, drawing the staircase, applying rotations,
    /// retrieving or creating nodes, and creating copies of staircases.
    /// It also contains properties to store the list of staircases to draw.
    /// </summary>
    public class CDrawStaircase
    {


        #region "REFERENCE OF MAINFRAME"

        /// <summary>
        /// Null until MInitialize is called; every drawing and copying method dereferences it
        /// without a check.
        /// </summary>
        public CMainframe _MF1 { get; set; }

        /// <summary>This method will initialize mainframe.</summary>
        /// <param name="AMF1">Instance of mainframe</param>
        public void MInitialize(CMainframe AMF1)
        {
            this._MF1 = AMF1;
        }

        #endregion

        public List<CStaircaseD> Staircases { get; set; } = new List<CStaircaseD>();

        #region "DRAW STAIRCASE"

        /// <summary>
        /// Returns silently on any invalid input, so a caller cannot tell a skipped draw from a
        /// successful one.
        /// </summary>
        public void MDrawStair(CStaircaseD stair,  string selectedNodeName)
        {
            // Check if nodes exist and proceed only if they do
            if (this._MF1.CND1 == null || this._MF1.CND1._Nodes.Count == 0)
            {
                return; // Exit the function if nodes do not exist
            }
            if (stair == null || string.IsNullOrEmpty(selectedNodeName))
            {
                return;
            }

            // Requiring RiserNo above zero also keeps the division that gives riserHeight from
            // dividing by zero.
            if (stair.RiserNo <= 0 || stair.TreadWidth <= 0f || stair.Height <= 0f || stair.ClearWidth <= 0f)
            {
                return;
            }

            CNodeData startNode = this._MF1.CND1._Nodes.FirstOrDefault((CNodeData x) => x.Nodename == selectedNodeName);
            if (startNode == null)
            {
                return;
            }

            if (!startNode.Selectionsts)
            {
                // The selected node will be the entry point to staircase
                return;
            }

            Vector3 startPoint = startNode.Coordinates;
            stair.StartNodeName = startNode.Nodename;
            // The beam count recorded here lets the group's beam list later pick out only beams
            // appended during this call.
            int beamCountBefore = this._MF1.CBD1._Beams.Count;
            // The tread direction lies in the XZ plane and the width direction is perpendicular to
            // it: BetaAngle 0 gives tread (1,0,0) and width (0,0,1), while 90 gives tread (0,0,1)
            // and width (-1,0,0).
            float betaRad = stair.BetaAngle * (float)Math.PI / 180f;
            Vector3 treadDirection = new Vector3((float)Math.Cos(betaRad), 0f, (float)Math.Sin(betaRad));
            Vector3 widthDirection = new Vector3(-(float)Math.Sin(betaRad), 0f, (float)Math.Cos(betaRad));
            Vector3 verticalDirection = new Vector3(0f, 1f, 0f);
            // Example: Height 3 with RiserNo 10 gives a riserHeight of 0.3, and TreadWidth 0.25
            // gives a totalTreadLength of 2.5.
            float riserHeight = stair.Height / stair.RiserNo;
            float totalTreadLength = stair.TreadWidth * stair.RiserNo;
            // Section dimensions are in thousandths of the geometry units, matching
            // AssignTreadSection, which multiplies by 1000; SectionD 200 gives halfWidth 0.1, and
            // ClearGap 20 gives halfGap 0.02 (the gap is not halved).
            float halfWidth = (stair.SectionD / 2f) / 1000f;
            float halfGap = stair.ClearGap / 1000f;
            // Example: starting at the origin with BetaAngle 0 and the values above, the top of
            // the flight is (2.5, 3, 0).
            Vector3 stairEndPoint = startPoint + treadDirection * totalTreadLength + verticalDirection * stair.Height;
            List<CNodeData> stairNodes = new List<CNodeData>();
            // The start node is added first, so its name leads the group's node list.
            AddStairNode(stairNodes, startNode, stair);

            Vector3 leftStart = startPoint;
            Vector3 leftEnd = stairEndPoint;
            CNodeData leftBottom = GetOrCreateNode(leftStart, startNode);
            CNodeData leftTop = GetOrCreateNode(leftEnd, startNode);

            // The right stringer is the left one shifted by ClearWidth along the width direction,
            // so the flight's clear width is measured between the stringer node lines.
            Vector3 rightStart = startPoint + widthDirection * stair.ClearWidth;
            Vector3 rightEnd = stairEndPoint + widthDirection * stair.ClearWidth;
            CNodeData rightBottom = GetOrCreateNode(rightStart, startNode);
            CNodeData rightTop = GetOrCreateNode(rightEnd, startNode);

            AddStairNode(stairNodes, leftBottom, stair);
            AddStairNode(stairNodes, leftTop, stair);
            AddStairNode(stairNodes, rightBottom, stair);
            AddStairNode(stairNodes, rightTop, stair);

            if (leftBottom != null && leftTop != null)
            {
                int beamCountLeft = this._MF1.CBD1._Beams.Count;
                // The only argument that differs from the right stringer's call is the fourth
                // string, "180".
                this._MF1.CAB1.CreateBeam(leftBottom, leftTop, "", "", "", "180", Vector3.Zero, Vector3.Zero, Vector3.Zero, Vector3.Zero);
                // CreateBeam may add nothing; checking the count keeps an existing beam from being
                // restyled or tagged.
                if (this._MF1.CBD1._Beams.Count > beamCountLeft)
                {
                    CBeamData beamLeft = this._MF1.CBD1._Beams[this._MF1.CBD1._Beams.Count - 1];
                    AssignStringerSection(beamLeft, stair);
                    SetStaircaseBeam(beamLeft, stair);
                    // Local offsets shift each stringer sideways in opposite directions; with the
                    // example values the left one moves +0.08 and the right one moves -0.08.
                    beamLeft.LStartOffset = new Vector3(0f, halfWidth - halfGap, 0f);
                    beamLeft.LEndOffset = new Vector3(0f, halfWidth - halfGap, 0f);
                }
            }

            if (rightBottom != null && rightTop != null)
            {
                int beamCountRight = this._MF1.CBD1._Beams.Count;
                this._MF1.CAB1.CreateBeam(rightBottom, rightTop, "", "", "", "", Vector3.Zero, Vector3.Zero, Vector3.Zero, Vector3.Zero);
                if (this._MF1.CBD1._Beams.Count > beamCountRight)
                {
                    CBeamData beamRight = this._MF1.CBD1._Beams[this._MF1.CBD1._Beams.Count - 1];
                    AssignStringerSection(beamRight, stair);
                    SetStaircaseBeam(beamRight, stair);
                    beamRight.LStartOffset = new Vector3(0f, -halfWidth + halfGap, 0f);
                    beamRight.LEndOffset = new Vector3(0f, -halfWidth + halfGap, 0f);
                }
            }

            // Tread i is centred (i + 0.5) treads along the flight and i risers up. With the
            // example values, tread 0 sits at 0.125 along and 0 up, and tread 9 at 2.375 along and
            // 2.7 up.
            for (int i = 0; i < stair.RiserNo; i++)
            {
                float centerX = (float)(i + 0.5) * stair.TreadWidth;
                float verticalOffset = i * riserHeight;
                Vector3 treadCenter = startPoint + treadDirection * centerX + verticalDirection * verticalOffset;
                Vector3 treadRight = treadCenter + widthDirection * stair.ClearWidth;
                // The tread's left node lies on the start line and its right node ClearWidth
                // across, so each tread beam spans the clear width.
                CNodeData treadLeftNode = GetOrCreateNode(treadCenter, startNode);
                CNodeData treadRightNode = GetOrCreateNode(treadRight, startNode);

                AddStairNode(stairNodes, treadLeftNode, stair);
                AddStairNode(stairNodes, treadRightNode, stair);

                if (treadLeftNode != null && treadRightNode != null)
                {
                    int beamCountTread = this._MF1.CBD1._Beams.Count;
                    this._MF1.CAB1.CreateBeam(treadLeftNode, treadRightNode, "", "", "", "", Vector3.Zero, Vector3.Zero, Vector3.Zero, Vector3.Zero);
                    if (this._MF1.CBD1._Beams.Count > beamCountTread)
                    {
                        CBeamData treadBeam = this._MF1.CBD1._Beams[this._MF1.CBD1._Beams.Count - 1];
                        AssignTreadSection(treadBeam, stair);
                        SetStaircaseBeam(treadBeam, stair);
                    }
                }
            }

            // Null nodes are dropped and names deduplicated, because reused nodes can appear more
            // than once.
            string stairNodeList = string.Join(",", stairNodes
                .Where(x => x != null)
                .Select(x => x.Nodename)
                .Distinct());

            // Beams past beamCountBefore are taken as this staircase's beams, which holds only if
            // nothing else appended beams during the call.
            var beamNameList = string.Join(",",
    this._MF1.CBD1._Beams
        .Skip(beamCountBefore)
        .Select(x => x.Beamname)
        .Distinct());

            this._MF1.CG1.MAddgroupinlist("STAIR", "STAIRCASE", stairNodeList, beamNameList);
            // Clearing the selection means another staircase at this node needs the node to be
            // selected again.
            startNode.Selectionsts = false;
        }

        /// <summary>
        /// Treats the tread as an "S1" profile whose width and depth are the tread width and
        /// thickness scaled by 1000; for example, TreadWidth 0.25 gives Bf 250.
        /// </summary>
        private void AssignTreadSection(CBeamData treadBeam, CStaircaseD stair)
        {
            if (treadBeam == null)
            {
                return;
            }

            treadBeam.ProfileType = "S1";
            treadBeam.Bf = stair.TreadWidth*1000f;
            treadBeam.D = stair.TreadThickness*1000f;
        }

        /// <summary>
        /// Stringer section values are copied unscaled, since they are already in the section
        /// units.
        /// </summary>
        private void AssignStringerSection(CBeamData stringerBeam, CStaircaseD stair)
        {
            if (stringerBeam == null)
            {
                return;
            }

            stringerBeam.ProfileType = stair.SectionProfile;
            stringerBeam.D = stair.SectionD;
            stringerBeam.Bf = stair.SectionBf;
            stringerBeam.Tf = stair.SectionTf;
            stringerBeam.Tw = stair.SectionTw;
        }

        /// <summary>
        /// The staircase name is written to the node even when it is already in the list, so a
        /// reused node is re-tagged with this staircase's name.
        /// </summary>
        private void AddStairNode(List<CNodeData> stairNodes, CNodeData node, CStaircaseD stair)
        {
            if (node == null)
            {
                return;
            }

            node.StaircaseName = stair.Name;
            if (!stairNodes.Contains(node))
            {
                stairNodes.Add(node);
            }
        }

        private void SetStaircaseBeam(CBeamData beam, CStaircaseD stair)
        {
            if (beam == null)
            {
                return;
            }

            beam.StaircaseName = stair.Name;
        }

        /// <summary>
        /// The new ID is one more than the highest existing ID, or 1 on an empty list; IDs 1 and 4
        /// give 5 and the name "SC 5". StartNodeName is not copied, and a null source throws when
        /// its properties are read.
        /// </summary>
        public CStaircaseD CreateCopiedStaircase(CStaircaseD sourceStaircase)
        {
            // For Sheet use unique staircase ID/name, not node IDs.
            // Node IDs are stored on nodes/beams, not on the staircase itself.
            int stairDesignation = this._MF1.CDSC1.Staircases.Any()
                ? this._MF1.CDSC1.Staircases.Max(x => x.ID) + 1
                : 1;

            CStaircaseD copiedStair = new CStaircaseD
            {
                ID = stairDesignation,
                Name = $"SC {stairDesignation}",
                Height = sourceStaircase.Height,
                RiserNo = sourceStaircase.RiserNo,
                TreadWidth = sourceStaircase.TreadWidth,
                TreadThickness = sourceStaircase.TreadThickness,
                ClearWidth = sourceStaircase.ClearWidth,
                ClearGap = sourceStaircase.ClearGap,
                BetaAngle = sourceStaircase.BetaAngle,
                SectionName = sourceStaircase.SectionName,
                SectionProfile = sourceStaircase.SectionProfile,
                SectionD = sourceStaircase.SectionD,
                SectionBf = sourceStaircase.SectionBf,
                SectionTf = sourceStaircase.SectionTf,
                SectionTw = sourceStaircase.SectionTw
            };

            // The copy is stored in _MF1.CDSC1.Staircases, which is the list the next copy's ID is
            // computed from.
            this._MF1.CDSC1.Staircases.Add(copiedStair);
            return copiedStair;
        }

        

        #region "DRAW STAIRCASE HELPERS"

        /// <summary>
        /// Rotates a point about the structure's vertical axis at a supplied pivot point.
        /// </summary>
        private Vector3 RotateStairPointAboutYAxis(Vector3 point, Vector3 pivotPoint, float betaAngle)
        {
            // Rotates in the XZ plane around the pivot and leaves Y unchanged. Example: point
            // (1,0,0) about the origin at 90 degrees gives dx 1 and dz 0, so newX = 0 and newZ =
            // -1.
            float angleRad = betaAngle * (float)Math.PI / 180f;
            float cos = (float)Math.Cos(angleRad);
            float sin = (float)Math.Sin(angleRad);

            float dx = point.X - pivotPoint.X;
            float dz = point.Z - pivotPoint.Z;

            float newX = pivotPoint.X + (dx * cos + dz * sin);
            float newZ = pivotPoint.Z + (-dx * sin + dz * cos);

            return new Vector3(newX, point.Y, newZ);
        }

        /// <summary>
        /// Returns the node that already exists at the supplied coordinate. If no node exists,
        /// a new floating node is created from the supplied reference node so the rest of the
        /// app can keep reading the familiar CNodeData collection.
        /// </summary>
        private CNodeData GetOrCreateNode(Vector3 coordinate, CNodeData referenceNode)
        {
            // A node matches when its Euclidean distance from the target is under 0.001; if
            // several match, the first one returned wins.
            CNodeData existingNode = this._MF1.CND1.MGetallnode().FirstOrDefault((CNodeData n) => (n.Coordinates - coordinate).Length < 0.001f);
            if (existingNode != null)
            {
                return existingNode;
            }

            // MAddnodeinlist returns nothing here, so the new node is found again by the same
            // coordinate search; if that fails, null is returned, and MDrawStair checks for it.
            this._MF1.CND1.MAddnodeinlist(referenceNode.Site, referenceNode.Zone, referenceNode.Deptname, referenceNode.StructureName, coordinate, Vector3.Zero, false, true);
            return this._MF1.CND1.MGetallnode().FirstOrDefault((CNodeData n) => (n.Coordinates - coordinate).Length < 0.001f);
        }

        #endregion
        #endregion
    }
}
