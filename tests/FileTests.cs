using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using COMPUTERGRAPHICS3D;
using OpenTK;
using WELRENEX.Models;
using Xunit;

namespace WELRENEX.Tests
{
    /// <summary>
    /// File > Export > XLS, File > Export > ATOP File and Edit > Prepare For ATOP / Export on a small
    /// frame opened as File > Open does. The export calls are the ones the menu handlers make after
    /// their file dialogs.
    /// </summary>
    public class FileTests
    {
        static CMainframe MF1 => TestApp.MF1;

        /// <summary>
        /// Two columns in two storeys at x 0 and 5 (B2 drawn downward), an X beam at each level
        /// (B6 drawn toward -X), a Z beam and a bracing released at both ends; no beta values, as
        /// after a STAAD import.
        /// </summary>
        static string OpenFrame()
        {
            var n = new[] { ModelHelp.Node(1, 0, 0, 0), ModelHelp.Node(2, 5, 0, 0), ModelHelp.Node(3, 0, 3, 0), ModelHelp.Node(4, 5, 3, 0),
                ModelHelp.Node(5, 0, 6, 0), ModelHelp.Node(6, 5, 6, 0), ModelHelp.Node(7, 0, 3, 4) };
            var b = new[] { ModelHelp.Beam(1, "0,0,0", "0,3,0"), ModelHelp.Beam(2, "0,6,0", "0,3,0"), ModelHelp.Beam(3, "5,0,0", "5,3,0"),
                ModelHelp.Beam(4, "5,3,0", "5,6,0"), ModelHelp.Beam(5, "0,3,0", "5,3,0"), ModelHelp.Beam(6, "5,6,0", "0,6,0"),
                ModelHelp.Beam(7, "0,3,0", "0,3,4"), ModelHelp.Beam(8, "0,0,0", "5,3,0", "true", "true") };
            ModelHelp.Open(ModelHelp.Model(n, b));
            return Path.Combine(Path.GetTempPath(), "welrenex-file-" + Path.GetRandomFileName());
        }

        [Fact]
        public void ExportXls_WritesTheNodesAndBeamsOfTheModel()
        {
            string path = OpenFrame() + ".xlsx";
            TestApp.UI(() => MF1.CXLS1.MCreateExcelFile(path));

            using (var wb = new XLWorkbook(path))
            {
                var ws = wb.Worksheet("Member Data");
                Assert.Equal(new[] { "Node No", "X", "Y", "Z" }, Enumerable.Range(2, 4).Select(c => ws.Cell(1, c).GetString()));
                Assert.Equal(Enumerable.Range(1, 7), Enumerable.Range(2, 7).Select(r => ws.Cell(r, 2).GetValue<int>()));
                Assert.Equal(new[] { 0.0, 3, 4 }, Enumerable.Range(3, 3).Select(c => ws.Cell(8, c).GetDouble()));
                Assert.True(ws.Cell(9, 2).IsEmpty());
                // B2 runs from N5 down to N3; B8 is the released bracing.
                Assert.Equal("2 5 3 3 NO NO", string.Join(" ", new[] { 10, 11, 12, 16, 17, 18 }.Select(c => ws.Cell(3, c).GetString())));
                Assert.Equal("8 1 4 YES YES", string.Join(" ", new[] { 10, 11, 12, 17, 18 }.Select(c => ws.Cell(9, c).GetString())));
                Assert.Equal(System.Math.Sqrt(34), ws.Cell(9, 16).GetDouble(), 4);
                Assert.True(ws.Cell(10, 10).IsEmpty());
            }
            File.Delete(path);
        }

        [Fact]
        public void ExportAtop_JoinsColumnsAndListsColumnsXBeamsZBeamsAndBracingsInExcelAndStr()
        {
            string path = OpenFrame();
            CSaveModel atop = Atop(path);

            // Columns (each storey pair joined, bottom to top), X beams, Z beams, then the bracing.
            using (var wb = new XLWorkbook(Path.Combine(path, "Atop.xlsx")))
            {
                var ws = wb.Worksheet("MemberData");
                string Row(int r, params int[] c) => string.Join(" ", c.Select(i => ws.Cell(r, i).GetString()));
                Assert.Equal(new[] { "B1 1 5 6", "B3 2 6 6", "B5 3 4 5", "B6 5 6 5", "B7 3 7 4" },
                    Enumerable.Range(2, 5).Select(r => Row(r, 10, 11, 12, 16)));
                Assert.Equal("B8 1 4 ISMB200", Row(7, 10, 11, 12, 13));
                Assert.True(ws.Cell(8, 10).IsEmpty());
                Assert.Equal(new[] { "LZ 5 MEMB 5 DJ1 3 DJ2 4", "LZ 5 MEMB 6 DJ1 5 DJ2 6", "LZ 4 MEMB 7 DJ1 3 DJ2 7" },
                    Enumerable.Range(2, 3).Select(r => Row(r, 22, 23, 24, 25, 26, 27, 28, 29)));
                Assert.Equal(7, ws.Column(2).CellsUsed().Count() - 1);
            }
            Assert.Equal(new[] { "B1", "B3", "B5", "B6", "B7", "B8" }, atop.Beams.Select(b => b.BeamName));
            Assert.Equal(Enumerable.Range(1, 6), atop.Beams.Select(b => b.ID));
            Assert.Equal(("(0,0,0)", "(0,6,0)"), (atop.Beams[0].StartNode, atop.Beams[0].EndNode));
            Assert.Equal(7, atop.Nodes.Count);
            TestApp.UI(() => MF1.CFS1.CloseCurrentProject());
            Directory.Delete(path, true);
        }

        /// <summary>
        /// Runs end at column nodes and where the line changes, whatever order the pieces were
        /// drawn in; a column whose X has a fourth decimal stays a column of its own.
        /// </summary>
        [Fact]
        public void ExportAtop_CutsRunsAtColumnNodesAndLineChanges_InAnyDrawingOrder()
        {
            var n = new[] { ModelHelp.Node(1, 0, 0, 0), ModelHelp.Node(2, 0, 3, 0), ModelHelp.Node(3, 5.0004, 0, 0), ModelHelp.Node(4, 5.0004, 3, 0),
                ModelHelp.Node(5, 10, 3, 0), ModelHelp.Node(6, 0, 3, 4), ModelHelp.Node(7, 20, 3, 0), ModelHelp.Node(8, 0, 3, 8),
                ModelHelp.Node(9, 0, 6, 0), ModelHelp.Node(10, 20, 6, 0), ModelHelp.Node(11, 0, 6, 8) };
            var b = new[] { ModelHelp.Beam(1, "0,0,0", "0,3,0"), ModelHelp.Beam(2, "5.0004,0,0", "5.0004,3,0"),
                ModelHelp.Beam(4, "10,3,0", "20,3,0"), ModelHelp.Beam(3, "0,3,0", "10,3,0"), ModelHelp.Beam(5, "0,6,0", "20,6,0"),
                ModelHelp.Beam(7, "0,3,4", "0,3,8"), ModelHelp.Beam(6, "0,3,0", "0,3,4"), ModelHelp.Beam(8, "0,6,0", "0,6,8") };
            ModelHelp.Open(ModelHelp.Model(n, b));
            string path = Path.Combine(Path.GetTempPath(), "welrenex-file-" + Path.GetRandomFileName());
            Atop(path);
            using (var wb = new XLWorkbook(Path.Combine(path, "Atop.xlsx")))
            {
                var ws = wb.Worksheet("MemberData");
                string Row(int r, params int[] c) => string.Join(" ", c.Select(i => ws.Cell(r, i).GetString()));
                Assert.Equal(new[] { "B1 1 2", "B2 3 4" }, Enumerable.Range(2, 2).Select(r => Row(r, 10, 11, 12)));
                Assert.Equal(new[] { "10 3 2 5", "10 4 5 7", "20 5 9 10", "4 6 2 6", "4 7 6 8", "8 8 9 11" },
                    Enumerable.Range(2, 6).Select(r => Row(r, 23, 25, 27, 29)));
            }
            TestApp.UI(() => MF1.CFS1.CloseCurrentProject());
            Directory.Delete(path, true);
        }

        [Fact]
        public void ExportAtop_KeepsBracingReleasesAndTheProjectTarget()
        {
            string path = OpenFrame();
            string project = MF1.CFS1.CurrentProjectName;
            CSaveModel atop = Atop(path);
            Assert.Equal(("1", "1"), (atop.Beams[5].SRELEASES, atop.Beams[5].ERELEASES));

            // A later Save still writes the opened project, not a file in the ATOP folder.
            Assert.True(TestApp.UI(() => MF1.CFS1.MSaveCurrrentProject(TestApp.Form)));
            Assert.Equal(project, MF1.CFS1.CurrentProjectName);
            Assert.Equal(2, Directory.GetFiles(path).Length);

            // Opened again, the bracing keeps its releases.
            TestApp.UI(() => MF1.CFS1.OpenProject(Path.Combine(path, "Atop.str")));
            TestApp.WaitFor(() => MF1.CBD1._Beams.Count == 6);
            Assert.True(MF1.CBD1._Beams[5].StartReleases && MF1.CBD1._Beams[5].EndReleases);
            TestApp.UI(() => MF1.CFS1.CloseCurrentProject());
            Directory.Delete(path, true);
        }

        [Fact]
        public void PrepareForAtop_RenumbersByLevel_TablesFollow_AndNumbersSurviveSaveAndOpen()
        {
            string path = OpenFrame() + ".str";
            TestApp.Menu("Edit", "Prepare For ATOP / Export");

            // Nodes by Y, then X, then Z: the node at (0,3,4), N7, becomes N4.
            var nodes = MF1.CND1._Nodes;
            Assert.Equal(new[] { 0f, 0, 3, 3, 3, 6, 6 }, nodes.Select(n => n.Coordinates.Y));
            Assert.Equal(new Vector3(0, 3, 4), nodes[3].Coordinates);
            Assert.All(nodes.Select((n, i) => (n, i + 1)), p => Assert.Equal((p.Item2, p.Item2, "N" + p.Item2), (p.n.ID, p.n.Nodeno, p.n.Nodename)));
            // Beams by start Y, end Y, start X, end X, ...: the bracing, B8, becomes B2.
            var beams = MF1.CBD1._Beams;
            Assert.Equal(new[] { "B1", "B2", "B3", "B4", "B5", "B6", "B7", "B8" }, beams.Select(b => b.Beamname));
            Assert.Equal(Enumerable.Range(1, 8), beams.Select(b => b.ID));
            Assert.Equal((new Vector3(5, 3, 0), "N1", "N5"), (beams[1].Endcord, beams[1].StartNodeNo, beams[1].EndNodeNo));
            Assert.Equal(new Vector3(0, 3, 4), beams[3].Endcord);
            TestApp.UI(() =>
            {
                DataGridView ng = TestApp.Form._F104.dataGridView1, bg = TestApp.Form._F106.dataGridView1;
                Assert.Equal("4 N4 4", $"{ng.Rows[3].Cells[0].Value} {ng.Rows[3].Cells[5].Value} {ng.Rows[3].Cells[8].Value}");
                Assert.Equal("2 B2", $"{bg.Rows[1].Cells["ID"].Value} {bg.Rows[1].Cells["BeamName"].Value}");
            });

            // Saved and opened again, every node's number is the one in its name.
            Assert.Contains("Project saved successfully.", TestApp.Message(() => MF1.CFS1.SaveASProject(path)));
            TestApp.UI(() => TestApp.Form.ClearScene());
            TestApp.UI(() => MF1.CFS1.OpenProject(path));
            TestApp.WaitFor(() => MF1.CND1._Nodes.Count == 7 && MF1.CBD1._Beams.Count == 8);
            Assert.All(MF1.CND1._Nodes, n => Assert.Equal(n.Nodename, "N" + n.Nodeno));
            Assert.Equal("N4", MF1.CND1._Nodes.Single(n => n.Coordinates == new Vector3(0, 3, 4)).Nodename);
            TestApp.UI(() => MF1.CFS1.CloseCurrentProject());
            File.Delete(path);
        }

        /// <summary>
        /// Makes the Col_Nodes group and exports as Form101's File > Export > ATOP File does, in
        /// its order, to Atop.xlsx and Atop.str in AFolder; returns the written .str.
        /// </summary>
        static CSaveModel Atop(string AFolder)
        {
            Directory.CreateDirectory(AFolder);
            string str = Path.Combine(AFolder, "Atop.str");
            TestApp.UI(() =>
            {
                MF1.CG1.MAddgroupinlist("Col_Nodes", "NODES", "N3,N4,N5,N6", "");
                MF1.CCDL1.CollectColnodeData();
                MF1.CCDL1.CollectNodeData();
                MF1.CCDL1.CollectBeamReleaseData();
                MF1.CCDL1.CollectBeamData();
                MF1.CCDL1.CollectColumnData();
                MF1.CCDL1.CreateFinalColumnList();
                MF1.CBXL1.CollectXBeamData();
                MF1.CBXL1.CreateFinalBeamXList();
                MF1.CBZL1.CollectZBeamData();
                MF1.CBZL1.CreateFinalBeamZList();
                MF1.CBZL1.CollectBracingData();
                MF1.CFML1.CombineAllMembers(MF1.CCDL1, MF1.CBXL1, MF1.CBZL1);
                MF1.CLZML1.CollectLZMembData();
                MF1.CLZML1.ExportListtoExcel(Path.Combine(AFolder, "Atop.xlsx"));
            });
            Assert.Contains("ATOP Project saved successfully.", TestApp.Message(() => MF1.CFS1.SaveProjectforATOP(str)));
            return System.Text.Json.JsonSerializer.Deserialize<CSaveModel>(File.ReadAllText(str));
        }
    }
}
