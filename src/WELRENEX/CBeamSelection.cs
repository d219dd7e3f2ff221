/*
 * Keeps the beam selection state for the model and applies selection rules to the beams of a
 * CBeamData, setting each matching beam's beamSelectionsts flag and, in some methods, recording
 * its name in a name list. MInitialize must run before the other methods, because each of them
 * reads _MF1. Each selection method except ClearPreviousSelection first sets the mainframe's
 * _stsSelectBeamPoint to "No". When the mainframe's _viewselecteddata is true, the per-beam rules
 * only look at beams whose InViewB is true; otherwise they look at every beam. The direction,
 * rectangle, section and plane rules only set flags to true, and a flag is cleared only in
 * ClearPreviousSelection, which MSelectbyplane may call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenTK;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    /// <summary>
    /// 
    /// defines beams selection functionalities
    /// methods defined in the below class 
    /// </summary>
    public class CBeamSelection
    {
        /// <summary>
        /// Set to "Yes" by the name, all, inverse, direction-store and section methods; no method
        /// here sets it back.
        /// </summary>
        public string? Isbeamselect { get; set; }
        public string? _Methodselected { get; set; }
        /// <summary>
        /// MSelectBeamByDirection reads this from the CBS1 instance of the CBeamData passed to it,
        /// so it must be set on that instance; the values it acts on are "To X", "To Y" and "To Z".
        /// </summary>
        public string? SelectDirection { get; set; }
        public string? _SelectedSectionName { get; set; }
        /// <summary>
        /// MSelectbeams appends to this list, while the rectangle and section methods add a name
        /// only if it is not already there.
        /// </summary>
        public List<string> _Selectedbeams { get; set; }
        public List<string> _Unselectedbeams { get; set; } 
        /// <summary>
        /// Null until MInitialize runs, since the constructor does not set it.
        /// </summary>
        public CMainframe _MF1 { get; set; } 
        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }
        /// <summary>
        /// When true, MSelectbyplane clears the previous selection before it applies the plane
        /// rule.
        /// </summary>
        public bool ClearSelectionEnabled { get; set; }
        public CBeamSelection()//used for lists
        {
            _Selectedbeams = new List<string>();
            _Unselectedbeams = new List<string>();
        }
        /// <summary>
        /// 
        /// selects the beams
        /// </summary>
        public void MSelectbeams(string inputname)
        {
            _MF1._stsSelectBeamPoint = "No";
            // Splits on commas, drops empty entries, trims, and removes repeats ignoring case
            // while keeping the first spelling: "B1, b1,,B2" gives B1 and B2. A whitespace-only
            // entry survives the split and becomes an empty name after trimming.
            var names = inputname.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)
                       .Select(n => n.Trim()).Distinct(System.StringComparer.OrdinalIgnoreCase).ToList();
            // The names are appended, so a name already in the list from an earlier call is not
            // checked and can appear twice.
            _Selectedbeams.AddRange(names);
            Isbeamselect = "Yes";
        }
        public void MUnselectbeams(string inputname)
        {
            _MF1._stsSelectBeamPoint = "No";
            var names = inputname.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim()).ToList();
            // Replaces the whole unselected list with this input, and unlike MSelectbeams it keeps
            // repeated names.
            _Unselectedbeams = names;
            Isbeamselect = "Yes";
        }
        /// <summary>
        /// Only sets the two status flags, with no beam flag or name list changed;
        /// MUnselectallbeams and MInverseselection do the same.
        /// </summary>
        public void MSelectallbeams()
        {
            _MF1._stsSelectBeamPoint = "No";
            Isbeamselect = "Yes";
        }
        public void MUnselectallbeams()
        {
            _MF1._stsSelectBeamPoint = "No";
            Isbeamselect = "Yes";
        }
        public void MSelectDir(string direction)
        {
            _MF1._stsSelectBeamPoint = "No";
            // Only stores the direction, which MSelectBeamByDirection applies later.
            SelectDirection = direction;
            Isbeamselect = "Yes";
        }
        /// <summary>
        /// Flags each eligible beam that lies along the stored axis: its span on that axis must
        /// exceed 1e-6 while its spans on the other two axes stay below it. A beam from (0,0,0) to
        /// (3,0,0) has dX 3 and dY = dZ = 0, so "To X" picks it. Any other direction string selects
        /// nothing, and no name list is updated here.
        /// </summary>
        public void MSelectBeamByDirection(CBeamData ACBD)
        {
            _MF1._stsSelectBeamPoint = "No";
            foreach (var bm in ACBD._Beams)
            {
                if (_MF1._viewselecteddata == false || bm.InViewB == true)
                {
                    float deltaX = Math.Abs(bm.Endcord.X - bm.Startcord.X);
                    float deltaY = Math.Abs(bm.Endcord.Y - bm.Startcord.Y);
                    float deltaZ = Math.Abs(bm.Endcord.Z - bm.Startcord.Z);
                    switch (ACBD.CBS1.SelectDirection)
                    {
                        case "To X":
                            if (deltaY < 0.000001f && deltaZ < 0.000001f && deltaX > 0.000001f)
                                bm.beamSelectionsts = true;
                            break;
                        case "To Y":
                            if (deltaX < 0.000001f && deltaZ < 0.000001f && deltaY > 0.000001f)
                                bm.beamSelectionsts = true;
                            break;
                        case "To Z":
                            if (deltaX < 0.000001f && deltaY < 0.000001f && deltaZ > 0.000001f)
                                bm.beamSelectionsts = true;
                            break;
                    }
                }
            }
        }
        public void MInverseselection()
        {
            _MF1._stsSelectBeamPoint = "No";
            Isbeamselect = "Yes";
        }
        /// <summary>
        /// Selects eligible beams that are not yet selected when both end nodes fall on screen
        /// inside the dragged rectangle widened by 0.5 on each side, and adds their names to
        /// ACBD.CBS1._Selectedbeams.
        /// </summary>
        public void MSelectbeaminRect(CBeamData ACBD, CNodeData ACND, CView ACV, float rectStartX, float rectStartY, float rectEndX, float rectEndY)
        {
            _MF1._stsSelectBeamPoint = "No";
            // Orders the corners so any drag direction works: start (100,50) and end (20,80) give
            // X 20..100 and Y 50..80.
            float minX = Math.Min(rectStartX, rectEndX);
            float maxX = Math.Max(rectStartX, rectEndX);
            float minY = Math.Min(rectStartY, rectEndY);
            float maxY = Math.Max(rectStartY, rectEndY);
            // Screen coordinates are recomputed here, before nd.Scoords is read below.
            ACV.MCalculateScreenCo();
            foreach (var bm in ACBD._Beams)
            {
                if (_MF1._viewselecteddata == false || bm.InViewB == true)
                {
                    Vector3 scoStartNode = Vector3.Zero;
                    Vector3 scoEndNode = Vector3.Zero;
                    bool startfound = false;
                    bool endfound = false;
                    // Matches each beam end to a node by position within a distance of 0.001
                    // (squared 1e-6). The first matching node wins, and the scan stops once both
                    // ends are found, so each beam costs up to one pass over the nodes.
                    foreach (var nd in ACND._Nodes)
                    {
                        if (!startfound && (nd.Coordinates - bm.Startcord).LengthSquared < 1e-6f)
                        {
                            scoStartNode = nd.Scoords;
                            startfound = true;
                        }
                        if (!endfound && (nd.Coordinates - bm.Endcord).LengthSquared < 1e-6f)
                        {
                            scoEndNode = nd.Scoords;
                            endfound = true;
                        }
                        if (startfound && endfound) break;
                    }
                    // A beam with an end that matches no node is skipped.
                    if (startfound && endfound)
                    {
                        // With the margin, an end at screen X 19.6 still counts as inside a
                        // rectangle that starts at X 20.
                        const float margin = 0.5f;
                        bool isStartInside = scoStartNode.X >= minX - margin && scoStartNode.X <= maxX + margin &&
                                     scoStartNode.Y >= minY - margin && scoStartNode.Y <= maxY + margin;
                        bool isEndInside = scoEndNode.X >= minX - margin && scoEndNode.X <= maxX + margin &&
                                   scoEndNode.Y >= minY - margin && scoEndNode.Y <= maxY + margin;
                        if (isStartInside && isEndInside && bm.beamSelectionsts == false)
                        {
                            bm.beamSelectionsts = true;
                            if (!ACBD.CBS1._Selectedbeams.Contains(bm.Beamname))
                                ACBD.CBS1._Selectedbeams.Add(bm.Beamname);                           
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Selects each eligible beam whose SectionName equals sectionName exactly, case included,
        /// and records its name once in this instance's _Selectedbeams.
        /// </summary>
        public void SelectBeamsBySection(CBeamData ACBD, string sectionName)
        {
            _MF1._stsSelectBeamPoint = "No";
            foreach (var bm in ACBD._Beams)
            {
                if (_MF1._viewselecteddata == false || bm.InViewB == true)
                {
                    if (bm.SectionName == sectionName)
                    {
                        bm.beamSelectionsts = true;
                        if (!_Selectedbeams.Contains(bm.Beamname))
                        {
                            _Selectedbeams.Add(bm.Beamname);
                        }
                    }
                }
            }
            Isbeamselect = "Yes";
        }
        /// <summary>
        /// With no node selected, picks eligible beams whose two ends share the coordinate normal
        /// to the plane within 0.001. With exactly one selected node, picks only beams whose two
        /// ends both lie within 0.001 of that node's coordinate. For "Plane X - Z" and a node at Y
        /// = 3, a beam from (0,3,0) to (5,3.0005,2) is picked, but one at Y = 4 is not.
        /// </summary>
        public void MSelectbyplane(CNodeData ACND, CBeamData ACBD, string plane)
        {
            _MF1._stsSelectBeamPoint = "No";
            // This runs before the node count check, so the node list is emptied even when the
            // method returns with a message.
            ACND.CNS1._Selectednodes.Clear(); //To Clear the existing data
            var selectedNodes = ACND._Nodes.Where(n => n.Selectionsts).ToList(); // only one node true 
            float referenceLevel = 0f;
            const float tolerance = 0.001f;
            bool singleNodeSelected = selectedNodes.Count == 1;
            if (singleNodeSelected)
            {
                var node = selectedNodes[0];
                switch (plane)
                {
                    case "Plane X - Z": referenceLevel = node.Coordinates.Y; break; // Reference level on Y-axis
                    case "Plane Y - Z": referenceLevel = node.Coordinates.X; break; // Reference level on X-axis              
                    case "Plane X - Y": referenceLevel = node.Coordinates.Z; break;// Reference level on Z-axis
                }
            }
            else if (selectedNodes.Count > 1)
            {
                // Returns before any beam is touched, the previous selection included.
                MessageBox.Show("Please select exactly ONE node or none.");
                return;
            }
            if (ClearSelectionEnabled)
                ClearPreviousSelection(ACBD);
            foreach (var bm in ACBD._Beams)
            {
                if (_MF1._viewselecteddata == false || bm.InViewB == true)
                {
                    bool shouldSelect = false;
                    switch (plane)
                    {
                        case "Plane X - Z":
                            shouldSelect = Math.Abs(bm.Startcord.Y - bm.Endcord.Y) < tolerance;
                            break;
                        case "Plane Y - Z":
                            shouldSelect = Math.Abs(bm.Startcord.X - bm.Endcord.X) < tolerance;
                            break;
                        case "Plane X - Y":
                            shouldSelect = Math.Abs(bm.Startcord.Z - bm.Endcord.Z) < tolerance;
                            break;
                    }
                    // With one node, the level test replaces the parallel test instead of adding
                    // to it; a plane name that matches no case leaves shouldSelect false.
                    if (singleNodeSelected)
                    {
                        switch (plane)
                        {
                            case "Plane X - Z":
                                shouldSelect = Math.Abs(bm.Startcord.Y - referenceLevel) < tolerance && Math.Abs(bm.Endcord.Y - referenceLevel) < tolerance;
                                break;
                            case "Plane Y - Z":
                                shouldSelect = Math.Abs(bm.Startcord.X - referenceLevel) < tolerance && Math.Abs(bm.Endcord.X - referenceLevel) < tolerance;
                                break;
                            case "Plane X - Y":
                                shouldSelect = Math.Abs(bm.Startcord.Z - referenceLevel) < tolerance && Math.Abs(bm.Endcord.Z - referenceLevel) < tolerance;
                                break;
                        }
                    }
                    // Only unselected beams take the result, so a beam that is already selected
                    // stays selected whatever shouldSelect is.
                    if (!bm.beamSelectionsts)
                        bm.beamSelectionsts = shouldSelect;
                }
            }
        }

        /// <summary>
        /// Unflags only eligible beams but empties CBD1.CBS1._Selectedbeams entirely, which
        /// includes names of out-of-view beams whose flags stay set.
        /// </summary>
        public void ClearPreviousSelection(CBeamData CBD1)
        {
            foreach (var bm in CBD1._Beams)
            {
                if (_MF1._viewselecteddata == false || bm.InViewB == true)
                {
                    bm.beamSelectionsts = false;
                }
            }
            CBD1.CBS1._Selectedbeams.Clear();
        }

    }
}
