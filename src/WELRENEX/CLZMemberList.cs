/*
 * Builds and exports the LZ member list to Excel. CollectLZMembData turns each final X beam and
 * then each final Z beam into a row. Each row carries the beam's ID, length and end nodes, the
 * fixed labels "LZ", "MEMB", "DJ1" and "DJ2", and the numbers of the arranged beams that share its
 * ID. ExportListtoExcel then writes three independent blocks side by side on one sheet: nodes,
 * final members and these LZ rows. MInitialize must run before either method, because both read
 * everything through _MF1, and CollectLZMembData must run before the export or the LZ block is
 * empty or stale.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using ClosedXML.Excel;
using WELRENEX.ATOP;
using WELRENEX.Models;
namespace WELRENEX
{
    public class CLZMemberList
    {
        /// <summary>
        /// Shared model root; every collection this class reads is reached through it, so it must
        /// be set by MInitialize first.
        /// </summary>
        public COMPUTERGRAPHICS3D.CMainframe? _MF1 { get; set; }
        public int CID { get; set; }
        public string? LZ { get; set; }
        /// <summary>
        /// Copied from the final beam's C3BeamLength and written to the sheet's LZ Length column.
        /// </summary>
        public float Lenght { get; set; }
        public string? Memb { get; set; }
        public string? DJ1 { get; set; }
        public int FirstNode { get; set; }
        public string? DJ2 { get; set; }
        public int LastNode { get; set; } 
        public string? MemberNumbers { get; set; }
        /// <summary>
        /// Only the instance that runs CollectLZMembData fills this list; the row objects created
        /// inside it keep their own copy empty.
        /// </summary>
        public List<CLZMemberList> _LZList = new List<CLZMemberList>();
        public void MInitialize(COMPUTERGRAPHICS3D.CMainframe AMF1)
        {
            _MF1 = AMF1;
        }
        public void CollectLZMembData()
        {
            // Clearing first makes repeated calls rebuild the list instead of appending duplicate
            // rows.
            _LZList.Clear();
            foreach (var FinalBeamX in _MF1.CBXL1._FinalBeamXList)
            {
                // Child beams are matched by ID, where the arranged beam's C2CID equals the final
                // beam's C3CID; a final beam with no match still gets a row, with an empty member
                // string.
                var ChildBeams = _MF1.CBXL1._ArrangedBeamXList
                                    .Where(x => x.C2CID == FinalBeamX.C3CID)
                                    .ToList();
                // Every "B" in a beam number is removed, not only a leading one, and the results
                // are comma-joined; for example child beams "B12" and "B15" give "12,15".
                string MemberNumbers = string.Join(",", ChildBeams
                                        .Select(x => x.C2BeamNumber.Replace("B", "")));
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
                    MemberNumbers = MemberNumbers
                });
            }

            // Z beams are appended after all X beams, so the sheet lists X rows first and Z rows
            // after them, each in its source list's order.
            foreach (var FinalBeamZ in _MF1.CBZL1._FinalBeamZList)
            {
                var ChildBeams = _MF1.CBZL1._ArrangedBeamZList
                                    .Where(x => x.C2CID == FinalBeamZ.C3CID)
                                    .ToList();
                string MemberNumbers = string.Join(",", ChildBeams
                                        .Select(x => x.C2BeamNumber.Replace("B", "")));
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
                    MemberNumbers = MemberNumbers
                });
            }
        }
        /// <summary>
        /// Saves an .xlsx to filePath, overwriting through SaveAs; the headers go in row 1 and each
        /// block starts at row 2.
        /// </summary>
        public void ExportListtoExcel(string filePath)
        {
            using (var workbook = new XLWorkbook())
            {
                var worksheet = workbook.Worksheets.Add("MemberData");
                // Node block occupies columns B to E (2 to 5).
                worksheet.Cell(1, 2).Value = "Node No";
                worksheet.Cell(1, 3).Value = "X";
                worksheet.Cell(1, 4).Value = "Y";
                worksheet.Cell(1, 5).Value = "Z";

                // Member block occupies columns J to P (10 to 16).
                worksheet.Cell(1, 10).Value = "Member No";
                worksheet.Cell(1, 11).Value = "Start Node";
                worksheet.Cell(1, 12).Value = "End Node";
                worksheet.Cell(1, 13).Value = "Property";
                worksheet.Cell(1, 14).Value = "Material";
                worksheet.Cell(1, 15).Value = "Beta";
                worksheet.Cell(1, 16).Value = "Length";

                // LZ block occupies columns V to AC (22 to 29).
                worksheet.Cell(1, 22).Value = "LZ";
                worksheet.Cell(1, 23).Value = "Length";
                worksheet.Cell(1, 24).Value = "Member";
                worksheet.Cell(1, 25).Value = "Old Member Numbers";
                worksheet.Cell(1, 26).Value = "DJ1";
                worksheet.Cell(1, 27).Value = "First Node";
                worksheet.Cell(1, 28).Value = "DJ2";
                worksheet.Cell(1, 29).Value = "Last Node";

                // Each block keeps its own row counter, so blocks of different lengths end on
                // different rows without affecting one another.
                int nodeRow = 2;
                foreach (var node in _MF1.CND1._Nodes)
                {
                    worksheet.Cell(nodeRow, 2).Value = node.Nodeno;
                    worksheet.Cell(nodeRow, 3).Value = node.Coordinates.X;
                    worksheet.Cell(nodeRow, 4).Value = node.Coordinates.Y;
                    worksheet.Cell(nodeRow, 5).Value = node.Coordinates.Z;
                    nodeRow++;
                }

                // Rows come from the final member list, one row per CFinalMembers entry in list
                // order.
                int memberRow = 2;
                foreach (CFinalMembers member in _MF1.CFML1._Members)
                {
                    worksheet.Cell(memberRow, 10).Value = member.MemBeamNumber;
                    worksheet.Cell(memberRow, 11).Value = member.MemFirstNode;
                    worksheet.Cell(memberRow, 12).Value = member.MemLastNode;
                    worksheet.Cell(memberRow, 13).Value = member.MemProperty;
                    worksheet.Cell(memberRow, 14).Value = member.MemMaterial;
                    worksheet.Cell(memberRow, 15).Value = member.MemBeta;
                    worksheet.Cell(memberRow, 16).Value = member.MemBeamLength;
                    memberRow++;
                }

                int lzRow = 2;
                // Writes the rows built by CollectLZMembData; the "Old Member Numbers" column
                // holds the comma-joined child beam numbers.
                foreach (var m in _LZList)
                {
                    worksheet.Cell(lzRow, 22).Value = m.LZ;
                    worksheet.Cell(lzRow, 23).Value = m.Lenght;
                    worksheet.Cell(lzRow, 24).Value = m.Memb;
                    worksheet.Cell(lzRow, 25).Value = m.MemberNumbers;
                    worksheet.Cell(lzRow, 26).Value = m.DJ1;
                    worksheet.Cell(lzRow, 27).Value = m.FirstNode;
                    worksheet.Cell(lzRow, 28).Value = m.DJ2;
                    worksheet.Cell(lzRow, 29).Value = m.LastNode;

                    lzRow++;
                }
                worksheet.Range("B1:E1").Style.Font.Bold = true;
                // Styles J1 to R1, a span two columns wider than the member headers, which end at
                // P.
                worksheet.Range("J1:R1").Style.Font.Bold = true;
                // Background color for headers
                worksheet.Range("B1:E1").Style.Fill.BackgroundColor = XLColor.LightGray;
                worksheet.Range("J1:R1").Style.Fill.BackgroundColor = XLColor.LightGray;

                // Make Header Row Bold
                worksheet.Range("V1:AC1").Style.Font.Bold = true;
                worksheet.Range("V1:AC1").Style.Fill.BackgroundColor = XLColor.LightGray;

                // RangeUsed returns null for an empty sheet, hence the check; here the header
                // cells are always written, so it covers at least the header row.
                var range = worksheet.RangeUsed();
                if (range != null)
                {
                    range.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                    range.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
                }

                // Auto-fit runs after centring and after all values are written, so widths reflect
                // the final content.
                worksheet.Columns().AdjustToContents();
                workbook.SaveAs(filePath);
            }
        }
    }
}
