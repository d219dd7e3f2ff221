/*
 * Drives the app through its menus and its forms' own controls, then checks the model lists that
 * hang off MF1. Each test calls Reset first, because MF1 is static and the one app is shared by
 * all tests. Some tests set up nodes and beams directly in the model with the Nodes and Beams
 * helpers rather than through the UI. Form controls and handlers are private, so the Ctl, Call,
 * Type and Press helpers reach them by reflection, with UI work run through TestApp.UI. Selection
 * requests are only flagged and later carried out by drawing, so after each select step a test
 * calls Applied before it reads the flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Input;
using WELRENEX.Models;
using Xunit;

namespace WELRENEX.Tests
{
    /// <summary>
    /// Geometry > Node / Beam / Group / Staircase and Select > Node / Beam, through the menu and
    /// the forms' own controls.
    /// </summary>
    public class CreateSelectTests
    {
        /// <summary>
        /// Every list the tests assert on is reached from here, so it is static shared state that
        /// Reset must clear.
        /// </summary>
        static CMainframe MF1 => TestApp.MF1;

        [Fact]
        public void GeometryNode_AddsNodeThatIsDrawn()
        {
            Reset();
            TestApp.Menu("Geometry", "Node");
            var f = TestApp.Open<Form103>();
            // The site is typed once; the second add below changes only txtX, so the other boxes
            // keep their values and the second node is at (4, 2, -3).
            Type(f, "txtSite", "S1");
            Type(f, "txtX", "1.5"); Type(f, "txtY", "2"); Type(f, "txtZ", "-3");
            Assert.Null(Press(f, "btnAdd"));
            Type(f, "txtX", "4");
            Assert.Null(Press(f, "btnAdd"));

            var nodes = MF1.CND1._Nodes;
            // The names start at N1 because Reset set _nextID and _nextNodeNo back to 0.
            Assert.Equal(new[] { "N1", "N2" }, nodes.Select(n => n.Nodename));
            Assert.Equal(new Vector3(1.5f, 2, -3), nodes[0].Coordinates);
            Assert.Equal("S1", nodes[0].Site);
            // Add-node mode stays "Yes" after adding, so the form can go on adding nodes.
            Assert.Equal("Yes", MF1._stsAddNode);
        }

        [Fact]
        public void GeometryNode_NodeIsListedInNodeTable()
        {
            Reset();
            TestApp.Menu("Geometry", "Node");
            var f = TestApp.Open<Form103>();
            Type(f, "txtX", "7"); Type(f, "txtY", "0"); Type(f, "txtZ", "0");
            Assert.Null(Press(f, "btnAdd"));
            // Column 5 of Form104's grid holds the node name; WaitFor polls until the row appears
            // rather than checking once.
            TestApp.WaitFor(() => TestApp.UI(() => TestApp.Form._F104.dataGridView1.Rows.Cast<DataGridViewRow>()
                .Any(r => r.Cells[5].Value?.ToString() == "N1")));
        }

        [Fact]
        public void GeometryNode_BadOrRepeatedPointAddsNothing()
        {
            Reset();
            TestApp.Menu("Geometry", "Node");
            var f = TestApp.Open<Form103>();
            // An empty Y and then a non-numeric Y both give the same message and add nothing.
            Type(f, "txtX", "1"); Type(f, "txtY", ""); Type(f, "txtZ", "0");
            Assert.Contains("Please enter valid coordinates.", Press(f, "btnAdd"));
            Type(f, "txtY", "a");
            Assert.Contains("Please enter valid coordinates.", Press(f, "btnAdd"));
            Type(f, "txtY", "0");
            Assert.Null(Press(f, "btnAdd"));
            // X = 1.005 is only 0.005 from the stored node at X = 1, and the form counts that as
            // the same position.
            Type(f, "txtX", "1.005");
            Assert.Contains("A node already exists at this position.", Press(f, "btnAdd"));
            // Only the valid add made before 1.005 was typed is kept.
            Assert.Single(MF1.CND1._Nodes);
        }

        [Fact]
        public void GeometryBeam_StartGivesCAddbeamTheFormValuesAndStopEndsTheMode()
        {
            Reset();
            var nodes = Nodes(new Vector3(0, 0, 0), new Vector3(5, 0, 0));
            // This registers profile type S5 with section ISMB200, which the asserts below expect
            // to read back from the form.
            TestApp.UI(() => MF1.CPL1.MAddpropertyinlist("S5", "ISMB200", 200, 100, 10, 6, 0, 0));
            TestApp.Menu("Geometry", "Beam");
            var f = TestApp.Open<Form105>();
            // The drop-down handler is called before the section is chosen, so the section list is
            // filled first.
            TestApp.UI(() => Call(f, "comboSection_DropDown"));
            TestApp.UI(() => Ctl<ComboBox>(f, "comboSection").SelectedItem = "ISMB200");
            Type(f, "txtMaterial", "S355"); Type(f, "txtBeta", "90");
            // Only SX and EY are typed, so the expected offsets (0.1, 0, 0) and (0, -0.2, 0) rely
            // on the other offset boxes holding 0.
            Type(f, "txtSX", "0.1"); Type(f, "txtEY", "-0.2");
            Assert.Null(Press(f, "btnStart"));

            Assert.Equal("Yes", MF1._stsMouseactive);
            Assert.Equal("Yes", MF1._stsSelectedPoint);
            Assert.Equal(new Vector3(0.1f, 0, 0), MF1._F105.startOffset);
            Assert.Equal(new Vector3(0, -0.2f, 0), MF1._F105.endOffset);
            Assert.Equal(new[] { "S5", "ISMB200", "S355", "90" }, new[] { f.ProfileType, f.SectionName, f.MaterialName, f.BetaAngle });

            // A pick in beam mode adds the node to the node selection; STOP clears it.
            Pick(nodes[0]);
            Assert.Same(nodes[0], MF1.Clickednode);
            Assert.Null(Press(f, "btnStop"));
            Assert.Equal("No", MF1._stsMouseactive);
            Assert.Equal("No", MF1._stsSelectedPoint);
            Assert.Empty(MF1.CND1.CNS1._Selectednodes);

            // A bad offset is refused before beam mode starts, so _stsMouseactive stays "No".
            Type(f, "txtSZ", "x");
            Assert.Contains("Please enter valid offsets.", Press(f, "btnStart"));
            Assert.Equal("No", MF1._stsMouseactive);
            // Reset does not close Form105, and the same instance comes back in later tests, so
            // the offset is set back to a valid value here.
            Type(f, "txtSZ", "0");
        }

        [Fact]
        public void GeometryBeam_ReleasesGoOnTheSelectedBeams()
        {
            Reset();
            // B1 runs along X and B2 along Y; only B1 is selected below.
            Beams(Beam("B1", 0, 0, 0, 5, 0, 0), Beam("B2", 0, 0, 0, 0, 5, 0));
            TestApp.Menu("Select", "Beam");
            var s = TestApp.Open<Form110>();
            Type(s, "txtBeams", "B1");
            Assert.Null(Press(s, "btnSelect"));
            Applied();
            TestApp.Menu("Geometry", "Beam");
            var f = TestApp.Open<Form105>();
            // Start release on, end release off.
            TestApp.UI(() => { Ctl<CheckBox>(f, "chkStartRelease").Checked = true; Ctl<CheckBox>(f, "chkEndRelease").Checked = false; });
            Assert.Null(Press(f, "btnAddRelease"));
            // Only the selected B1 gets the release; B2 stays false.
            Assert.Equal(new[] { true, false }, MF1.CBD1._Beams.Select(b => b.StartReleases));
            Assert.False(MF1.CBD1._Beams[0].EndReleases);
            // Removing clears the start release that was just set on B1.
            Assert.Null(Press(f, "btnRemoveRelease"));
            Assert.False(MF1.CBD1._Beams[0].StartReleases);
        }

        [Fact]
        public void GeometryBeam_ClosedFormEndsBeamModeAndRebuiltFormIsHandedOn()
        {
            Reset();
            TestApp.Menu("Geometry", "Beam");
            var f = TestApp.Open<Form105>();
            // The sections table and the plate form open beside it in Form107.
            Assert.Null(Press(f, "btnProperty"));
            // The sections form _F118 opens as an MDI child of Form107.
            Assert.Same(TestApp.Form._F107, f._F118.MdiParent);
            Assert.True(TestApp.UI(() => f._F118.Visible));
            Assert.Null(Press(f, "btnPlate"));
            Assert.Same(TestApp.Form._F124, f._F124);
            Assert.Same(TestApp.Form._F107, f._F124.MdiParent);

            Assert.Null(Press(f, "btnStart"));
            // Closing hides the form instead of disposing it, which is why Reset can leave Form105
            // open.
            TestApp.UI(() => f.Close());
            Assert.Equal("No", MF1._stsMouseactive);
            Assert.False(f.IsDisposed);

            // ReloadProjectUI disposes it; the next Geometry > Beam builds a new one.
            TestApp.UI(() => f.Dispose());
            TestApp.Menu("Geometry", "Beam");
            var g = TestApp.Open<Form105>();
            Assert.NotSame(f, g);
            // The rebuilt form is stored in both MF1._F105 and CP1._F105, so the two hold the same
            // new instance.
            Assert.Same(g, MF1._F105);
            Assert.Same(g, MF1.CP1._F105);
        }

        [Fact]
        public void SelectNode_NamesUnselectAllNoneAndDelete()
        {
            Reset();
            Nodes(new Vector3(0, 0, 0), new Vector3(5, 0, 0), new Vector3(5, 5, 0));
            TestApp.Menu("Select", "Node");
            var f = TestApp.Open<Form109>();
            // The names are a comma list, and a space after the comma is accepted.
            Type(f, "txtNodes", "N1, N2");
            Assert.Null(Press(f, "btnSelect"));
            Applied();
            // Flags follows the order of _Nodes, which is N1, N2, N3 here.
            Assert.Equal(new[] { true, true, false }, Flags());

            // An unselected node is left out of what Delete > Node deletes.
            Type(f, "txtNodes", "N2");
            Assert.Null(Press(f, "btnUnselect"));
            Applied();
            Assert.Equal(new[] { true, false, false }, Flags());
            // Message returns null when no message box was shown.
            Assert.Null(TestApp.Message(() => TestApp.Item("Edit", "Delete", "Node").PerformClick()));
            // Only N1 is deleted, because N2 was unselected first.
            Assert.Equal(new[] { "N2", "N3" }, MF1.CND1._Nodes.Select(n => n.Nodename));

            Assert.Null(Press(f, "btnSelectAll"));
            Applied();
            // After the delete only N2 and N3 remain, so Flags has two entries.
            Assert.Equal(new[] { true, true }, Flags());
            Assert.Null(Press(f, "btnUnselectAll"));
            Applied();
            Assert.Equal(new[] { false, false }, Flags());
            Assert.Empty(MF1.CND1.CNS1._Selectednodes);

            // A name box holding only a space counts as empty.
            Type(f, "txtNodes", " ");
            Assert.Contains("Please enter node names.", Press(f, "btnSelect"));
        }

        [Fact]
        public void SelectNode_PickAndWindow()
        {
            Reset();
            var nodes = Nodes(new Vector3(0, 0, 0), new Vector3(5, 0, 0), new Vector3(5, 5, 0));
            TestApp.Menu("Select", "Node");
            var f = TestApp.Open<Form109>();
            // Ticking chkPick turns on pick mode, and Pick then clicks N3's screen point rounded
            // to whole pixels.
            TestApp.UI(() => Ctl<CheckBox>(f, "chkPick").Checked = true);
            Pick(nodes[2]);
            Applied();
            Assert.Equal(new[] { false, false, true }, Flags());
            // Unticking ends point selection.
            TestApp.UI(() => Ctl<CheckBox>(f, "chkPick").Checked = false);
            Assert.Equal("No", MF1._stsSelectedPoint);

            Assert.Null(Press(f, "btnWindow"));
            // The window spans N1 and N2 plus 10 px, and N3 at (5, 5, 0) falls outside it.
            Drag(nodes[0].Scoords, nodes[1].Scoords);
            Assert.Equal(new[] { true, true, false }, Flags());
            // The selected names are kept in node order.
            Assert.Equal(new[] { "N1", "N2" }, MF1.CND1.CNS1._Selectednodes);
        }

        [Fact]
        public void SelectBeam_NamesDirectionSectionInverseAndDelete()
        {
            Reset();
            // Only B2 has section ISMB200.
            Beams(Beam("B1", 0, 0, 0, 5, 0, 0), Beam("B2", 0, 0, 0, 0, 5, 0, "ISMB200"), Beam("B3", 0, 0, 0, 5, 5, 0));
            TestApp.Menu("Select", "Beam");
            var f = TestApp.Open<Form110>();
            Type(f, "txtBeams", "B1");
            Assert.Null(Press(f, "btnSelect"));
            Applied();
            // Selecting by direction adds to B1 instead of replacing it, so B1 (along X) and B2
            // (along Y) are both selected.
            TestApp.UI(() => Ctl<ComboBox>(f, "comboDirection").SelectedItem = "To Y");
            Assert.Null(Press(f, "btnDirection"));
            Applied();
            Assert.Equal(new[] { true, true, false }, BeamFlags());
            // Inverse flips every flag, which leaves only B3.
            Assert.Null(Press(f, "btnInverse"));
            Applied();
            Assert.Equal(new[] { "B3" }, MF1.CBD1.CBS1._Selectedbeams);
            Assert.Null(Press(f, "btnUnselectAll"));
            Applied();
            TestApp.UI(() => Call(f, "comboSection_DropDown"));
            TestApp.UI(() => Ctl<ComboBox>(f, "comboSection").SelectedItem = "ISMB200");
            Assert.Null(Press(f, "btnSection"));
            Applied();
            // Selecting by section picks only B2.
            Assert.Equal(new[] { false, true, false }, BeamFlags());

            // The delete removes just the selected B2.
            Assert.Null(TestApp.Message(() => TestApp.Item("Edit", "Delete", "Beam").PerformClick()));
            Assert.Equal(new[] { "B1", "B3" }, MF1.CBD1._Beams.Select(b => b.Beamname));
        }

        [Fact]
        public void SelectBeam_SingleSelectByNamesReplacesTheSelection()
        {
            Reset();
            Beams(Beam("B1", 0, 0, 0, 5, 0, 0), Beam("B2", 0, 0, 0, 0, 5, 0));
            TestApp.Menu("Select", "Beam");
            var f = TestApp.Open<Form110>();
            // Ticking chkClearPrevious sets ClearSelectionEnabled, so each select by name replaces
            // the one before and only B2 is left selected.
            TestApp.UI(() => Ctl<CheckBox>(f, "chkClearPrevious").Checked = true);
            Assert.True(MF1.CBD1.CBS1.ClearSelectionEnabled);
            foreach (var name in new[] { "B1", "B2" })
            {
                Type(f, "txtBeams", name);
                Assert.Null(Press(f, "btnSelect"));
                Applied();
            }
            Assert.Equal(new[] { false, true }, BeamFlags());
            Assert.Equal(new[] { "B2" }, MF1.CBD1.CBS1._Selectedbeams);
        }

        [Fact]
        public void SelectBeam_PlaneAndBracingFillTheSelectionDeleteReads()
        {
            Reset();
            // B3 and B4 are diagonals in X-Y; B4 is out of the selected view. N1 gives the level.
            var nodes = Nodes(new Vector3(0, 0, 0));
            Beams(Beam("B1", 0, 0, 0, 5, 0, 0), Beam("B2", 0, 0, 0, 0, 0, 5), Beam("B3", 0, 0, 0, 5, 5, 0), Beam("B4", 0, 0, 2, 5, 5, 2));
            // B4 is also an X-Y diagonal, but it is out of view and _viewselecteddata is true, so
            // bracing selection passes it over.
            TestApp.UI(() => { MF1.CBD1._Beams[3].InViewB = false; MF1._viewselecteddata = true; });
            TestApp.Menu("Select", "Beam");
            var f = TestApp.Open<Form110>();
            // B3 from (0,0,0) to (5,5,0) is the only diagonal in view; B1 and B2 lie along the
            // axes.
            Assert.Null(Press(f, "btnBracingXY"));
            Applied();
            Assert.Equal(new[] { "B3" }, MF1.CBD1.CBS1._Selectedbeams);

            // N1 is selected in both the flag and the name list, and plane selection takes its
            // level from it.
            TestApp.UI(() => { nodes[0].Selectionsts = true; MF1.CND1.CNS1._Selectednodes.Add("N1"); });
            TestApp.UI(() => Ctl<ComboBox>(f, "comboPlane").SelectedItem = "Plane X - Z");
            Assert.Null(Press(f, "btnPlane"));
            Applied();
            // B1 and B2 lie in the X-Z plane at y = 0; B3 is not in that plane and stays selected
            // from the bracing step.
            Assert.Equal(new[] { "B1", "B2", "B3" }, MF1.CBD1.CBS1._Selectedbeams);
            // Plane selection clears the node's selection flag once it has used the node.
            Assert.False(nodes[0].Selectionsts);
            Assert.Null(TestApp.Message(() => TestApp.Item("Edit", "Delete", "Beam").PerformClick()));
            // The delete takes every name in _Selectedbeams, so only B4 is left.
            Assert.Equal(new[] { "B4" }, MF1.CBD1._Beams.Select(b => b.Beamname));
        }

        [Fact]
        public void SelectBeam_PickAndWindow()
        {
            Reset();
            var nodes = Nodes(new Vector3(0, 0, 0), new Vector3(5, 0, 0), new Vector3(5, 5, 0));
            Beams(Beam("B1", 0, 0, 0, 5, 0, 0), Beam("B2", 5, 0, 0, 5, 5, 0));
            TestApp.Menu("Select", "Beam");
            var f = TestApp.Open<Form110>();
            TestApp.UI(() => Ctl<CheckBox>(f, "chkPick").Checked = true);
            // B2 runs from N2 to N3, so clicking halfway between their screen points picks B2.
            Vector3 mid = (nodes[1].Scoords + nodes[2].Scoords) / 2;
            TestApp.Click((float)Math.Round(mid.X), (float)Math.Round(mid.Y));
            Assert.Equal(new[] { false, true }, BeamFlags());
            TestApp.UI(() => Ctl<CheckBox>(f, "chkPick").Checked = false);
            // Unticking ends beam point selection.
            Assert.Equal("No", MF1._stsSelectBeamPoint);

            Assert.Null(Press(f, "btnWindow"));
            // The window around N1 and N2 takes in B1; B2 is still selected from the pick.
            Drag(nodes[0].Scoords, nodes[1].Scoords);
            Assert.Equal(new[] { true, true }, BeamFlags());
        }

        [Fact]
        public void GeometryGroup_ColNodesGroupFeedsTheAtopExport()
        {
            Reset();
            var nodes = Nodes(new Vector3(0, 0, 0), new Vector3(5, 0, 0), new Vector3(5, 5, 0));
            // N1 and N3 are flagged directly, and btnSelNodes reads these flags to fill the name
            // box with "N1,N3".
            TestApp.UI(() => { nodes[0].Selectionsts = true; nodes[2].Selectionsts = true; });
            TestApp.Menu("Geometry", "Group");
            var f = TestApp.Open<Form119>();
            Assert.Null(Press(f, "btnSelNodes"));
            Assert.Equal("N1,N3", TestApp.UI(() => Ctl<TextBox>(f, "txtNodenames").Text));
            // The group name Col_Nodes is what CollectColnodeData looks for, as the _ColNodes
            // check below shows.
            Type(f, "comboGroupName", "Col_Nodes");
            Assert.Null(Press(f, "btnAdd"));

            var group = Assert.Single(MF1.CG1._GroupList);
            Assert.Equal(new[] { "Col_Nodes", "NODES", "N1,N3" }, new[] { group.Groupname, group.Grouptype, group.Nodenames });
            Assert.Equal(1, TestApp.UI(() => Ctl<DataGridView>(f, "dataGridView1").Rows.Count));
            Assert.Null(TestApp.Message(() => MF1.CCDL1.CollectColnodeData()));
            Assert.Equal(new[] { "N1", "N3" }, MF1.CCDL1._ColNodes.Select(c => c.ColNodes));

            // A second add under the same name is refused.
            Assert.Contains("A group named Col_Nodes already exists.", Press(f, "btnAdd"));
            Type(f, "comboGroupName", "");
            Assert.Contains("Please enter a group name.", Press(f, "btnAdd"));
            Type(f, "comboGroupName", "G2"); Type(f, "txtNodenames", "");
            Assert.Contains("Please enter node or member names.", Press(f, "btnAdd"));
            // None of the refused adds stored a group.
            Assert.Single(MF1.CG1._GroupList);
        }

        [Fact]
        public void GeometryStaircase_DrawsAtTheSelectedNodeAndRegistersIt()
        {
            Reset();
            var nodes = Nodes(new Vector3(0, 0, 0), new Vector3(5, 0, 0));
            // Both the flag and the name list are set, and the form takes its start node from the
            // selection.
            TestApp.UI(() => { nodes[1].Selectionsts = true; MF1.CND1.CNS1._Selectednodes.Add("N2"); });
            var f = OpenStaircase();
            Assert.Equal("N2", TestApp.UI(() => Ctl<TextBox>(f, "txtStartNode").Text));
            Assert.Null(Press(f, "btnDraw"));

            var stair = Assert.Single(MF1.CDSC1.Staircases);
            Assert.Equal("SC 1", stair.Name);
            Assert.Equal("N2", stair.StartNodeName);
            // With three risers given, five beams carry the staircase name.
            Assert.Equal(2 + 3, MF1.CBD1._Beams.Count(b => b.StaircaseName == "SC 1"));
            // Drawing clears the node selection.
            Assert.Empty(MF1.CND1.CNS1._Selectednodes);
            Assert.False(nodes[1].Selectionsts);
            // A tread lies flat: its drawn corners span the thickness in height and the tread width along the going (+X).
            string tread = MF1.CBD1._Beams.Last(b => b.StaircaseName == "SC 1").Beamname;
            Vector3[] corners = null;
            // The lambda assigns to corners on each poll, so once eight "-V" vertices of the last
            // tread exist, corners holds them.
            TestApp.WaitFor(() => (corners = TestApp.UI(() => MF1.CVD1.ProfileVertexData.Where(v => v.VertexName.StartsWith(tread + "-V")).Select(v => v.GlobalCoordinate).ToArray())).Length == 8);
            // The height span is txtTreadThickness 0.02 and the X span is txtTreadWidth 0.25, both
            // from OpenStaircase, checked to 3 decimals.
            Assert.Equal(0.02, corners.Max(p => p.Y) - corners.Min(p => p.Y), 3);
            Assert.Equal(0.25, corners.Max(p => p.X) - corners.Min(p => p.X), 3);
        }

        [Fact]
        public void GeometryStaircase_BadDataOrUnselectedNodeDrawsNothing()
        {
            Reset();
            Nodes(new Vector3(0, 0, 0));
            var f = OpenStaircase();
            Type(f, "txtStartNode", "N1");
            // N1 exists but is not selected.
            Assert.Contains("Please select the start node first.", Press(f, "btnDraw"));
            Type(f, "txtStartNode", "N9");
            Assert.Contains("Start node not found.", Press(f, "btnDraw"));
            // txtStartNode still holds the missing N9, yet the data message shows, so the
            // staircase data is checked before the start node is looked up.
            Type(f, "txtRiserNo", "0");
            Assert.Contains("Please enter valid staircase data.", Press(f, "btnDraw"));
            Type(f, "txtRiserNo", "3"); Type(f, "txtHeight", "");
            Assert.Contains("Please enter valid staircase data.", Press(f, "btnDraw"));
            // No refused draw added a node, beam or staircase.
            Assert.Single(MF1.CND1._Nodes);
            Assert.Empty(MF1.CBD1._Beams);
            Assert.Empty(MF1.CDSC1.Staircases);
        }

        // ---- helpers ----

        /// <summary>Empties the model, closes this file's forms and sets the modes back.</summary>
        static void Reset()
        {
            TestApp.UI(() =>
            {
                // Form105 is left out of this list; it is kept and reused across tests.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f is Form103 || f is Form109 || f is Form110 || f is Form119 || f is Form126)
                        f.Close();
                TestApp.Form.ClearScene();
                MF1.CDSC1.Staircases.Clear();
                // These counters reset so that new nodes are named again from N1.
                MF1.CND1._nextID = 0;
                MF1.CND1._nextNodeNo = 0;
                MF1._viewselecteddata = false;
                MF1.CBD1.CBS1.ClearSelectionEnabled = false;
                MF1.MSetmouseactive("No");
                MF1.MBbtnsltnode_Click("No");
                MF1.MBbtnsltbeams_Click("No");
                MF1.StartNodeSelection = false;
                MF1.StartBeamSelection = false;
            });
            // Waits for any select requests still pending from the cleared modes.
            Applied();
        }

        static Form126 OpenStaircase()
        {
            TestApp.Menu("Geometry", "Staircase");
            var f = TestApp.Open<Form126>();
            // Every box gets a valid value, so a test that changes one box makes that box the only
            // cause of a refusal.
            Type(f, "txtHeight", "3"); Type(f, "txtRiserNo", "3"); Type(f, "txtTreadWidth", "0.25");
            Type(f, "txtTreadThickness", "0.02"); Type(f, "txtClearWidth", "1");
            Type(f, "txtD", "200"); Type(f, "txtBf", "75"); Type(f, "txtTf", "10"); Type(f, "txtTw", "6");
            return f;
        }

        /// <summary>Nodes N1, N2, ... at the points, fitted into view, with screen coordinates.</summary>
        static List<CNodeData> Nodes(params Vector3[] APoints)
        {
            // ID, Nodeno and the name are 1-based and match: the point at index 0 becomes ID 1,
            // N1.
            var nodes = APoints.Select((p, i) => new CNodeData { ID = i + 1, Nodeno = i + 1, Nodename = "N" + (i + 1), Coordinates = p }).ToList();
            TestApp.UI(() => { MF1.CND1._Nodes = nodes; MF1.MBnodesbuttontatus("Yes"); MF1.CV1.MProjvolsize(); });
            // Frames are drawn after the volume is fitted, so the screen coordinates computed next
            // come from the fitted view.
            TestApp.Frames();
            TestApp.UI(() => MF1.CV1.MCalculateScreenCo());
            return nodes;
        }

        /// <summary>
        /// An empty ASection gives a beam with no section.
        /// </summary>
        static CBeamData Beam(string AName, float x1, float y1, float z1, float x2, float y2, float z2, string ASection = "")
            => new CBeamData { Beamname = AName, Startcord = new Vector3(x1, y1, z1), Endcord = new Vector3(x2, y2, z2), SectionName = ASection };

        /// <summary>
        /// This replaces the whole beam list rather than appending to it.
        /// </summary>
        static void Beams(params CBeamData[] ABeams) => TestApp.UI(() => MF1.CBD1._Beams = ABeams.ToList());

        static bool[] Flags() => MF1.CND1._Nodes.Select(n => n.Selectionsts).ToArray();

        static bool[] BeamFlags() => MF1.CBD1._Beams.Select(b => b.beamSelectionsts).ToArray();

        /// <summary>Waits until MDraw has applied the pending node and beam requests.</summary>
        static void Applied() => TestApp.WaitFor(() => MF1.CND1.CNS1.Isnodeselect != "Yes" && MF1.CBD1.CBS1.Isbeamselect != "Yes");

        /// <summary>
        /// Screen coordinates are rounded to whole pixels for the click.
        /// </summary>
        static void Pick(CNodeData ANode) => TestApp.Click((float)Math.Round(ANode.Scoords.X), (float)Math.Round(ANode.Scoords.Y));

        /// <summary>A left drag in the 3D window from one screen point to another, widened by 10 px.</summary>
        static void Drag(Vector3 A, Vector3 B)
        {
            var mf = MF1;
            // Min and max make the result the same whichever way A and B lie; for A.X = 100 and
            // B.X = 40 the window runs from x = 30 to x = 110.
            int x1 = (int)Math.Min(A.X, B.X) - 10, y1 = (int)Math.Min(A.Y, B.Y) - 10;
            int x2 = (int)Math.Max(A.X, B.X) + 10, y2 = (int)Math.Max(A.Y, B.Y) + 10;
            // Only a button down and a button up are sent, with no move events in between.
            mf.MMouseclickdown(mf.MW, new MouseButtonEventArgs(x1, y1, MouseButton.Left, true));
            mf.MMouseclickUp(mf.MW, new MouseButtonEventArgs(x2, y2, MouseButton.Left, false));
        }

        /// <summary>
        /// Designer controls are private instance fields; a wrong name makes GetField return null,
        /// so GetValue throws.
        /// </summary>
        static T Ctl<T>(Form AForm, string AName) where T : class
            => (T)AForm.GetType().GetField(AName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AForm);

        /// <summary>
        /// The handler gets the form itself as sender and empty event args.
        /// </summary>
        static void Call(Form AForm, string AMethod)
            => AForm.GetType().GetMethod(AMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(AForm, new object[] { AForm, EventArgs.Empty });

        /// <summary>
        /// This sets Text through Control, so it works for text boxes and for combo boxes such as
        /// comboGroupName.
        /// </summary>
        static void Type(Form AForm, string AName, string AText) => TestApp.UI(() => Ctl<Control>(AForm, AName).Text = AText);

        /// <summary>Clicks a button; returns the text of the message box it showed, or null.</summary>
        static string Press(Form AForm, string AName) => TestApp.Message(() => Ctl<Button>(AForm, AName).PerformClick());
    }
}
