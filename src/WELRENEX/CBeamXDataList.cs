/*
 * Takes the members in the mainframe's beam data that run along the global X axis, merges
 * consecutive ones into continuous lines and writes each stage to an Excel sheet. CollectXBeamData
 * must run first: it fills _BeamListX with X-direction members oriented by increasing X, uniqueYZ
 * with their distinct (Y, Z) lines, and _ArrangedBeamXList with the members sorted line by line,
 * each given release flags and a CID group number. CreateFinalBeamXList then collapses each CID
 * group into one member in _FinalBeamXList. ExportXDataToExcel writes all four lists into an
 * existing workbook.
 */
using System;
using System.Collections.Generic;
using ClosedXML.Excel;
using WELRENEX.Models;
using System.Linq;
using OpenTK;
using COMPUTERGRAPHICS3D;
namespace WELRENEX
{
    public class CBeamXDataList
    {
        /// <summary>
        /// Holds the X-direction members after orientation, in the order of _MF1.CCDL1._beamData.
        /// </summary>
        public List<CMemeberList> _BeamListX = new List<CMemeberList>();
        /// <summary>
        /// Holds the distinct (Y, Z) of the member start points, rounded to 3 decimals, in order of
        /// first appearance.
        /// </summary>
        public List<(float, float)> uniqueYZ = new List<(float, float)>();
        /// <summary>
        /// Holds the members grouped by line and sorted by start X; only this list receives the
        /// release overrides and the CID.
        /// </summary>
        public List<CMembersList2> _ArrangedBeamXList = new List<CMembersList2>();
        /// <summary>
        /// Holds one merged member per CID, filled by CreateFinalBeamXList.
        /// </summary>
        public List<CMembersList3> _FinalBeamXList = new List<CMembersList3>();
        /// <summary>
        /// Null until MInitialize runs, and CollectXBeamData reads _MF1.CCDL1 through it.
        /// </summary>
        public CMainframe _MF1 { get; set; } = null!;
        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }     
/// <summary>
/// handles the 
/// getting the data from beamdatalist and now i have created the CMemberList to handle it 
/// and the beams which have same Y and Z is called uniqueYZ hold them
/// 
/// and then the node in the CGroupE is the continuity of the same Y and Z
/// 
/// </summary>
        public void CollectXBeamData()
        {
            // Clears the three lists it rebuilds, but _FinalBeamXList keeps its old content until
            // CreateFinalBeamXList runs again.
            _BeamListX.Clear();
            uniqueYZ.Clear();
            _ArrangedBeamXList.Clear();
            foreach (var col in _MF1.CCDL1._beamData)
            {
                float dy = Math.Abs(col.LastNodeCoordinates.Y - col.FirstNodeCoordinates.Y);
                float dz = Math.Abs(col.LastNodeCoordinates.Z - col.FirstNodeCoordinates.Z);
                // A member counts as running along X when its ends differ by less than 0.0001 in
                // both Y and Z, and a zero-length member also passes this test.
                if (dy < 0.0001f && dz < 0.0001f)
                {
                    int startNode = col.FirstNode;
                    int endNode = col.LastNode;
                    Vector3 startCoord = col.FirstNodeCoordinates;
                    Vector3 endCoord = col.LastNodeCoordinates;
                    int finalStart = col.StartRelease;
                    int finalEnd = col.EndRelease;
                    // Orients the member so its start has the smaller X, swapping nodes,
                    // coordinates and releases together: a member from X = 6 to X = 2 is stored
                    // from 2 to 6, with its end release as the start release.
                    if (col.LastNodeCoordinates.X < col.FirstNodeCoordinates.X)
                    {
                        startNode = col.LastNode;
                        endNode = col.FirstNode;
                        startCoord = col.LastNodeCoordinates;
                        endCoord = col.FirstNodeCoordinates;
                        finalStart = col.EndRelease;
                        finalEnd = col.StartRelease;
                    }
                    _BeamListX.Add(new CMemeberList
                    {
                        ColBeamNumber = col.BeamNumber,
                        ColFirstNode = startNode,
                        ColLastNode = endNode,
                        ColProperty = col.Property,
                        ColMaterial = col.Material,
                        ColBeta = col.Beta,
                        ColBeamLength = col.BeamLength,
                        ColFirstNodeCoordinates = startCoord,
                        ColLastNodeCoordinates = endCoord,
                        ColStartRelease = finalStart,
                        ColEndRelease = finalEnd,
                        FinalStartRelease = finalStart,
                        FinalEndRelease = finalEnd
                    });
                }
            }
            // GroupBy keeps the order in which each line first appears, which sets the line order
            // of _ArrangedBeamXList. Rounding puts Y values of 3.0004 and 3.0001 on the same line,
            // 3.0.
            uniqueYZ = _BeamListX.GroupBy(col => new { Y = Math.Round(col.ColFirstNodeCoordinates.Y, 3), Z = Math.Round(col.ColFirstNodeCoordinates.Z, 3) })
                .Select(g => ((float)g.Key.Y, (float)g.Key.Z)).ToList();
            foreach (var item in _BeamListX)
            {
                // UY and UZ hold the same rounded values so that members can be matched to their
                // line below.
                item.UY = (float)Math.Round(item.ColFirstNodeCoordinates.Y, 3);
                item.UZ = (float)Math.Round(item.ColFirstNodeCoordinates.Z, 3);
            }
            foreach (var item in uniqueYZ)
            {
                // Members are sorted by X within a line. The CID numbering below relies on this
                // list order.
                foreach (var beam in _BeamListX.Where(c =>
                    Math.Abs(c.UY - item.Item1) < 0.0001f &&
                      Math.Abs(c.UZ - item.Item2) < 0.0001f).OrderBy(c => c.ColFirstNodeCoordinates.X).ToList())
                {
                    // The copies carry the oriented releases, and the overrides below change only
                    // this list, so _BeamListX keeps the releases from before the overrides.
                    _ArrangedBeamXList.Add(new CMembersList2
                    {
                        C2BeamNumber = beam.ColBeamNumber,
                        C2FirstNode = beam.ColFirstNode,
                        C2LastNode = beam.ColLastNode,
                        C2Property = beam.ColProperty,
                        C2Material = beam.ColMaterial,
                        C2Beta = beam.ColBeta,
                        C2BeamLength = beam.ColBeamLength,
                        C2FirstNodeCoordinates = beam.ColFirstNodeCoordinates,
                        C2LastNodeCoordinates = beam.ColLastNodeCoordinates,
                        C2FinalStartRelease = beam.FinalStartRelease,
                        C2FinalEndRelease = beam.FinalEndRelease,
                    });
                }
            }
            foreach (var mem in _ArrangedBeamXList)
            {
                // Sets a release to 1 at any member end whose node number appears in
                // _MF1.CCDL1._ColNodes. An entry such as "N12" becomes 12 after every "N" is
                // removed and the rest trimmed; entries that still fail to parse are ignored. Each
                // member is checked against every entry.
                foreach (var col in _MF1.CCDL1._ColNodes)
                {
                     
                    if (int.TryParse(col.ColNodes.Replace("N", "").Trim(), out int nodeNumber))
                    {
                        if (nodeNumber == mem.C2FirstNode)
                            mem.C2FinalStartRelease = 1;

                        if (nodeNumber == mem.C2LastNode)
                            mem.C2FinalEndRelease = 1;
                    }
                }
            }

            // Force end release 1 where the next member's Y or Z differs
            for (int i = 0; i < _ArrangedBeamXList.Count; i++)
            {
                var current = _ArrangedBeamXList[i];
                // The last member has no next member, so this loop never forces its end release.
                var next = (i < _ArrangedBeamXList.Count - 1) ? _ArrangedBeamXList[i + 1] : null;

                // Compares against the next member in list order, which may belong to a different
                // Y-Z line. The end Y and Z values are compared, using exact float equality.
                if (next != null && current.C2FinalEndRelease == 0 && (next.C2LastNodeCoordinates.Z !=
                   current.C2LastNodeCoordinates.Z || next.C2LastNodeCoordinates.Y != current.C2LastNodeCoordinates.Y))
                {
                    current.C2FinalEndRelease = 1;
                }
            }


            // Each member gets the current CID. The counter rises after a member whose end release
            // is 1 and whose start release is 0 or 1, so a run of members up to and including the
            // first one with an end release shares a CID, and a start release alone does not begin
            // a new CID. Releases (start,end) of (1,0), (0,0), (0,1), (1,1) give CIDs 1, 1, 1, 2.
            int counter = 1;

            foreach (var bm in _ArrangedBeamXList)
            {
                bm.C2CID = counter;
                if (bm.C2FinalStartRelease == 1 && bm.C2FinalEndRelease == 1)
                {
                    counter++;
                }
                else if (bm.C2FinalStartRelease == 0 && bm.C2FinalEndRelease == 1)
                {
                    // counter rises only when finalend release == 1 is found
                    counter++;
                }
            }
        }

        /// <summary>
        /// Requires CollectXBeamData to have run first. Each CID group becomes one member that runs
        /// from its first member's start to its last member's end, taking number, property,
        /// material and beta from the first member.
        /// </summary>
        public void CreateFinalBeamXList()
        {
            _FinalBeamXList.Clear();

            foreach (var group in _ArrangedBeamXList.GroupBy(x => x.C2CID))
            {
                // Sorting by start X inside the group chooses the first and last member by
                // position rather than by list order.
                var membersInGroup = group.OrderBy(x => x.C2FirstNodeCoordinates.X).ToList();

                var firstBeam = membersInGroup.First();
                var lastBeam = membersInGroup.Last();

                // The length is the X span and not a sum of member lengths: members from X 0 to 3
                // and from 3 to 7.5 give 7.5, with the first member's start node and the second
                // member's end node.
                _FinalBeamXList.Add(new CMembersList3
                {
                    C3BeamNumber = firstBeam.C2BeamNumber,
                    C3FirstNode = firstBeam.C2FirstNode,
                    C3LastNode = lastBeam.C2LastNode,
                    C3Property = firstBeam.C2Property,
                    C3Material = firstBeam.C2Material,
                    C3Beta = firstBeam.C2Beta,
                    C3BeamLength = Math.Abs(lastBeam.C2LastNodeCoordinates.X - firstBeam.C2FirstNodeCoordinates.X),
                    C3FirstNodeCoordinates = firstBeam.C2FirstNodeCoordinates,
                    C3LastNodeCoordinates = lastBeam.C2LastNodeCoordinates,
                    C3CID = firstBeam.C2CID
                });
            }
        }


        /// <summary>
        /// Opens the existing workbook at filePath, writes into its "MemberData" sheet and saves it
        /// back to the same file, putting each list from row 2 down with one row per item.
        /// </summary>
        public void ExportXDataToExcel(string filePath)
        {
            using (var wb = new XLWorkbook(filePath))
            {
                var memberWs = wb.Worksheet("MemberData");

                int row = 2; // starting row

                // Each table is written from row 2 into its own fixed block of columns, cleared
                // first so no rows of a longer earlier export stay below a shorter new table.
                // Columns 97 and 114 to 117 are left untouched.
                int lastRow = Math.Max(2, memberWs.LastRowUsed()?.RowNumber() ?? 2);
                // LastRowUsed returns null on an empty sheet, so the fallback to 2 and Math.Max
                // keep each cleared range at row 2 or below.
                memberWs.Range(2, 80, lastRow, 96).Clear(XLClearOptions.Contents);
                memberWs.Range(2, 98, lastRow, 113).Clear(XLClearOptions.Contents);
                memberWs.Range(2, 118, lastRow, 131).Clear(XLClearOptions.Contents);
                // Columns 80 to 94 hold _BeamListX, whose releases are the oriented input releases
                // before the column-node and line-end overrides.
                foreach (var item in _BeamListX)
                {
                    memberWs.Cell(row, 80).Value = item.ColBeamNumber;
                    memberWs.Cell(row, 81).Value = item.ColFirstNode;
                    memberWs.Cell(row, 82).Value = item.ColLastNode;
                    memberWs.Cell(row, 83).Value = item.ColProperty;
                    memberWs.Cell(row, 84).Value = item.ColMaterial;
                    memberWs.Cell(row, 85).Value = item.ColBeta;
                    memberWs.Cell(row, 86).Value = item.ColBeamLength;
                    memberWs.Cell(row, 87).Value = item.ColFirstNodeCoordinates.X;
                    memberWs.Cell(row, 88).Value = item.ColFirstNodeCoordinates.Y;
                    memberWs.Cell(row, 89).Value = item.ColFirstNodeCoordinates.Z;
                    memberWs.Cell(row, 90).Value = item.ColLastNodeCoordinates.X;
                    memberWs.Cell(row, 91).Value = item.ColLastNodeCoordinates.Y;
                    memberWs.Cell(row, 92).Value = item.ColLastNodeCoordinates.Z;
                    memberWs.Cell(row, 93).Value = item.FinalStartRelease;
                    memberWs.Cell(row, 94).Value = item.FinalEndRelease;

                    row++;
                }

                int uniqueRow = 2;
                // Columns 95 and 96 hold the rounded Y and Z of each line.
                foreach (var item in uniqueYZ)
                {
                    memberWs.Cell(uniqueRow, 95).Value = item.Item1;
                    memberWs.Cell(uniqueRow, 96).Value = item.Item2;
                    uniqueRow++;
                }

                int arrangedRow = 2; 
                // Columns 98 to 113 hold the arranged members with their final releases and CID.
                foreach (var item in _ArrangedBeamXList)
                {
                    memberWs.Cell(arrangedRow, 98).Value = item.C2BeamNumber;
                    memberWs.Cell(arrangedRow, 99).Value = item.C2FirstNode;
                    memberWs.Cell(arrangedRow, 100).Value = item.C2LastNode;
                    memberWs.Cell(arrangedRow, 101).Value = item.C2Property;
                    memberWs.Cell(arrangedRow, 102).Value = item.C2Material;
                    memberWs.Cell(arrangedRow, 103).Value = item.C2Beta;
                    memberWs.Cell(arrangedRow, 104).Value = item.C2BeamLength;
                    memberWs.Cell(arrangedRow, 105).Value = item.C2FirstNodeCoordinates.X;
                    memberWs.Cell(arrangedRow, 106).Value = item.C2FirstNodeCoordinates.Y;
                    memberWs.Cell(arrangedRow, 107).Value = item.C2FirstNodeCoordinates.Z;
                    memberWs.Cell(arrangedRow, 108).Value = item.C2LastNodeCoordinates.X;
                    memberWs.Cell(arrangedRow, 109).Value = item.C2LastNodeCoordinates.Y;
                    memberWs.Cell(arrangedRow, 110).Value = item.C2LastNodeCoordinates.Z;
                    memberWs.Cell(arrangedRow, 111).Value = item.C2FinalStartRelease;
                    memberWs.Cell(arrangedRow, 112).Value = item.C2FinalEndRelease;
                    memberWs.Cell(arrangedRow, 113).Value = item.C2CID;

                    arrangedRow++;
                }

                int finalRow = 2;
                // Columns 118 to 131 hold whatever CreateFinalBeamXList last produced, since
                // CollectXBeamData does not clear _FinalBeamXList.
                foreach (var item in _FinalBeamXList)
                {
                    memberWs.Cell(finalRow, 118).Value = item.C3BeamNumber;
                    memberWs.Cell(finalRow, 119).Value = item.C3FirstNode;
                    memberWs.Cell(finalRow, 120).Value = item.C3LastNode;
                    memberWs.Cell(finalRow, 121).Value = item.C3Property;
                    memberWs.Cell(finalRow, 122).Value = item.C3Material;
                    memberWs.Cell(finalRow, 123).Value = item.C3Beta;
                    memberWs.Cell(finalRow, 124).Value = item.C3BeamLength;
                    memberWs.Cell(finalRow, 125).Value = item.C3FirstNodeCoordinates.X;
                    memberWs.Cell(finalRow, 126).Value = item.C3FirstNodeCoordinates.Y;
                    memberWs.Cell(finalRow, 127).Value = item.C3FirstNodeCoordinates.Z;
                    memberWs.Cell(finalRow, 128).Value = item.C3LastNodeCoordinates.X;
                    memberWs.Cell(finalRow, 129).Value = item.C3LastNodeCoordinates.Y;
                    memberWs.Cell(finalRow, 130).Value = item.C3LastNodeCoordinates.Z;
                    memberWs.Cell(finalRow, 131).Value = item.C3CID;

                    finalRow++;
                }

                // Saves in place over the file opened above.
                wb.Save();
            }
        }

    }
}
