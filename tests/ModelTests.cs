/*
 * Drives model edits through the running program and checks the lists, names, releases and views
 * that result. Each test first opens a JSON model with ModelHelp.Open, which clears the scene and
 * waits until the node and beam counts match the file. Work that finishes on the render thread is
 * awaited with WaitFor on a count or on the Isbeamcopy flag. Frames then lets drawing catch up
 * before trees, grids or pixels are read. Names follow IDs (N{ID}, B{ID}), so numbering checks
 * read directly from the names.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using COMPUTERGRAPHICS3D;
using OpenTK;
using WELRENEX.Models;
using Xunit;

namespace WELRENEX.Tests
{
    /// <summary>
    /// Beam copy, node move, node insert and STAAD import through the running program: requests go
    /// through the classes as the forms make them, and the copy runs in MDraw on the render thread.
    /// </summary>
    public class ModelTests
    {
        static CMainframe MF1 => TestApp.MF1;

        [Fact]
        public void CopyBeam_OffsetsCopiesAndEndNodesOnce()
        {
            ModelHelp.Open(ModelHelp.Model(new[] { ModelHelp.Node(1, 0, 0, 0), ModelHelp.Node(2, 3, 0, 0) },
                new[] { ModelHelp.Beam(5, "0,0,0", "3,0,0", "true") }));
            TestApp.UI(() =>
            {
                MF1.CBD1._Beams[0].beamSelectionsts = true;
                // As Form113 does: the method first, then the request.
                MF1.CBC1._CopyMethodSelected = "CopySelected";
                // The arguments read as an offset of (0, 0, 2) applied twice, so the second copy
                // lies at z 4, as checked below.
                MF1.CBC1.MCopyselectedbeams(0, 0, 2, 2);
            });
            TestApp.WaitFor(() => MF1.CBC1.Isbeamcopy == "No" && MF1.CBD1._Beams.Count == 3);
            TestApp.Frames();

            var beams = MF1.CBD1._Beams;
            Assert.Equal(new[] { "B5", "B6", "B7" }, beams.Select(b => b.Beamname));
            Assert.Equal(new Vector3(0, 0, 4), beams[2].Startcord);
            Assert.Equal(new Vector3(3, 0, 4), beams[2].Endcord);
            // Copies keep the start release, section and depth of B5 but are not left selected.
            Assert.All(beams.Skip(1), b => Assert.True(b.StartReleases && b.D == 200 && b.SectionName == "ISMB200" && !b.beamSelectionsts));
            // Each new end node is in the node list once, and every beam end sits on a node.
            Assert.Equal(6, MF1.CND1._Nodes.Count);
            Assert.Equal(6, MF1.CND1._Nodes.Select(n => n.Nodename).Distinct().Count());
            Assert.All(beams, b => Assert.NotNull(MF1.CBC1.FindNodeByCoordinates(b.Endcord)));
            // Both copies are listed under the root node of Form102's tree.
            TestApp.WaitFor(() => TestApp.UI(() =>
            {
                var tv = TestApp.Form._F102.TreeViewControl;
                return tv.Nodes.Count == 1 && tv.Nodes[0].Nodes.ContainsKey("B6") && tv.Nodes[0].Nodes.ContainsKey("B7");
            }));

            // By name; an unknown method copies nothing.
            TestApp.UI(() => { MF1.CBC1._CopyMethodSelected = "CopyByName"; MF1.CBC1.MCopybeam(" B6 ,", 1, 0, 0, 1); });
            TestApp.WaitFor(() => MF1.CBD1._Beams.Count == 4);
            Assert.Equal("B8", MF1.CBD1._Beams[3].Beamname);
            Assert.Equal(new Vector3(1, 0, 2), MF1.CBD1._Beams[3].Startcord);
            // The method is not set again before this call, and the beam count stays at 4 once the
            // copy flag returns to No.
            TestApp.UI(() => MF1.CBC1.MCopybeam("B5", 1, 0, 0, 1));
            TestApp.WaitFor(() => MF1.CBC1.Isbeamcopy == "No");
            TestApp.Frames();
            Assert.Equal(4, MF1.CBD1._Beams.Count);
        }

        [Fact]
        public void Open_NextCopiesContinueNumbers()
        {
            // A fresh session: the counters stand at 0 when the file is opened.
            TestApp.UI(() => { MF1.CND1._nextID = 0; MF1.CND1._nextNodeNo = 0; MF1.CBD1._nextID = 0; });
            ModelHelp.Open(ModelHelp.Model(new[] { ModelHelp.Node(1, 0, 0, 0), ModelHelp.Node(4, 0, 3, 0) },
                new[] { ModelHelp.Beam(9, "0,0,0", "0,3,0") }));
            TestApp.UI(() =>
            {
                MF1.CND1._Nodes[1].Selectionsts = true;
                MF1.CNC1._CopyMethodSelected = "CopySelected";
                MF1.CNC1.MCopyselectednodes(1, 0, 0, 1);
            });
            TestApp.WaitFor(() => MF1.CND1._Nodes.Count == 3);
            // The file holds N1 and N4, so the copy of N4 is named N5 even though only two nodes
            // existed.
            Assert.Equal("N5", MF1.CND1._Nodes[2].Nodename);

            TestApp.UI(() => { MF1.CBC1._CopyMethodSelected = "CopyByName"; MF1.CBC1.MCopybeam("B9", 2, 0, 0, 1); });
            TestApp.WaitFor(() => MF1.CBD1._Beams.Count == 2);
            Assert.Equal("B10", MF1.CBD1._Beams[1].Beamname);
        }

        [Fact]
        public void MoveNodes_BeamEndsFollowOnce()
        {
            ModelHelp.Open(ModelHelp.Model(
                new[] { ModelHelp.Node(1, 0, 0, 0), ModelHelp.Node(2, 1, 0, 0), ModelHelp.Node(3, 2, 0, 0), ModelHelp.Node(4, 1, 5, 0) },
                new[] { ModelHelp.Beam(1, "0,0,0", "1,0,0", "true"), ModelHelp.Beam(2, "1,0,0", "2,0,0"), ModelHelp.Beam(3, "1,5,0", "1,0,0") }));
            // As Form122 does, with node N2 given twice; N1 moves onto N2's old place.
            TestApp.UI(() =>
            {
                var n = MF1.CND1._Nodes;
                // Passing N2 twice tests that a node is moved once; its X goes from 1 to 2, not 3.
                MF1.CE1.MMovenodes(new List<CNodeData> { n[0], n[1], n[1] }, new Vector3(1, 0, 0));
                // Release markers are rebuilt only after the move, from the new beam ends.
                MF1.CE1.MUpdateReleaseNodes();
            });
            var b = MF1.CBD1._Beams;
            // Coordinate sums 1, 2, 2, 6: N1 now (1,0,0), N2 (2,0,0), and N3 and N4 unchanged.
            Assert.Equal(new[] { 1f, 2f, 2f, 6f }, MF1.CND1._Nodes.Select(n => n.Coordinates.X + n.Coordinates.Y));
            Assert.Equal((new Vector3(1, 0, 0), new Vector3(2, 0, 0)), (b[0].Startcord, b[0].Endcord));
            // B2 now has both ends at (2,0,0) and is kept as a zero-length beam.
            Assert.Equal((new Vector3(2, 0, 0), new Vector3(2, 0, 0)), (b[1].Startcord, b[1].Endcord));
            Assert.Equal((new Vector3(1, 5, 0), new Vector3(2, 0, 0)), (b[2].Startcord, b[2].Endcord));
            // Only B1 has a start release: 5% in from its new start.
            Assert.True((Assert.Single(MF1.CD1.ReleaseNodes) - new Vector3(1.05f, 0, 0)).Length < 1e-5f);
        }

        [Fact]
        public void InsertNodes_SplitsSelectedBeams()
        {
            ModelHelp.Open(ModelHelp.Model(
                new[] { ModelHelp.Node(1, 0, 0, 0), ModelHelp.Node(2, 3, 0, 0), ModelHelp.Node(3, 0, 3, 0) },
                new[] { ModelHelp.Beam(1, "0,0,0", "3,0,0", "true", "true"), ModelHelp.Beam(2, "0,0,0", "0,3,0") }));
            // As Form121 does: preview of three segments on the selected beam, then insert.
            TestApp.UI(() =>
            {
                MF1.CBD1._Beams[0].beamSelectionsts = true;
                // Three segments on the 3-long beam put mid nodes at x 1 and 2.
                MF1.CE1.MCalculateMidNodes(3);
                MF1.MDrawmidnodes(true);
            });
            Assert.Equal(new[] { new Vector3(1, 0, 0), new Vector3(2, 0, 0) }, MF1.CE1.MidNodes);
            TestApp.Frames();
            // The insert flag is raised around MInsertNodes and the preview is turned off
            // afterwards, in Form121's order.
            TestApp.UI(() =>
            {
                MF1.MInsertnode(true);
                MF1.CE1.MInsertNodes();
                MF1.MInsertnode(false);
                MF1.MDrawmidnodes(false);
            });

            Assert.Equal(5, MF1.CND1._Nodes.Count);
            Assert.Equal(2, MF1.CE1.NewInsertNodes.Count);
            var b = MF1.CBD1._Beams;
            // B2 keeps its place; the split B1 is replaced by B3, B4 and B5 appended at the end.
            Assert.Equal(new[] { "B2", "B3", "B4", "B5" }, b.Select(x => x.Beamname));
            Assert.Equal(new[] { 0f, 1f, 2f }, b.Skip(1).Select(x => x.Startcord.X));
            Assert.Equal(new[] { 1f, 2f, 3f }, b.Skip(1).Select(x => x.Endcord.X));
            // The start release stays on the first segment and the end release on the last; inner
            // joints get none.
            Assert.Equal(new[] { true, false, false }, b.Skip(1).Select(x => x.StartReleases));
            Assert.Equal(new[] { false, false, true }, b.Skip(1).Select(x => x.EndReleases));
            Assert.All(b.Skip(1), x => Assert.True(x.D == 200 && x.SectionName == "ISMB200"));
        }

        [Fact]
        public void EditorFile_ReadsJointsMembersUnitAndReleases()
        {
            TestApp.UI(() => TestApp.Form.ClearScene());
            string path = ModelHelp.Write(".std",
                "STAAD SPACE\n* comment 9 9 9\nUNIT MMS KN\njoint coordinates\n1 0 0 0; 2 5000 0 0; 3 5000 -\n  3000 -250;\n" +
                "UNIT METER KN\nMEMB INCI\n1 1 2; 2 2 3;\nMEMBER PROPERTY\n1 2 PRIS YD 0.3\nMEMBER RELEASE\n2 START MZ\n1 TO 2 END MY\nFINISH\n");
            // As Form101's File > Import > Editor File does.
            TestApp.UI(() => { MF1.CEF1.MReadStaadNodes(path); MF1.CEF1.MReadStaadBeams(path); });
            TestApp.WaitFor(() => MF1.CBD1._Beams.Count == 2);
            TestApp.Frames();

            Assert.Equal(new[] { "N1", "N2", "N3" }, MF1.CND1._Nodes.Select(n => n.Nodename));
            Assert.Equal(new Vector3(5, 3, -0.25f), MF1.CND1._Nodes[2].Coordinates);
            var b = MF1.CBD1._Beams;
            Assert.Equal(new[] { "B1", "B2" }, b.Select(x => x.Beamname));
            Assert.Equal((new Vector3(5, 0, 0), new Vector3(5, 3, -0.25f)), (b[1].Startcord, b[1].Endcord));
            // 2 START MZ releases B2's start, and 1 TO 2 END MY releases the ends of both beams.
            Assert.Equal(new[] { false, true }, b.Select(x => x.StartReleases));
            Assert.Equal(new[] { true, true }, b.Select(x => x.EndReleases));
            // The release markers show, 5% in from the released ends.
            Assert.Contains(TestApp.Pixels(new Vector3(5, 0.15f, -0.0125f), 3), c => c.G > 100 && c.R < 60 && c.B < 60);
            Assert.Equal(2, MF1.CBD1._nextID);
            Assert.Equal("Yes", MF1._stsAddNode);
            // The grid's blank new row is not counted when the grid allows adding rows.
            Assert.Equal(3, TestApp.UI(() => MF1.Gfn.dataGridView1.Rows.Count - (MF1.Gfn.dataGridView1.AllowUserToAddRows ? 1 : 0)));
        }

        [Fact]
        public void EditorFile_BadFilesLeaveTheModel()
        {
            ModelHelp.Open(ModelHelp.Model(new[] { ModelHelp.Node(1, 0, 0, 0), ModelHelp.Node(2, 3, 0, 0) },
                new[] { ModelHelp.Beam(5, "0,0,0", "3,0,0") }));
            var cases = new Dictionary<string, string>
            {
                { "File not found", null },
                { "No JOINT COORDINATES", "UNIT METER KN\nMEMBER INCIDENCES\n1 1 2;\n" },
                { "Unsupported joint entry: 1 0 0 0 4 9 0 0 1", "JOINT COORDINATES\n1 0 0 0 4 9 0 0 1\n" },
                { "REPEAT", "JOINT COORDINATES\n1 0 0 0\nREPEAT 2 0 3 0\n" },
                { "Member 1 uses joint 9", "JOINT COORDINATES\n1 0 0 0; 2 1 0 0\nMEMBER INCIDENCES\n1 1 9;\n" },
                { "Unsupported member entry: 1 1 2 3", "JOINT COORDINATES\n1 0 0 0; 2 1 0 0\nMEMBER INCIDENCES\n1 1 2 3\n" },
            };
            // Each bad file must produce a message containing its key, and none may change the
            // opened model.
            foreach (var c in cases)
            {
                string path = c.Value == null ? Path.Combine(Path.GetTempPath(), "none.std") : ModelHelp.Write(".std", c.Value);
                string text = TestApp.Message(() => { MF1.CEF1.MReadStaadNodes(path); MF1.CEF1.MReadStaadBeams(path); });
                Assert.Contains(c.Key, text);
            }
            TestApp.Frames();
            Assert.Equal("B5", Assert.Single(MF1.CBD1._Beams).Beamname);
            Assert.Equal(2, MF1.CND1._Nodes.Count);
        }
    }

    /// <summary>Model files for the tests above, opened as File > Open does.</summary>
    static class ModelHelp
    {
        /// <summary>
        /// Gives node AID the name N{AID}.
        /// </summary>
        public static CNodeD Node(int AID, double AX, double AY, double AZ) =>
            new CNodeD { ID = AID, NODENAME = $"N{AID}", X = AX, Y = AY, Z = AZ };

        /// <summary>
        /// Ends are "x,y,z" strings that must match node coordinates, and releases are the strings
        /// "true" or "false"; every beam gets section ISMB200 with depth 200.
        /// </summary>
        public static CBeamD Beam(int AID, string AStart, string AEnd, string ASRel = "false", string AERel = "false") =>
            new CBeamD { ID = AID, BeamName = $"B{AID}", StartNode = AStart, EndNode = AEnd, SECTIONNAME = "ISMB200", D = "200", SRELEASES = ASRel, ERELEASES = AERel };

        public static CSaveModel Model(CNodeD[] ANodes, CBeamD[] ABeams) =>
            new CSaveModel { Nodes = ANodes.ToList(), Beams = ABeams.ToList() };

        public static string Write(string AExt, string AText)
        {
            // A random file name keeps files from separate calls apart.
            string path = Path.Combine(Path.GetTempPath(), "welrenex-models-" + Path.GetRandomFileName() + AExt);
            File.WriteAllText(path, AText);
            return path;
        }

        /// <summary>Clears the scene, opens the model through CFiles.OpenProject and waits for the rebuild.</summary>
        public static void Open(CSaveModel AModel)
        {
            TestApp.UI(() => TestApp.Form.ClearScene());
            string path = Write(".str", JsonSerializer.Serialize(AModel));
            TestApp.UI(() => TestApp.MF1.CFS1.OpenProject(path));
            // Waiting on both counts means the beams are not read before the nodes they end on are
            // loaded.
            TestApp.WaitFor(() => TestApp.MF1.CBD1._Beams.Count == AModel.Beams.Count && TestApp.MF1.CND1._Nodes.Count == AModel.Nodes.Count);
            TestApp.Frames();
        }
    }
}
