/*
 * Drives Edit and View menu commands end to end through the real forms. Each test calls Reset,
 * seeds nodes and beams with Nodes and Beam, then opens a form with Show. It fills the form's
 * non-public controls through Get and presses buttons directly or through Press, which returns any
 * message box text. Last, it checks the model, the camera or that text. All tests share one main
 * frame, so Reset must run first and each form is closed at the end. Commands that apply on a
 * later frame are polled with TestApp.WaitFor, and clicks that open a modal dialog go through
 * SecondClick.
 */
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;
using OpenTK;
using WELRENEX.Models;
using Xunit;

namespace WELRENEX.Tests
{
    /// <summary>
    /// Edit > Copy / Move / Rotate / Insert Nodes / Measure and View > Set Camera, run from the menu
    /// through the forms (Form112-115, 120-123, 127) into the model and the camera.
    /// </summary>
    public class EditTests
    {
        /// <summary>
        /// Each read goes to TestApp.MF1, so every test in the class works on the same main frame
        /// and inherits whatever the previous test left unless Reset clears it.
        /// </summary>
        static CMainframe MF1 => TestApp.MF1;

        [Fact]
        public void CopyNode_BySelectionAndByName_AddsNumberedCopiesOnTheNextFrame()
        {
            Reset();
            Nodes(new Vector3(0, 0, 0), new Vector3(5, 0, 0));
            // Only the first node is selected, and both counters are zeroed while two nodes
            // already exist. If the copy trusted these fields it would hand out N1 and N2 again
            // instead of N3 to N5.
            TestApp.UI(() => { MF1.CND1._Nodes[0].Selectionsts = true; MF1.CND1._nextID = 0; MF1.CND1._nextNodeNo = 0; });
            var f = Show<Form112>("Edit", "Copy", "Node");
            // One node at the origin, X offset 2 and three copies: copy k sits at k times the
            // offset, giving X = 2, 4 and 6 as checked below.
            TestApp.UI(() => { Get<TextBox>(f, "txtX").Text = "2"; Get<TextBox>(f, "txtCopies").Text = "3"; Get<Button>(f, "btnCopy").PerformClick(); });
            // The copy is applied on a later frame rather than inside the click, so poll until 2
            // originals plus 3 copies are listed.
            TestApp.WaitFor(() => MF1.CND1._Nodes.Count == 5);
            // Stale counters (as after File > Open) are re-synchronised, so the names stay unique.
            Assert.Equal(new[] { "N1", "N2", "N3", "N4", "N5" }, MF1.CND1._Nodes.Select(n => n.Nodename));
            // Skip(2) passes over the two original nodes, leaving only the copies.
            Assert.Equal(new[] { 2f, 4f, 6f }, MF1.CND1._Nodes.Skip(2).Select(n => n.Coordinates.X));
            Assert.DoesNotContain(MF1.CND1._Nodes, n => n.Selectionsts);

            TestApp.UI(() =>
            {
                Get<RadioButton>(f, "rbByName").Checked = true;
                // The surrounding spaces check that names typed in the box are trimmed before
                // lookup. N2 at (5,0,0) with offset (0,0,1) and one copy gives (5,0,1).
                Get<TextBox>(f, "txtNodeNames").Text = " N2 ";
                Get<TextBox>(f, "txtX").Text = "0";
                Get<TextBox>(f, "txtZ").Text = "1";
                Get<TextBox>(f, "txtCopies").Text = "1";
                Get<Button>(f, "btnCopy").PerformClick();
            });
            TestApp.WaitFor(() => MF1.CND1._Nodes.Count == 6);
            Assert.Equal("N6", MF1.CND1._Nodes[5].Nodename);
            Assert.Equal(new Vector3(5, 0, 1), MF1.CND1._Nodes[5].Coordinates);
            TestApp.UI(() => f.Close());
        }

        [Fact]
        public void CopyNode_BadInput_ShowsMessagesAndRequestsNothing()
        {
            Reset();
            var f = Show<Form112>("Edit", "Copy", "Node");
            // The presses are ordered so each one reaches the next check: no nodes, then no
            // selection, then bad copies or offsets, then missing names.
            Assert.Contains("Please create nodes first.", Press(f, "btnCopy"));
            Nodes(new Vector3(0, 0, 0));
            Assert.Contains("Please select nodes first.", Press(f, "btnCopy"));
            // A copy count of 0 and an empty Y offset are both reported with the same offsets
            // message.
            TestApp.UI(() => Get<TextBox>(f, "txtCopies").Text = "0");
            Assert.Contains("Please enter valid offsets / number of copies.", Press(f, "btnCopy"));
            TestApp.UI(() => { Get<TextBox>(f, "txtCopies").Text = "1"; Get<TextBox>(f, "txtY").Text = ""; });
            Assert.Contains("Please enter valid offsets / number of copies.", Press(f, "btnCopy"));
            TestApp.UI(() => { Get<TextBox>(f, "txtY").Text = "1"; Get<RadioButton>(f, "rbByName").Checked = true; });
            Assert.Contains("Please enter the node names.", Press(f, "btnCopy"));
            // The flag never becoming "Yes" shows that none of the rejected presses queued a copy
            // for the next frame.
            Assert.NotEqual("Yes", MF1.CNC1.Isnodecopy);
            TestApp.UI(() => f.Close());
        }

        [Fact]
        public void CopyBeam_ReferenceAndTargetPickedInTheView_AreStoredAndNeeded()
        {
            Reset();
            Nodes(new Vector3(0, 0, 0), new Vector3(5, 0, 0));
            var f = Show<Form113>("Edit", "Copy", "Beam");
            TestApp.UI(() => Get<RadioButton>(f, "rbRefTarget").Checked = true);
            Assert.Contains("Please pick reference and target nodes.", Press(f, "btnCopy"));

            // btnReference arms a pick. The next node click stores that node and shows a message,
            // which ClickNode returns.
            TestApp.UI(() => Get<Button>(f, "btnReference").PerformClick());
            Assert.Contains("Reference node successfully stored.", ClickNode(0));
            TestApp.UI(() => Get<Button>(f, "btnTarget").PerformClick());
            Assert.Contains("Target node", ClickNode(1));
            // Same, not Equal: the stored reference and target are the node objects from the list
            // itself.
            Assert.Same(MF1.CND1._Nodes[0], MF1.ReferenceNode);
            Assert.Same(MF1.CND1._Nodes[1], MF1.CBC1._TargetNode);
            // The labels are read on the UI thread and polled, because they may be filled after
            // the click returns.
            TestApp.WaitFor(() => TestApp.UI(() => Get<Label>(f, "lblReference").Text == "N1" && Get<Label>(f, "lblTarget").Text == "N2"));
            Assert.Null(MF1.selectednodeback);
            // With the pair picked, the copy goes on to its sources.
            Assert.Contains("Please select beams first.", Press(f, "btnCopy"));
            TestApp.UI(() => f.Close());
        }

        [Fact]
        public void CopyBeam_ByReferenceAndTarget_CopiesTheSelectedBeamOnTheNextFrame()
        {
            Reset();
            Nodes(new Vector3(0, 0, 0), new Vector3(5, 0, 0), new Vector3(0, 0, 3));
            var b1 = Beam(0, 1);
            TestApp.UI(() => b1.beamSelectionsts = true);
            var f = Show<Form113>("Edit", "Copy", "Beam");
            TestApp.UI(() => { Get<RadioButton>(f, "rbRefTarget").Checked = true; Get<Button>(f, "btnReference").PerformClick(); });
            // Reference N1 at (0,0,0) and target N3 at (0,0,3) give a shift of target minus
            // reference, (0,0,3). B1 from (0,0,0) to (5,0,0) is therefore copied to
            // (0,0,3)-(5,0,3).
            ClickNode(0);
            TestApp.UI(() => Get<Button>(f, "btnTarget").PerformClick());
            ClickNode(2);
            TestApp.UI(() => Get<Button>(f, "btnCopy").PerformClick());
            TestApp.WaitFor(() => MF1.CBD1._Beams.Count == 2);
            var copy = MF1.CBD1._Beams[1];
            Assert.Equal(new Vector3(0, 0, 3), copy.Startcord);
            Assert.Equal(new Vector3(5, 0, 3), copy.Endcord);
            // One new end node, listed once.
            Assert.Equal(4, MF1.CND1._Nodes.Count);
            // The copy's start lands on existing N3, so only its end at (5,0,3) is new: 3 + 1 = 4
            // nodes.
            Assert.Contains(MF1.CND1._Nodes, n => n.Coordinates == new Vector3(5, 0, 3));
            // After a copy both picks are cleared, so the next reference-and-target copy needs
            // fresh picks.
            Assert.Null(MF1.ReferenceNode);
            Assert.Null(MF1.CBC1._TargetNode);
            TestApp.UI(() => f.Close());
        }

        [Fact]
        public void CopyStairs_RegistersACopyDrawnFromTheMovedStartNode()
        {
            Reset();
            Nodes(new Vector3(0, 0, 0), new Vector3(1, 1, 0));
            // ClearGap 50 is an arbitrary value checked later to show the copy carries the
            // original's settings over.
            var stair = new CStaircaseD { ID = 1, Name = "SC 1", StartNodeName = "N1", Height = 1, RiserNo = 4, TreadWidth = 0.25f, TreadThickness = 0.02f, ClearWidth = 1, ClearGap = 50, SectionProfile = "S1", SectionD = 200, SectionBf = 20 };
            var b1 = Beam(0, 1);
            // The staircase list is shared, so it is cleared before use. B1 is tagged with SC 1
            // and selected, which lets Copy > Stairs reach the staircase through its beam.
            TestApp.UI(() => { MF1.CDSC1.Staircases.Clear(); MF1.CDSC1.Staircases.Add(stair); b1.StaircaseName = "SC 1"; b1.beamSelectionsts = true; });
            var f = Show<Form113>("Edit", "Copy", "Stairs");
            Assert.True(TestApp.UI(() => Get<RadioButton>(f, "rbStairs").Checked));
            // There is no WaitFor after this click, so the staircase copy and its beams are
            // expected to exist as soon as the press returns. Z 4 moves the start node from
            // (0,0,0) to (0,0,4).
            TestApp.UI(() => { Get<TextBox>(f, "txtZ").Text = "4"; Get<Button>(f, "btnCopy").PerformClick(); });

            var copy = MF1.CDSC1.Staircases.Single(s => s.Name == "SC 2");
            var start = MF1.CND1._Nodes.Single(n => n.Nodename == copy.StartNodeName);
            Assert.Equal(new Vector3(0, 0, 4), start.Coordinates);
            Assert.Equal(50, copy.ClearGap);
            Assert.False(b1.beamSelectionsts);
            // MDrawStair ran from that node: two stringers and four treads, the top of the far stringer.
            Assert.Equal(6, MF1.CBD1._Beams.Count(b => b.StaircaseName == "SC 2"));
            // Float coordinates from the stair drawing are compared within 0.001 rather than
            // exactly.
            Assert.Contains(MF1.CND1._Nodes, n => (n.Coordinates - new Vector3(1, 1, 5)).Length < 0.001f);
            TestApp.UI(() => { f.Close(); MF1.CDSC1.Staircases.Clear(); });
        }

        [Fact]
        public void SetCamera_AppliesEyeAndTarget_RotatesTheEye_AndOnlyHidesOnClose()
        {
            Reset();
            Nodes(new Vector3(0, 0, 0), new Vector3(10, 0, 0));
            var f = Show<Form114>("View", "Set Camera");
            // The form opens filled from the current camera, in the same text that Cx.ToString()
            // gives.
            Assert.Equal(MF1.CV1.Cx.ToString(), TestApp.UI(() => Get<TextBox>(f, "txtEyeX").Text));
            TestApp.UI(() =>
            {
                // Eye at (0,0,20) looking at the origin, with a view width of 40 that is read back
                // as _Cww.
                Get<TextBox>(f, "txtEyeX").Text = "0"; Get<TextBox>(f, "txtEyeY").Text = "0"; Get<TextBox>(f, "txtEyeZ").Text = "20";
                Get<TextBox>(f, "txtTargetX").Text = "0"; Get<TextBox>(f, "txtTargetY").Text = "0"; Get<TextBox>(f, "txtTargetZ").Text = "0";
                Get<TextBox>(f, "txtWidth").Text = "40"; Get<TextBox>(f, "txtHeight").Text = "30";
                Get<Button>(f, "btnApply").PerformClick();
            });
            // The applied camera reaches EYE, _Cww and ViewMatrix on a frame, so one frame is run
            // before reading them.
            TestApp.Frames();
            Assert.Equal(new Vector3(0, 0, 20), MF1.CV1.EYE());
            Assert.Equal(40f, MF1._Cww);
            // The view matrix must equal LookAt built from the typed eye and target and the
            // camera's current up vector.
            Assert.Equal(Matrix4.LookAt(new Vector3(0, 0, 20), Vector3.Zero, MF1.CV1.UP()), MF1.ViewMatrix);

            // A 90 degree turn about Y around the target at the origin carries the eye from
            // (0,0,20) to (20,0,0). The eye boxes are then refilled from the camera.
            TestApp.UI(() => { Get<TextBox>(f, "txtRotY").Text = "90"; Get<Button>(f, "btnRotate").PerformClick(); });
            Assert.True((MF1.CV1.EYE() - new Vector3(20, 0, 0)).Length < 0.001f);
            Assert.Equal(MF1.CV1.Cx.ToString(), TestApp.UI(() => Get<TextBox>(f, "txtEyeX").Text));

            // One non-numeric field is enough for the whole Apply to be rejected.
            TestApp.UI(() => Get<TextBox>(f, "txtNear").Text = "near");
            Assert.Contains("Please enter valid camera values.", Press(f, "btnApply"));

            // Close only hides this form; it stays undisposed, and Set Camera later shows the same
            // instance.
            TestApp.UI(() => f.Close());
            Assert.False(f.IsDisposed);
            Assert.False(TestApp.UI(() => f.Visible));
            // The SELECT VIEW box refreshes the hidden form, and Set Camera shows it again.
            TestApp.UI(() => Get<ComboBox>(TestApp.Form, "ViewSelector").SelectedItem = "Front");
            Assert.Equal("Front", TestApp.UI(() => Get<Label>(f, "lblView").Text));
            Assert.Equal("0", TestApp.UI(() => Get<TextBox>(f, "txtRotY").Text));
            Assert.Same(f, Show<Form114>("View", "Set Camera"));
            Assert.True(TestApp.UI(() => f.Visible));
            // Isometric is restored because the camera is shared with later tests.
            TestApp.UI(() => { Get<ComboBox>(TestApp.Form, "ViewSelector").SelectedItem = "Isometric"; f.Close(); });
        }

        [Fact]
        public void Move_BadInputOrNoSelection_ShowsMessages()
        {
            Reset();
            Nodes(new Vector3(0, 0, 0));
            var f = Show<Form122>("Edit", "Move", "Nodes");
            Assert.Contains("Please select nodes first.", Press(f, "btnMove"));
            // A lower-case "n1" is not taken as node N1 here, so it gets the same reply as having
            // no selection.
            TestApp.UI(() => { Get<RadioButton>(f, "rbByName").Checked = true; Get<TextBox>(f, "txtNodeNames").Text = "n1"; });
            Assert.Contains("Please select nodes first.", Press(f, "btnMove"));
            // The offsets message wins over the selection message while "n1" still matches
            // nothing, so offsets are validated first.
            TestApp.UI(() => Get<TextBox>(f, "txtX").Text = "x");
            Assert.Contains("Please enter valid offsets.", Press(f, "btnMove"));
            TestApp.UI(() => f.Close());

            var g = Show<Form115>("Edit", "Move", "Beam");
            Assert.Contains("Please select beams or a staircase first.", Press(g, "btnMove"));
            TestApp.UI(() => g.Close());
        }

        [Fact]
        public void MoveNodes_MovesTheNamedNodesAndTheBeamEndsOnThem()
        {
            Reset();
            Nodes(new Vector3(0, 0, 0), new Vector3(5, 0, 0));
            var b1 = Beam(0, 1);
            var f = Show<Form122>("Edit", "Move", "Nodes");
            // N2 moves by Y 3, from (5,0,0) to (5,3,0). The beam end that stood on N2 follows and
            // its start stays. The beam holds only coordinates, so the move must find it by
            // position.
            TestApp.UI(() => { Get<RadioButton>(f, "rbByName").Checked = true; Get<TextBox>(f, "txtNodeNames").Text = "N2"; Get<TextBox>(f, "txtY").Text = "3"; Get<Button>(f, "btnMove").PerformClick(); });
            Assert.Equal(new Vector3(5, 3, 0), MF1.CND1._Nodes[1].Coordinates);
            Assert.Equal(new Vector3(5, 3, 0), b1.Endcord);
            Assert.Equal(Vector3.Zero, b1.Startcord);
            TestApp.UI(() => f.Close());
        }

        [Fact]
        public void MoveBeams_MovesTheSelectedBeamWithItsNodes_AndKeepsNeighboursJoined()
        {
            Reset();
            Nodes(new Vector3(0, 0, 0), new Vector3(5, 0, 0), new Vector3(5, 0, 5));
            var b1 = Beam(0, 1);
            var b2 = Beam(1, 2);
            TestApp.UI(() => b1.beamSelectionsts = true);
            var f = Show<Form115>("Edit", "Move", "Beam");
            // B1 moves by X 1, and both its end nodes move with it. N2 going from (5,0,0) to
            // (6,0,0) drags B2's start along while B2's far end at (5,0,5) stays, keeping the two
            // beams joined.
            TestApp.UI(() => { Get<TextBox>(f, "txtX").Text = "1"; Get<Button>(f, "btnMove").PerformClick(); });
            Assert.Equal(new Vector3(1, 0, 0), b1.Startcord);
            Assert.Equal(new Vector3(6, 0, 0), MF1.CND1._Nodes[1].Coordinates);
            Assert.Equal(new Vector3(6, 0, 0), b2.Startcord);
            Assert.Equal(new Vector3(5, 0, 5), b2.Endcord);
            Assert.True(b1.beamSelectionsts);
            TestApp.UI(() => f.Close());
        }

        [Fact]
        public void InsertNodes_WithoutSelectedBeams_ShowsMessageAndNoPreview()
        {
            Reset();
            var f = Show<Form121>("Edit", "Insert Nodes");
            // Both Show and Insert refuse without selected beams, and the mid-node preview stays
            // off.
            Assert.Contains("Please select beams first.", Press(f, "btnShow"));
            Assert.Contains("Please select beams first.", Press(f, "btnInsert"));
            Assert.False(MF1._drawMidNode);
            TestApp.UI(() => f.Close());
        }

        [Fact]
        public void InsertNodes_SplitsTheSelectedBeamIntoEqualSegments()
        {
            Reset();
            Nodes(new Vector3(0, 0, 0), new Vector3(6, 0, 0));
            var b1 = Beam(0, 1);
            TestApp.UI(() => b1.beamSelectionsts = true);
            var f = Show<Form121>("Edit", "Insert Nodes");
            // Three segments of a 6-long beam give two preview nodes at X = 2 and 4. Insert then
            // makes 2 + 2 = 4 nodes and three beams, one of them from 2 to 4, and clears the
            // preview.
            TestApp.UI(() => { Get<NumericUpDown>(f, "numSegments").Value = 3; Get<Button>(f, "btnShow").PerformClick(); });
            Assert.True(MF1._drawMidNode);
            Assert.Equal(2, MF1.CE1.MidNodes.Count);
            TestApp.UI(() => Get<Button>(f, "btnInsert").PerformClick());
            Assert.Equal(4, MF1.CND1._Nodes.Count);
            Assert.Equal(3, MF1.CBD1._Beams.Count);
            Assert.Contains(MF1.CBD1._Beams, b => b.Startcord == new Vector3(2, 0, 0) && b.Endcord == new Vector3(4, 0, 0));
            Assert.False(MF1._drawMidNode);
            Assert.Empty(MF1.CE1.MidNodes);
            TestApp.UI(() => f.Close());
        }

        [Fact]
        public void Rotate_TurnsSelectedNodesAboutThePivot_AndReportsBadInput()
        {
            Reset();
            Nodes(new Vector3(1, 0, 0), new Vector3(3, 2, 0));
            var f = Show<Form123>("Edit", "Rotate");
            // Pivot N1 at (1,0,0) with 90 degrees is pressed once with nothing selected, to get
            // the selection message.
            TestApp.UI(() => { Get<TextBox>(f, "txtPivot").Text = "N1"; Get<TextBox>(f, "txtAngle").Text = "90"; });
            Assert.Contains("Please select nodes or beams first.", Press(f, "btnRotate"));
            TestApp.UI(() => MF1.CND1._Nodes[1].Selectionsts = true);
            // An unselected beam on the turned node follows it.
            TestApp.UI(() => MF1.CBD1._Beams.Add(new CBeamData { ID = 1, Beamname = "B1", Startcord = new Vector3(1, 0, 0), Endcord = new Vector3(3, 2, 0) }));
            TestApp.UI(() => Get<Button>(f, "btnRotate").PerformClick());
            // Relative to the pivot, N2 is (2,2,0). Turning it 90 degrees about a Y axis through
            // the pivot gives (0,2,-2), so N2 ends at (1,2,-2) and the pivot itself stays put.
            Assert.True((MF1.CND1._Nodes[1].Coordinates - new Vector3(1, 2, -2)).Length < 0.001f);
            Assert.Equal(new Vector3(1, 0, 0), MF1.CND1._Nodes[0].Coordinates);
            Assert.Equal(MF1.CND1._Nodes[1].Coordinates, MF1.CBD1._Beams[0].Endcord);

            TestApp.UI(() => Get<TextBox>(f, "txtPivot").Text = "N9");
            Assert.Contains("Pivot node not found.", Press(f, "btnRotate"));
            // A blank pivot is only reported while the angle is valid. With the angle also
            // emptied, the angle message comes first, so the angle is checked before the pivot
            // text.
            TestApp.UI(() => Get<TextBox>(f, "txtPivot").Text = " ");
            Assert.Contains("Please enter the pivot node.", Press(f, "btnRotate"));
            TestApp.UI(() => Get<TextBox>(f, "txtAngle").Text = "");
            Assert.Contains("Please enter a valid angle.", Press(f, "btnRotate"));
            TestApp.UI(() => f.Close());
        }

        [Fact]
        public void MeasureNodeToNode_SecondClickShowsTheDistance_StopEndsTheMode()
        {
            Reset();
            Nodes(new Vector3(0, 0, 0), new Vector3(1, 2, 2));
            // The menu only sets the mode; the first node click then selects N1 and waits for the
            // second.
            TestApp.Menu("Edit", "Measure", "Node To Node");
            Assert.True(MF1._nodedimensionmode);
            ClickNode(0);
            Assert.True(MF1.CND1._Nodes[0].Selectionsts);
            // The second click opens modal Form120, which would block the calling thread, so
            // SecondClick makes it on a thread of its own.
            var f = SecondClick(() => { var p = MF1.CND1._Nodes[1].Scoords; TestApp.Click(p.X, p.Y); }, () => TestApp.Open<Form120>(), out Thread t);
            // The form belongs to the click thread, so its labels are read through Invoke. The
            // distance from (0,0,0) to (1,2,2) is √(1+4+4) = 3.
            Assert.Equal("3", f.Invoke(new System.Func<string>(() => Get<Label>(f, "lblDistance").Text)));
            Assert.Equal("N2", f.Invoke(new System.Func<string>(() => Get<Label>(f, "lblLastNode").Text)));
            // BeginInvoke does not wait for Stop. Stop closes the dialog, which lets the click
            // thread end, and Join allows it 5 seconds.
            f.BeginInvoke(new System.Action(() => Get<Button>(f, "btnStop").PerformClick()));
            Assert.True(t.Join(5000));
            Assert.False(MF1._nodedimensionmode);
            Assert.DoesNotContain(MF1.CND1._Nodes, n => n.Selectionsts);
        }

        [Fact]
        public void MeasureVertices_SecondVertexShowsTheDistance()
        {
            Reset();
            // A triangle as File > Import > IFC stores it.
            var model = new WELRENEX.IFC.IfcModel();
            model.Elements.Add(new WELRENEX.IFC.IfcElement());
            // V1 (0,0,0) and V2 (3,4,0) are 5 apart (√(9+16)), the distance checked below.
            model.Elements[0].Mesh.AddTriangle(new Vector3(0, 0, 0), new Vector3(3, 4, 0), new Vector3(3, 0, 0));
            TestApp.UI(() => { MF1.CVD1.MStoreIfcVertices(model); MF1.CVD1.MUpdateVertexDataList(); MF1.CND1.MAddnodeinlist("", "", "", "", new Vector3(3, 4, 0), Vector3.Zero, false); MF1.CV1.MProjvolsize(); });
            TestApp.Frames();
            // Screen coordinates are recomputed after the frame, so VScoords match the current
            // projection before clicking.
            MF1.CV1.MCalculateScreenCo();
            var v1 = MF1.CVD1.IFCVertexData[0];
            var v2 = MF1.CVD1.IFCVertexData[1];
            TestApp.Menu("Edit", "Measure", "Vertices To Vertices");
            TestApp.Click(v1.VScoords.X, v1.VScoords.Y);
            var f = SecondClick(() => TestApp.Click(v2.VScoords.X, v2.VScoords.Y), () => TestApp.Open<Form127>(), out Thread t);
            Assert.Equal("5", f.Invoke(new System.Func<string>(() => Get<Label>(f, "lblDistance").Text)));
            Assert.Equal("IFC-V1", f.Invoke(new System.Func<string>(() => Get<Label>(f, "lblFirstVertex").Text)));
            f.BeginInvoke(new System.Action(() => Get<Button>(f, "btnStop").PerformClick()));
            Assert.True(t.Join(5000));
            Assert.False(MF1._vertexdimensionmode);
            Assert.False(v1.Selectionsts || v2.Selectionsts);
            // The IFC vertices are cleared because the vertex store is shared with later tests.
            TestApp.UI(() => { MF1.CVD1.MStoreIfcVertices(null); MF1.CVD1.MUpdateVertexDataList(); });
        }

        // ---- helpers ----

        static void Reset()
        {
            TestApp.UI(() =>
            {
                // Clears the scene and the measure modes, the copy-from and copy-to flags, the
                // reference and target picks and both node counters. New nodes are then named from
                // N1.
                TestApp.Form.ClearScene();
                MF1._nodedimensionmode = false;
                MF1._vertexdimensionmode = false;
                MF1.FromSelection = false;
                MF1.ToSelection = false;
                MF1.ReferenceNode = null;
                MF1.CBC1._TargetNode = null;
                MF1.CND1._nextID = 0;
                MF1.CND1._nextNodeNo = 0;
            });
        }

        static void Nodes(params Vector3[] APoints)
        {
            TestApp.UI(() =>
            {
                foreach (var p in APoints) MF1.CND1.MAddnodeinlist("", "", "", "", p, Vector3.Zero, false);
                // The projection is refitted after adding nodes, and a frame is run so it is in
                // use before any screen coordinates are read.
                MF1.CV1.MProjvolsize();
            });
            TestApp.Frames();
        }

        static CBeamData Beam(int AStart, int AEnd)
        {
            // Adds the beam straight to the list, without CreateBeam. Its ID and name come from
            // count + 1, and it holds copies of the end coordinates, since Vector3 is a struct,
            // not links to the nodes.
            var b = new CBeamData { ID = MF1.CBD1._Beams.Count + 1, Beamname = $"B{MF1.CBD1._Beams.Count + 1}", Startcord = MF1.CND1._Nodes[AStart].Coordinates, Endcord = MF1.CND1._Nodes[AEnd].Coordinates };
            TestApp.UI(() => MF1.CBD1._Beams.Add(b));
            return b;
        }

        static T Show<T>(params string[] AMenu) where T : Form
        {
            TestApp.Menu(AMenu);
            return TestApp.Open<T>();
        }

        /// <summary>
        /// Looks up both public and non-public instance fields, so designer controls can be reached
        /// by name.
        /// </summary>
        static T Get<T>(object AForm, string AName) =>
            (T)AForm.GetType().GetField(AName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(AForm);

        /// <summary>
        /// Returns whatever TestApp.Message captures for the press; tests match it with Contains.
        /// </summary>
        static string Press(Form AForm, string AButton) => TestApp.Message(() => Get<Button>(AForm, AButton).PerformClick());

        /// <summary>Clicks node AIndex in the 3D view on the UI thread and returns the text of any message box.</summary>
        static string ClickNode(int AIndex)
        {
            // Screen coordinates are refreshed first, so the click lands where the node is drawn
            // now.
            MF1.CV1.MCalculateScreenCo();
            var p = MF1.CND1._Nodes[AIndex].Scoords;
            return TestApp.Message(() => TestApp.Click(p.X, p.Y));
        }

        /// <summary>
        /// Runs a click that opens a modal dialog on its own thread, as the render thread would, and
        /// returns the dialog once it shows.
        /// </summary>
        static Form SecondClick(System.Action AClick, System.Func<Form> AFind, out Thread AThread)
        {
            MF1.CV1.MCalculateScreenCo();
            // The thread is STA because it shows a WinForms dialog. It is a background thread so
            // it cannot keep the test process alive if the dialog is never stopped.
            AThread = new Thread(() => AClick()) { IsBackground = true };
            AThread.SetApartmentState(ApartmentState.STA);
            AThread.Start();
            Form f = null;
            // Polls until AFind returns a form and that form reports Visible, read on its own
            // thread through Invoke.
            TestApp.WaitFor(() => (f = AFind()) != null && (bool)f.Invoke(new System.Func<bool>(() => f.Visible)));
            return f;
        }
    }
}
