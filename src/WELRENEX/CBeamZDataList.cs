using System;
using System.Collections.Generic;
using System.Linq;
using COMPUTERGRAPHICS3D;
using WELRENEX.Models;
using OpenTK;
using ClosedXML.Excel;

namespace WELRENEX
{
    public class CBeamZDataList
    {
        public CMainframe _MF1 { get; set; }

        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        public List<CMemeberList> _BeamListZ = new List<CMemeberList>();
        public List<(float, float)> uniqueXY = new List<(float, float)>();
        public List<CMembersList2> _ArrangedBeamZList = new List<CMembersList2>();
        public List<CMembersList3> _FinalBeamZList = new List<CMembersList3>();
        public List<CMemeberList> _BracingList = new List<CMemeberList>();

        /// <summary>
        /// Clears and rebuilds the column lists from _MF1.CCDL1. _MF1 must be set through
        /// MInitialize before this is called. _FinalBeamZList is not cleared here, so
        /// CreateFinalBeamZList has to run after this method.
        /// </summary>
        public void CollectZBeamData()
        {
            _BeamListZ.Clear();
            uniqueXY.Clear();
            _ArrangedBeamZList.Clear();

            int cidCounter;

            // Collect beams where X and Y don't change significantly, indicating Column members
            foreach (var beam in _MF1.CCDL1._beamData)
            {
                float xDiff = Math.Abs(beam.LastNodeCoordinates.X - beam.FirstNodeCoordinates.X);
                float yDiff = Math.Abs(beam.LastNodeCoordinates.Y - beam.FirstNodeCoordinates.Y);

                // A member counts as a column only when both ends share X and Y within 0.0001. A
                // member of zero length also passes this test.
                if (xDiff < 0.0001f && yDiff < 0.0001f)
                {
                    int cFirstNode = beam.FirstNode;
                    int cLastNode = beam.LastNode;
                    Vector3 cFirstNodeCoords = beam.FirstNodeCoordinates;
                    Vector3 cLastNodeCoords = beam.LastNodeCoordinates;
                    int cStartRelease = beam.StartRelease;
                    int cEndRelease = beam.EndRelease;

                    // Reverse values based on nodal coordinates comparisons of Z-axis
                    if (beam.LastNodeCoordinates.Z < beam.FirstNodeCoordinates.Z)
                    {
                        cFirstNode = beam.LastNode;
                        cLastNode = beam.FirstNode;
                        cFirstNodeCoords = beam.LastNodeCoordinates;
                        cLastNodeCoords = beam.FirstNodeCoordinates;
                        cStartRelease = beam.EndRelease;
                        cEndRelease = beam.StartRelease;
                    }

                    _BeamListZ.Add(new CMemeberList
                    {
                        ColBeamNumber = beam.BeamNumber,
                        ColFirstNode = cFirstNode,
                        ColLastNode = cLastNode,
                        ColProperty = beam.Property,
                        ColMaterial = beam.Material,
                        ColBeta = beam.Beta,
                        ColBeamLength = beam.BeamLength,
                        ColFirstNodeCoordinates = cFirstNodeCoords,
                        ColLastNodeCoordinates = cLastNodeCoords,
                        ColStartRelease = cStartRelease,
                        ColEndRelease = cEndRelease,

                        // Assign new final release values
                        FinalStartRelease = cStartRelease,
                        FinalEndRelease = cEndRelease
                    });
                }
            }

            // Remove duplicate XY axis values
            uniqueXY = _BeamListZ
                .GroupBy(col => new { X = Math.Round(col.ColFirstNodeCoordinates.X, 3), Y = Math.Round(col.ColFirstNodeCoordinates.Y, 3) })
                .Select(g => ((float)g.Key.X, (float)g.Key.Y)).ToList();

            // Assign UX and UY values from the rounded first node coordinates
            foreach (var beam in _BeamListZ)
            {
                // UX and UY use the same rounding as uniqueXY. This lets the exact-match test
                // below find every member of each group.
                beam.UX = (float)Math.Round(beam.ColFirstNodeCoordinates.X, 3);
                beam.UY = (float)Math.Round(beam.ColFirstNodeCoordinates.Y, 3);
            }

            // Separate columns by their XY position
            foreach (var item in uniqueXY)
            {
                // The outer loop follows uniqueXY order, so the arranged list groups pieces by
                // plan position. Inside each position, pieces are sorted by their bottom Z.
                foreach (var c in _BeamListZ.Where(c => Math.Abs(c.UX - item.Item1) < 0.0001f
                     && Math.Abs(c.UY - item.Item2) < 0.0001f)
                    .OrderBy(c => c.ColFirstNodeCoordinates.Z).ToList())
                {
                    _ArrangedBeamZList.Add(new CMembersList2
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
                        C2FinalStartRelease = c.FinalStartRelease,
                        C2FinalEndRelease = c.FinalEndRelease
                    });
                }
            }

            // Set FinalRelease on nodes based on Nodal Data
            foreach (var member in _ArrangedBeamZList)
            {
                // This scan sets a release to 1 and never back to 0, so a piece whose end touches
                // a node in _ColNodes always ends or starts a run there, whatever release it had.
                // A node name that still fails to parse after "N" is removed is skipped.
                foreach (var node in _MF1.CCDL1._ColNodes)
                {
                    if (int.TryParse(node.ColNodes.Replace("N", "").Trim(), out int nodeNumber))
                    {
                        // Match first node to the nodes matchup
                        if (nodeNumber == member.C2FirstNode)
                            member.C2FinalStartRelease = 1;

                        // Match last node to the nodes matchup
                        if (nodeNumber == member.C2LastNode)
                            member.C2FinalEndRelease = 1;
                    }
                }
            }

            // Check if C2FinalEndRelease is still 0, then compare with the next beam
            for (int i = 0; i < _ArrangedBeamZList.Count; i++)
            {
                var currentBeam = _ArrangedBeamZList[i];
                var nextBeam = i < _ArrangedBeamZList.Count - 1 ? _ArrangedBeamZList[i + 1] : null;

                // Check if C2FinalEndRelease is still 0
                if (currentBeam.C2FinalEndRelease == 0)
                {
                    // The last beam, or a next beam at another X or Y position, ends the column
                    if (nextBeam == null || nextBeam.C2LastNodeCoordinates.X != currentBeam.C2LastNodeCoordinates.X
                        || nextBeam.C2LastNodeCoordinates.Y != currentBeam.C2LastNodeCoordinates.Y)
                    {
                        // Set FinalEndRelease to 1
                        currentBeam.C2FinalEndRelease = 1;
                    }
                }
            }

            // Set C2CID using required conditionality
            cidCounter = 1;
            // Run IDs depend on list order: pieces of one plan position sit together in
            // _ArrangedBeamZList, bottom to top, and a new ID starts after every piece whose
            // end release is 1. Example: three stacked pieces with end releases 0, 0, 1 all get ID
            // 1, and the next piece gets ID 2.
            foreach (var beam in _ArrangedBeamZList)
            {
                beam.C2CID = cidCounter; // Set the current CID

                // Update cidCounter when FinalEndRelease is 1 and FinalStartRelease is 1 or 0
                if ((beam.C2FinalStartRelease == 1 && beam.C2FinalEndRelease == 1) ||
                    (beam.C2FinalStartRelease == 0 && beam.C2FinalEndRelease == 1))
                {
                    cidCounter++;
                }
            }

        }

        /// <summary>
        /// Joins each run ID from CollectZBeamData into one continuous column entry. It must be
        /// called after CollectZBeamData, and it is empty when that list is empty.
        /// </summary>
        public void CreateFinalBeamZList()
        {
            _FinalBeamZList.Clear();

            // Sorting and grouping operation
            foreach (var g in _ArrangedBeamZList.GroupBy(x => x.C2CID))
            {
                // The pieces are sorted by bottom Z, so the run takes its start node from the
                // lowest piece and its end node from the highest. The beam number, property,
                // material and beta all come from the lowest piece only.
                var orderedGroup = g.OrderBy(x => x.C2FirstNodeCoordinates.Z).ToList();
                var first = orderedGroup.First();
                var last = orderedGroup.Last();

                _FinalBeamZList.Add(new CMembersList3
                {
                    C3BeamNumber = first.C2BeamNumber,
                    C3FirstNode = first.C2FirstNode,
                    C3LastNode = last.C2LastNode,
                    C3Property = first.C2Property,
                    C3Material = first.C2Material,
                    C3Beta = first.C2Beta,
                    C3BeamLength = Math.Abs(last.C2LastNodeCoordinates.Z - first.C2FirstNodeCoordinates.Z),
                    C3FirstNodeCoordinates = first.C2FirstNodeCoordinates,
                    C3LastNodeCoordinates = last.C2LastNodeCoordinates,
                    C3CID = first.C2CID
                });
            }
        }

        /// <summary>
        /// Keeps the original node order and releases, with no bottom-to-top swap, and also copies
        /// the section sizes.
        /// </summary>
        public void CollectBracingData()
        {
            _BracingList.Clear();
            int counter = 1;
            // Collect Bracing data
            foreach (var beam in _MF1.CCDL1._beamData)
            {
                float xDiff = Math.Abs(beam.LastNodeCoordinates.X - beam.FirstNodeCoordinates.X);
                float yDiff = Math.Abs(beam.LastNodeCoordinates.Y - beam.FirstNodeCoordinates.Y);
                float zDiff = Math.Abs(beam.LastNodeCoordinates.Z - beam.FirstNodeCoordinates.Z);

                bool alongX = yDiff < 0.0001f && zDiff < 0.0001f; // X-axis changes, Y and Z remain constant
                bool alongY = xDiff < 0.0001f && zDiff < 0.0001f; // Y-axis changes, X and Z remain constant
                bool alongZ = xDiff < 0.0001f && yDiff < 0.0001f; // Z-axis changes, X and Y remain constant

                // If the member does not run along a single axis, it is a bracing
                if (!alongX && !alongY && !alongZ)
                {
                    _BracingList.Add(new CMemeberList
                    {
                        ColBeamNumber = beam.BeamNumber,
                        ColFirstNode = beam.FirstNode,
                        ColLastNode = beam.LastNode,
                        ColProperty = beam.Property,
                        ColMaterial = beam.Material,
                        ColBeta = beam.Beta,
                        ColBeamLength = beam.BeamLength,

                        // Collection based on original start and end coordinates
                        ColFirstNodeCoordinates = beam.FirstNodeCoordinates,
                        ColLastNodeCoordinates = beam.LastNodeCoordinates,

                        // Assign new final release values
                        ColStartRelease = beam.StartRelease,
                        ColEndRelease = beam.EndRelease,
                        FinalStartRelease = beam.StartRelease,  // No filtering applied for Bracings
                        FinalEndRelease = beam.EndRelease,  // No filtering applied for Bracings

                        ColD = beam.D,
                        ColBF = beam.BF,
                        ColTF = beam.TF,
                        ColTW = beam.TW,
                        ColCID = counter
                    });

                    // Bracing IDs count 1, 2, 3 in model order and have nothing to do with the
                    // column run IDs.
                    counter++;
                }
            }
        }

        /// <summary>
        /// Opens an existing workbook and needs a sheet named "MemberData". Each list is written
        /// from row 2 into its own fixed column block, cleared first, so no values of an earlier,
        /// longer export stay below a shorter new list.
        /// </summary>
        public void ExportZDataToExcel(string filePath)
        {
            using (var workbook = new XLWorkbook(filePath))
            {
                var worksheet = workbook.Worksheet("MemberData");
                int lastRow = Math.Max(2, worksheet.LastRowUsed()?.RowNumber() ?? 2);
                worksheet.Range(2, 136, lastRow, 152).Clear(XLClearOptions.Contents);
                worksheet.Range(2, 154, lastRow, 169).Clear(XLClearOptions.Contents);
                worksheet.Range(2, 174, lastRow, 187).Clear(XLClearOptions.Contents);
                worksheet.Range(2, 192, lastRow, 205).Clear(XLClearOptions.Contents);

                // Write Filtered Collected data starting from specified column and row 2
                int row = 2;  // Start from row 2

                foreach (var beam in _BeamListZ)
                {
                    worksheet.Cell(row, 136).Value = beam.ColBeamNumber;
                    worksheet.Cell(row, 137).Value = beam.ColFirstNode;
                    worksheet.Cell(row, 138).Value = beam.ColLastNode;
                    worksheet.Cell(row, 139).Value = beam.ColProperty;
                    worksheet.Cell(row, 140).Value = beam.ColMaterial;
                    worksheet.Cell(row, 141).Value = beam.ColBeta;
                    worksheet.Cell(row, 142).Value = beam.ColBeamLength;

                    worksheet.Cell(row, 143).Value = beam.ColFirstNodeCoordinates.X;
                    worksheet.Cell(row, 144).Value = beam.ColFirstNodeCoordinates.Y;
                    worksheet.Cell(row, 145).Value = beam.ColFirstNodeCoordinates.Z;
                    worksheet.Cell(row, 146).Value = beam.ColLastNodeCoordinates.X;
                    worksheet.Cell(row, 147).Value = beam.ColLastNodeCoordinates.Y;
                    worksheet.Cell(row, 148).Value = beam.ColLastNodeCoordinates.Z;

                    worksheet.Cell(row, 149).Value = beam.FinalStartRelease;
                    worksheet.Cell(row, 150).Value = beam.FinalEndRelease;

                    row++;
                }

                // Write Unique XY Coordinates to Excel starting from specific Column
                row = 2;

                foreach (var item in uniqueXY)
                {
                    worksheet.Cell(row, 151).Value = item.Item1;
                    worksheet.Cell(row, 152).Value = item.Item2;

                    row++;
                }

                // Write Arranged Z Beam Data starting from specific Column and row 2 in Excel
                row = 2;

                foreach (var beam in _ArrangedBeamZList)
                {
                    worksheet.Cell(row, 154).Value = beam.C2BeamNumber;
                    worksheet.Cell(row, 155).Value = beam.C2FirstNode;
                    worksheet.Cell(row, 156).Value = beam.C2LastNode;
                    worksheet.Cell(row, 157).Value = beam.C2Property;
                    worksheet.Cell(row, 158).Value = beam.C2Material;
                    worksheet.Cell(row, 159).Value = beam.C2Beta;
                    worksheet.Cell(row, 160).Value = beam.C2BeamLength;

                    worksheet.Cell(row, 161).Value = beam.C2FirstNodeCoordinates.X;
                    worksheet.Cell(row, 162).Value = beam.C2FirstNodeCoordinates.Y;
                    worksheet.Cell(row, 163).Value = beam.C2FirstNodeCoordinates.Z;
                    worksheet.Cell(row, 164).Value = beam.C2LastNodeCoordinates.X;
                    worksheet.Cell(row, 165).Value = beam.C2LastNodeCoordinates.Y;
                    worksheet.Cell(row, 166).Value = beam.C2LastNodeCoordinates.Z;
                    worksheet.Cell(row, 167).Value = beam.C2FinalStartRelease;
                    worksheet.Cell(row, 168).Value = beam.C2FinalEndRelease;
                    worksheet.Cell(row, 169).Value = beam.C2CID;
                    row++;
                }

                // Write Final Beam Z List in Excel
                row = 2;

                foreach (var final in _FinalBeamZList)
                {
                    worksheet.Cell(row, 174).Value = final.C3BeamNumber;
                    worksheet.Cell(row, 175).Value = final.C3FirstNode;
                    worksheet.Cell(row, 176).Value = final.C3LastNode;
                    worksheet.Cell(row, 177).Value = final.C3Property;
                    worksheet.Cell(row, 178).Value = final.C3Material;
                    worksheet.Cell(row, 179).Value = final.C3Beta;
                    worksheet.Cell(row, 180).Value = final.C3BeamLength;

                    worksheet.Cell(row, 181).Value = final.C3FirstNodeCoordinates.X;
                    worksheet.Cell(row, 182).Value = final.C3FirstNodeCoordinates.Y;
                    worksheet.Cell(row, 183).Value = final.C3FirstNodeCoordinates.Z;
                    worksheet.Cell(row, 184).Value = final.C3LastNodeCoordinates.X;
                    worksheet.Cell(row, 185).Value = final.C3LastNodeCoordinates.Y;
                    worksheet.Cell(row, 186).Value = final.C3LastNodeCoordinates.Z;
                    worksheet.Cell(row, 187).Value = final.C3CID;

                    row++;
                }

                // Write Filtered Collected data(Bracings only) in Excel starting from specified column and row 2
                row = 2;

                foreach (var brace in _BracingList)
                {
                    worksheet.Cell(row, 192).Value = brace.ColBeamNumber;
                    worksheet.Cell(row, 193).Value = brace.ColFirstNode;
                    worksheet.Cell(row, 194).Value = brace.ColLastNode;
                    worksheet.Cell(row, 195).Value = brace.ColProperty;
                    worksheet.Cell(row, 196).Value = brace.ColMaterial;
                    worksheet.Cell(row, 197).Value = brace.ColBeta;
                    worksheet.Cell(row, 198).Value = brace.ColBeamLength;

                    worksheet.Cell(row, 199).Value = brace.ColFirstNodeCoordinates.X;
                    worksheet.Cell(row, 200).Value = brace.ColFirstNodeCoordinates.Y;
                    worksheet.Cell(row, 201).Value = brace.ColFirstNodeCoordinates.Z;
                    worksheet.Cell(row, 202).Value = brace.ColLastNodeCoordinates.X;
                    worksheet.Cell(row, 203).Value = brace.ColLastNodeCoordinates.Y;
                    worksheet.Cell(row, 204).Value = brace.ColLastNodeCoordinates.Z;

                    worksheet.Cell(row, 205).Value = brace.ColCID;

                    row++;
                }
                // Saves back to the same file that was opened.
                workbook.Save();
            }
        }

    }
}
