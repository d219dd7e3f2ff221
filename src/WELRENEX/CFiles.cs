/*
 * Tracks the open project folder and name, and moves the structure model in _MF1.CSM1 between
 * indented JSON files and two grids: the node grid on _F104 and the beam grid on _F106. Before
 * saving, CSM1 is rebuilt either from the grids (UpdateModelFromUI) or from node data and final
 * members (UpdateModelforATOP), then serialized. Opening a file deserializes it into CSM1, refills
 * both grids and queues a rebuild. _currentProject and _projectName are shared by create, save-as,
 * open and close, and MSaveCurrrentProject relies on them being set. MInitializes must run before
 * the save, open and fill methods, which all use the references it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Text.Json;
using System.IO;

using WELRENEX.Models;
using WELRENEX.ATOP;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public class CFiles
    {

        /// <summary>
        /// Folder of the current project. When it is empty, no project is open, and
        /// MSaveCurrrentProject asks for one first.
        /// </summary>
        private string _currentProject = string.Empty;
        private string _projectName = string.Empty;
        public CMainframe _MF1 {  get; set; }
        public Form104 _F104 { get; set; }
        public Form106 _F106 { get; set; } 
        public string CurrentProjectName
        {
            get { return _projectName; }
        }

        /// <summary>
        /// Stores the main frame and the node (Form104) and beam (Form106) forms, whose
        /// dataGridView1 grids the save and fill methods read and write.
        /// </summary>
        public void MInitializes(CMainframe AMF1, Form104 AF104, Form106 AF106)
        {
            _MF1 = AMF1;
            _F104 = AF104;
            _F106 = AF106;
        }

        public bool MCreateProject(string projectname, string location)
        {
            // Both values must be non-blank. A blank project name gets the same message, which
            // only mentions the location.
            if (string.IsNullOrWhiteSpace(projectname) || string.IsNullOrWhiteSpace(location))
            {
                MessageBox.Show("Please enter a valid location path.");
                return false;
            }

            // Any failure while creating the folders, such as a bad path or denied access, is
            // shown in a message box and returned as false. In that case the previous project
            // folder and name are left unchanged.
            try
            {
                // Ensure the OUTPUT folder exists
                if (!Directory.Exists(location))
                {
                    Directory.CreateDirectory(location);
                }

                // Create the project folder "INSIDE" the selected location
                // Example: location = "C:\OUTPUT", projectname = "NIS" -> "C:\OUTPUT\NIS"
                string projectFolderPath = Path.Combine(location, projectname);

                if (!Directory.Exists(projectFolderPath))
                {
                    Directory.CreateDirectory(projectFolderPath);
                }

                // Set the global variable so MSaveCurrrentProject knows where to go
                _currentProject = projectFolderPath;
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
        /// Clearing both values makes the next MSaveCurrrentProject open the create-project dialog
        /// instead of writing to the old path.
        /// </summary>
        public void CloseCurrentProject()
        {
            _currentProject = string.Empty;
            _projectName = string.Empty;
        }

        /// <summary>
        /// Writes to the given path exactly as passed. Later MSaveCurrrentProject calls use the
        /// folder and base name taken from it, with a .str extension: "C:\OUTPUT\NIS\NIS.str" gives
        /// folder "C:\OUTPUT\NIS" and name "NIS". File and serialization errors are not caught
        /// here, and the target is already changed before the write.
        /// </summary>
        public void SaveASProject(string filePath)
        {
            // Update model from UI before saving
            UpdateModelFromUI();
            // Save project
            _currentProject = Path.GetDirectoryName(filePath);        
            _projectName = Path.GetFileNameWithoutExtension(filePath);
            var options = new JsonSerializerOptions { WriteIndented = true };
            // Serializes CSM1 after UpdateModelFromUI has replaced its node and beam lists.
            string json = JsonSerializer.Serialize(_MF1.CSM1, options);
            File.WriteAllText(filePath, json);
            MessageBox.Show("Project saved successfully.");          
        }

        /// <summary>
        /// Returns false when the dialog is cancelled, or when it closes with OK but no project
        /// folder has been set. Returns true once the file is written, and shows no message.
        /// </summary>
        public bool MSaveCurrrentProject(Form101 AF101)
        {
            // If project not created yet → ask first
            if (string.IsNullOrEmpty(_currentProject))
            {
                using (Form116 F116 = new Form116(_MF1,AF101))
                {
                    F116.StartPosition = FormStartPosition.CenterScreen;
                    if (F116.ShowDialog() != DialogResult.OK)
                    {
                        return false; 
                    }
                }

                // After creation, path is already set
                if (string.IsNullOrEmpty(_currentProject))
                    return false;
            }

            // Now save normally
            string filePath = Path.Combine(_currentProject, _projectName + ".str");
            

            // Update model from UI before saving
            UpdateModelFromUI();

            // Save project
            _currentProject = Path.GetDirectoryName(filePath);

            var options = new JsonSerializerOptions { WriteIndented = true };
            string json = JsonSerializer.Serialize(_MF1.CSM1, options);

            File.WriteAllText(filePath, json);

            return true;
        }

        /// <summary>
        /// Replaces CSM1's node and beam lists with the grid contents. Each grid's new-row
        /// placeholder is skipped.
        /// </summary>
        public void UpdateModelFromUI()
        {
            _MF1.CSM1.Nodes.Clear();

            foreach (DataGridViewRow row in _F104.dataGridView1.Rows)
            {
                if (!row.IsNewRow)
                {
                    // Node columns are read by position 0 to 11, the same order FillNodeGrid
                    // writes. An empty or unparsable cell makes TryParse leave the value 0, so a
                    // blank X cell saves as 0.
                    int.TryParse(row.Cells[0].Value?.ToString(), out int nodeId);
                    double.TryParse(row.Cells[6].Value?.ToString(), out double x);
                    double.TryParse(row.Cells[7].Value?.ToString(), out double y);
                    double.TryParse(row.Cells[8].Value?.ToString(), out double z);
                    double.TryParse(row.Cells[9].Value?.ToString(), out double vx);
                    double.TryParse(row.Cells[10].Value?.ToString(), out double vy);
                    double.TryParse(row.Cells[11].Value?.ToString(), out double vz);

                    _MF1.CSM1.Nodes.Add(new CNodeD
                    {
                        ID = nodeId,
                        SITE = row.Cells[1].Value?.ToString(),
                        ZONE = row.Cells[2].Value?.ToString(),
                        DEPARTMENTNAME = row.Cells[3].Value?.ToString(),
                        STRUCTURENAME = row.Cells[4].Value?.ToString(),
                        NODENAME = row.Cells[5].Value?.ToString(),
                        X = x,
                        Y = y,
                        Z = z,
                        Vx = vx,
                        Vy = vy,
                        Vz = vz
                    });
                }
            }


            _MF1.CSM1.Beams.Clear();

            foreach (DataGridViewRow row in _F106.dataGridView1.Rows)
            {
                if (!row.IsNewRow)
                {
                    // Beam cells are read by column name, so the beam grid needs a column for each
                    // of these names. An empty StartNode, EndNode, SO or EO cell is saved as
                    // "0,0,0"; other empty cells are saved as null.
                    _MF1.CSM1.Beams.Add(new CBeamD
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
                    });
                }
            }

        }

        /// <summary>
        /// Builds the model from the node data and optimised members, not from the grids. The
        /// project target is left as it is, so a later MSaveCurrrentProject still saves the project.
        /// </summary>
        public void SaveProjectforATOP(string filePath)
        {    
            // Update model from UI before saving
            UpdateModelforATOP();

            // Save project
            var options = new JsonSerializerOptions { WriteIndented = true };
            string json = JsonSerializer.Serialize(_MF1.CSM1, options);
            File.WriteAllText(filePath, json);
            MessageBox.Show("ATOP Project saved successfully.");          
        }

        /// <summary>
        /// Unlike UpdateModelFromUI, this ignores both grids, so grid edits not copied into CND1 or
        /// CFML1 are not saved.
        /// </summary>
        public void UpdateModelforATOP()
        {
            _MF1.CSM1.Nodes.Clear();

            foreach (CNodeData row in _MF1.CND1._Nodes)
            {
                CNodeD nod = new CNodeD();

                nod.ID = row.ID;
                nod.SITE = row.Site;
                nod.ZONE = row.Zone;
                nod.DEPARTMENTNAME = row.Deptname;
                nod.STRUCTURENAME = row.StructureName;              
                nod.NODENAME = row.Nodename;
                nod.X = row.Coordinates.X;
                nod.Y = row.Coordinates.Y;
                nod.Z = row.Coordinates.Z;
                // Scoords fills Vx, Vy and Vz, the same fields the node grid shows in columns 9 to
                // 11.
                nod.Vx = row.Scoords.X;
                nod.Vy = row.Scoords.Y;
                nod.Vz = row.Scoords.Z;
    
                _MF1.CSM1.Nodes.Add(nod);

            }

            _MF1.CSM1.Beams.Clear();

            // Beam IDs are renumbered 1, 2, 3 and so on in member order, rather than taken from
            // the members.
            int bid = 1;

            foreach (CFinalMembers row in _MF1.CFML1._Members)
            {
                // Site, zone, department, structure and VIEWPROFILE are never set here, so they
                // keep the defaults of a new CBeamD.
                CBeamD bm = new CBeamD();

                bm.ID = bid;
                bm.BeamName = row.MemBeamNumber;
                // Node coordinates are written in parentheses, for example "(1,2,3)", while the
                // offsets below are written without them, for example "0,0,0".
                bm.StartNode = $"({row.MemFirstNodeCoordinates.X},{row.MemFirstNodeCoordinates.Y},{row.MemFirstNodeCoordinates.Z})";
                bm.EndNode = $"({row.MemLastNodeCoordinates.X},{row.MemLastNodeCoordinates.Y},{row.MemLastNodeCoordinates.Z})";
                bm.SECTIONNAME = row.MemProperty;
                bm.PROFILETYPE = row.MemShapeCode;
                bm.MATERIALNAME = row.MemMaterial;
                bm.BETAVALUE = row.MemBeta;
                bm.D = row.MemD.ToString();
                bm.BF = row.MemBF.ToString();
                bm.TF = row.MemTF.ToString();
                bm.TW = row.MemTW.ToString();

                bm.SRELEASES = row.MemStartRel.ToString();
                bm.ERELEASES = row.MemEndRel.ToString();

                bm.SOFFSET = $"{row.MemStartOffset.X}," + $"{row.MemStartOffset.Y}," + $"{row.MemStartOffset.Z}";
                bm.EOFFSET = $"{row.MemEndOffset.X}," + $"{row.MemEndOffset.Y}," + $"{row.MemEndOffset.Z}";

                bid++;

                _MF1.CSM1.Beams.Add(bm);

            }

        }

        /// <summary>
        /// The project folder and name are set before the file is read, so they change even if
        /// reading or parsing throws or the file holds null.
        /// </summary>
        public void OpenProject(string filePath)
        {
            _currentProject = Path.GetDirectoryName(filePath);
            _projectName = Path.GetFileNameWithoutExtension(filePath);
            string json = File.ReadAllText(filePath);
            CSaveModel model = JsonSerializer.Deserialize<CSaveModel>(json);

			// A file whose JSON is just null leaves the model and the grids as they were.
			if (model == null)
				return;

			_MF1.CSM1 = model;

			// Both grids are cleared and refilled from the loaded lists, so their previous rows
			// are lost.
			FillNodeGrid(_MF1.CSM1.Nodes);
			FillBeamGrid(_MF1.CSM1.Beams);
			_MF1.QueueRebuild(model);

            _MF1._stsAddBeam = "Yes";
            _MF1._stsAddNode = "Yes";
        }

        /// <summary>
        /// Adds one row per node, in the column order that UpdateModelFromUI reads back by index.
        /// </summary>
        public void FillNodeGrid(List<CNodeD> nodes)
        {
            DataGridView dgv = _F104.dataGridView1;

            dgv.Rows.Clear();

            foreach (var n in nodes)
            {          

                dgv.Rows.Add(
                    n.ID, 
                    n.SITE,
                    n.ZONE,
                    n.DEPARTMENTNAME,
                    n.STRUCTURENAME,
                    n.NODENAME,                   
                    n.X, n.Y, n.Z,
                    n.Vx, n.Vy, n.Vz);
            }
        }

        /// <summary>
        /// Values are added by position, so the beam grid's columns must be in this order for
        /// UpdateModelFromUI, which reads by name, to put each value back in its own field.
        /// </summary>
        public void FillBeamGrid(List<CBeamD> beams)
        {
            DataGridView bg = _F106.dataGridView1;

            bg.Rows.Clear();

            foreach (var b in beams)
            {             
                bg.Rows.Add(
                    b.ID,
                    b.PROFILETYPE,
                    b.SECTIONNAME,
                    b.MATERIALNAME,
                    b.BETAVALUE,
                    b.SITE,
                    b.ZONE,
                    b.DEPARTMENTNAME,
                    b.STRUCTURENAME,
                    b.BeamName,
                    b.StartNode,
                    b.EndNode,
                    b.VIEWPROFILE,
                    b.SRELEASES,
                    b.ERELEASES,
                    b.D,
                    b.BF,
                    b.TF,
                    b.TW,
                    b.SOFFSET,
                    b.EOFFSET

                    );
            }
        }

        /// <summary>
        /// Writes the same twelve node values, in the same order, to the same node grid as
        /// FillNodeGrid.
        /// </summary>
        public void FillGroupGrid(List<CNodeD> nodes)
        {
            DataGridView dgv = _F104.dataGridView1;
            dgv.Rows.Clear();

            foreach (var n in nodes)
            {

                dgv.Rows.Add(
                    n.ID,
                    n.SITE,
                    n.ZONE,
                    n.DEPARTMENTNAME,
                    n.STRUCTURENAME,
                    n.NODENAME,
                    n.X, n.Y, n.Z,
                    n.Vx, n.Vy, n.Vz);
            }
        }

    }
}
