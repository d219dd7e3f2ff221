/*
 * Flattens the column, X-beam, Z-beam and bracing lists into one `_Members` list of
 * `CFinalMembers`, adding the shape code and section data looked up by beam number in
 * `_MF1.CCDL1._beamData`. It can then write that list into the "MemberData" sheet of an existing
 * workbook. `MInitialize` must run before `CombineAllMembers`, because the lookups go through
 * `_MF1`.
 */
using System.Collections.Generic;
using System.Linq;
using COMPUTERGRAPHICS3D;
using WELRENEX.ATOP;
using WELRENEX.Models;
using ClosedXML.Excel;

namespace WELRENEX
{
    public class CFinalMemeberList
    {
        public CMainframe _MF1 { get; set; }
        /// <summary>
        /// Replaced as a whole by each `CombineAllMembers` call and read by
        /// `ExportFinalMemberListinExcel`.
        /// </summary>
        public List<CFinalMembers> _Members = new List<CFinalMembers>();
        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }
        /// <summary>
        /// Takes the first `_beamData` entry with the same beam number. If there is none, the shape
        /// code is null and the dimensions and releases are 0.
        /// </summary>
        CFinalMembers Convert(CMembersList3 item)
        {
            var model = _MF1.CCDL1._beamData.FirstOrDefault(b => b.BeamNumber == item.C3BeamNumber);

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
                MemShapeCode = model?.Shapecode,
                MemD = model?.D ?? 0f,
                MemBF = model?.BF ?? 0f,
                MemTF = model?.TF ?? 0f,
                MemTW = model?.TW ?? 0f,
                MemStartRel = model?.StartRelease ?? 0,
                MemEndRel = model?.EndRelease ?? 0
            };
        }
        /// <summary>
        /// Dimensions come from the bracing item itself and only the shape code comes from the
        /// lookup; releases are not assigned, so they keep their defaults.
        /// </summary>
        CFinalMembers ConvertBracing(CMemeberList item)
        {
            var model = _MF1.CCDL1._beamData.FirstOrDefault(b => b.BeamNumber == item.ColBeamNumber);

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
                MemShapeCode = model?.Shapecode,
                MemD = item.ColD,
                MemBF = item.ColBF,
                MemTF = item.ColTF,
                MemTW = item.ColTW
            };
        }
        /// <summary>
        /// Clears the list, then appends columns, X beams, Z beams and bracing, in that order, so
        /// calling it again gives a fresh list rather than duplicates.
        /// </summary>
        public void CombineAllMembers(CColDataList colData, CBeamXDataList beamXData, CBeamZDataList beamZData)

        {
            _Members.Clear();

            // Columns
            _Members.AddRange(
                colData._FinalColumnList.Select(Convert)
            );

            // Beam X
            _Members.AddRange(
                beamXData._FinalBeamXList.Select(Convert)
            );

            // Beam Z
            _Members.AddRange(
                beamZData._FinalBeamZList.Select(Convert)
            );

            _Members.AddRange(
          beamZData._BracingList.Select(ConvertBracing)
      );
        }
        /// <summary>
        /// Opens the workbook already at `filepath`, which must contain a "MemberData" sheet, and
        /// saves it in place. Row 1 and every column outside 210–228 are left as they were.
        /// </summary>
        public void ExportFinalMemberListinExcel(string filepath)
        {
            using (var wb = new XLWorkbook(filepath))
            {
                var ws = wb.Worksheet("MemberData");
                // Row 1 is left as it is for the template's headers; the member columns are
                // cleared from row 2 down first.
                int row = 2;
                // The clear runs from row 2 to the last used row, with `Math.Max` keeping the
                // range at least one row when the sheet is empty. For example, 50 old rows and 30
                // members clear rows 2–50 and then fill rows 2–31.
                ws.Range(2, 210, System.Math.Max(2, ws.LastRowUsed()?.RowNumber() ?? 2), 228).Clear(XLClearOptions.Contents);
                foreach (var mem in _Members)
                {
                    // One row per member, in list order, across columns 210 to 228.
                    ws.Cell(row, 210).Value = mem.MemBeamNumber;
                    ws.Cell(row, 211).Value = mem.MemFirstNode;
                    ws.Cell(row, 212).Value = mem.MemLastNode;
                    ws.Cell(row, 213).Value = mem.MemProperty;
                    ws.Cell(row, 214).Value = mem.MemMaterial;
                    ws.Cell(row, 215).Value = mem.MemBeta;
                    ws.Cell(row, 216).Value = mem.MemBeamLength;
                    ws.Cell(row, 217).Value = mem.MemShapeCode;
                    ws.Cell(row, 218).Value = mem.MemFirstNodeCoordinates.X;
                    ws.Cell(row, 219).Value = mem.MemFirstNodeCoordinates.Y;
                    ws.Cell(row, 220).Value = mem.MemFirstNodeCoordinates.Z;
                    ws.Cell(row, 221).Value = mem.MemLastNodeCoordinates.X;
                    ws.Cell(row, 222).Value = mem.MemLastNodeCoordinates.Y;
                    ws.Cell(row, 223).Value = mem.MemLastNodeCoordinates.Z;
                    ws.Cell(row, 224).Value = mem.MemD;
                    ws.Cell(row, 225).Value = mem.MemBF;
                    ws.Cell(row, 226).Value = mem.MemTF;
                    ws.Cell(row, 227).Value = mem.MemTW;
                    ws.Cell(row, 228).Value = mem.MemCID;                    
                    row++;
                }
                wb.Save();
            }
        }
    }
}
