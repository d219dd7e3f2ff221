/*
 * Builds a chain of lists from the model held in _MF1 and writes them all to one worksheet. The
 * chain collects node names from the group "Col_Nodes", node numbers with coordinates, released
 * beams, and beam records linked to nodes by position. From those it takes the vertical members
 * and their distinct plan positions, tags the members at each position with a column id, and
 * merges each id into one record. Each step reads the list the step before filled, so the order is
 * CollectBeamData, CollectColumnData, CreateFinalColumnList. MInitialize must run before any of
 * them, and each Collect method clears its own lists first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;
using ClosedXML.Excel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenTK;
using WELRENEX.Models;


namespace WELRENEX
{
    public class CColDataList
    {
        public CMainframe _MF1 { get; set; }

        /// <summary>
        /// Every Collect method and ExportToExcel reach the model through _MF1, so they throw a
        /// NullReferenceException if this has not run.
        /// </summary>
        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        public List<CGroupE> _ColNodes = new List<CGroupE>();
        public List<CNodeE> _nodeData = new List<CNodeE>();
        public List<CReleasesE> _ReleasesData = new List<CReleasesE>();
        public List<CBeamE> _beamData = new List<CBeamE>();
        public List<CMemeberList> _MemberList = new List<CMemeberList>();
        /// <summary>
        /// Holds one entry per distinct plan position of the vertical members, in the order each
        /// position first appears in _MemberList. Position n in this list becomes column id n + 1
        /// in _ArrangedColumnList.
        /// </summary>
        public List<(float X, float Z)> uniqueXZ = new List<(float X, float Z)>();
        /// <summary>
        /// Holds the vertical members regrouped so that all members at one plan position sit
        /// together, each tagged with its column id in C2CID.
        /// </summary>
        public List<CMembersList2> _ArrangedColumnList = new List<CMembersList2>();
        /// <summary>
        /// Holds one merged record per column id. Only CreateFinalColumnList rebuilds it;
        /// CollectColumnData leaves it as it is.
        /// </summary>
        public List<CMembersList3> _FinalColumnList = new List<CMembersList3>();
        public void CollectColnodeData()
        {
            _ColNodes.Clear();
            // The group name must match "Col_Nodes" exactly. If several groups share that name,
            // only the first is read.
            var targetGroup = _MF1.CG1._GroupList
                .FirstOrDefault(x => x.Groupname == "Col_Nodes");

            // Both early returns leave _ColNodes empty because it was cleared above, so
            // ExportToExcel then writes no column node names.
            if (targetGroup == null)
            {
                MessageBox.Show(
                    "There is no group named 'Col_Nodes'. First create it.",
                    "Col_Nodes Group Not Found",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return;
            }

            if (string.IsNullOrWhiteSpace(targetGroup.Nodenames))
            {
                MessageBox.Show(
                    "There are no nodes assigned in the 'Col_Nodes' group.",
                    "No Nodes Assigned",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return;
            }

            // Split nodenames by comma, trim whitespace and add them
            foreach (var nodeString in targetGroup.Nodenames.Split(new[] { ',' }))
            {
                // Empty entries, for example from a trailing comma, are kept as empty names. The
                // list is cleared first, so a second call does not append to it.
                _ColNodes.Add(new CGroupE { ColNodes = nodeString.Trim() });
            }
        }

        public void CollectNodeData()
        {
            _nodeData.Clear();
            // Copies each node's number and coordinates in the model's order, with no filtering.
            foreach (var node in _MF1.CND1._Nodes)
            {
                _nodeData.Add(new CNodeE
                {
                    NodeNumber = node.Nodeno,
                    Coordinates = node.Coordinates
                });
            }
        }
        /// <summary>
        /// Rebuilt on every call; ExportToExcel rebuilds it the same way.
        /// </summary>
        public void CollectBeamReleaseData()
        {
            _ReleasesData.Clear();
            foreach (var beam in _MF1.CBD1._Beams)
            {
                // Only beams with at least one release get an entry, and the side without a
                // release holds an empty string. For example, a beam B7 with only an end release
                // gives StartRelease "" and EndRelease "B7".
                if (beam.StartReleases || beam.EndReleases)
                {
                    _ReleasesData.Add(new CReleasesE
                    {
                        StartRelease = beam.StartReleases ? beam.Beamname : "",
                        EndRelease = beam.EndReleases ? beam.Beamname : ""
                    });
                }
            }
        }

        public void CollectBeamData()
        {
            _beamData.Clear();

            foreach (var beam in _MF1.CBD1._Beams)
            {
                // A node matches when its squared distance to the beam end is under 0.0001, so the
                // actual distance must be under 0.01. A node at (0, 0, 0.009) therefore matches a
                // start at (0, 0, 0). The first node in list order wins.
                var firstNode = _MF1.CND1._Nodes
                    .FirstOrDefault(n => (n.Coordinates - beam.Startcord).LengthSquared < 0.0001f); //.LengthSquared → it’s used to get the squared length of the vector,which is faster to calculate than the actual distance”,helps in faster performance as it ignores the sqrt fn()

                var lastNode = _MF1.CND1._Nodes
                    .FirstOrDefault(n => (n.Coordinates - beam.Endcord).LengthSquared < 0.0001f);
                // The length comes from the beam's own end coordinates, not from the nodes matched
                // above, so it is correct even when no node matched.
                float length = (beam.Endcord - beam.Startcord).Length;
                _beamData.Add(new CBeamE
                {
                    BeamNumber = beam.Beamname,
                    FirstNode = firstNode?.Nodeno ?? 0,
                    LastNode = lastNode?.Nodeno ?? 0,
                    Property = beam.SectionName,
                    Material = beam.MaterialName,
                    Beta = beam.BetaV,
                    BeamLength = length,
                    Shapecode = beam.ProfileType,
                    StartRelease = beam.StartReleases ? 1 : 0,
                    EndRelease = beam.EndReleases ? 1 : 0,
                    FirstNodeCoordinates = beam.Startcord,
                    LastNodeCoordinates = beam.Endcord,
                    D = beam.D,
                    BF = beam.Bf,
                    TF = beam.Tf,
                    TW = beam.Tw,
                });
            }
        }

        /// <summary>
        /// Reads only _beamData, so CollectBeamData must have filled it first. The clears at the
        /// top make a repeated call start afresh.
        /// </summary>
        public void CollectColumnData()
        {

            _MemberList.Clear();
            uniqueXZ.Clear();
            _ArrangedColumnList.Clear();

            // Column ids start at 1 and increase by one per distinct plan position in Step 3.
            int CID = 1;

            #region Step 1: Extract Vertical Members
            foreach (var beam in _beamData)
            {
                float dx = Math.Abs(beam.LastNodeCoordinates.X - beam.FirstNodeCoordinates.X);
                float dz = Math.Abs(beam.LastNodeCoordinates.Z - beam.FirstNodeCoordinates.Z);
                // A member counts as vertical when its X and Z each change by less than 0.0001. A
                // zero-length beam also passes this test and enters _MemberList.
                if (dx >= 0.0001f || dz >= 0.0001f)
                {
                    continue;
                }
                int bottom = beam.FirstNode;
                int top = beam.LastNode;
                Vector3 bottomCoord = beam.FirstNodeCoordinates;
                Vector3 topCoord = beam.LastNodeCoordinates;
                int startRelease = beam.StartRelease;
                int endRelease = beam.EndRelease;
                // This normalises orientation so that ColFirstNode is always the lower end. It
                // swaps the nodes, the coordinates and the release flags together. For example, a
                // beam from (2,5,3) to (2,0,3) is stored with its end node as the bottom and its
                // end release as ColStartRelease.
                if (beam.LastNodeCoordinates.Y < beam.FirstNodeCoordinates.Y)
                {
                    bottom = beam.LastNode;
                    top = beam.FirstNode;
                    bottomCoord = beam.LastNodeCoordinates;
                    topCoord = beam.FirstNodeCoordinates;
                    startRelease = beam.EndRelease;
                    endRelease = beam.StartRelease;
                }
                _MemberList.Add(new CMemeberList
                {
                    ColBeamNumber = beam.BeamNumber,
                    ColFirstNode = bottom,
                    ColLastNode = top,
                    ColProperty = beam.Property,
                    ColMaterial = beam.Material,
                    ColBeta = beam.Beta,
                    ColBeamLength = beam.BeamLength,
                    ColFirstNodeCoordinates = bottomCoord,
                    ColLastNodeCoordinates = topCoord,
                    ColStartRelease = startRelease,
                    ColEndRelease = endRelease
                });
            }
            #endregion


            #region Step 2: Identify Unique Columns (basically user defined column arrangement)
            // The filter repeats the vertical test and also requires a Y change above 0.0001, so
            // zero-height members add no position. Positions group on the bottom X and Z rounded
            // to 3 decimals. For example, X of 1.0004 and 0.9996 both give 1.000 and share a
            // position, while 1.0006 gives 1.001 and forms a new one.
            uniqueXZ = _MemberList
                .Where(col =>
                    Math.Abs(col.ColFirstNodeCoordinates.X - col.ColLastNodeCoordinates.X) < 0.0001f &&
                    Math.Abs(col.ColFirstNodeCoordinates.Z - col.ColLastNodeCoordinates.Z) < 0.0001f &&
                    Math.Abs(col.ColFirstNodeCoordinates.Y - col.ColLastNodeCoordinates.Y) > 0.0001f)
                .GroupBy(col => new
                {
                    X = Math.Round(col.ColFirstNodeCoordinates.X, 3),
                    Z = Math.Round(col.ColFirstNodeCoordinates.Z, 3)
                })
                .Select(g => ((float)g.Key.X, (float)g.Key.Z))
                .ToList();
            #endregion


            #region Step 3: Assign UX & UZ and Arrange Members in Sorted Order
            foreach (var col in _MemberList)
            {
                // Keys come from rounding, and X and Z are rounded the same way here, so a member
                // whose X sits just under 0.0005 from the key still matches. If nothing matches,
                // the default tuple gives UX and UZ of 0, which would file the member under the
                // position (0, 0).
                var match = uniqueXZ.FirstOrDefault(u =>
                        Math.Abs(u.X - (float)Math.Round(col.ColFirstNodeCoordinates.X, 3)) < 0.0001f &&
                        Math.Abs(u.Z - (float)Math.Round(col.ColFirstNodeCoordinates.Z, 3)) < 0.0001f);

                col.UX = match.X;
                col.UZ = match.Z;
            }
            // Walks the positions in uniqueXZ order and copies every member filed under the
            // position with the current id, then moves to the next id. This makes the ids run from
            // 1 to uniqueXZ.Count in that order, and members inside one id keep their _MemberList
            // order. A member filed under (0, 0) that is not a listed position is never copied.
            foreach (var (X, Z) in uniqueXZ)
            {
                var members = _MemberList
                                .Where(c => Math.Abs(c.UX - X) < 0.0001f && Math.Abs(c.UZ - Z) < 0.0001f)
                                .ToList(); // Snapshot

                foreach (var c in members)
                {
                    _ArrangedColumnList.Add(new CMembersList2
                    {
                        C2BeamNumber = c.ColBeamNumber,
                        C2FirstNode = c.ColFirstNode,
                        C2LastNode = c.ColLastNode,
                        C2Property = c.ColProperty,
                        C2Material = c.ColMaterial,
                        C2Beta = c.ColBeta,
                        C2BeamLength = c.ColBeamLength,
                        C2FirstNodeCoordinates = c.ColFirstNodeCoordinates,
                        C2LastNodeCoordinates = c.ColLastNodeCoordinates,
                        C2StartRelease = c.ColStartRelease,
                        C2EndRelease = c.ColEndRelease,
                        C2CID = CID
                    });
                }
                CID++;
            }
            #endregion
        }

        /// <summary>
        /// Depends on _ArrangedColumnList from CollectColumnData; if that list is empty, the result
        /// is empty too. Each group is non-empty by construction, so First and Last always find a
        /// member.
        /// </summary>
        public void CreateFinalColumnList()
        {
            _FinalColumnList.Clear();
            var grouped = _ArrangedColumnList.GroupBy(x => x.C2CID);

            foreach (var group in grouped)
            {
                // Bottom coordinates are already the lower ends, so sorting by them puts the
                // lowest member first and the highest last.
                List<CMembersList2> sorted = group.OrderBy(x => x.C2FirstNodeCoordinates.Y).ToList();
                var Bottom = sorted.First();
                var Top = sorted.Last();

                // This is the straight distance from the lowest bottom to the highest top, not the
                // sum of member lengths. Members 0→3 and 3→6 give 6, and so do 0→3 and 4→6 with a
                // gap between them.
                float totalLength = (Bottom.C2FirstNodeCoordinates - Top.C2LastNodeCoordinates).Length;



                // Beam number, property, material and beta come from the lowest member only. No
                // release values are set on the merged record.
                _FinalColumnList.Add(new CMembersList3
                {
                    C3BeamNumber = Bottom.C2BeamNumber,
                    C3FirstNode = Bottom.C2FirstNode,
                    C3LastNode = Top.C2LastNode,
                    C3Property = Bottom.C2Property,
                    C3Material = Bottom.C2Material,
                    C3Beta = Bottom.C2Beta,
                    C3BeamLength = totalLength,
                    C3FirstNodeCoordinates = Bottom.C2FirstNodeCoordinates,
                    C3LastNodeCoordinates = Top.C2LastNodeCoordinates,
                    C3CID = Bottom.C2CID
                });
            }
        }

        public void ExportToExcel(string filePath)
        {
            // The workbook is opened from filePath, so the file must already exist and must
            // contain a sheet named "MemberData". Saving at the end writes back to that same file.
            using (var workbook = new XLWorkbook(filePath))
            {
                var ws = workbook.Worksheet("MemberData");

                // Row 1 is never cleared or written. Clearing contents keeps the cells'
                // formatting.
                var lastRow = ws.LastRowUsed()?.RowNumber() ?? 1;
                // Clear from row 2 down
                ws.Rows(2, lastRow).Clear(XLClearOptions.Contents);

                // Each block of data below starts at row 2 in its own fixed range of columns. The
                // ranges are A for column nodes, B–E for nodes, F–G for releases, H–V for beams,
                // W–AK for vertical members, AL–AM for positions, AO–BD for arranged members and
                // BI–BV for final columns. Blocks differ in length, so a row in one block is
                // unrelated to the same row in another.
                int row;
                int nodeRow = 2;
                int startreleaserow = 2;
                int endreleaserow = 2;
                int beamrow = 2;
                int CMlrow = 2;
                int uniqueXZrow = 2;
                int ColRow = 2;
                int FinalColumnsrow = 2;

                // Export ColNodes
                row = 2;
                foreach (CGroupE cGroup in _ColNodes)
                {
                    ws.Cell(row, 1).Value = cGroup.ColNodes;
                    row++;
                }
                // Export nodeData
                nodeRow = 2;
                foreach (var node in _nodeData)
                {
                    ws.Cell(nodeRow, 2).Value = node.NodeNumber;
                    ws.Cell(nodeRow, 3).Value = node.Coordinates.X;
                    ws.Cell(nodeRow, 4).Value = node.Coordinates.Y;
                    ws.Cell(nodeRow, 5).Value = node.Coordinates.Z;
                    nodeRow++;
                }

                // Export ReleasesData                        
                startreleaserow = 2;
                endreleaserow = 2;
                // Release names are taken here from the model's beams, not from _ReleasesData, and
                // that list is refilled at the same time. Start and end releases use separate row
                // counters. For example, if B1 has only a start release and B2 has only an end
                // release, F2 holds B1 and G2 holds B2.
                _ReleasesData.Clear();
                foreach (var beam in _MF1.CBD1._Beams)
                {
                    var release = new CReleasesE();
                    if (beam.StartReleases)
                    {
                        release.StartRelease = beam.Beamname;
                        ws.Cell(startreleaserow, 6).Value = beam.Beamname;
                        startreleaserow++;
                    }

                    if (beam.EndReleases)
                    {
                        release.EndRelease = beam.Beamname;
                        ws.Cell(endreleaserow, 7).Value = beam.Beamname;
                        endreleaserow++;
                    }

                    if (!string.IsNullOrEmpty(release.StartRelease) || !string.IsNullOrEmpty(release.EndRelease))
                    {
                        _ReleasesData.Add(release);
                    }
                }
                // Export BeamData            
                beamrow = 2;
                // The beam, member, position, arranged and final blocks write whatever the Collect
                // methods last produced. They are empty if those methods have not run.
                foreach (var beam in _beamData)
                {
                    ws.Cell(beamrow, 8).Value = beam.BeamNumber;
                    ws.Cell(beamrow, 9).Value = beam.FirstNode;
                    ws.Cell(beamrow, 10).Value = beam.LastNode;
                    ws.Cell(beamrow, 11).Value = beam.Property;
                    ws.Cell(beamrow, 12).Value = beam.Material;
                    ws.Cell(beamrow, 13).Value = beam.Beta;
                    ws.Cell(beamrow, 14).Value = beam.BeamLength;
                    ws.Cell(beamrow, 15).Value = beam.FirstNodeCoordinates.X;
                    ws.Cell(beamrow, 16).Value = beam.FirstNodeCoordinates.Y;
                    ws.Cell(beamrow, 17).Value = beam.FirstNodeCoordinates.Z;
                    ws.Cell(beamrow, 18).Value = beam.LastNodeCoordinates.X;
                    ws.Cell(beamrow, 19).Value = beam.LastNodeCoordinates.Y;
                    ws.Cell(beamrow, 20).Value = beam.LastNodeCoordinates.Z;
                    ws.Cell(beamrow, 21).Value = beam.StartRelease;
                    ws.Cell(beamrow, 22).Value = beam.EndRelease;
                    beamrow++;
                }
                //export columndata

                CMlrow = 2;
                foreach (var col in _MemberList)
                {
                    ws.Cell(CMlrow, 23).Value = col.ColBeamNumber;
                    ws.Cell(CMlrow, 24).Value = col.ColFirstNode;
                    ws.Cell(CMlrow, 25).Value = col.ColLastNode;
                    ws.Cell(CMlrow, 26).Value = col.ColProperty;
                    ws.Cell(CMlrow, 27).Value = col.ColMaterial;
                    ws.Cell(CMlrow, 28).Value = col.ColBeta;
                    ws.Cell(CMlrow, 29).Value = col.ColBeamLength;
                    ws.Cell(CMlrow, 30).Value = col.ColFirstNodeCoordinates.X;
                    ws.Cell(CMlrow, 31).Value = col.ColFirstNodeCoordinates.Y;
                    ws.Cell(CMlrow, 32).Value = col.ColFirstNodeCoordinates.Z;
                    ws.Cell(CMlrow, 33).Value = col.ColLastNodeCoordinates.X;
                    ws.Cell(CMlrow, 34).Value = col.ColLastNodeCoordinates.Y;
                    ws.Cell(CMlrow, 35).Value = col.ColLastNodeCoordinates.Z;
                    ws.Cell(CMlrow, 36).Value = col.ColStartRelease;
                    ws.Cell(CMlrow, 37).Value = col.ColEndRelease;
                    CMlrow++;
                }
                //export column data
                uniqueXZrow = 2;
                foreach (var (X, Z) in uniqueXZ)
                {
                    ws.Cell(uniqueXZrow, 38).Value = X;
                    ws.Cell(uniqueXZrow, 39).Value = Z;
                    uniqueXZrow++;
                }
                //export ColumnData2
                ColRow = 2;
                foreach (var col in _ArrangedColumnList)
                {
                    ws.Cell(ColRow, 41).Value = col.C2BeamNumber;
                    ws.Cell(ColRow, 42).Value = col.C2FirstNode;
                    ws.Cell(ColRow, 43).Value = col.C2LastNode;
                    ws.Cell(ColRow, 44).Value = col.C2Property;
                    ws.Cell(ColRow, 45).Value = col.C2Material;
                    ws.Cell(ColRow, 46).Value = col.C2Beta;
                    ws.Cell(ColRow, 47).Value = col.C2BeamLength;
                    ws.Cell(ColRow, 48).Value = col.C2FirstNodeCoordinates.X;
                    ws.Cell(ColRow, 49).Value = col.C2FirstNodeCoordinates.Y;
                    ws.Cell(ColRow, 50).Value = col.C2FirstNodeCoordinates.Z;
                    ws.Cell(ColRow, 51).Value = col.C2LastNodeCoordinates.X;
                    ws.Cell(ColRow, 52).Value = col.C2LastNodeCoordinates.Y;
                    ws.Cell(ColRow, 53).Value = col.C2LastNodeCoordinates.Z;
                    ws.Cell(ColRow, 54).Value = col.C2StartRelease;
                    ws.Cell(ColRow, 55).Value = col.C2EndRelease;
                    ws.Cell(ColRow, 56).Value = col.C2CID;
                    ColRow++;
                }

                //export finalColumndata
                FinalColumnsrow = 2;
                foreach (var col in _FinalColumnList)
                {
                    ws.Cell(FinalColumnsrow, 61).Value = col.C3BeamNumber;
                    ws.Cell(FinalColumnsrow, 62).Value = col.C3FirstNode;
                    ws.Cell(FinalColumnsrow, 63).Value = col.C3LastNode;
                    ws.Cell(FinalColumnsrow, 64).Value = col.C3Property;
                    ws.Cell(FinalColumnsrow, 65).Value = col.C3Material;
                    ws.Cell(FinalColumnsrow, 66).Value = col.C3Beta;
                    ws.Cell(FinalColumnsrow, 67).Value = col.C3BeamLength;
                    ws.Cell(FinalColumnsrow, 68).Value = col.C3FirstNodeCoordinates.X;
                    ws.Cell(FinalColumnsrow, 69).Value = col.C3FirstNodeCoordinates.Y;
                    ws.Cell(FinalColumnsrow, 70).Value = col.C3FirstNodeCoordinates.Z;
                    ws.Cell(FinalColumnsrow, 71).Value = col.C3LastNodeCoordinates.X;
                    ws.Cell(FinalColumnsrow, 72).Value = col.C3LastNodeCoordinates.Y;
                    ws.Cell(FinalColumnsrow, 73).Value = col.C3LastNodeCoordinates.Z;
                    ws.Cell(FinalColumnsrow, 74).Value = col.C3CID;
                    FinalColumnsrow++;
                }
                workbook.Save();
            }

        }
    }
}
