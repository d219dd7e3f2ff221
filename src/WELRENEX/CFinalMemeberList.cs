/*
 * Gathers column, X-beam, Z-beam and bracing records into one flat list of CFinalMembers, then
 * writes that list into a fixed block of columns on the "MemberData" sheet of an existing
 * workbook. Both converters look up section data by beam number in _MF1.CCDL1._beamData, so
 * MInitialize has to run before CombineAllMembers. The export writes only what _Members holds at
 * that moment, so CombineAllMembers must run first. The export also opens the file at filepath, so
 * that workbook and its sheet must already exist.
 */
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using COMPUTERGRAPHICS3D;
using OpenTK;
using WELRENEX.ATOP;
using WELRENEX.Models;

namespace WELRENEX
{
    public class CFinalMemeberList
    {
        /// <summary>
        /// The converters read beam data through this frame, so it must be set by MInitialize
        /// before any conversion runs.
        /// </summary>
        public CMainframe _MF1 { get; set; }

        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        /// <summary>
        /// Filled only by CombineAllMembers and read by the export, one entry per converted record,
        /// in the order they were added.
        /// </summary>
        public List<CFinalMembers> _Members = new List<CFinalMembers>();

        /// <summary>
        /// Copies topology and geometry from the record and takes shape code, D, BF, TF, TW and
        /// both releases from the first beam-data entry with the same beam number. If no entry
        /// matches, MemShapeCode is null and the sizes and releases fall back to 0.
        /// </summary>
        private CFinalMembers Convert(CMembersList3 item)
        {
            var beamMatch = _MF1.CCDL1._beamData.FirstOrDefault(b => b.BeamNumber == item.C3BeamNumber);

            return new CFinalMembers
            {
                MemBeamNumber = item.C3BeamNumber,
                MemFirstNode = item.C3FirstNode,
                MemLastNode = item.C3LastNode,
                MemProperty = item.C3Property,
                MemMaterial = item.C3Material,
                MemBeta = item.C3Beta,
                MemBeamLength = item.C3BeamLength,
                MemFirstNodeCoordinates = item.C3FirstNodeCoordinates,
                MemLastNodeCoordinates = item.C3LastNodeCoordinates,
                MemCID = item.C3CID,
                MemShapeCode = beamMatch?.Shapecode,
                MemD = beamMatch?.D ?? 0,
                MemBF = beamMatch?.BF ?? 0,
                MemTF = beamMatch?.TF ?? 0,
                MemTW = beamMatch?.TW ?? 0,
                MemStartRel = beamMatch?.StartRelease ?? 0,
                MemEndRel = beamMatch?.EndRelease ?? 0,
            };
        }

        /// <summary>
        /// Bracing takes its section sizes and releases from the bracing item itself. Only the shape
        /// code comes from beam data.
        /// </summary>
        private CFinalMembers ConvertBracing(CMemeberList item)
        {
            // As in Convert, only the first matching beam-data entry counts. With no match,
            // MemShapeCode is null while sizes and releases still come from the item.
            var beamMatch = _MF1.CCDL1._beamData.FirstOrDefault(b => b.BeamNumber == item.ColBeamNumber);

            return new CFinalMembers
            {
                MemBeamNumber = item.ColBeamNumber,
                MemFirstNode = item.ColFirstNode,
                MemLastNode = item.ColLastNode,
                MemProperty = item.ColProperty,
                MemMaterial = item.ColMaterial,
                MemBeta = item.ColBeta,
                MemBeamLength = item.ColBeamLength,
                MemFirstNodeCoordinates = item.ColFirstNodeCoordinates,
                MemLastNodeCoordinates = item.ColLastNodeCoordinates,
                MemCID = item.ColCID,
                MemShapeCode = beamMatch?.Shapecode,
                MemD = item.ColD,
                MemBF = item.ColBF,
                MemTF = item.ColTF,
                MemTW = item.ColTW,
                MemStartRel = item.FinalStartRelease,
                MemEndRel = item.FinalEndRelease
            };
        }

        /// <summary>
        /// Appends in a fixed order: columns, then X beams, then Z beams, then Z bracing. The
        /// export writes rows in this same order. Clearing first means repeated calls do not
        /// duplicate members.
        /// </summary>
        public void CombineAllMembers(CColDataList colData, CBeamXDataList beamXData, CBeamZDataList beamZData)
        {
            _Members.Clear(); // Ensure it's a fresh list

            _Members.AddRange(colData._FinalColumnList.Select(Convert));       // From Column
            _Members.AddRange(beamXData._FinalBeamXList.Select(Convert));      // From BeamX
            _Members.AddRange(beamZData._FinalBeamZList.Select(Convert));      // From BeamZ
            _Members.AddRange(beamZData._BracingList.Select(ConvertBracing));  // From BeamZ Bracing
        }
        public void ExportFinalMemberListinExcel(string filepath)
        {
            using (var workbook = new XLWorkbook(filepath))
            {
                var sheet = workbook.Worksheet("MemberData");

                // Rows start at 2 and row 1 is never written. Columns 210 to 228 are cleared from
                // row 2 down first, so no rows of a longer earlier export stay below.
                int CurrentRow = 2;
                // LastRowUsed is null on an empty sheet, so the range falls back to row 2. For
                // example, if the last used row is 50, contents of columns 210 to 228 in rows 2 to
                // 50 are cleared while formatting stays.
                sheet.Range(2, 210, System.Math.Max(2, sheet.LastRowUsed()?.RowNumber() ?? 2), 228).Clear(XLClearOptions.Contents);

                foreach (var member in _Members)
                {
                    //Member List
                    sheet.Cell(CurrentRow, 210).Value = member.MemBeamNumber; //210----- horizontal spacing
                    sheet.Cell(CurrentRow, 211).Value = member.MemFirstNode;
                    sheet.Cell(CurrentRow, 212).Value = member.MemLastNode;
                    sheet.Cell(CurrentRow, 213).Value = member.MemProperty;
                    sheet.Cell(CurrentRow, 214).Value = member.MemMaterial;
                    sheet.Cell(CurrentRow, 215).Value = member.MemBeta;
                    sheet.Cell(CurrentRow, 216).Value = member.MemBeamLength;
                    sheet.Cell(CurrentRow, 217).Value = member.MemShapeCode;
                    // Columns 218 to 220 hold the first node's coordinates and 221 to 223 the last
                    // node's, each as X, Y, Z.
                    sheet.Cell(CurrentRow, 218).Value = member.MemFirstNodeCoordinates.X;  // Value of X
                    sheet.Cell(CurrentRow, 219).Value = member.MemFirstNodeCoordinates.Y;  // Value of Y
                    sheet.Cell(CurrentRow, 220).Value = member.MemFirstNodeCoordinates.Z;  // Value of Z
                    sheet.Cell(CurrentRow, 221).Value = member.MemLastNodeCoordinates.X;   // Value of X
                    sheet.Cell(CurrentRow, 222).Value = member.MemLastNodeCoordinates.Y;   // Value of Y
                    sheet.Cell(CurrentRow, 223).Value = member.MemLastNodeCoordinates.Z;   // Value of Z
                    sheet.Cell(CurrentRow, 224).Value = member.MemD;
                    sheet.Cell(CurrentRow, 225).Value = member.MemBF;
                    sheet.Cell(CurrentRow, 226).Value = member.MemTF;
                    sheet.Cell(CurrentRow, 227).Value = member.MemTW;
                    sheet.Cell(CurrentRow, 228).Value = member.MemCID;                   
                    CurrentRow++;
                }
                   
                
                // Saves back to the same path the workbook was opened from, so the file is
                // overwritten in place.
                workbook.Save();
            }
        }

    }
}
