/*
 * Drives the one shared program instance (TestApp.Form, Form101 on its own UI thread) through menu
 * items, buttons and private controls read by reflection. It checks the side tables (node, beam,
 * selected-item, section and plate grids) against CMainframe's model lists. Most tests begin with
 * Reset, since every test runs against the same running program and leftover nodes, beams or rows
 * would change the row counts. Calls that open a dialog or message box go through BeginInvoke or
 * TestApp.Message, so the test thread stays free to fill in and close the box. WaitFor polls grids
 * and lists that another thread fills.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;
using OpenTK;
using Xunit;

namespace WELRENEX.Tests
{
    /// <summary>
    /// The side windows and the tables: Form102, 104, 106, 107, 111, 116, 118, 124, 125.
    /// </summary>
    public class TablesTests
    {
        /// <summary>
        /// Both are read through TestApp on each use; its first access starts the program and later
        /// accesses return that same instance.
        /// </summary>
        static Form101 F => TestApp.Form;
        static CMainframe MF1 => TestApp.MF1;

        [Fact]
        public void StartShowsTreeAndMdiStrip()
        {
            Assert.NotNull(MF1.MW);
            // Show and the Node Data Table menu both parent forms to Form107, so the MDI container
            // is checked here.
            Assert.True(TestApp.UI(() => F._F102.Visible && F._F107.Visible && F._F107.IsMdiContainer));
            // Form101 renames this root after an IFC import; CBeamData adds the beams under it.
            Assert.Equal(1, TestApp.UI(() => F._F102.TreeViewControl.Nodes.Count));
        }

        [Fact]
        public void NodeTableIsPrintedFromRenderThreadWhileHiddenAndSurvivesClose()
        {
            // The node list must hold only the two nodes added below, or the later check for two
            // rows would fail.
            Reset();
            TestApp.UI(() =>
            {
                // The table is hidden before the nodes go in, so a filled grid shows that printing
                // does not depend on the form being visible.
                F._F104.Hide();
                MF1.CND1.MAddnodeinlist("S", "Z", "D", "ST", new Vector3(0, 0, 0), Vector3.Zero, false);
                MF1.CND1.MAddnodeinlist("S", "Z", "D", "ST", new Vector3(2.5f, 1, 0), Vector3.Zero, false);
            });

            // A click in the 3D view reprints the table off the UI thread (CView.MCalculateScreenCo).
            TestApp.Click(1, 1);
            // The grid is filled off the UI thread, so its row count is polled until it reaches 2.
            TestApp.WaitFor(() => TestApp.UI(() => F._F104.dataGridView1.Rows.Count) == 2);
            TestApp.UI(() =>
            {
                DataGridViewRow row = F._F104.dataGridView1.Rows[1];
                // Row 1 is the node at (2.5, 1, 0): column 5 holds its name, column 6 its X of 2.5
                // and column 9 its projected screen X.
                Assert.Equal(MF1.CND1._Nodes[1].Nodename, row.Cells[5].Value);
                Assert.Equal(2.5f, row.Cells[6].Value);
                Assert.Equal(MF1.CND1._Nodes[1].Scoords.X, row.Cells[9].Value);
            });

            TestApp.Menu("Display", "Node Data Table");
            // The menu shows the existing Form104 instance inside Form107 rather than a new form.
            Assert.True(TestApp.UI(() => F._F104.Visible && F._F104.MdiParent == F._F107));
            TestApp.UI(() => F._F104.Close());
            // Closing only hides the form; because it is not disposed, the menu can show the same
            // instance again.
            Assert.False(TestApp.UI(() => F._F104.Visible || F._F104.IsDisposed));
            TestApp.Menu("Display", "Node Data Table");
            Assert.True(TestApp.UI(() => F._F104.Visible));
            TestApp.UI(() => F._F104.Close());
        }

        [Fact]
        public void SaveWithoutProjectAsksForOneAndOpenGivesTheSameModel()
        {
            Reset();
            // The "N" format gives 32 hex digits with no dashes, so each run writes to a folder of
            // its own.
            string folder = Path.Combine(Path.GetTempPath(), "welrenex-tables-" + Guid.NewGuid().ToString("N"));
            TestApp.UI(() =>
            {
                // With no project open, File > Save must ask for one through Form116.
                MF1.CFS1.CloseCurrentProject();
                MF1.CND1.MAddnodeinlist("S", "Z", "D", "ST", new Vector3(0, 0, 0), Vector3.Zero, false);
                MF1.CND1.MAddnodeinlist("S", "Z", "D", "ST", new Vector3(1.5f, 2, -3), Vector3.Zero, false);
                // The beam goes straight into the model list; the grids only show it after the
                // print below.
                MF1.CBD1._Beams.Add(new CBeamData
                {
                    ID = 1, Beamname = "B1", Site = "S", Zone = "Z", Deptname = "D", StructureName = "ST",
                    Startcord = new Vector3(0, 0, 0), Endcord = new Vector3(1.5f, 2, -3),
                    ProfileType = "S2", SectionName = "P60", MaterialName = "STEEL", BetaV = "90",
                    D = 60.3f, Bf = 60.3f, Tf = 4.5f, StartReleases = true, ViewProfile = true,
                    GStartOffset = new Vector3(0, 0.25f, 0), GEndOffset = new Vector3(-0.5f, 0, 0)
                });
            });
            // The node names are kept so they can be compared after the model is cleared and the
            // file reopened.
            string[] names = MF1.CND1._Nodes.Select(n => n.Nodename).ToArray();
            // The render thread prints after a beam copy; the grids are what Save writes.
            var render = new Thread(() => { MF1.Gfn.MPrintnodelist(); MF1.Gfb.MPrintbeamlist(); });
            render.Start();
            render.Join();
            // The wait covers grid updates that land on the UI thread after the printing thread
            // has ended.
            TestApp.WaitFor(() => TestApp.UI(() => F._F106.dataGridView1.Rows.Count == 1 && F._F104.dataGridView1.Rows.Count == 2));

            // File > Save with no project opens Form116, which creates "<folder>\P1" and the save follows.
            IAsyncResult save = F.BeginInvoke(new Action(() => TestApp.Item("File", "Save").PerformClick()));
            // Save was started with BeginInvoke, not UI, because the dialog blocks the click until
            // it closes and a synchronous call would not return.
            TestApp.WaitFor(() => TestApp.Open<Form116>() != null);
            var f116 = TestApp.Open<Form116>();
            TestApp.UI(() => { Control<TextBox>(f116, "txtProjectName").Text = "P1"; Control<TextBox>(f116, "txtLocation").Text = folder; });
            // The OK click is also started asynchronously; Message finds the box it raises, closes
            // it and returns its text.
            Assert.Contains("Project is created", TestApp.Message(() => Control<Button>(f116, "btnOK").PerformClick()));
            // EndInvoke waits until the Save click has returned, so the file checks below run
            // after the write.
            F.EndInvoke(save);
            // The project name is used both as the subfolder and as the file name.
            string file = Path.Combine(folder, "P1", "P1.str");
            Assert.True(File.Exists(file));
            Assert.Equal("Welrenex - P1", TestApp.UI(() => F.Text));

            // File > New clears the scene; the tables must not keep the old rows.
            Reset();
            // A sum of zero means both grids are empty.
            Assert.Equal(0, TestApp.UI(() => F._F104.dataGridView1.Rows.Count + F._F106.dataGridView1.Rows.Count));

            TestApp.UI(() => MF1.CFS1.OpenProject(file));
            // Loading is polled until the one saved beam appears.
            TestApp.WaitFor(() => MF1.CBD1._Beams.Count == 1);
            Assert.Equal(names, MF1.CND1._Nodes.Select(n => n.Nodename));
            Assert.Equal(new Vector3(1.5f, 2, -3), MF1.CND1._Nodes[1].Coordinates);
            CBeamData b = MF1.CBD1._Beams[0];
            Assert.Equal(new Vector3(1.5f, 2, -3), b.Endcord);
            Assert.Equal(new Vector3(0, 0.25f, 0), b.GStartOffset);
            Assert.Equal(new Vector3(-0.5f, 0, 0), b.GEndOffset);
            Assert.Equal(60.3f, b.D);
            Assert.Equal(4.5f, b.Tf);
            // EndReleases was never set, so this checks that its default false comes back from the
            // file.
            Assert.True(b.StartReleases && !b.EndReleases && b.ViewProfile);
            Assert.Equal("S2 P60 STEEL 90 B1", $"{b.ProfileType} {b.SectionName} {b.MaterialName} {b.BetaV} {b.Beamname}");
            TestApp.UI(() => MF1.CFS1.CloseCurrentProject());
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ProjectDialogStaysOpenOnBlankNameAndCancelSavesNothing()
        {
            // Closing the project makes File > Save open Form116 again.
            TestApp.UI(() => MF1.CFS1.CloseCurrentProject());
            IAsyncResult save = F.BeginInvoke(new Action(() => TestApp.Item("File", "Save").PerformClick()));
            TestApp.WaitFor(() => TestApp.Open<Form116>() != null);
            var f116 = TestApp.Open<Form116>();
            // Only the location is filled in and the project name stays blank, so OK must reject
            // the input and keep the dialog open.
            TestApp.UI(() => Control<TextBox>(f116, "txtLocation").Text = Path.GetTempPath());
            Assert.Contains("Please enter a valid location path.", TestApp.Message(() => Control<Button>(f116, "btnOK").PerformClick()));
            Assert.True(TestApp.UI(() => f116.Visible));

            // Cancel closes the dialog; EndInvoke then waits for the Save click to return.
            TestApp.UI(() => Control<Button>(f116, "btnCancel").PerformClick());
            F.EndInvoke(save);
            // An empty project name shows that nothing was created or saved.
            Assert.Equal("", MF1.CFS1.CurrentProjectName);
        }

        [Fact]
        public void SelectedItemTableShownIsTheOneDeleteRefreshes()
        {
            Reset();
            TestApp.UI(() =>
            {
                MF1.CND1.MAddnodeinlist("S", "Z", "D", "ST", new Vector3(0, 0, 0), Vector3.Zero, true);
                MF1.CND1.MAddnodeinlist("S", "Z", "D", "ST", new Vector3(3, 0, 0), Vector3.Zero, false);
                // Node 0 is selected by name, so Delete > Node removes it.
                MF1.CND1.CNS1._Selectednodes.Add(MF1.CND1._Nodes[0].Nodename);
                // Beam B1 runs from node 0 to node 1 and is marked selected, so it appears in the
                // selected-beam list.
                MF1.CBD1._Beams.Add(new CBeamData { ID = 1, Beamname = "B1", Startcord = new Vector3(0, 0, 0), Endcord = new Vector3(3, 0, 0), beamSelectionsts = true });
                // The beam table is printed here so that it has a row for the delete to remove.
                F._F106.MPrintbeamlist();
            });
            Assert.Equal(1, TestApp.UI(() => F._F106.dataGridView1.Rows.Count));

            TestApp.Menu("Display", "Selected Item Table");
            var f111 = TestApp.Open<Form111>();
            // The table that opens must be the instance Form101 holds in _F111.
            Assert.Same(f111, TestApp.UI(() => F._F111));
            Assert.Equal(1, TestApp.UI(() => Control<DataGridView>(f111, "dataGridView1").Rows.Count));
            Assert.Equal("B1", TestApp.UI(() => Control<DataGridView>(f111, "dataGridView2").Rows[0].Cells["BeamName"].Value));

            // Edit > Delete > Node refreshes the tables it was given in Form101_Load: the ones on screen.
            TestApp.Menu("Edit", "Delete", "Node");
            // After the delete the first grid, which listed the selected node, is empty.
            Assert.Equal(0, TestApp.UI(() => Control<DataGridView>(f111, "dataGridView1").Rows.Count));
            // The beam on the deleted node leaves the Beam Data Table, which Save reads, and the
            // selected-beam list.
            Assert.Equal(0, TestApp.UI(() => F._F106.dataGridView1.Rows.Count + Control<DataGridView>(f111, "dataGridView2").Rows.Count));

            TestApp.UI(() => f111.Close());
            // As with Form104, Close hides Form111 without disposing it.
            Assert.False(TestApp.UI(() => f111.Visible || f111.IsDisposed));
        }

        [Fact]
        public void SectionTableAddsSectionsAndAssignsThemToSelectedBeams()
        {
            Reset();
            // The beam starts unselected, so the first Assign must refuse.
            TestApp.UI(() => MF1.CBD1._Beams.Add(new CBeamData { ID = 1, Beamname = "B1", Startcord = Vector3.Zero, Endcord = Vector3.UnitX }));
            Form118 f118 = F._F118;
            DataGridView grid = f118.dataGridView1;
            Show(f118);

            // "6O" has a letter O, so D is not a number and no row is added; the next valid
            // section still gets REFID 1.
            Assert.Contains("Please enter valid sizes", TestApp.Message(() => AddSection(f118, 1, "CHS60", "6O")));
            // Profile index 1 gives type S2 and index 0 gives S1, as the expected string shows;
            // REFIDs count up from 1.
            TestApp.UI(() => AddSection(f118, 1, "CHS60", "60"));
            TestApp.UI(() => AddSection(f118, 0, "R50", "50"));
            Assert.Equal("1 S2 CHS60 60|2 S1 R50 50", TestApp.UI(() => string.Join("|",
                grid.Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells["REFID"].Value} {r.Cells["PROFILETYPE"].Value} {r.Cells["SECTION"].Value} {r.Cells["D"].Value}"))));

            // The current cell on row 0 picks section 1 (CHS60) for the assignment.
            TestApp.UI(() => grid.CurrentCell = grid.Rows[0].Cells[0]);
            Assert.Contains("Please select the beams first.", TestApp.Message(() => Control<Button>(f118, "btnAssign").PerformClick()));
            // The flag is set directly on the model from the test thread; Assign reads it.
            MF1.CBD1._Beams[0].beamSelectionsts = true;
            TestApp.UI(() => Control<Button>(f118, "btnAssign").PerformClick());
            CBeamData b = MF1.CBD1._Beams[0];
            Assert.Equal("S2 CHS60 60", $"{b.ProfileType} {b.SectionName} {b.D}");
            // Assigning a section also reprints the Beam Data Table.
            Assert.Equal("S2", TestApp.UI(() => F._F106.dataGridView1.Rows[0].Cells["PROFILETYPE"].Value));

            // File > New empties the table, and numbering starts again.
            Reset();
            TestApp.UI(() => AddSection(f118, 1, "C48", "48"));
            // A REFID of 1 after the reset shows that the numbering restarted.
            Assert.Equal(1, TestApp.UI(() => grid.Rows[0].Cells["REFID"].Value));
            TestApp.UI(() => f118.Close());
        }

        [Fact]
        public void PlateDrawnByClicksIsListedAndEditedInTheFormsOfPlates()
        {
            Reset();
            TestApp.UI(() =>
            {
                MF1.CND1.MAddnodeinlist("S", "Z", "D", "ST", new Vector3(0, 0, 0), Vector3.Zero, false);
                MF1.CND1.MAddnodeinlist("S", "Z", "D", "ST", new Vector3(4, 0, 0), Vector3.Zero, false);
                MF1.CND1.MAddnodeinlist("S", "Z", "D", "ST", new Vector3(4, 0, 4), Vector3.Zero, false);
                MF1.CV1.MProjvolsize();
            });
            TestApp.Frames();
            // The Plate menu item raises a prompt and turns plate mode on; Message closes the
            // prompt.
            Assert.Contains("Select Peripheral Points.", TestApp.Message(() => TestApp.Item("Geometry", "Plate").PerformClick()));
            TestApp.Click(1, 1); // projects the nodes to the screen; no node there
            // Clicking nodes 0, 1 and 2 and then node 0 again closes the outline; the check below
            // shows that plate mode is off afterwards.
            foreach (int i in new[] { 0, 1, 2, 0 })
                TestApp.Click(MF1.CND1._Nodes[i].Scoords.X, MF1.CND1._Nodes[i].Scoords.Y);

            Form124 f124 = F._F124;
            Show(f124);
            Show(F._F118);
            // The plate list and plate grid are polled, since the clicks fill them from the render
            // side.
            TestApp.WaitFor(() => TestApp.UI(() => f124.comboPlate.Items.Count == 1 && Grid(F._F125).Rows.Count == 1));
            Assert.Equal("P1", TestApp.UI(() => Grid(F._F125).Rows[0].Cells["PLATENO"].Value));
            Assert.False(MF1._drawplate);

            TestApp.UI(() =>
            {
                // The plate is chosen in the combo and selected before its thickness is set.
                f124.comboPlate.SelectedIndex = 0;
                Control<Button>(f124, "btnSelect").PerformClick();
                Control<TextBox>(f124, "txtThickness").Text = "0.01";
                Control<Button>(f124, "btnThickness").PerformClick();
            });
            Assert.True(MF1.CP1.Plates[0].IsSelected);
            // Setting a thickness adds a section row of type S6 named after the value, with REFID
            // 1.
            Assert.Equal("1 S6 Thickness0.01", TestApp.UI(() => string.Join("|", F._F118.dataGridView1.Rows.Cast<DataGridViewRow>()
                .Select(r => $"{r.Cells["REFID"].Value} {r.Cells["PROFILETYPE"].Value} {r.Cells["SECTION"].Value}"))));
            Assert.Equal(0.01f, TestApp.UI(() => Grid(F._F125).Rows[0].Cells["THICKNESS"].Value));

            // A section added after the plate row takes the next REFID, not the plate's.
            TestApp.UI(() => AddSection(F._F118, 1, "CHS60", "60"));
            // With rows 1 and 2 in place, the next section takes REFID 2.
            Assert.Equal(2, TestApp.UI(() => F._F118.dataGridView1.Rows[1].Cells["REFID"].Value));

            TestApp.UI(() => Control<Button>(f124, "btnDelete").PerformClick());
            Assert.Empty(MF1.CP1.Plates);
            Assert.Equal(0, TestApp.UI(() => f124.comboPlate.Items.Count + Grid(F._F125).Rows.Count));
            // Deleting the plate empties the plate lists and leaves one section row out of the
            // two.
            Assert.Equal(1, TestApp.UI(() => F._F118.dataGridView1.Rows.Count));
            TestApp.UI(() => { f124.Close(); F._F118.Close(); });
        }

        // Empties the model as File > New does and turns the plate mode off.
        static void Reset() => TestApp.UI(() => { F.ClearScene(); MF1._drawplate = false; });

        // Form105 shows Form118 and Form124 in the right-hand strip; a hidden form's buttons do not click.
        static void Show(Form AForm) => TestApp.UI(() => { AForm.MdiParent = F._F107; AForm.Show(); });

        /// <summary>
        /// Fills in Form118's fields and clicks Add; it has to run on the UI thread, so callers
        /// wrap it in TestApp.UI or TestApp.Message.
        /// </summary>
        static void AddSection(Form118 AF118, int AType, string ASection, string AD)
        {
            Control<ComboBox>(AF118, "comboProfileType").SelectedIndex = AType;
            Control<TextBox>(AF118, "txtSection").Text = ASection;
            Control<TextBox>(AF118, "txtD").Text = AD;
            Control<Button>(AF118, "btnAdd").PerformClick();
        }

        /// <summary>
        /// Plate and section forms both keep their grid in a field named dataGridView1.
        /// </summary>
        static DataGridView Grid(Form AForm) => Control<DataGridView>(AForm, "dataGridView1");

        /// <summary>
        /// Reads a field by name, public or not; a misspelled name makes GetField return null and
        /// GetValue throws.
        /// </summary>
        static T Control<T>(Form AForm, string AName) =>
            (T)AForm.GetType().GetField(AName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(AForm);
    }
}
