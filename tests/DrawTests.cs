using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;
using OpenTK;
using WELRENEX.IFC;
using WELRENEX.Plate;
using Xunit;

namespace WELRENEX.Tests
{
    /// <summary>
    /// Drawing of nodes, beams, sections, labels and the view volume; beams by clicks; vertex
    /// picking; plate triangulation.
    /// </summary>
    public class DrawTests
    {
        [Fact]
        public void NodesAndBeamsAreDrawn()
        {
            var mf = Model(new Vector3(0, 0, 0), new Vector3(4, 0, 0));
            Beam(0, 1);
            mf.CND1._Nodes[1].Selectionsts = true;

            Assert.Contains(TestApp.Pixels(new Vector3(0, 0, 0), 1), c => c.B > 150 && c.R < 60);  // blue node
            Assert.Contains(TestApp.Pixels(new Vector3(4, 0, 0), 1), c => c.R > 200 && c.B < 60);  // red: selected
            Assert.Contains(TestApp.Pixels(new Vector3(2, 0, 0), 1), TestApp.Drawn); // black line
            mf.CBD1._Beams[0].InViewB = false;
            Assert.DoesNotContain(TestApp.Pixels(new Vector3(2, 0, 0), 1), TestApp.Drawn);
        }

        [Fact]
        public void BeamByClicks()
        {
            var mf = Model(new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(4, 3, 0));
            // No Select > Node method left by another test applies the picks on a later frame.
            TestApp.UI(() => mf.CND1.CNS1._Methodselected = null);
            TestApp.Menu("Geometry", "Beam");
            var f105 = TestApp.Open<Form105>();
            // START puts the 3D window in beam mode with the typed offsets.
            TestApp.UI(() =>
            {
                foreach (var box in new[] { "txtSX", "txtSY", "txtSZ", "txtEX", "txtEY", "txtEZ" })
                    ((TextBox)typeof(Form105).GetField(box, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f105)).Text = box == "txtSY" ? "0.5" : "0";
                ((Button)typeof(Form105).GetField("btnStart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f105)).PerformClick();
            });
            try
            {
                TestApp.ClickAt(new Vector3(0, 0, 0));
                Assert.True(mf.CND1._Nodes[0].Selectionsts);
                TestApp.ClickAt(new Vector3(0, 0, 0)); // same node again: still waiting for the end node
                TestApp.ClickAt(new Vector3(4, 0, 0));
                var beam = Assert.Single(mf.CBD1._Beams);
                Assert.Equal($"B{beam.ID}", beam.Beamname);
                Assert.Equal(new Vector3(4, 0, 0), beam.Endcord);
                Assert.Equal(f105.ProfileType, beam.ProfileType);
                Assert.Equal(f105.SectionName, beam.SectionName);
                Assert.Equal(f105.BetaAngle, beam.BetaV);
                // Form105's offsets are world offsets: applied once, not again as local ones.
                Assert.Equal(new Vector3(0, 0.5f, 0), beam.GStartOffset);
                Assert.Equal(Vector3.Zero, beam.LStartOffset);
                Assert.False(mf.CND1._Nodes[0].Selectionsts);
                Assert.Empty(mf.CND1.CNS1._Selectednodes); // Delete > Node would take the beam's ends

                // A click on empty space drops a half-drawn beam.
                TestApp.ClickAt(new Vector3(4, 0, 0));
                TestApp.ClickAt(new Vector3(2, 1.5f, 0));
                Assert.Equal(0, mf.CAB1.nodeclickcounter);
                Assert.False(mf.CND1._Nodes[1].Selectionsts);
                TestApp.ClickAt(new Vector3(4, 3, 0));
                Assert.Single(mf.CBD1._Beams);
            }
            finally
            {
                TestApp.UI(() => f105.Close()); // closing ends beam mode
            }
        }

        [Fact]
        public void CreateBeamRules()
        {
            var mf = Model(new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(4, 3, 0));
            TestApp.UI(() => mf.CPL1.MAddpropertyinlist("S5", "ISMB300", 300, 140, 12.4f, 7.5f, 0, 0));
            Beam(0, 1, "ISMB300");
            var b1 = mf.CBD1._Beams[0];
            Assert.Equal("S5", b1.ProfileType);
            Assert.Equal(300, b1.D);
            Assert.Equal(7.5f, b1.Tw);

            // Numbers follow the highest ID in the list (a loaded model keeps its IDs).
            b1.ID = 50;
            b1.Beamname = "B50";
            Beam(1, 2);
            Assert.Equal("B51", mf.CBD1._Beams.Last().Beamname);

            // Nothing is added for a beam that exists (either direction), one node, or a node
            // missing.
            Beam(1, 0);
            Beam(2, 2);
            TestApp.UI(() => mf.CAB1.CreateBeam(mf.CND1._Nodes[0], null, "", "", "", "0", Vector3.Zero, Vector3.Zero, Vector3.Zero, Vector3.Zero));
            Assert.Equal(2, mf.CBD1._Beams.Count);
        }

        [Fact]
        public void SectionsAreDrawnAroundTheBeam()
        {
            var mf = Model(new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(0, 0, 2), new Vector3(4, 0, 2),
                new Vector3(0, 0, 4), new Vector3(4, 0, 4), new Vector3(0, 0, 6), new Vector3(4, 0, 6));
            string[] types = { "S1", "S2", "S3", "S4", "S1" };
            var ends = new[] { (0, 1), (2, 3), (4, 5), (6, 7), (1, 3) };
            for (int i = 0; i < ends.Length; i++)
            {
                Beam(ends[i].Item1, ends[i].Item2);
                var b = mf.CBD1._Beams[i];
                b.D = 300; b.Bf = 200; b.Tf = 20; b.Tw = 10;
                b.BetaV = i == 3 ? "90" : "0";
                b.ProfileType = types[i];
            }

            // The drawers store the vertices once after the beam count changes; a frame may have
            // stored them before the sections above were set, so a whole set is asked for again
            // until one is read.
            CVertexData[] v = null;
            CFaceData[] faces = null;
            TestApp.WaitFor(() =>
            {
                v = mf.CVD1.ProfileVertexData.ToArray();
                faces = mf.CVD1.FaceDataList.ToArray();
                if (v.Length == 8 + 48 + 16 + 24 + 8 && faces.Length == 6 + 24 + 12 + 18 + 6) return true;
                mf.CIS1.nob = 0;
                Thread.Sleep(100);
                return false;
            });
            string[] names = mf.CBD1._Beams.Select(b => b.Beamname).ToArray();
            Vector3[] Of(int ABeam) => v.Where(x => x.VertexName.StartsWith(names[ABeam] + "-V")).Select(x => x.GlobalCoordinate).ToArray();

            // Rectangle: depth D along Y, width Bf along Z.
            Extents(Of(0), -0.15f, 0.15f, -0.1f, 0.1f);
            // Circle: 24 points round each end, radius D/2.
            var circle = Of(1);
            Assert.Equal(48, circle.Length);
            Assert.All(circle, p => Assert.Equal(0.15, new Vector2(p.Y, p.Z - 2).Length, 3));
            // Angle: legs at -Y and -Z, thickness Tf; depth D along Y, width Bf along Z.
            var angle = Of(2);
            Extents(angle, -0.15f, 0.15f, 3.9f, 4.1f);
            Assert.Contains(angle, p => Math.Abs(p.Y + 0.13f) < 1e-4 && Math.Abs(p.Z - 3.92f) < 1e-4);
            // Channel turned by beta 90: depth along Z, web (Tw) at local -Z = world +Y.
            var channel = Of(3);
            Extents(channel, -0.1f, 0.1f, 5.85f, 6.15f);
            Assert.Contains(channel, p => Math.Abs(p.Y - 0.09f) < 1e-4);
            // A rectangle after other sections names its own vertices in its faces.
            Assert.All(faces.Where(f => f.BeamName == names[4]), f => Assert.All(f.Vertices, n => Assert.StartsWith(names[4] + "-V", n)));
        }

        [Fact]
        public void NodeAndBeamNumbersShowAndHide()
        {
            var mf = Model(new Vector3(0, 0, 0), new Vector3(0, 4, 0));
            Beam(0, 1);
            // Labels start at the point and run right and down.
            Vector3 node = new Vector3(0, 4, 0), mid = new Vector3(0, 2, 0);
            Assert.DoesNotContain(TestApp.Pixels(node, 4, 14, 14), TestApp.Drawn);
            TestApp.Menu("Display", "Node Number", "Show");
            TestApp.Menu("Display", "Beam Number", "Show");
            Assert.Contains(TestApp.Pixels(node, 4, 14, 14), TestApp.Drawn);
            Assert.Contains(TestApp.Pixels(mid, 3, 8, 7), TestApp.Drawn);
            TestApp.Menu("Display", "Node Number", "Hide");
            TestApp.Menu("Display", "Beam Number", "Hide");
            Assert.DoesNotContain(TestApp.Pixels(node, 4, 14, 14), TestApp.Drawn);
            Assert.DoesNotContain(TestApp.Pixels(mid, 3, 8, 7), TestApp.Drawn);
        }

        [Fact]
        public void ViewVolumeClipsAndLimitsPicking()
        {
            // Corner nodes span the box; B1 runs through it along X, B2 lies at its X+ face.
            var mf = Model(new Vector3(0, 0, 0), new Vector3(4, 3, 2), new Vector3(0, 1.5f, 1), new Vector3(4, 1.5f, 1), new Vector3(4, 0, 1));
            Beam(2, 3);
            Beam(3, 4);
            try
            {
                TestApp.Menu("View", "View Volume", "Display", "On");
                Assert.True(mf.CVV1._ViewVolumeEnabled);
                Assert.Equal(4, mf.CVV1._VXmax, 2);
                Assert.Equal(3, mf.CVV1._VYmax, 2);
                Assert.Equal(0, mf.CVV1._VZmin, 2);

                // View Volume > Edit: move the X+ face 2 inward.
                TestApp.Menu("View", "View Volume", "Edit");
                var f128 = TestApp.Open<Form128>();
                TestApp.UI(() =>
                {
                    Field<ComboBox>(f128, "comboFaces").SelectedItem = "X +Ve";
                    Field<TextBox>(f128, "txtDist").Text = "-2";
                    Field<Button>(f128, "btnAddDist").PerformClick();
                    f128.Close();
                });
                Assert.Equal(2, mf.CVV1._VXmax, 2);

                Assert.Contains(TestApp.Pixels(new Vector3(1, 1.5f, 1), 1), TestApp.Drawn);
                Assert.DoesNotContain(TestApp.Pixels(new Vector3(3, 1.5f, 1), 1), TestApp.Drawn); // clipped
                Assert.Contains(TestApp.Pixels(new Vector3(0, 1.5f, 2), 1), c => c.R > 200 && c.G > 80 && c.G < 180 && c.B < 60); // box edge

                // Beams wholly outside the box cannot be picked; a cut beam can, on its inside part.
                mf.MBbtnsltbeams_Click("Yes");
                TestApp.ClickAt(new Vector3(4, 0.75f, 1));
                Assert.Empty(mf.CBD1.CBS1._Selectedbeams);
                TestApp.ClickAt(new Vector3(1, 1.5f, 1));
                Assert.Equal(new[] { mf.CBD1._Beams[0].Beamname }, mf.CBD1.CBS1._Selectedbeams);

                TestApp.Menu("View", "View Volume", "Display", "Off");
                Assert.Contains(TestApp.Pixels(new Vector3(3, 1.5f, 1), 1), TestApp.Drawn);
            }
            finally
            {
                mf.MBbtnsltbeams_Click("No");
                mf.CVV1._ViewVolumeEnabled = false;
            }
        }

        [Fact]
        public void SectionCornersStayPickable()
        {
            var mf = Model(new Vector3(0, 0, 0), new Vector3(4, 0, 0));
            TestApp.UI(() => mf.CPL1.MAddpropertyinlist("S1", "R300", 300, 150, 0, 0, 0, 0));
            Beam(0, 1, "R300");
            TestApp.Frames(8);
            // The eight corners of the drawn rectangle stay in the pickable list frame after frame.
            string name = mf.CBD1._Beams[0].Beamname;
            Assert.Equal(8, mf.CVD1.VertexDataList.Count(v => v.VertexName.StartsWith(name + "-V")));
            var corner = mf.CVD1.VertexDataList.First(v => v.VertexName == name + "-V5");
            TestApp.Menu("Select", "Vertices");
            try
            {
                TestApp.ClickAt(corner.GlobalCoordinate);
                Assert.Equal(new[] { name + "-V5" }, mf.CVD1._Selectedvertices);
            }
            finally
            {
                TestApp.Menu("Select", "Unselect Vertices");
            }
        }

        [Fact]
        public void VerticesSelectAndUnselect()
        {
            var mf = Model(new Vector3(0, 0, 0), new Vector3(4, 0, 0));
            // Two triangles sharing an edge, as File > Import > IFC stores them.
            var model = new IfcModel();
            var element = new IfcElement();
            element.Mesh.AddTriangle(new Vector3(0, 2, 0), new Vector3(2, 2, 0), new Vector3(2, 4, 0));
            element.Mesh.AddTriangle(new Vector3(0, 2, 0), new Vector3(2, 4, 0), new Vector3(0, 4, 0));
            model.Elements.Add(element);
            TestApp.UI(() => { mf.CVD1.MStoreIfcVertices(model); mf.CVD1.MUpdateVertexDataList(); });
            try
            {
                Assert.Equal(new[] { "IFC-V1", "IFC-V2", "IFC-V3", "IFC-V4" }, mf.CVD1.IFCVertexData.Select(x => x.VertexName));
                Assert.Equal(4, mf.CVD1.VertexDataList.Count);

                TestApp.Menu("Select", "Vertices");
                TestApp.ClickAt(new Vector3(2, 4, 0));
                Assert.Equal(new[] { "IFC-V3" }, mf.CVD1._Selectedvertices);
                Assert.True(mf.CVD1.IFCVertexData[2].Selectionsts);
                // Select > Vertices shows the vertices: the picked one red, the others blue.
                Assert.Contains(TestApp.Pixels(new Vector3(2, 4, 0), 1), c => c.R > 200 && c.B < 60);
                Assert.Contains(TestApp.Pixels(new Vector3(0, 2, 0), 1), c => c.B > 150 && c.R < 60);

                TestApp.Menu("Select", "Unselect Vertices");
                Assert.Empty(mf.CVD1._Selectedvertices);
                Assert.DoesNotContain(mf.CVD1.VertexDataList, x => x.Selectionsts);
                Assert.DoesNotContain(TestApp.Pixels(new Vector3(0, 2, 0), 1), TestApp.Drawn);
            }
            finally
            {
                mf._stsSelectVertex = false;
                mf._drawVertices = false;
                TestApp.UI(() => { mf.CVD1.MStoreIfcVertices(null); mf.CVD1.MUpdateVertexDataList(); });
            }
        }

        [Fact]
        public void TriangulationRules()
        {
            // Concave outline: ear clipping covers exactly the outline (a fan from point 0 would
            // not), each triangle turning as the loop does.
            var l = new List<Vector3> { new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(4, 2, 0), new Vector3(2, 2, 0), new Vector3(2, 4, 0), new Vector3(0, 4, 0) };
            var tri = CPlaneTriangulator.Triangulate(l);
            Assert.Equal(12, tri.Count);
            Assert.Equal(12f, Area(l, tri), 3);
            for (int i = 0; i < tri.Count; i += 3)
                Assert.True(Vector3.Cross(l[tri[i + 1]] - l[tri[i]], l[tri[i + 2]] - l[tri[i]]).Z > 0);

            // A point on an edge still gives n - 2 triangles; fewer than 3 points give none.
            var square = new List<Vector3> { new Vector3(0, 0, 1), new Vector3(1, 0, 1), new Vector3(2, 0, 1), new Vector3(2, 0, 3), new Vector3(0, 0, 3) };
            Assert.Equal(9, CPlaneTriangulator.Triangulate(square).Count);
            Assert.Equal(4f, Area(square, CPlaneTriangulator.Triangulate(square)), 3);
            Assert.Empty(CPlaneTriangulator.Triangulate(l.Take(2).ToList()));
        }

        // ---- helpers ----

        /// <summary>Empties the model and adds the nodes, shown and fitted in the view.</summary>
        static CMainframe Model(params Vector3[] ANodes)
        {
            var mf = TestApp.MF1;
            TestApp.UI(() =>
            {
                TestApp.Form.ClearScene();
                mf._stsnodeText = false;
                mf._stsbeamText = false;
                foreach (var p in ANodes)
                    mf.CND1.MAddnodeinlist("", "", "", "", p, Vector3.Zero, false);
                mf.MBnodesbuttontatus("Yes");
                mf.CV1.MProjvolsize();
            });
            // The fitted view reaches MVP on the next frames.
            TestApp.Frames(8);
            return mf;
        }

        static void Beam(int AStart, int AEnd, string ASection = "")
        {
            var mf = TestApp.MF1;
            TestApp.UI(() => mf.CAB1.CreateBeam(mf.CND1._Nodes[AStart], mf.CND1._Nodes[AEnd], "", ASection, "", "0", Vector3.Zero, Vector3.Zero, Vector3.Zero, Vector3.Zero));
        }

        static void Extents(Vector3[] APoints, float AYmin, float AYmax, float AZmin, float AZmax)
        {
            Assert.Equal(AYmin, APoints.Min(p => p.Y), 3);
            Assert.Equal(AYmax, APoints.Max(p => p.Y), 3);
            Assert.Equal(AZmin, APoints.Min(p => p.Z), 3);
            Assert.Equal(AZmax, APoints.Max(p => p.Z), 3);
        }

        static float Area(IList<Vector3> APoints, List<int> ATriangles)
        {
            float area = 0;
            for (int i = 0; i < ATriangles.Count; i += 3)
                area += Vector3.Cross(APoints[ATriangles[i + 1]] - APoints[ATriangles[i]], APoints[ATriangles[i + 2]] - APoints[ATriangles[i]]).Length / 2;
            return area;
        }

        static T Field<T>(object AObject, string AName) =>
            (T)AObject.GetType().GetField(AName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(AObject);
    }
}
