/*
 * Exports the frame model to an Excel workbook with a single sheet named "Member Data". Node rows
 * go in columns B–E and beam rows in columns J–R, side by side from row 2, each table with its own
 * row counter. Each beam's end node numbers are found by matching its end coordinates against the
 * node list. Header ranges are then styled, columns are sized to their contents, and the workbook
 * is saved to the given path. MInitialize must run first, because the export reads nodes and beams
 * through the stored frame.
 */
using ClosedXML.Excel;
using COMPUTERGRAPHICS3D;
using System;
using System.Linq;

namespace WELRENEX
{
    public class CCreateXLSfile
    {
        /// <summary>
        /// Holds the frame whose CND1._Nodes and CBD1._Beams are exported; it stays null until
        /// MInitialize is called.
        /// </summary>
        public CMainframe _MF1 { get; set; }


        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        public void MCreateExcelFile(string filePath)
        {
            // The using block disposes the workbook once SaveAs has written it, or if an exception
            // is thrown first.
            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.Worksheets.Add("Member Data");

                // Set headers
                sheet.Cell(1, 2).Value = "Node No";
                sheet.Cell(1, 3).Value = "X";
                sheet.Cell(1, 4).Value = "Y";
                sheet.Cell(1, 5).Value = "Z";

                sheet.Cell(1, 10).Value = "Beam No";
                sheet.Cell(1, 11).Value = "Node A";
                sheet.Cell(1, 12).Value = "Node B";
                sheet.Cell(1, 13).Value = "Prop";
                sheet.Cell(1, 14).Value = "Material";
                sheet.Cell(1, 15).Value = "Beta";
                sheet.Cell(1, 16).Value = "Lenght";
                sheet.Cell(1, 17).Value = "SR";
                sheet.Cell(1, 18).Value = "ER";

                // Fill Node Data
                int row = 2;
                // Nodes are written in list order, one row each, starting under the header in row
                // 2.
                foreach (var node in _MF1.CND1._Nodes)
                {
                    sheet.Cell(row, 2).Value = node.Nodeno;
                    sheet.Cell(row, 3).Value = node.Coordinates.X;
                    sheet.Cell(row, 4).Value = node.Coordinates.Y;
                    sheet.Cell(row, 5).Value = node.Coordinates.Z;
                    row++;
                }

                // Fill Beam Data
                int beamRow = 2;
                // A beam stores coordinates rather than node numbers, so each end is matched to
                // the first node whose squared distance is under 0.0001, that is, within 0.01
                // units. A node at (1, 0, 0) matches a beam start at (1.005, 0, 0), since 0.005² =
                // 0.000025. An end with no matching node is written as node number 0.
                foreach (var beam in _MF1.CBD1._Beams)
                {
                    // Match start and end nodes by coordinates
                    var nodeStart = _MF1.CND1._Nodes.FirstOrDefault(n => (n.Coordinates - beam.Startcord).LengthSquared < 0.0001f);
                    var nodeEnd = _MF1.CND1._Nodes.FirstOrDefault(n => (n.Coordinates - beam.Endcord).LengthSquared < 0.0001f);

                    // Length is taken from the beam's own end coordinates, not from the matched
                    // nodes; a beam from (0, 0, 0) to (3, 4, 0) gives 5.
                    float length = (beam.Endcord - beam.Startcord).Length;

                    sheet.Cell(beamRow, 10).Value = beam.ID;
                    sheet.Cell(beamRow, 11).Value = nodeStart?.Nodeno ?? 0 ;
                    sheet.Cell(beamRow, 12).Value = nodeEnd?.Nodeno ?? 0;
                    sheet.Cell(beamRow, 13).Value = beam.ProfileType;
                    sheet.Cell(beamRow, 14).Value = beam.MaterialName;
                    sheet.Cell(beamRow, 15).Value = beam.BetaV;
                    sheet.Cell(beamRow, 16).Value = length;
                    // The release flags are written as the text YES or NO rather than as boolean
                    // cell values.
                    sheet.Cell(beamRow, 17).Value = beam.StartReleases ? "YES" : "NO";
                    sheet.Cell(beamRow, 18).Value = beam.EndReleases ? "YES" : "NO";

                    beamRow++;
                }

                // Formatting
                sheet.Range("B1:E1").Style.Font.Bold = true;
                sheet.Range("J1:R1").Style.Font.Bold = true;
                sheet.Range("B1:E1").Style.Fill.BackgroundColor = XLColor.LightGray;
                sheet.Range("J1:R1").Style.Fill.BackgroundColor = XLColor.LightGray;
                // Set alignment for the used range
                sheet.RangeUsed().Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                sheet.RangeUsed().Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;

                var usedRange = sheet.RangeUsed();
                if (usedRange != null)
                {
                    usedRange.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                    usedRange.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
                }
                // Auto-fit the data columns
                sheet.Columns("B:R").AdjustToContents();

                // Auto-fit all columns to their content
                sheet.Columns().AdjustToContents();

                workbook.SaveAs(filePath);
            }
        }
    }
}
