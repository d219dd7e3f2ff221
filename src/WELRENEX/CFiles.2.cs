/*
 * Keeps the open project's folder and name, and moves structure data between the node grid on
 * Form104, the beam grid on Form106 and the shared `_MF1.CSM1` model, which is written to and read
 * from indented JSON files. Each save first rebuilds `CSM1`, either from the grids or from the
 * node and member lists held by `_MF1`, and then serializes it. Opening goes the other way: it
 * replaces `CSM1`, refills both grids and queues a rebuild on `_MF1`. `MInitializes` has to run
 * before any save, open or fill, because those methods dereference `_MF1`, `_F104` and `_F106`.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.Json;
using System.IO;
using COMPUTERGRAPHICS3D;
using WELRENEX.Models;
namespace WELRENEX
{
    public class CFiles
    {
        /// <summary>
        /// An empty string means no project is open, and `MSaveCurrrentProject` tests exactly that
        /// to decide whether to show its dialog first.
        /// </summary>
        private string _currentProject = string.Empty;
        private string _projectName = string.Empty;
        public CMainframe _MF1 { get; set; }
        public Form104 _F104 { get; set; }
        public Form106 _F106 { get; set; }
        public string CurrentProjectName => _projectName;
        public string CurrentProjectPath =>_currentProject;
        public void MInitializes(CMainframe AMF1, Form104 AF104, Form106 AF106)
        {
            _MF1 = AMF1;
            _F104 = AF104;
            _F106 = AF106;
        }
        /// <summary>
        /// Returns true once the project folder exists and has been recorded. For example, name
        /// "Bridge" and location "C:\Work" give `_currentProject` "C:\Work\Bridge" and
        /// `_projectName` "Bridge".
        /// </summary>
        public bool  MCreateProject(string projectname, string location)
        {
            // Validation
            if (string.IsNullOrWhiteSpace(projectname) || string.IsNullOrWhiteSpace(location))
            {
                // This message is shown for a blank project name as well as for a blank location.
                MessageBox.Show("Please enter a valid location path.");
                return false;
            }

            // Any exception, such as invalid path characters or denied access, is shown in a
            // message box and turns into false; the fields stay unchanged if the failure happens
            // before they are assigned.
            try
            {
                // 1. Ensure the base location exists
                if (!Directory.Exists(location))
                {
                    Directory.CreateDirectory(location);
                }
                // 2. Create the project folder INSIDE the location
                string projectPath = Path.Combine(location, projectname);
                // A folder that already exists is reused without error, so creating the same name
                // twice points at the same folder.
                if (!Directory.Exists(projectPath))
                {
                    Directory.CreateDirectory(projectPath);
                }
                // 3. Store current project path
                _currentProject = projectPath;
                _projectName = projectname;
                MessageBox.Show("Project is created");
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.Filter = "Structure File (*.str)|*.str";
                    sfd.Title = "Save Project";
                }
                return true;      
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Only forgets the path and name; nothing on disk is touched.
        /// </summary>
        public void CloseCurrentProject()
        {
            _currentProject = string.Empty;
            _projectName = string.Empty;
        }
        /// <summary>
        /// Rebuilds the model from the grids and moves the current folder to the chosen file's
        /// directory, but leaves `_projectName` as it was, so a later `MSaveCurrrentProject` writes
        /// `_projectName + ".str"` into that new folder. Write failures are not caught and reach
        /// the caller.
        /// </summary>
        public void SaveASProject(string filePath)
        {
            UpdateModelFromUI();

            _currentProject = Path.GetDirectoryName(filePath);

            var options = new JsonSerializerOptions
            {
                WriteIndented = true
            };

            string json = JsonSerializer.Serialize(_MF1.CSM1, options);

            File.WriteAllText(filePath, json);

            MessageBox.Show("Project saved successfully.");
        }
        /// <summary>
        /// When no folder is recorded, Form116 is shown modally, and the save goes ahead only if it
        /// returns OK and a folder is recorded afterwards; otherwise the result is false.
        /// </summary>
        public bool MSaveCurrrentProject(Form101 AF101)
        {
            // If no project loaded → Save As
            if (string.IsNullOrEmpty(_currentProject))
            {
                using (Form116 form = new Form116(_MF1,AF101))
                {
                    form.StartPosition = FormStartPosition.CenterScreen;

                    if (form.ShowDialog() != DialogResult.OK)
                        return false;
                }
                if (string.IsNullOrEmpty(_currentProject))
                    return false;

            }
            string folderPath = _currentProject;

            // 🔥 File name = Project Name + .str
            string filePath = System.IO.Path.Combine(folderPath, _projectName + ".str");
            UpdateModelFromUI();

            // The file path was built from `_currentProject`, so this assigns the same folder
            // again.
            _currentProject = Path.GetDirectoryName(filePath);

            var options = new JsonSerializerOptions
            {
                WriteIndented = true
            };

            string json = JsonSerializer.Serialize(_MF1.CSM1, options);

            File.WriteAllText(filePath, json);
            return true;
        }
        /// <summary>
        /// Both lists in `CSM1` are emptied and refilled from the grids, so the model ends up
        /// holding only what the grids show. Each grid's uncommitted new-row placeholder is
        /// skipped.
        /// </summary>
        public void UpdateModelFromUI()
        {
            // Clear previous model data
            _MF1.CSM1.Nodes.Clear();

            // ---------------- NODES ----------------
            foreach (DataGridViewRow row in _F104.dataGridView1.Rows)
            {
                if (row.IsNewRow) continue;

                // Node cells are read by position 0–11, the same order `FillNodeGrid` writes them.
                // A cell that is empty or fails to parse leaves the value at 0, so "abc" in the X
                // column saves as X = 0, and numbers are parsed with the current culture.
                int.TryParse(row.Cells[0].Value?.ToString(), out int id);

                double.TryParse(row.Cells[6].Value?.ToString(), out double nx);
                double.TryParse(row.Cells[7].Value?.ToString(), out double ny);
                double.TryParse(row.Cells[8].Value?.ToString(), out double nz);
                double.TryParse(row.Cells[9].Value?.ToString(), out double scx);
                double.TryParse(row.Cells[10].Value?.ToString(), out double scy);
                double.TryParse(row.Cells[11].Value?.ToString(), out double scz);
                // Create new CNodeD
                CNodeD node = new CNodeD
                {
                    ID = id,
                    SITE = row.Cells[1].Value?.ToString(),
                    ZONE = row.Cells[2].Value?.ToString(),
                    DEPARTMENTNAME = row.Cells[3].Value?.ToString(),
                    STRUCTURENAME = row.Cells[4].Value?.ToString(),
                    NODENAME = row.Cells[5].Value?.ToString(),

                    X = nx,
                    Y = ny,
                    Z = nz,

                    Vx = scx,
                    Vy = scy,
                    Vz = scz
                };

                _MF1.CSM1.Nodes.Add(node);
            }
     
            _MF1.CSM1.Beams.Clear();

            foreach (DataGridViewRow row in _F106.dataGridView1.Rows)
            {
                if (row.IsNewRow) continue;

                // Beam cells are read by column name, and a name the grid lacks makes the indexer
                // throw. Text fields stay null for empty cells, except the node and offset fields,
                // which fall back to "0,0,0".
                CBeamD beam = new CBeamD
                {
                    ID = int.TryParse(row.Cells["ID"].Value?.ToString(), out int id) ? id : 0,
                    PROFILETYPE = row.Cells["PROFILETYPE"].Value?.ToString(),
                    SECTIONNAME = row.Cells["SECTION"].Value?.ToString(),
                    MATERIALNAME = row.Cells["MATERIAL"].Value?.ToString(),
                    BETAVALUE = row.Cells["BETA"].Value?.ToString(),
                    SITE = row.Cells["SITE"].Value?.ToString(),
                    ZONE = row.Cells["ZONE"].Value?.ToString(),
                    DEPARTMENTNAME = row.Cells["DEPARTMENTNAME"].Value?.ToString(),
                    STRUCTURENAME = row.Cells["STRUCTURENAME"].Value?.ToString(),

                    BeamName = row.Cells["BeamName"].Value?.ToString(),
                    StartNode = row.Cells["StartNode"].Value?.ToString() ?? "0,0,0",
                    EndNode = row.Cells["EndNode"].Value?.ToString() ?? "0,0,0",

                    VIEWPROFILE = row.Cells["VIEWPROFILE"].Value?.ToString(),
                    SRELEASES = row.Cells["StartReleases"].Value?.ToString(),
                    ERELEASES = row.Cells["EndReleases"].Value?.ToString(),

                    D = row.Cells["D"].Value?.ToString(),
                    BF = row.Cells["Bf"].Value?.ToString(),
                    TF = row.Cells["Tf"].Value?.ToString(),
                    TW = row.Cells["Tw"].Value?.ToString(),
                    SOFFSET = row.Cells["SO"].Value?.ToString() ?? "0,0,0",
                    EOFFSET = row.Cells["EO"].Value?.ToString() ?? "0,0,0"
                };

                _MF1.CSM1.Beams.Add(beam);
            }
        }
        /// <summary>
        /// Does the same as `SaveASProject`, but fills the model from the ATOP data through
        /// `UpdateModelforATOP` instead of from the grids.
        /// </summary>
        public void SaveProjectforATOP(string filePath)
        {
            UpdateModelforATOP();

            _currentProject = Path.GetDirectoryName(filePath);

            var options = new JsonSerializerOptions
            {
                WriteIndented = true
            };

            string json = JsonSerializer.Serialize(_MF1.CSM1, options);

            File.WriteAllText(filePath, json);

            MessageBox.Show("ATOP Project saved successfully.");
        }
        /// <summary>
        /// Rebuilds `CSM1` from `_MF1.CND1._Nodes` and `_MF1.CFML1._Members` instead of from the
        /// grids. Beam fields that are not assigned here, such as `SITE`, `ZONE` and `VIEWPROFILE`,
        /// keep their defaults.
        /// </summary>
        public void UpdateModelforATOP()
        {
            // Clear previous model data
            _MF1.CSM1.Nodes.Clear();

            // ---------------- NODES ----------------
            foreach (CNodeData nod in _MF1.CND1._Nodes)
            {
                // Create new CNodeD
                CNodeD node = new CNodeD
                {
                    ID = nod.ID,
                    SITE = nod.Site,
                    ZONE = nod.Zone,
                    DEPARTMENTNAME = nod.Deptname,
                    STRUCTURENAME = nod.StructureName,
                    NODENAME = nod.Nodename,

                    X = nod.Coordinates.X,
                    Y = nod.Coordinates.Y,
                    Z = nod.Coordinates.Z,

                    Vx = nod.Scoords.X,
                    Vy = nod.Scoords.Y,
                    Vz = nod.Scoords.Z
                };

                _MF1.CSM1.Nodes.Add(node);
            }
            // ---------------- Beams ----------------
            _MF1.CSM1.Beams.Clear();
            // Beam IDs are numbered from 1 in the order of the member list, so three members get
            // IDs 1, 2 and 3 whatever their beam numbers are.
            int bn = 1; 
            foreach (WELRENEX.ATOP.CFinalMembers mem in _MF1.CFML1._Members)
                {
                // Create new CBeamD
                CBeamD beam = new CBeamD
                {
                    ID = bn,
                    BeamName = mem.MemBeamNumber,
                    StartNode = $"({mem.MemFirstNodeCoordinates.X},{mem.MemFirstNodeCoordinates.Y},{mem.MemFirstNodeCoordinates.Z})" ?? "0,0,0",
                    EndNode = $"({mem.MemLastNodeCoordinates.X},{mem.MemLastNodeCoordinates.Y},{mem.MemLastNodeCoordinates.Z})" ?? "0,0,0",
                    SECTIONNAME = mem.MemProperty,
                    PROFILETYPE = mem.MemShapeCode,
                    MATERIALNAME = mem.MemMaterial,
                    BETAVALUE = mem.MemBeta,
                    D = mem.MemD.ToString(),
                    BF = mem.MemBF.ToString(),
                    TF = mem.MemTF.ToString(),
                    TW = mem.MemTW.ToString(),
                    SRELEASES = mem.MemStartRel.ToString(),
                    ERELEASES = mem.MemEndRel.ToString(),
                    SOFFSET = $"{mem.MemStartOffset.X}," + $"{mem.MemStartOffset.Y}," + $"{mem.MemStartOffset.Z}",
                    EOFFSET = $"{mem.MemEndOffset.X}," + $"{mem.MemEndOffset.Y}," + $"{mem.MemEndOffset.Z}"
                };
                bn++;

                _MF1.CSM1.Beams.Add(beam);
            }
        }
        /// <summary>
        /// The folder and name come from the file path: "C:\Work\Bridge\Bridge.str" gives folder
        /// "C:\Work\Bridge" and name "Bridge". These fields are set before reading, so they stay
        /// changed even if the JSON deserializes to null and the method returns early. Read and
        /// parse exceptions reach the caller.
        /// </summary>
        public void OpenProject(string filePath)
        {
            _currentProject = Path.GetDirectoryName(filePath);
            _projectName = Path.GetFileNameWithoutExtension(filePath);
            string json = System.IO.File.ReadAllText(filePath);

            var loadedModel = System.Text.Json.JsonSerializer
                .Deserialize<CSaveModel>(json);
            if (loadedModel == null) return;
            // The model is replaced before the grids are filled, so both grids show the loaded
            // lists, and the rebuild is queued with the same object.
            _MF1.CSM1 = loadedModel;
            FillNodeGrid(_MF1.CSM1.Nodes);
            FillBeamGrid(_MF1.CSM1.Beams);
            _MF1.QueueRebuild(loadedModel);
            _MF1._stsAddBeam = "Yes";
            _MF1._stsAddNode = "Yes";
        }

        /// <summary>
        /// Replaces every row in the node grid. The column order matches the indexes that
        /// `UpdateModelFromUI` reads, so loading and then saving keeps each value in its field.
        /// </summary>
        public void FillNodeGrid(List<CNodeD> nodes)
        {
            var grid = _F104.dataGridView1;
            grid.Rows.Clear();

            foreach (var nd in nodes)
            {
                grid.Rows.Add(
                    nd.ID,
                    nd.SITE,
                    nd.ZONE,
                    nd.DEPARTMENTNAME,
                    nd.STRUCTURENAME,
                    nd.NODENAME,
                    nd.X,
                    nd.Y,
                    nd.Z,
                    nd.Vx,
                    nd.Vy,
                    nd.Vz
                );
            }
        }

        /// <summary>
        /// Values are added by position, so their order must match the beam grid's column layout,
        /// which `UpdateModelFromUI` reads back by column name.
        /// </summary>
        public void FillBeamGrid(List<CBeamD> beams)
        {
            var grid = _F106.dataGridView1;
            grid.Rows.Clear();

            foreach (var bm in beams)
            {
                grid.Rows.Add(
                    bm.ID,
                    bm.PROFILETYPE,
                    bm.SECTIONNAME,
                    bm.MATERIALNAME,
                    bm.BETAVALUE,
                    bm.SITE,
                    bm.ZONE,
                    bm.DEPARTMENTNAME,
                    bm.STRUCTURENAME,
                    bm.BeamName,
                    bm.StartNode,
                    bm.EndNode,
                    bm.VIEWPROFILE,
                    bm.SRELEASES,
                    bm.ERELEASES,
                    bm.D,
                    bm.BF,
                    bm.TF,
                    bm.TW,
                    bm.SOFFSET,
                    bm.EOFFSET
                );
            }
        }
        /// <summary>
        /// Writes into the same node grid as `FillNodeGrid`, with the same column order.
        /// </summary>
        public void FillGroupGrid(List<CNodeD> nodes)
        {
            var grid = _F104.dataGridView1;
            grid.Rows.Clear();

            foreach (var nd in nodes)
            {
                grid.Rows.Add(
                    nd.ID,
                    nd.SITE,
                    nd.ZONE,
                    nd.DEPARTMENTNAME,
                    nd.STRUCTURENAME,
                    nd.NODENAME,
                    nd.X,
                    nd.Y,
                    nd.Z,
                    nd.Vx,
                    nd.Vy,
                    nd.Vz
                );
            }
        }

    }
}
