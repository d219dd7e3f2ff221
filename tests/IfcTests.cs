/*
 * Builds a small scene of five beams and one plate, exports it to IFC, and checks the file two
 * ways. First, as STEP text: it counts the entities and resolves every #id reference. Second, it
 * reads the file back with IfcImporter and measures the meshes. Each test calls MExport, which
 * clears the scene first so only these six members reach the file, and rewrites the same temporary
 * path.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using COMPUTERGRAPHICS3D;
using OpenTK;
using WELRENEX.IFC;
using Xunit;

namespace WELRENEX.Tests
{
    public class IfcTests
    {
        static string MExport()
        {
            var mf = TestApp.MF1;
            string path = Path.Combine(Path.GetTempPath(), "welrenex-test.ifc");
            TestApp.UI(() =>
            {
                TestApp.Form.ClearScene();
                // Every beam has the same millimetre section but its own profile code, and runs 5
                // along x at z = 2·i, so the fifth beam (i = 4) sits at z 8.
                string[] codes = { "S1", "S2", "S3", "S4", "S5" };
                for (int i = 0; i < codes.Length; i++)
                    mf.CBD1._Beams.Add(new CBeamData
                    {
                        ID = i + 1, Beamname = "B" + (i + 1), ProfileType = codes[i], BetaV = "0",
                        Startcord = new Vector3(0, 0, 2 * i), Endcord = new Vector3(5, 0, 2 * i),
                        D = 300, Bf = 150, Tf = 10.7f, Tw = 7.1f, InViewB = true
                    });
                // The plate is a 4 by 2 rectangle at y 3, made of two triangles that index its
                // four corner nodes.
                var nodes = new[] { new Vector3(0, 3, 0), new Vector3(4, 3, 0), new Vector3(4, 3, 2), new Vector3(0, 3, 2) }
                    .Select(p => new CNodeData { Coordinates = p }).ToList();
                mf.CP1.Plates.Add(new CPlateData { PlateNo = "P1", Thickness = 0.02f, Nodes = nodes, Triangles = new List<int> { 0, 1, 2, 0, 2, 3 } });
                // The path is set before MBeamInfo because the file read afterwards is the one at
                // this path.
                mf.CIFCEXP1.filepath = path;
                mf.CIFCEXP1.MBeamInfo();
            });
            return path;
        }

        [Fact]
        public void ExportWritesAParseableStepFileWithEveryMember()
        {
            string text = File.ReadAllText(MExport());
            Assert.StartsWith("ISO-10303-21;", text);
            Assert.Equal(5, Regex.Matches(text, @"=IFCBEAM\(").Count);
            Assert.Single(Regex.Matches(text, @"=IFCPLATE\(").Cast<Match>());
            // Every entity is defined once and every reference points at one of them.
            var defined = Regex.Matches(text, @"^#(\d+)=", RegexOptions.Multiline).Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(defined.Count, defined.Distinct().Count());
            // The lookbehind skips the #n= that opens each line, so only references inside entity
            // arguments are gathered, and each must name a defined id.
            var used = Regex.Matches(text, @"(?<!^)#(\d+)", RegexOptions.Multiline).Cast<Match>().Select(m => m.Groups[1].Value);
            Assert.All(used, u => Assert.Contains(u, defined));
        }

        [Fact]
        public void ImportShowsTheExportedMembersWhereTheyWereDrawn()
        {
            IfcModel model = new IfcImporter().Import(MExport());
            Assert.Equal(new[] { "IfcBeam", "IfcBeam", "IfcBeam", "IfcBeam", "IfcBeam", "IfcPlate" }, model.Elements.Select(e => e.Type));
            // The S1 beam runs from x 0 to 5 at z 0, 0.3 deep and 0.15 wide.
            var s1 = model.Elements[0].Mesh.Vertices;
            Assert.Equal(0, s1.Min(v => v.X), 3);
            Assert.Equal(5, s1.Max(v => v.X), 3);
            // D 300 and Bf 150 are given in millimetres and come back as 0.3 deep and 0.15 wide in
            // metres.
            Assert.Equal(0.3, s1.Max(v => v.Y) - s1.Min(v => v.Y), 3);
            Assert.Equal(0.15, s1.Max(v => v.Z) - s1.Min(v => v.Z), 3);
            // The S2 beam is a round bar 0.3 across (D is its diameter).
            var s2 = model.Elements[1].Mesh.Vertices;
            Assert.Equal(0.3, s2.Max(v => v.Z) - s2.Min(v => v.Z), 2);
            // Every element keeps its own GlobalId.
            Assert.Equal(6, model.Elements.Select(e => e.GlobalId).Where(g => g != System.Guid.Empty).Distinct().Count());
            // The last beam sits 8 m along z; the plate lies at y 3 with its thickness about it.
            var s5 = model.Elements[4].Mesh.Vertices;
            Assert.Equal(8, (s5.Min(v => v.Z) + s5.Max(v => v.Z)) / 2, 3);
            // A tolerance of one decimal leaves room for the 0.02 plate thickness on either side
            // of y 3.
            Assert.All(model.Elements[5].Mesh.Vertices, v => Assert.Equal(3, v.Y, 1));
        }

        [Fact]
        public void ImportOfAFileThatIsNotIfcFails()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "not a step file");
            // Any exception type passes; only a normal return fails the test.
            Assert.ThrowsAny<System.Exception>(() => new IfcImporter().Import(path));
        }
    }
}
