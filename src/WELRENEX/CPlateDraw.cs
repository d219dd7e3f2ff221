using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WELRENEX
{
    /// <summary>
    /// Turns a closed loop of clicked nodes into a plate and draws every plate as a thin
    /// translucent slab. Also handles plate selection, offset and grid rows.
    /// </summary>
    public class CPlateDraw
    {
        private CNodeData firstnode; // The node where the user started drawing the plate
        private bool IsLineActive;    // Determines if a temp line is currently being drawn

        private CMainframe _MF1 { get; set; }    // Reference to the main frame
        public Form105 _F105 { get; set; }  // Reference to Form105
        public Form125 _F125 { get; set; }

        public CPlateData SelectedPlate { get; set; }

        public void MInitialize(CMainframe AMF1, Form105 AF105, Form125 AF125)
        {
            _MF1 = AMF1;    // Store reference to the main frame
            _F105 = AF105;  // Store reference to Form105
            _F125 = AF125;

        }

        public float Thickness { get; set; } = 0.005f; // 5 mm default

        /// <summary>
        /// The first click starts a loop. Clicking the first node again closes the loop only when
        /// at least three nodes are picked. Any other node is appended, and only the most recent
        /// one stays highlighted.
        /// </summary>
        public void MSelectPoints(CNodeData clickedpoint)
        {
           
            if (clickedpoint == null)
            {
                // If no node is found, exit early
                return;
            }

            if (CurrentPoints.Count == 0)
            {
                firstnode = clickedpoint;      // Store first node of the plate
                clickedpoint.Selectionsts = true;
                CurrentPoints.Add(clickedpoint);
                IsLineActive = true;           // Enable temporary line drawing
                return;
            }
            // Closing is matched by Nodeno, not by reference. With fewer than three nodes the
            // click is ignored and picking continues.
            if (clickedpoint.Nodeno == firstnode.Nodeno)
            {
                if (CurrentPoints.Count >= 3)
                {
                    // The name takes the number after the highest in the list: with P2 and P3 left
                    // after P1 was deleted, the new plate is "P4".
                    var plate = new CPlateData
                    {
                        PlateNo = string.Format("P{0}", Plates.Select(p => int.TryParse(p.PlateNo.Substring(1), out int n) ? n : 0).DefaultIfEmpty().Max() + 1),
                        Nodes = new List<CNodeData>(CurrentPoints),
                        Thickness = this.Thickness
                    };

                    // Triangles is a flat list of indices into Nodes, read three at a time when
                    // drawing.
                    plate.Triangles = WELRENEX.Plate.CPlaneTriangulator.Triangulate(
                            plate.Nodes.Select(n => n.Coordinates).ToList()
                        );
                    Plates.Add(plate);
                    // This runs on the render thread: the combo is changed on its UI thread, and
                    // MPrintPlateList marshals itself.
                    _F105._F124.BeginInvoke(new Action(() => _F105._F124.comboPlate.Items.Add(plate.PlateNo)));
                    _MF1._drawplate = false;
                    _F125.MPrintPlateList();

                    // Every picked node is cleared before the loop resets, so no highlight is left
                    // behind.
                    foreach (var i in CurrentPoints)
                    {
                        i.Selectionsts = false; 
                    }
                    // Each click also put the node in the node selection (MNodeSelectcursor), which Delete > Node reads.
                    _MF1.CND1.CNS1._Selectednodes.RemoveAll(n => CurrentPoints.Any(p => p.Nodename == n));

                    CurrentPoints.Clear();
                    firstnode = null;
                    IsLineActive = false;
                }

                return;
            }


            // A repeated click on the last node is dropped so no zero-length edge is added.
            if (CurrentPoints.Last() == clickedpoint)  //Check the user clicked the same node
            {
                return; // Ignore this click
            }

            CurrentPoints.Last().Selectionsts = false; // unselect the previous point
            clickedpoint.Selectionsts = true; // select new point
            CurrentPoints.Add(clickedpoint);

        }

        private List<CNodeData> CurrentPoints = new List<CNodeData>();

        public List<CPlateData> Plates = new List<CPlateData>();

        /// <summary>
        /// Needs at least three nodes per plate, which MSelectPlate's picking guarantees. Depth
        /// writes are off so overlapping translucent plates do not hide each other.
        /// </summary>
        public void MDrawPlate()
        {
            // Enable alpha blending for transparency
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

            // Disable depth write while drawing the transparent plates
            GL.DepthMask(false);

            foreach (var plate in Plates)
            {
                // Set color and transparency
                if (plate.IsSelected)
                {
                    GL.Color4(1.0f, 1.0f, 0.0f, 0.5f); // Yellow when selected
                }
                else
                {
                    GL.Color4(0.68f, 0.85f, 0.9f, 0.5f); // Default blue
                }

                var nodes = plate.Nodes;

                // Compute surface normal
                Vector3 v0 = nodes[0].Coordinates;
                Vector3 v1 = nodes[1].Coordinates;
                Vector3 v2 = nodes[2].Coordinates;

                // The normal comes from the first three nodes, so its side follows their winding
                // order. When they lie on one line, the next node off that line takes the third's
                // place.
                Vector3 normal = Vector3.Cross(v1 - v0, v2 - v0);
                for (int k = 3; normal.LengthSquared < 1e-12f && k < nodes.Count; k++)
                    normal = Vector3.Cross(v1 - v0, nodes[k].Coordinates - v0);
                normal.Normalize();

                // OffsetFactor is in thicknesses. With Thickness 0.005 and OffsetFactor 0, the
                // faces sit at +0.0025 and -0.0025. With 0.5 they sit at +0.005 and 0, so the
                // plate lies wholly on the normal side.
                float halfThick = plate.Thickness * (0.5f + plate.OffsetFactor);
                float negHalfThick = plate.Thickness * (-0.5f + plate.OffsetFactor);

                // 1. Draw top face (offset along normal by +t/2)
                GL.Begin(PrimitiveType.Triangles);
                GL.Normal3(normal);
                foreach (var i in plate.Triangles)
                {
                    GL.Vertex3(plate.Nodes[i].Coordinates + normal * halfThick);
                }
                GL.End();

                // 2. Draw bottom face (offset by -t/2 along normal)
                GL.Begin(PrimitiveType.Triangles);
                GL.Normal3(-normal);
                // Vertices are emitted in reverse order so the bottom triangles face away from the
                // top ones.
                for (int i = 0; i < plate.Triangles.Count; i += 3)
                {
                    int idx0 = plate.Triangles[i];
                    int idx1 = plate.Triangles[i + 1];
                    int idx2 = plate.Triangles[i + 2];

                    // Reverse winding of triangles for bottom face
                    Vector3 v2b = plate.Nodes[idx2].Coordinates + normal * negHalfThick;
                    Vector3 v1b = plate.Nodes[idx1].Coordinates + normal * negHalfThick;
                    Vector3 v0b = plate.Nodes[idx0].Coordinates + normal * negHalfThick;

                    GL.Vertex3(v2b);
                    GL.Vertex3(v1b);
                    GL.Vertex3(v0b);
                }
                GL.End();

                // 3. Draw sides (one quad per edge)
                GL.Begin(PrimitiveType.Quads);
                // The modulo wraps the last edge back to node 0, closing the side ring.
                for (int i = 0; i < nodes.Count; i++)
                {
                    Vector3 v_top_i = nodes[i].Coordinates + normal * halfThick;
                    Vector3 v_top_next = nodes[(i + 1) % nodes.Count].Coordinates + normal * halfThick;
                    Vector3 v_bottom_i = nodes[i].Coordinates + normal * negHalfThick;
                    Vector3 v_bottom_next = nodes[(i + 1) % nodes.Count].Coordinates + normal * negHalfThick;

                    // Perpendicular to both the edge and the plate normal. Whether it points
                    // outward depends on the loop's winding.
                    Vector3 sideNormal = Vector3.Cross(v_top_next - v_top_i, normal);
                    sideNormal.Normalize();
                    GL.Normal3(sideNormal);

                    GL.Vertex3(v_top_i);
                    GL.Vertex3(v_top_next);
                    GL.Vertex3(v_bottom_next);
                    GL.Vertex3(v_bottom_i);
                }
                GL.End();
            }

            // Restore OpenGL state
            GL.DepthMask(true);
            GL.Disable(EnableCap.Blend);
        }

        /// <summary>
        /// All plates are cleared first, so at most one plate is selected. A blank or unknown name
        /// leaves none selected. Matching ignores case and surrounding spaces in the input.
        /// </summary>
        public void MSelectPlate(string plateNo)
        {
            // Deselect any previously selected plate
            SelectedPlate = null;
            foreach (var plate in Plates)
                plate.IsSelected = false;

            // Return if no name provided
            if (string.IsNullOrWhiteSpace(plateNo))
                return;

            // Normalize input for comparison
            plateNo = plateNo.Trim().ToUpper();

            foreach (var plate in Plates)
            {
                if (plate.PlateNo.ToUpper() == plateNo)
                {
                    // Found the plate — select it
                    SelectedPlate = plate;
                    plate.IsSelected = true;
                    return;
                }
            }
        }
        /// <summary>
        /// The match is exact and case-sensitive. The result, or null, is also left in _MF1.CPD1.
        /// </summary>
        public void MUnselectPlate(string plateName)
        {
            _MF1.CPD1 = Plates.FirstOrDefault(p => p.PlateNo == plateName);

            if (_MF1.CPD1 != null)
            {
                _MF1.CPD1.IsSelected = false;

                if (SelectedPlate == _MF1.CPD1)
                    SelectedPlate = null;
            }


        }
        /// <summary>
        /// The match is exact and case-sensitive. The found plate, or null, is left in _MF1.CPD1.
        /// </summary>
        public void MDeletePlate(string plateName)
        {
            _MF1.CPD1 = Plates.FirstOrDefault(p => p.PlateNo == plateName);

            if (_MF1.CPD1 != null)
            {
                Plates.Remove(_MF1.CPD1);

                if (SelectedPlate == _MF1.CPD1)
                    SelectedPlate = null;

            }
        }
        /// <summary>
        /// A row belongs to a plate through its Tag reference. A matching row is updated in place;
        /// otherwise one new row is appended.
        /// </summary>
        public void MUpdatePlateRow(CPlateData plate)
        {
            if (plate == null) return;

            var dgv = _F105._F118.dataGridView1;

            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.Tag == plate)
                {
                    row.Cells["PROFILETYPE"].Value = "S6";
                    row.Cells["SECTION"].Value = $"Thickness{plate.Thickness}";
                    row.Cells["D"].Value = plate.Thickness;
                    return;
                }
            }

            // Otherwise the plate is new, add it as a new row:
            int newRow = dgv.Rows.Add();
            DataGridViewRow r = dgv.Rows[newRow];
            // RefId is set only once: the row count after the add, so a grid with 3 rows before
            // gives 4.
            if (plate.RefId == 0)
            {
                plate.RefId = dgv.Rows.Count;
            }

            r.Cells["REFID"].Value = plate.RefId;
            r.Cells["PROFILETYPE"].Value = "S6";
            r.Cells["SECTION"].Value = $"Thickness{plate.Thickness}";
            r.Cells["D"].Value = plate.Thickness;

            r.Tag = plate;
            _F125.MPrintPlateList();


        }
        /// <summary>
        /// Does nothing, with no message, when no plate is selected. Custom text is parsed as a
        /// thickness multiple, so "1" shifts the plate by a full thickness.
        /// </summary>
        public void MAssignPlateOffset(string Offsettext)
        {
            if (SelectedPlate != null)
            {

                switch (Offsettext)
                {
                    case "0":
                        SelectedPlate.OffsetFactor = 0.0f;
                        break;
                    case "T/2":
                        SelectedPlate.OffsetFactor = 0.5f; // +T/2
                        break;
                    case "-T/2":
                        SelectedPlate.OffsetFactor = -0.5f; // -T/2
                        break;
                    default:
                        float customOffset;
                        if (float.TryParse(Offsettext, out customOffset))
                        {
                            SelectedPlate.OffsetFactor = customOffset;
                        }
                        else
                        {
                            MessageBox.Show("Invalid offset value.");
                        }
                        break;
                }
            }


        }

        /// <summary>
        /// Draws a line from the last picked node to the cursor's world position. Lighting remains
        /// disabled after return.
        /// </summary>
        public void MDrawtempline2()
        {

            if (!IsLineActive || CurrentPoints.Count == 0)
                return; // Skip drawing the temp line until a point is selected

            CNodeData lastpoint = CurrentPoints.Last();

            GL.Disable(EnableCap.Lighting);  // Disable lighting 
            GL.LineWidth(3f);                // Set line thickness
            GL.Color3(System.Drawing.Color.DeepSkyBlue); // Set line color

            GL.Begin(PrimitiveType.Lines);  // Start drawing the line
            GL.Vertex3(lastpoint.Coordinates);
            GL.Vertex3(_MF1.MouseWcord); // End point follows cursor

            GL.End(); // End the line drawing

        }
    }
}
