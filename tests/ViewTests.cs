/*
 * UI tests that drive the single running mainframe through TestApp. Each test rebuilds the scene
 * with Model, adds beams, plates or staircases on the UI thread, uses the menus and mouse clicks
 * as a user would, and then checks model flags and sampled screen pixels. The same MF1 instance
 * carries over from test to test, so Model must run first to clear the scene and reset node
 * numbering. Several tests switch their display items back off in finally blocks so that later
 * pixel checks are not hit by leftover labels or markers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;
using OpenTK;
using WELRENEX.Models;
using Xunit;
using Color = System.Drawing.Color;

namespace WELRENEX.Tests
{
    /// <summary>
    /// View > View Selected / Display Whole Structure, the Display show/hide items drawn over the
    /// beams and the IFC model, and Select > Stairs.
    /// </summary>
    public class ViewTests
    {
        /// <summary>
        /// Each access reads TestApp.MF1, so every test works on that one shared mainframe.
        /// </summary>
        static CMainframe MF1 => TestApp.MF1;

        [Fact]
        public void ViewSelected_ShowsOnlyTheSelectedBeams_WholeStructureShowsAllAgain()
        {
            // B1 stands at x 0, B2 at x 6.
            Model(new Vector3(0, 0, 0), new Vector3(0, 4, 0), new Vector3(6, 0, 0), new Vector3(6, 4, 0));
            Beam(0, 1);
            Beam(2, 3);
            // Index 1 is B2, so only the beam at x 6 is selected before View Selected.
            TestApp.UI(() => MF1.CBD1._Beams[1].beamSelectionsts = true);
            // The probe points are N1 at the origin, B1's midpoint, a point near B1's top end
            // where its end marker sits, and B2's midpoint.
            Vector3 n1 = new Vector3(0, 0, 0), mid1 = new Vector3(0, 2, 0), end1 = new Vector3(0, 3.8f, 0), mid2 = new Vector3(6, 2, 0);
            try
            {
                // The labels and end markers are switched on first so the test can check that View
                // Selected hides them for the unselected beam as well.
                TestApp.Menu("Display", "Node Number", "Show");
                TestApp.Menu("Display", "Beam Number", "Show");
                TestApp.Menu("Display", "Display Beam Ends", "Show");
                TestApp.Menu("View", "View Selected");
                Assert.True(MF1._viewselecteddata);
                // B1 is out of view and B2 is in view; the nodes follow their beams, so the two
                // nodes at x 0 are out and the two at x 6 are in.
                Assert.Equal(new[] { false, true }, MF1.CBD1._Beams.Select(b => b.InViewB));
                Assert.Equal(new[] { false, false, true, true }, MF1.CND1._Nodes.Select(n => n.InViewN));
                // After View Selected the beam's selection flag is expected to be cleared.
                Assert.False(MF1.CBD1._Beams[1].beamSelectionsts);
                // B1, its end marker and the labels of B1 and N1 are gone; B2 is drawn.
                Assert.DoesNotContain(TestApp.Pixels(mid1, 3), TestApp.Drawn);
                Assert.DoesNotContain(TestApp.Pixels(end1, 3), TestApp.Drawn);
                // The sample offset from mid1 covers B1's number label, and the next line covers
                // N1's label.
                Assert.DoesNotContain(TestApp.Pixels(mid1, 3, 8, 7), TestApp.Drawn);
                Assert.DoesNotContain(TestApp.Pixels(n1, 4, 14, 14), TestApp.Drawn);
                Assert.Contains(TestApp.Pixels(mid2, 3), TestApp.Drawn);

                TestApp.Menu("View", "Display Whole Structure");
                // Display Whole Structure turns the flag off again and puts every node back in
                // view, which redraws B1 and N1's label.
                Assert.False(MF1._viewselecteddata);
                Assert.All(MF1.CND1._Nodes, n => Assert.True(n.InViewN));
                Assert.Contains(TestApp.Pixels(mid1, 3), TestApp.Drawn);
                Assert.Contains(TestApp.Pixels(n1, 4, 14, 14), TestApp.Drawn);
            }
            finally
            {
                // These run even when an assertion fails, so later tests do not find labels or end
                // markers still drawn.
                TestApp.Menu("Display", "Node Number", "Hide");
                TestApp.Menu("Display", "Beam Number", "Hide");
                TestApp.Menu("Display", "Display Beam Ends", "Hide");
                TestApp.Menu("View", "Display Whole Structure");
            }
        }

        [Fact]
        public void DisplayBeamEndsReleasesOffsetsAndBeta_ShowAndHide()
        {
            Model(new Vector3(0, 0, 0), new Vector3(0, 4, 0));
            Beam(0, 1);
            TestApp.UI(() =>
            {
                var b = MF1.CBD1._Beams[0];
                // A start release, a 0.1 x start offset and a beta of "45" give each Display item
                // below something to draw.
                b.StartReleases = true;
                b.GStartOffset = new Vector3(0.1f, 0, 0);
                b.BetaV = "45";
                // Zoomed in, as the wheel does, so the markers are some pixels across.
                MF1._Cww = MF1._Cwh = 6;
            });
            // The points lie on the 4-long vertical beam: start and end markers 0.3 in from each
            // end, the release and offset markers at 0.2, and quarter at y 1, which is 4 × 0.25.
            Vector3 start = new Vector3(0, 0.3f, 0), end = new Vector3(0, 3.7f, 0), release = new Vector3(0, 0.2f, 0), quarter = new Vector3(0, 1, 0);

            TestApp.Menu("Display", "Display Beam Ends", "Show");
            // Green is passed as the predicate; at least one sampled pixel must match it, with the
            // start marker in green and the end marker in blue.
            Assert.Contains(TestApp.Pixels(start, 4), Green);
            Assert.Contains(TestApp.Pixels(end, 4), Blue);
            TestApp.Menu("Display", "Display Beam Ends", "Hide");
            Assert.DoesNotContain(TestApp.Pixels(start, 4), Green);

            TestApp.Menu("Display", "Beam Releases", "Show");
            Assert.Contains(TestApp.Pixels(release, 3), Green);
            TestApp.Menu("Display", "Beam Releases", "Hide");
            Assert.DoesNotContain(TestApp.Pixels(release, 3), Green);

            TestApp.Menu("Display", "Beam Offsets", "Show");
            // The offset marker is checked at the same spot as the release marker but by its
            // magenta colour.
            Assert.Contains(TestApp.Pixels(release, 3), Magenta);
            TestApp.Menu("Display", "Beam Offsets", "Hide");
            Assert.DoesNotContain(TestApp.Pixels(release, 3), Magenta);

            // The beta is written a quarter along the beam, to the right of it.
            TestApp.Menu("Display", "Beam Beta", "Show");
            Assert.Contains(TestApp.Pixels(quarter, 4, 8, 7), Blue);
            TestApp.Menu("Display", "Beam Beta", "Hide");
            Assert.DoesNotContain(TestApp.Pixels(quarter, 4, 8, 7), Blue);
            // Refits the view after the zoom set above, as Model does.
            TestApp.UI(() => MF1.CV1.MProjvolsize());
        }

        [Fact]
        public void DisplayIfcStatus_HidesAndShowsTheImportedModel()
        {
            var model = new WELRENEX.IFC.IfcModel();
            model.Elements.Add(new WELRENEX.IFC.IfcElement());
            // One triangle with corners at (0,0,0), (4,0,0) and (0,4,0); its bottom edge runs
            // through the probe point (2,0,0).
            model.Elements[0].Mesh.AddTriangle(new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(0, 4, 0));
            // As File > Import > IFC leaves it.
            Model();
            // The IFC model is set directly and marked visible, and the view is refitted so the
            // mesh is on screen.
            TestApp.UI(() => { MF1._currentIfcModel = model; MF1._isIfcVisible = true; MF1.CV1.MProjvolsize(); });
            Vector3 edge = new Vector3(2, 0, 0);
            try
            {
                Assert.Contains(TestApp.Pixels(edge, 2), TestApp.Drawn);
                TestApp.Menu("Display", "IFC Status", "Hide");
                Assert.DoesNotContain(TestApp.Pixels(edge, 2), TestApp.Drawn);
                TestApp.Menu("Display", "IFC Status", "Show");
                Assert.Contains(TestApp.Pixels(edge, 2), TestApp.Drawn);
            }
            finally
            {
                // Clears the IFC model and restores the visible flag so later tests start without
                // it.
                TestApp.UI(() => { MF1._currentIfcModel = null; MF1._isIfcVisible = true; });
            }
        }

        [Fact]
        public void SelectStairs_AClickOnOneOfItsBeamsSelectsTheWholeStaircase()
        {
            Model(new Vector3(0, 0, 0), new Vector3(-3, 0, 0));
            Beam(0, 1);
            // The staircase is drawn from the selected node N1.
            TestApp.UI(() => { MF1.CND1._Nodes[0].Selectionsts = true; MF1.CDSC1.MDrawStair(Stair(), "N1"); });
            TestApp.Frames(4);
            var stair = MF1.CBD1._Beams.Where(b => b.StaircaseName == "SC 9").ToList();
            // A staircase with 3 risers is expected to add 2 + 3 beams named after it; B1 is left
            // out by the name filter.
            Assert.Equal(2 + 3, stair.Count);

            TestApp.Menu("Select", "Stairs");
            // A click on the fourth stair beam alone must select the whole staircase.
            TestApp.ClickAt(Mid(stair[3]));
            Assert.All(stair, b => Assert.True(b.beamSelectionsts));
            Assert.False(MF1.CBD1._Beams[0].beamSelectionsts);
            // The selection list holds the stair beam names in the same order as the model's beam
            // list.
            Assert.Equal(stair.Select(b => b.Beamname), MF1.CBD1.CBS1._Selectedbeams);
            // The stair-pick mode ends after one click.
            Assert.False(MF1._stsSelectStaircaseBeam);
        }

        [Fact]
        public void StaircaseDrawnWhileNodeNumbersShow_TheViewKeepsDrawing()
        {
            // Staircases add their nodes on the UI thread while the render thread labels every node.
            Model(Enumerable.Range(0, 10).Select(i => new Vector3(6 * i, 0, 0)).ToArray());
            TestApp.Menu("Display", "Node Number", "Show");
            try
            {
                for (int i = 0; i < 10; i++)
                {
                    string name = "N" + (i + 1);
                    // name is declared inside the loop, so each lambda uses the node name from its
                    // own pass.
                    TestApp.UI(() => { MF1.CND1._Nodes.First(n => n.Nodename == name).Selectionsts = true; MF1.CDSC1.MDrawStair(Stair(20), name); });
                    TestApp.Frames(1);
                }
                // Ten staircases with 20 risers each: 10 × (2 + 20) = 220 beams.
                Assert.Equal(10 * (2 + 20), MF1.CBD1._Beams.Count);
                Assert.True(Drawing(), "The render thread stopped.");
            }
            finally
            {
                TestApp.Menu("Display", "Node Number", "Hide");
            }
        }

        [Fact]
        public void GeometryPlate_TheOutlineNodesAreNotLeftSelectedForDelete()
        {
            // The first three outline nodes lie on one line (an edge with a midpoint node).
            Model(new Vector3(0, 0, 0), new Vector3(2, 0, 0), new Vector3(4, 0, 0), new Vector3(4, 0, 4));
            // The pick ends on node 0 again to close the outline.
            Plate(0, 1, 2, 3, 0);
            Assert.Single(MF1.CP1.Plates);
            Assert.DoesNotContain(MF1.CND1._Nodes, n => n.Selectionsts);
            // The plate is drawn: its pale blue fill shows inside the outline.
            Assert.Contains(TestApp.Pixels(new Vector3(3, 0, 1), 6), c => c.B > c.R + 10 && c.R > 100);
            // Delete > Node finds nothing selected, so the plate keeps its nodes.
            Assert.Contains("Selected node not found", TestApp.Message(() => TestApp.Item("Edit", "Delete", "Node").PerformClick()));
            // All four nodes remain, the midpoint node included.
            Assert.Equal(4, MF1.CND1._Nodes.Count);

            // A plate drawn after an earlier one was deleted takes a name no plate has.
            Plate(0, 2, 3, 0);
            // After P1 is deleted only P2 is left; a name taken from the count plus one would be
            // P2 again, which the expected P3 rules out.
            TestApp.UI(() => MF1.CP1.MDeletePlate("P1"));
            Plate(0, 2, 3, 0);
            Assert.Equal(new[] { "P2", "P3" }, MF1.CP1.Plates.Select(p => p.PlateNo));
        }

        static void Plate(params int[] ANodes)
        {
            // Geometry > Plate prompts for the outline before any node is clicked.
            Assert.Contains("Select Peripheral Points.", TestApp.Message(() => TestApp.Item("Geometry", "Plate").PerformClick()));
            foreach (int i in ANodes)
                TestApp.ClickAt(MF1.CND1._Nodes[i].Coordinates);
            TestApp.Frames();
        }

        [Fact]
        public void CopyBeam_TheReferenceAndTargetPicksAreNotLeftSelectedForDelete()
        {
            Model(new Vector3(0, 0, 0), new Vector3(5, 0, 0), new Vector3(0, 0, 3));
            Beam(0, 1);
            TestApp.UI(() => MF1.CBD1._Beams[0].beamSelectionsts = true);
            TestApp.Menu("Edit", "Copy", "Beam");
            var f = TestApp.Open<Form113>();
            // The private form controls are reached by reflection through Ctl.
            TestApp.UI(() => { Ctl<RadioButton>(f, "rbRefTarget").Checked = true; Ctl<Button>(f, "btnReference").PerformClick(); });
            Assert.Contains("Reference node", TestApp.Message(() => TestApp.ClickAt(MF1.CND1._Nodes[0].Coordinates)));
            TestApp.UI(() => Ctl<Button>(f, "btnTarget").PerformClick());
            Assert.Contains("Target node", TestApp.Message(() => TestApp.ClickAt(MF1.CND1._Nodes[2].Coordinates)));
            TestApp.UI(() => Ctl<Button>(f, "btnCopy").PerformClick());
            // The copy is waited for instead of being checked at once.
            TestApp.WaitFor(() => MF1.CBD1._Beams.Count == 2);
            // Neither the reference node nor the target node may stay selected, so deleting a node
            // finds nothing and both beams remain.
            Assert.Contains("Selected node not found", TestApp.Message(() => TestApp.Item("Edit", "Delete", "Node").PerformClick()));
            Assert.Equal(2, MF1.CBD1._Beams.Count);
            TestApp.UI(() => f.Close());
        }

        // ---- helpers ----

        /// <summary>Empties the model and adds the nodes, shown and fitted in the view.</summary>
        static void Model(params Vector3[] ANodes)
        {
            TestApp.UI(() =>
            {
                TestApp.Form.ClearScene();
                // Resetting both counters makes the new nodes take the names N1, N2 and so on
                // again, which the tests look up by name.
                MF1.CND1._nextID = MF1.CND1._nextNodeNo = 0;
                foreach (var p in ANodes)
                    MF1.CND1.MAddnodeinlist("", "", "", "", p, Vector3.Zero, false);
                MF1.MBnodesbuttontatus("Yes");
                MF1.CV1.MProjvolsize();
            });
            // Waits for frames to be drawn so that the pixel checks see the new scene.
            TestApp.Frames(8);
        }

        /// <summary>
        /// Nodes are picked by their index in the node list, which is the order passed to Model.
        /// </summary>
        static void Beam(int AStart, int AEnd) => TestApp.UI(() =>
            MF1.CAB1.CreateBeam(MF1.CND1._Nodes[AStart], MF1.CND1._Nodes[AEnd], "", "", "", "", Vector3.Zero, Vector3.Zero, Vector3.Zero, Vector3.Zero));

        /// <summary>
        /// Name "SC 9" is the staircase name the tests filter beams on; the riser count defaults to
        /// 3.
        /// </summary>
        static CStaircaseD Stair(int ARisers = 3) => new CStaircaseD
        {
            ID = 9, Name = "SC 9", Height = 3, RiserNo = ARisers, TreadWidth = 0.25f, TreadThickness = 0.02f, ClearWidth = 1,
            SectionProfile = "S1", SectionD = 200, SectionBf = 75, SectionTf = 10, SectionTw = 6
        };

        /// <summary>
        /// Reads a private instance field of the form by name and casts it to T; a wrong name gives
        /// null from GetField, so the GetValue call throws.
        /// </summary>
        static T Ctl<T>(Form AForm, string AName) where T : class
            => (T)AForm.GetType().GetField(AName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AForm);

        /// <summary>
        /// Midpoint of the beam, the average of its two end coordinates.
        /// </summary>
        static Vector3 Mid(CBeamData ABeam) => (ABeam.Startcord + ABeam.Endcord) / 2;

        /// <summary>True when the render thread draws a frame within 5 s.</summary>
        static bool Drawing()
        {
            var done = new ManualResetEvent(false);
            EventHandler<FrameEventArgs> drawn = (o, e) => done.Set();
            // The handler sets the event on the next RenderFrame; it is removed again whether or
            // not the wait succeeds.
            MF1.MW.RenderFrame += drawn;
            bool result = done.WaitOne(5000);
            MF1.MW.RenderFrame -= drawn;
            return result;
        }

        /// <summary>
        /// Colour tests with loose thresholds, so anti-aliased marker pixels still match; pure
        /// green (0,128,0) passes because G is over 100 and R and B are under 60.
        /// </summary>
        static bool Green(Color AColor) => AColor.G > 100 && AColor.R < 60 && AColor.B < 60;

        static bool Blue(Color AColor) => AColor.B > 150 && AColor.R < 100 && AColor.G < 100;

        static bool Magenta(Color AColor) => AColor.R > 200 && AColor.B > 80 && AColor.G < 60;
    }
}
