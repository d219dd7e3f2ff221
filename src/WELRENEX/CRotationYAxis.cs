using System;
using System.Collections.Generic;
using System.Linq;
using COMPUTERGRAPHICS3D;
using OpenTK;

namespace WELRENEX
{
    /// <summary>
    /// Rotates the selected nodes, and the end nodes of selected beams, about a vertical axis
    /// through the pivot node. It then refreshes the model lists.
    /// </summary>
    public class CRotationYAxis
    {
        public CMainframe _MF1 { get; set; }
        public void MIntialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }
        /// <summary>
        /// ToDictionary throws if two names differ only by case. Selected names with no match are
        /// skipped without error.
        /// </summary>
        public void MRotate(
     List<string> selectedNodes,      // selected node names
     List<string> selectedBeams,       // selected beam names
     List<CNodeData> allNodes,         // all nodes in the model
     List<CBeamData> allBeams,         // all beams in the model
     string pivotNodeName,             // the pivot node name
     double angleDegrees      // rotation angle
 )
        {
            // The maps hold this rotation's beams only.
            startNodeMap.Clear();
            endNodeMap.Clear();
            // --- Build quick lookup tables ---
            var nodeDict = allNodes.ToDictionary(n => n.Nodename, n => n, StringComparer.OrdinalIgnoreCase);
            var beamDict = allBeams.ToDictionary(b => b.Beamname, b => b, StringComparer.OrdinalIgnoreCase);

            // --- Find pivot node ---
            if (!nodeDict.TryGetValue(pivotNodeName, out var pivotNode))
                throw new Exception("Pivot node not found.");
            // The pivot's coordinates are taken once, before any node moves.
            Vector3 pivotCoord = pivotNode.Coordinates;

            // --- Convert angle to radians ---
            float angleRad = (float)(Math.PI * angleDegrees / 180.0);

            // --- Tolerance for coordinate match ---
            float tol = 0.0001f;

            // --- Gather nodes to rotate ---
            HashSet<CNodeData> rotationNodes = new HashSet<CNodeData>();

            // Add selected nodes
            foreach (var nodeName in selectedNodes)
            {
                if (nodeDict.TryGetValue(nodeName, out var node))
                    rotationNodes.Add(node);
            }

            // Add nodes of selected beams based on coordinate matching
            foreach (var beamName in selectedBeams)
            {
                if (beamDict.TryGetValue(beamName, out var beam))
                {
                    // Beam ends are matched to nodes by position within tol. The first node in
                    // list order that falls within tol wins.
                    var startNode = FindNodeByPosition(allNodes, beam.Startcord, tol);
                    var endNode = FindNodeByPosition(allNodes, beam.Endcord, tol);
                    if (startNode != null)
                    {
                        // These maps let each beam end be rewritten after its node has moved.
                        startNodeMap[beam] = startNode;
                        rotationNodes.Add(startNode);
                    }
                    if (endNode != null)
                    {
                        endNodeMap[beam] = endNode;
                        rotationNodes.Add(endNode);
                    }
                }
            }
            // Every beam end on a node that turns follows it, so no unselected beam is left
            // behind at the old position.
            foreach (var beam in allBeams)
            {
                var startNode = FindNodeByPosition(allNodes, beam.Startcord, tol);
                var endNode = FindNodeByPosition(allNodes, beam.Endcord, tol);
                if (startNode != null && rotationNodes.Contains(startNode))
                    startNodeMap[beam] = startNode;
                if (endNode != null && rotationNodes.Contains(endNode))
                    endNodeMap[beam] = endNode;
            }
            // --- Apply rotation ---
            foreach (var node in rotationNodes)
            {
                if (node == pivotNode) continue; // skip pivot
                node.Coordinates = RotatePointAboutYAxis(node.Coordinates, pivotCoord, angleRad);
            }

            // --- Update beam endpoints ---
            foreach (var kv in startNodeMap)
                kv.Key.Startcord = kv.Value.Coordinates;
            foreach (var kv in endNodeMap)
                kv.Key.Endcord = kv.Value.Coordinates;

            _MF1.CE1.MUpdateReleaseNodes();
            _MF1.Gfn.MPrintnodelist();
            _MF1.Gfb.MPrintbeamlist();

        }
        // --- Helper: find a node by matching coordinates ---
        private CNodeData FindNodeByPosition(List<CNodeData> nodes, Vector3 target, float tol)
        {
            foreach (var n in nodes)
            {
                if ((n.Coordinates - target).Length < tol)
                    return n;
            }
            return null;
        }
        // Global Y-axis rotation util
        private Vector3 RotatePointAboutYAxis(Vector3 point, Vector3 pivot, float angleRad)
        {
            // Example with the pivot at the origin: a point at (1,0,0) turned 90 degrees goes to
            // (0,0,-1). A positive angle turns +X toward -Z.
            float dx = point.X - pivot.X;
            float dz = point.Z - pivot.Z;
            float cosA = (float)Math.Cos(angleRad);
            float sinA = (float)Math.Sin(angleRad);
            float newX = pivot.X + dx * cosA + dz * sinA;
            float newZ = pivot.Z - dx * sinA + dz * cosA;
            return new Vector3(newX, point.Y, newZ); // Y unchanged!
        }
        // --- Beam-to-node mapping for updating after rotation ---
        private Dictionary<CBeamData, CNodeData> startNodeMap = new Dictionary<CBeamData, CNodeData>();
        private Dictionary<CBeamData, CNodeData> endNodeMap = new Dictionary<CBeamData, CNodeData>();


    }
}
