/*
 * Builds a flat list of grouped beam rows from the X and Z beam collections held by the main
 * frame. It then writes nodes, members and those rows side by side into one worksheet with
 * ClosedXML. CLZMemberList is both the row type and the holder of _LZList. Only the holder needs
 * MInitialize, because CollectLZMembData and ExportListtoExcel read everything through _MF1.
 * CollectLZMembData must run before ExportListtoExcel, since the export copies only what _LZList
 * holds at that moment and otherwise writes the LZ headers with no rows under them.
 */
using ClosedXML.Excel;
using COMPUTERGRAPHICS3D;
using OpenTK.Graphics.OpenGL;
using OpenTK.Graphics.OpenGL4;
using WELRENEX.ATOP;
using WELRENEX.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using OpenTK;

using System.Windows.Forms;
using WinColor = System.Drawing.Color;

namespace WELRENEX
{
    public class CLZMemberList
    {
        /// <summary>
        /// Main frame that supplies the beam, node and member collections; it is null until
        /// MInitialize runs, and both methods below dereference it.
        /// </summary>
        public CMainframe _MF1 { get; set; }
        public void MInitialize(CMainframe AMF1)
        {
            this._MF1 = AMF1;
        }
        /// <summary>
        /// Rows built by CollectLZMembData; the entries are themselves CLZMemberList objects whose
        /// own _MF1 and _LZList are left unused.
        /// </summary>
        public List<CLZMemberList> _LZList = new List<CLZMemberList>();
        public int CID { get; set; }
        public string LZ { get; set; }
        public float Lenght { get; set; }
        public string Memb { get; set; }
        public string DJ1 { get; set; }
        public int FirstNode { get; set; }
        public string DJ2 { get; set; }
        public int LastNode { get; set; }
        public string MemberNumbers { get; set; }

        public void CollectLZMembData()
        {
            // Clearing first makes the method repeatable: a second call rebuilds the same list
            // instead of doubling the rows.
            _LZList.Clear();

            // One row per final X group, in the order of _FinalBeamXList; all X rows come before
            // the Z rows added below.
            foreach (var FinalBeamX in _MF1.CBXL1._FinalBeamXList)
            {
                // Find all CMembersList2 with same CID
                var matchingBeams = _MF1.CBXL1._ArrangedBeamXList
                    .Where(x => x.C2CID == FinalBeamX.C3CID)
                    .ToList();

                // Join BeamNumbers into a comma-separated string
                string joinedBeamNos = string.Join(",", matchingBeams.Select(x => x.C2BeamNumber.Replace("B", "")));

                // The joined string drops every "B" character, not only a leading one. Arranged
                // beams numbered B4 and B17 that share the group's C2CID give MemberNumbers
                // "4,17", and a group with no matching arranged beams gets an empty string. LZ,
                // DJ1, DJ2 and Memb are fixed labels that each get their own column on export.
                _LZList.Add(new CLZMemberList
                {
                    CID = FinalBeamX.C3CID,
                    LZ = "LZ",
                    Lenght = FinalBeamX.C3BeamLength,
                    DJ1 = "DJ1",
                    FirstNode = FinalBeamX.C3FirstNode,
                    DJ2 = "DJ2",
                    LastNode = FinalBeamX.C3LastNode,
                    Memb = "MEMB",
                    MemberNumbers = joinedBeamNos
                });
            }

            // Z groups copy C3CID as the X groups do.
            foreach (var FinalBeamZ in _MF1.CBZL1._FinalBeamZList)
            {
                // Same matching as the X loop but against the arranged Z list, so an X group and a
                // Z group with equal CIDs never pick up each other's beams.
                var matchingBeams = _MF1.CBZL1._ArrangedBeamZList
                    .Where(x => x.C2CID == FinalBeamZ.C3CID)
                    .ToList();

                string joinedBeamNos = string.Join(",", matchingBeams.Select(x => x.C2BeamNumber.Replace("B", "")));

                _LZList.Add(new CLZMemberList
                {
                    CID = FinalBeamZ.C3CID,
                    LZ = "LZ",
                    Lenght = FinalBeamZ.C3BeamLength,
                    DJ1 = "DJ1",
                    FirstNode = FinalBeamZ.C3FirstNode,
                    DJ2 = "DJ2",
                    LastNode = FinalBeamZ.C3LastNode,
                    Memb = "MEMB",
                    MemberNumbers = joinedBeamNos
                });
            }

        }

        /// <summary>
        /// Creates a new workbook on every call and saves it to filePath, so the whole file is
        /// written afresh rather than a sheet being added to an existing one.
        /// </summary>
        public void ExportListtoExcel(string filePath)
        {

            using (var wbook = new XLWorkbook())
            {
                var ws = wbook.Worksheets.Add("MemberData");

                // Three blocks share one sheet: nodes in B–E, members in J–P and LZ rows in V–AC,
                // with empty columns between them.
                ws.Cell(1, 2).Value = "Node No";
                ws.Cell(1, 3).Value = "X";
                ws.Cell(1, 4).Value = "Y";
                ws.Cell(1, 5).Value = "Z";

                ws.Cell(1, 10).Value = "Member No";
                ws.Cell(1, 11).Value = "Start Node";
                ws.Cell(1, 12).Value = "End Node";
                ws.Cell(1, 13).Value = "Property";
                ws.Cell(1, 14).Value = "Material";
                ws.Cell(1, 15).Value = "Beta";
                ws.Cell(1, 16).Value = "Length";

                ws.Cell(1, 22).Value = "LZ";
                ws.Cell(1, 23).Value = "Length";
                ws.Cell(1, 24).Value = "Member";
                ws.Cell(1, 25).Value = "Old Member Numbers";
                ws.Cell(1, 26).Value = "DJ1";
                ws.Cell(1, 27).Value = "First Node";
                ws.Cell(1, 28).Value = "DJ2";
                ws.Cell(1, 29).Value = "Last Node";

                // Each block keeps its own row counter starting under the header, so blocks of
                // different lengths do not shift one another; the first node lands in row 2.
                int row = 2;
                foreach (var N in _MF1.CND1._Nodes)
                {
                    ws.Cell(row, 2).Value = N.Nodeno;
                    ws.Cell(row, 3).Value = N.Coordinates.X;
                    ws.Cell(row, 4).Value = N.Coordinates.Y;
                    ws.Cell(row, 5).Value = N.Coordinates.Z;

                    row++;
                }

                int row1 = 2;
                foreach (var M in _MF1.CFML1._Members)
                {
                    ws.Cell(row1, 10).Value = M.MemBeamNumber; // Member No
                    ws.Cell(row1, 11).Value = M.MemFirstNode;  // Start Node
                    ws.Cell(row1, 12).Value = M.MemLastNode;   // End Node
                    ws.Cell(row1, 13).Value = M.MemProperty;   // Property
                    ws.Cell(row1, 14).Value = M.MemMaterial;   // Material
                    ws.Cell(row1, 15).Value = M.MemBeta;       // Beta
                    ws.Cell(row1, 16).Value = M.MemBeamLength; // Length

                    row1++;
                }

                int row2 = 2;
                foreach (var item in _LZList)
                {
                    ws.Cell(row2, 22).Value = item.LZ;
                    ws.Cell(row2, 23).Value = item.Lenght;

                    ws.Cell(row2, 24).Value = item.Memb;
                    ws.Cell(row2, 25).Value = item.MemberNumbers;

                    ws.Cell(row2, 26).Value = item.DJ1;
                    ws.Cell(row2, 27).Value = item.FirstNode;
                    ws.Cell(row2, 28).Value = item.DJ2;
                    ws.Cell(row2, 29).Value = item.LastNode;

                    row2++;
                }

                // Headers are bolded and shaded through A1-style ranges, which have to be kept in
                // step with the numeric column indexes above whenever columns move.
                ws.Range("B1:E1").Style.Font.Bold = true;
                ws.Range("J1:R1").Style.Font.Bold = true;

                ws.Range("B1:E1").Style.Fill.BackgroundColor = XLColor.LightGray;
                ws.Range("J1:R1").Style.Fill.BackgroundColor = XLColor.LightGray;

                ws.Range("V1:AC1").Style.Font.Bold = true;
                ws.Range("V1:AC1").Style.Fill.BackgroundColor = XLColor.LightGray;

                // RangeUsed returns null for an empty sheet, and the check skips the alignment
                // step in that case.
                var dataRange = ws.RangeUsed();
                if (dataRange != null)
                {
                    dataRange.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
                    dataRange.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
                }

                // Widths are fitted only after every value is written, so the widest data or
                // header text in each column decides it.
                ws.Columns().AdjustToContents();

                wbook.SaveAs(filePath);
            }
        }

    }
}
