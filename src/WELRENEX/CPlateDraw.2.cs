/*
 * Lets the user build polygonal plates by clicking nodes, draws each plate as a translucent slab,
 * and supports picking, offsetting, deleting and listing plates. MSelectPoints collects clicked
 * nodes into CurrentPoints until the first node is clicked again; the outline is then triangulated
 * and stored in Plates. MDrawtempline2 reads the same CurrentPoints and IsLineActive to show a
 * rubber-band line to the mouse. MDrawPlate reads each plate's Triangles, Thickness and
 * OffsetFactor on every call, so offset and selection changes appear on the next redraw.
 * MInitialize must run first.
 */
using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using WELRENEX.Plate;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinColor = System.Drawing.Color;


namespace WELRENEX
{
    public class CPlateDraw
    {
        /// <summary>
        /// Outline under construction, in click order; that order becomes the plate's vertex order
        /// and so sets the winding used for the triangles and the side faces.
        /// </summary>
        List<CNodeData> CurrentPoints = new List<CNodeData>();
        public List<CPlateData> Plates = new List<CPlateData>();
        private CMainframe _MF1 { get; set; }
        public Form105 _F105 { get; set; }
        public Form125 _F125 { get; set; }
        public CPlateData SelectedPlate { get; set; }
        /// <summary>
        /// Copied into each plate when it is closed; changing it later does not alter plates
        /// already made.
        /// </summary>
        public float Thickness { get; set; } = 0.005f; // default fallback
        CNodeData firstnode;
        bool IsLineActive;

        public void MInitialize(CMainframe AMF1, Form105 AF105, Form125 AF125)
        {
            this._MF1 = AMF1;
            this._F105 = AF105;
            this._F125 = AF125;
        }

        public void MSelectPoints(CNodeData clickedpoint)
        {
            if (clickedpoint == null) return;

            // The first click starts an outline and arms the rubber-band line.
            if (CurrentPoints.Count == 0)
            {
                firstnode = clickedpoint;
                clickedpoint.Selectionsts = true;
                CurrentPoints.Add(clickedpoint);
                IsLineActive = true;
                return;
            }

            // Closing is detected by Nodeno, not by reference; with fewer than three points the
            // click does nothing and the outline stays open.
            if (clickedpoint.Nodeno == firstnode.Nodeno)
            {
                if (CurrentPoints.Count >= 3)
                {
                    // The next number is one more than the highest numeric suffix. Plates P1 and
                    // P3 give P4, and a suffix that does not parse counts as 0. With no plates,
                    // DefaultIfEmpty yields 0, so the first plate is P1.
                    var newPlate = new CPlateData
                    {
                        PlateNo = $"P{Plates.Select(p => int.TryParse(p.PlateNo.Substring(1), out int n) ? n : 0).DefaultIfEmpty().Max() + 1}",
                        Nodes = new List<CNodeData>(CurrentPoints),
                        Thickness = this.Thickness
                    };

                     // Nodes is a copy of CurrentPoints, so clearing CurrentPoints below leaves
                     // the plate intact, and the triangle indices refer to positions in that copy.
                     newPlate.Triangles = CPlaneTriangulator.Triangulate(
                            newPlate.Nodes.Select(n => n.Coordinates).ToList()
                        );

                    Plates.Add(newPlate);
                    _F105._F124.comboPlate.Items.Add(newPlate.PlateNo);
                    _MF1._drawplate = false;
                    _F125.MPrintPlateList();

                    foreach (var node in CurrentPoints)
                        node.Selectionsts = false;

                    CurrentPoints.Clear();
                    firstnode = null;
                    IsLineActive = false;
                }
                return;
            }

            var last = CurrentPoints.Last();
            // Clicking the last point again is ignored; repeats of earlier points other than the
            // first node are accepted.
            if (last == clickedpoint) return;

            // Only the newest point stays highlighted, and that includes the first node once a
            // second point is added.
            last.Selectionsts = false;
            clickedpoint.Selectionsts = true;
            CurrentPoints.Add(clickedpoint);
        }

        public void MDrawPlate()
        {
            // Blending with depth writes off lets overlapping translucent plates show through one
            // another; both settings are restored at the end of the method.
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactor.SrcAlpha, BlendingFactor.OneMinusSrcAlpha);
            GL.DepthMask(false); // Optional: for transparent rendering

            foreach (var plate in Plates)
            {
                // Set color (faded blue #ADD8E6 with alpha)
                if (plate.IsSelected)
                    GL.Color4(1f, 1f, 0f, 0.5f); // yellow
                else
                    GL.Color4(0.68f, 0.85f, 0.90f, 0.5f); // faded blue

                var points = plate.Nodes;
                // Needs at least three nodes, which MSelectPoints ensures for the plates it
                // creates.
                var p0 = points[0].Coordinates;
                var p1 = points[1].Coordinates;
                var p2 = points[2].Coordinates;

                // Calculate normal; with the first three points on one line, the next point off it
                Vector3 normal = Vector3.Cross(p1 - p0, p2 - p0);
                for (int k = 3; normal.LengthSquared < 1e-12f && k < points.Count; k++)
                    normal = Vector3.Cross(p1 - p0, points[k].Coordinates - p0);
                normal.Normalize();

                // Offset along the normal to create top/bottom faces

                float halfThickness = plate.Thickness * (0.5f + plate.OffsetFactor);
                // The two offsets bound the slab along the normal. With Thickness 0.005 and the
                // default factor -0.5 they are 0 and -0.005, so the slab lies below the node
                // plane. A factor of 0 gives ±0.0025, and 0.5 gives 0.005 and 0.
                float otherhalfThickness = plate.Thickness * (-0.5f + plate.OffsetFactor);

                // Top face
                GL.Begin(PrimitiveType.Triangles);
                GL.Normal3(normal);
                // Top triangles keep the triangulator's order and share one normal across the
                // whole face.
                foreach (int index in plate.Triangles)
                {
                    GL.Vertex3(plate.Nodes[index].Coordinates + normal * halfThickness);
                }
                GL.End();

                // Bottom face
                GL.Begin(PrimitiveType.Triangles);
                Vector3 normalBottom = -normal;
                GL.Normal3(normalBottom);

                for (int i = 0; i < plate.Triangles.Count; i += 3)
                {
                    int i1 = plate.Triangles[i];
                    int i2 = plate.Triangles[i + 1];
                    int i3 = plate.Triangles[i + 2];

                    Vector3 v0 = plate.Nodes[i1].Coordinates + normal * otherhalfThickness;
                    Vector3 v1 = plate.Nodes[i2].Coordinates + normal * otherhalfThickness;
                    Vector3 v2 = plate.Nodes[i3].Coordinates + normal * otherhalfThickness;

                    // Invert order for downward-facing
                    GL.Vertex3(v2);
                    GL.Vertex3(v1);
                    GL.Vertex3(v0);
                }
                GL.End();

                // Side quads
                GL.Begin(PrimitiveType.Quads);
                // One quad per outline edge; the modulo wraps the last node back to the first, so
                // the closing edge also gets a side.
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 top1 = points[i].Coordinates + normal * halfThickness;
                    Vector3 top2 = points[(i + 1) % points.Count].Coordinates + normal * halfThickness;
                    Vector3 bottom1 = points[i].Coordinates + normal * otherhalfThickness;
                    Vector3 bottom2 = points[(i + 1) % points.Count].Coordinates + normal * otherhalfThickness;

                    // Each side normal lies in the plate plane, perpendicular to its edge; which
                    // way it points depends on the outline's winding.
                    Vector3 sideNormal = Vector3.Cross(top2 - top1, normal);
                    sideNormal.Normalize();

                    GL.Normal3(sideNormal);
                    GL.Vertex3(top1);
                    GL.Vertex3(top2);
                    GL.Vertex3(bottom2);
                    GL.Vertex3(bottom1);
                }
                GL.End();
            }

            GL.DepthMask(true);
            GL.Disable(EnableCap.Blend);
        }

        public void MSelectPlate(string plateNo)
        {
            // All plates are cleared first, so at most one plate is selected after the call, and a
            // blank name leaves none selected.
            SelectedPlate = null;
            foreach (var plate in Plates)
                plate.IsSelected = false;

            if (string.IsNullOrWhiteSpace(plateNo)) return;

            // Matching is trimmed and case-insensitive, so " p2 " selects P2; only the first match
            // is taken.
            plateNo = plateNo.Trim().ToUpper();

            foreach (var plate in Plates)
            {
                if (plate.PlateNo.ToUpper() == plateNo)
                {
                    SelectedPlate = plate;
                    plate.IsSelected = true;
                    break;
                }
            }
        }

        public void MUnselectPlate(string plateName)
        {
            // Unlike MSelectPlate, this lookup is exact and case-sensitive, and its result, even
            // null, replaces whatever _MF1.CPD1 held.
            _MF1.CPD1 = Plates.FirstOrDefault(p => p.PlateNo == plateName);
            if (_MF1.CPD1 != null)
            {
                _MF1.CPD1.IsSelected = false;
                if (SelectedPlate == _MF1.CPD1)
                    SelectedPlate = null;
            }
        }

        public void MDeletePlate(string plateName)
        {
            _MF1.CPD1 = Plates.FirstOrDefault(p => p.PlateNo == plateName);
            if (_MF1.CPD1 != null)
            {
                // Once the plate leaves Plates, MDrawPlate stops drawing it on the next frame.
                Plates.Remove(_MF1.CPD1);
                if (SelectedPlate == _MF1.CPD1)
                    SelectedPlate = null;
            }
        }

        public void MUpdatePlateRow(CPlateData plate)
        {
            if (plate == null) return;

            var dgv = _F105._F118.dataGridView1;

            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Rows are matched by a Tag holding the same plate object; an existing row is
                // refreshed in place and the method returns without reprinting the plate list.
                if (row.Tag == plate)
                {
                    row.Cells["PROFILETYPE"].Value = "S6";
                    row.Cells["SECTION"].Value = $"Thickness{plate.Thickness}";
                    row.Cells["D"].Value = plate.Thickness;
                    return;
                }
            }

            int rowIndex = dgv.Rows.Add();
            var newRow = dgv.Rows[rowIndex];

             if (plate.RefId == 0)
            {
                // A plate without a RefId takes the row count after its row is added: with two
                // rows already present it gets 3. The value is kept on the plate, so later calls
                // reuse it.
                plate.RefId = dgv.Rows.Count;
            }
            newRow.Cells["REFID"].Value = plate.RefId;
            newRow.Cells["PROFILETYPE"].Value = "S6";
            newRow.Cells["SECTION"].Value = $"Thickness{plate.Thickness}";
            newRow.Cells["D"].Value = plate.Thickness;

            // Tagging the row lets the next call for this plate find and update it instead of
            // adding another row.
            newRow.Tag = plate;
            _F125.MPrintPlateList();
        }

        public void MAssignPlateOffset(string Offsettext)
        {
            if (SelectedPlate == null) return;

            // Preset labels map to the factors MDrawPlate uses. Any other text is read as a raw
            // factor in the current culture, so "0.25" puts three quarters of the thickness on the
            // normal side. Text that does not parse shows a message and leaves the factor
            // unchanged.
            switch (Offsettext)
            {
                case "0":
                    SelectedPlate.OffsetFactor = 0f;
                    break;
                case "T/2":
                    SelectedPlate.OffsetFactor = 0.5f;
                    break;
                case "-T/2":
                    SelectedPlate.OffsetFactor = -0.5f;
                    break;
                default:
                    if (float.TryParse(Offsettext, out float val))
                        SelectedPlate.OffsetFactor = val;
                    else
                        MessageBox.Show("Invalid offset value.");
                    break;
            }
        }

        public void MDrawtempline2()
        {
            // Draws nothing unless an outline is in progress.
            if (!IsLineActive || CurrentPoints.Count == 0) return;

            var lastNode = CurrentPoints.Last();

            // Lighting stays disabled and line width stays at 3 after the method returns, so later
            // drawing inherits that state.
            GL.Disable(EnableCap.Lighting);
            GL.LineWidth(3f);
            GL.Color3(WinColor.DeepSkyBlue);

            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(lastNode.Coordinates);
            // The free end follows _MF1.MouseWcord, so the line tracks the cursor on each redraw.
            GL.Vertex3(_MF1.MouseWcord);
            GL.End();
        }


    }
}
