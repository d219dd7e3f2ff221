using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OpenTK;
using COMPUTERGRAPHICS3D;
using WELRENEX.Models;

namespace WELRENEX
{
    /// <summary>
    /// Imports a STAAD editor file (.std): JOINT COORDINATES, MEMBER INCIDENCES and MEMBER RELEASE,
    /// with lengths converted to metres by the last UNIT command. Form101 calls MReadStaadNodes,
    /// then MReadStaadBeams, which replaces the model the way File > Open does.
    /// </summary>
    public class CEditorFile
    {
        private CMainframe _MF1;
        private Form102 _F102;
        private Form105 _F105;
        private SortedDictionary<int, Vector3d> _Joints; // joint number -> position in metres

        public void MInitialize(CMainframe AMF1, Form102 AF102, Form105 AF105)
        {
            _MF1 = AMF1;
            _F102 = AF102;
            _F105 = AF105;
        }

        /// <summary>
        /// Reads the joints ("joint x y z" entries) for MReadStaadBeams. A missing file, no
        /// JOINT COORDINATES or an entry that is not four numbers (generation) shows a message
        /// and leaves no joints, so the model is not changed.
        /// </summary>
        public void MReadStaadNodes(string AFilePath)
        {
            _Joints = null;
            var entries = MReadEntries(AFilePath);
            if (entries == null) return;

            var joints = new SortedDictionary<int, Vector3d>();
            bool found = false;
            double unit = 1.0;
            string block = "";
            foreach (var e in entries)
            {
                if (!MIsNumber(e[0]))
                {
                    block = MKeyword(e);
                    if (block == "UNIT") unit = MUnitFactor(e, unit);
                    if (block == "JOINT COORDINATES") found = true;
                    if (block == "REPEAT")
                    {
                        MessageBox.Show("REPEAT generation is not supported: " + string.Join(" ", e));
                        return;
                    }
                    continue;
                }
                if (block != "JOINT COORDINATES") continue;
                if (e.Length != 4 || !int.TryParse(e[0], out int j) || !e.Skip(1).All(MIsNumber))
                {
                    MessageBox.Show("Unsupported joint entry: " + string.Join(" ", e));
                    return;
                }
                joints[j] = new Vector3d(MNumber(e[1]), MNumber(e[2]), MNumber(e[3])) * unit;
            }
            if (!found)
            {
                MessageBox.Show("No JOINT COORDINATES found in " + Path.GetFileName(AFilePath) + ".");
                return;
            }
            _Joints = joints;
        }

        /// <summary>
        /// Reads the members ("member start end" entries) and their releases ("list START|END|BOTH
        /// ...", list of numbers and "a TO b"), builds nodes N{joint} and beams B{member} as a
        /// saved model, fills the grids and queues the rebuild, so the render thread replaces the
        /// lists between frames. Does nothing if MReadStaadNodes failed.
        /// </summary>
        public void MReadStaadBeams(string AFilePath)
        {
            if (_Joints == null) return;
            var entries = MReadEntries(AFilePath);
            if (entries == null) return;

            var members = new SortedDictionary<int, int[]>();
            var startRel = new HashSet<int>();
            var endRel = new HashSet<int>();
            string block = "";
            foreach (var e in entries)
            {
                if (!MIsNumber(e[0]))
                {
                    block = MKeyword(e);
                    if (block == "REPEAT")
                    {
                        MessageBox.Show("REPEAT generation is not supported: " + string.Join(" ", e));
                        return;
                    }
                    continue;
                }
                if (block == "MEMBER INCIDENCES")
                {
                    if (e.Length != 3 || !e.All(t => int.TryParse(t, out _)))
                    {
                        MessageBox.Show("Unsupported member entry: " + string.Join(" ", e));
                        return;
                    }
                    members[int.Parse(e[0])] = new[] { int.Parse(e[1]), int.Parse(e[2]) };
                }
                else if (block == "MEMBER RELEASE")
                {
                    var list = new List<int>();
                    string side = null;
                    for (int i = 0; i < e.Length && side == null; i++)
                    {
                        string k = MKey(e[i]);
                        if (int.TryParse(e[i], out int m)) list.Add(m);
                        else if (k == "TO" && list.Count > 0 && i + 1 < e.Length && int.TryParse(e[i + 1], out int to))
                        {
                            for (int n = list.Last() + 1; n <= to; n++) list.Add(n);
                            i++;
                        }
                        else if (k == "STAR" || k == "END" || k == "BOTH") side = k;
                        else break;
                    }
                    if (side == null)
                    {
                        MessageBox.Show("Unsupported release entry: " + string.Join(" ", e));
                        return;
                    }
                    if (side != "END") startRel.UnionWith(list);
                    if (side != "STAR") endRel.UnionWith(list);
                }
            }

            var model = new CSaveModel();
            foreach (var j in _Joints)
            {
                model.Nodes.Add(new CNodeD { ID = j.Key, NODENAME = $"N{j.Key}", X = j.Value.X, Y = j.Value.Y, Z = j.Value.Z });
            }
            foreach (var m in members)
            {
                foreach (int j in m.Value)
                {
                    if (!_Joints.ContainsKey(j))
                    {
                        MessageBox.Show($"Member {m.Key} uses joint {j}, which is not defined.");
                        return;
                    }
                }
                model.Beams.Add(new CBeamD
                {
                    ID = m.Key,
                    BeamName = $"B{m.Key}",
                    StartNode = MFormat(_Joints[m.Value[0]]),
                    EndNode = MFormat(_Joints[m.Value[1]]),
                    SRELEASES = startRel.Contains(m.Key) ? "true" : "false",
                    ERELEASES = endRel.Contains(m.Key) ? "true" : "false"
                });
            }

            // As CFiles.OpenProject.
            _MF1.CSM1 = model;
            _MF1.CFS1.FillNodeGrid(model.Nodes);
            _MF1.CFS1.FillBeamGrid(model.Beams);
            _MF1.QueueRebuild(model);
        }

        /// <summary>
        /// The file as entries of blank-separated tokens: lines starting with '*' are comments, a
        /// trailing '-' continues the line, ';' separates entries. Null (with a message) if the
        /// file is missing.
        /// </summary>
        private List<string[]> MReadEntries(string AFilePath)
        {
            if (!File.Exists(AFilePath))
            {
                MessageBox.Show("File not found: " + AFilePath);
                return null;
            }
            var entries = new List<string[]>();
            string pending = "";
            foreach (var raw in File.ReadAllLines(AFilePath))
            {
                string line = raw.Trim();
                if (line.StartsWith("*")) continue;
                if (line.EndsWith("-"))
                {
                    pending += line.Substring(0, line.Length - 1) + " ";
                    continue;
                }
                line = pending + line;
                pending = "";
                foreach (var part in line.Split(';'))
                {
                    var tokens = part.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (tokens.Length > 0) entries.Add(tokens);
                }
            }
            return entries;
        }

        // Commands are matched on their first four letters, case-insensitive.
        private static string MKeyword(string[] ATokens)
        {
            string k1 = MKey(ATokens[0]);
            string k2 = ATokens.Length > 1 ? MKey(ATokens[1]) : "";
            if (k1 == "UNIT") return "UNIT";
            if (k1 == "REPE") return "REPEAT";
            if (k1 == "JOIN" && k2 == "COOR") return "JOINT COORDINATES";
            if (k1 == "MEMB" && k2 == "INCI") return "MEMBER INCIDENCES";
            if (k1 == "MEMB" && k2 == "RELE") return "MEMBER RELEASE";
            return "";
        }

        private static string MKey(string AToken)
        {
            string t = AToken.ToUpperInvariant();
            return t.Length > 4 ? t.Substring(0, 4) : t;
        }

        // Metres per length unit named on a UNIT line; force units are skipped.
        private static double MUnitFactor(string[] ATokens, double ACurrent)
        {
            foreach (var t in ATokens.Skip(1))
            {
                switch (MKey(t))
                {
                    case "METE": case "METR": return 1.0;
                    case "MMS": return 0.001;
                    case "CMS": return 0.01;
                    case "KM": return 1000.0;
                    case "FEET": case "FT": return 0.3048;
                    case "INCH": case "IN": return 0.0254;
                }
            }
            return ACurrent;
        }

        private static bool MIsNumber(string AToken)
        {
            return double.TryParse(AToken, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
        }

        private static double MNumber(string AToken)
        {
            return double.Parse(AToken, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        // "x,y,z" in the invariant culture, as RebuildFromModel parses StartNode/EndNode.
        private static string MFormat(Vector3d AP)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", AP.X, AP.Y, AP.Z);
        }
    }
}
