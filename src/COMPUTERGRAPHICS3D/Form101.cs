/*
 * Form101 is the top strip of the editor. It holds the menus, a view picker and labels for the
 * screen and world position of the cursor. On load it builds the shared child forms, hands them to
 * the components of the CMainframe MF1 through their initialize calls, lays out the windows across
 * the primary screen, and starts MF1.MMainwindow on a separate STA thread. Menu handlers then
 * either set flags on MF1 or open child forms inside Form107 as MDI children. MF1 holds all model
 * state, and its click and move events can arrive from the render thread, so those handlers
 * marshal back to this form's thread with Invoke.
 */
using WELRENEX;
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace COMPUTERGRAPHICS3D
{
    public partial class Form101 : Form
    {
        // Function Calls Object for Forms Created Separately
        public Form103 _F103 { get; set; }
        /// <summary>
        /// Some of these are created once in Form101_Load and reused (Form104, Form106, Form114,
        /// Form125 and others), some are recreated only when null or disposed (Form105, Form119,
        /// Form126, Form128), and the rest are replaced by a new instance on every click of their
        /// menu item.
        /// </summary>
        public Form104 _F104 { get; set; }
        public Form106 _F106 { get; set; }
        public Form102 _F102 { get; set; }
        public Form107 _F107 { get; set; }
        public Form109 _F109 { get; set; }
        public Form110 _F110 { get; set; }
        public Form111 _F111 { get; set; }
        public Form112 _F112 { get; set; }
        public Form113 _F113 { get; set; }
        public Form114 _F114 { get; set; }
        public Form115 _F115 { get; set; }
        public Form105 _F105 { get; set; }
        public Form116 _F116 { get; set; }
        public Form118 _F118 { get; set; }
        public Form119 _F119 { get; set; }
        public Form121 _F121 { get; set; }
        public Form122 _F122 { get; set; }
        public Form123 _F123 { get; set; }
        public Form124 _F124 { get; set; }
        public Form125 _F125 { get; set; }
        public Form126 _F126 { get; set; }
        public Form128 _F128 { get; set; }

        // Function Calls
        public CMainframe MF1 = new CMainframe();

        // Form Constructor
        public Form101()
        {
            // InitializeComponent must run first, because it creates ViewSelector before the items
            // are added to it.
            InitializeComponent();
            // These four texts are matched in ViewSelector_SelectedIndexChanged, where "Isometric"
            // is shortened to the tag "Iso" and the other three pass through unchanged.
            ViewSelector.Items.Add("Front");
            ViewSelector.Items.Add("Side");
            ViewSelector.Items.Add("Top");
            ViewSelector.Items.Add("Isometric");
            // MF1 raises these events while the render thread runs, so both handlers check
            // InvokeRequired before touching the labels.
            MF1.ScreenClicked += MScreenclicked;
            MF1.ScreenMouseMoved += MCursormoves;
        }

        private void Form101_Load(object sender, EventArgs e)
        {
            Text = "Welrenex - Untitled";
            // The form switches to DPI scaling at load time, after the designer has set Font
            // scaling.
            AutoScaleMode = AutoScaleMode.Dpi;

            // Initialize individual forms using Funtion Calls
            _F104 = new Form104(MF1) { Name = "Form104" };
            // Form104 is created first because MF1, Form106 and Form114 all receive this same
            // instance.
            MF1.Gfn = _F104;
            _F106 = new Form106(MF1, _F104) { Name = "Form106" };
            MF1.Gfb = _F106;
            // Form102 and Form107 are owned by this form. That keeps them above it, and MLayoutset
            // places them as the left and right panels.
            _F102 = new Form102(MF1) { Name = "Form102", Owner = this };
            _F107 = new Form107() { Name = "Form107", Owner = this };
            _F114 = new Form114(MF1, _F104) { Name = "Form114" };
            _F124 = new Form124(MF1) { Name = "Form124" };
            _F125 = new Form125(MF1) { Name = "Form125" };
            _F118 = new Form118(MF1) { Name = "Form118" };
            // Form105 takes Form118 and Form124, so those two are built before it. MF1 also keeps
            // a reference to Form105, and that reference has to be refreshed whenever Form105 is
            // replaced.
            _F105 = new Form105(MF1, _F118, _F124) { Name = "Form105" };
            MF1._F105 = _F105;
            _F111 = new Form111(MF1) { Name = "Form111" };

            // Fixed border styles
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // The two side panels have no border, so the sizes from MLayoutset are their full
            // outer size.
            _F102.FormBorderStyle = FormBorderStyle.None;
            _F107.FormBorderStyle = FormBorderStyle.None;

            // Initialize Functions Calls
            MF1.CDI1.MInitialize(MF1, _F104, _F106, _F111);
            MF1.CAB1.MInitialize(MF1, _F106, _F104, _F105);
            MF1.CD1.MIntialize(MF1, _F104, _F106);
            MF1.CE1.MIntialize(MF1, _F104, _F106);
            MF1.CBC1.MIntialize(MF1);
            MF1.CFS1.MInitializes(MF1, _F104, _F106);
            MF1.CBD1.MInitialize(MF1, _F102);
            MF1.CIFCEXP1.MInitialize(MF1);
            MF1.CEF1.MInitialize(MF1, _F102, _F105);
            MF1.CBD1.CBS1.MInitialize(MF1);
            MF1.CND1.CNS1.MInitialize(MF1);
            MF1.CCDL1.MInitialize(MF1);
            MF1.CBXL1.MInitialize(MF1);
            MF1.CBZL1.MInitialize(MF1);
            MF1.CFML1.MInitialize(MF1);
            MF1.CLZML1.MInitialize(MF1);
            MF1.CDMNS1.MInitialize(MF1);
            MF1.CRA1.MIntialize(MF1);
            MF1.CP1.MInitialize(MF1, _F105, _F125);
            MF1.CXLS1.MInitialize(MF1);
            MF1.CR1.MInitialize(MF1);
            MF1.CSB1.MInitialize(MF1);
            MF1.CDSC1.MInitialize(MF1);
            MF1.CVD1.MInitialize(MF1);
            MF1.CFC1.MInitialize(MF1);
            MF1.CVV1.MIntialize(MF1);
            // The thread is created here but started only after MLayoutset. This way Form102 and
            // Form107 are already sized and shown when MMainwindow receives them.
            var thread = new Thread(() => MF1.MMainwindow(_F102, _F107, this));

            MLayoutset();

            // Thread Attribues
            thread.SetApartmentState(ApartmentState.STA);
            // The thread is marked STA before Start, since the apartment state cannot be changed
            // once the thread runs. The render loop then lives on its own thread while this
            // thread's message loop keeps serving the menus.
            thread.Start();
        }

        /// <summary>
        /// Splits the primary screen's working area into three parts. This form takes the top 15%,
        /// and Form102 and Form107 take the left and right 15% strips of the remaining height. For
        /// a 1920x1040 working area: this form is at (0,0) and 1920x156, Form102 is at (0,156) and
        /// 288x884, and Form107 is at (1632,156) and 288x884. The band between x=288 and x=1632 is
        /// left free.
        /// </summary>
        public void MLayoutset()
        {
            // Get the working area of the primary screen
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            int screenWidth = workingArea.Width;
            int screenHeight = workingArea.Height;

            // Calculate heights and widths based on percentages
            int form101Height = (int)(screenHeight * 0.15);
            int form102Width = (int)(screenWidth * 0.15);

            // Manual start position makes Windows Forms use the Location set here instead of
            // choosing its own place.
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            Size = new Size(screenWidth, form101Height);

            _F102.StartPosition = FormStartPosition.Manual;
            _F102.Location = new Point(0, form101Height);
            _F102.Size = new Size(form102Width, screenHeight - form101Height);
            // Show is called on every layout pass. A freshly created Form102 from ReloadProjectUI
            // becomes visible here.
            _F102.Show();

            _F107.StartPosition = FormStartPosition.Manual;
            _F107.Location = new Point(screenWidth - form102Width, form101Height);
            _F107.Size = new Size(form102Width, screenHeight - form101Height);
            _F107.Show();
        }

        // Mouse Click Event
        public void MScreenclicked(object sender, CMainframe.ScreenClickevent e)
        {
            // When called from another thread, the method re-runs itself on this form's thread
            // through Invoke and then returns. Invoke blocks the caller until the labels are
            // updated.
            if (InvokeRequired)
            {
                Invoke(new Action(() => MScreenclicked(sender, e)));
                return;
            }

            // Screen values come from the event arguments. World values are read from MF1 at the
            // moment the handler runs on the UI thread.
            lblScreenX.Text = e.X.ToString();
            lblScreenY.Text = e.Y.ToString();
            lblScreenZ.Text = e.Z.ToString();

            lblWorldX.Text = MF1.WorldX.ToString();
            lblWorldY.Text = MF1.WorldY.ToString();
            lblWorldZ.Text = MF1.WorldZ.ToString();

            // Each label is shown only when its text has a non-blank value. The designer gives the
            // value labels no text and zero width.
            lblScreenX.Visible = !string.IsNullOrWhiteSpace(lblScreenX.Text);
            lblScreenY.Visible = !string.IsNullOrWhiteSpace(lblScreenY.Text);
            lblScreenZ.Visible = !string.IsNullOrWhiteSpace(lblScreenZ.Text);

            lblWorldX.Visible = !string.IsNullOrWhiteSpace(lblWorldX.Text);
            lblWorldY.Visible = !string.IsNullOrWhiteSpace(lblWorldY.Text);
            lblWorldZ.Visible = !string.IsNullOrWhiteSpace(lblWorldZ.Text);


        }

        // Mouse Move Event
        public void MCursormoves(object sender, CMainframe.ScreenClickevent e)
        {
            // This handler marshals in the same way as MScreenclicked. It does not change Visible,
            // so the labels keep whatever visibility the last click set.
            if (InvokeRequired)
            {
                Invoke(new Action(() => MCursormoves(sender, e)));
                return;
            }
            lblScreenX.Text = e.X.ToString();
            lblScreenY.Text = e.Y.ToString();
            lblScreenZ.Text = e.Z.ToString();

            lblWorldX.Text = MF1.WorldX.ToString();
            lblWorldY.Text = MF1.WorldY.ToString();
            lblWorldZ.Text = MF1.WorldZ.ToString();
        }

        // View ToolStripMenu Items
        private void showToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The node number setting is only a flag on MF1. Nothing here forces a redraw.
            MF1._stsnodeText = true; // Set the flag to show node names
        }
        private void hideToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            MF1._stsnodeText = false; // Set the flag to hide node names

        }
        private void showToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Invalidate repaints this form, not the render window. The beam number setting itself
            // lives in MF1._stsbeamText.
            MF1._stsbeamText = true;
            Invalidate();
        }
        private void hideToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            MF1._stsbeamText = false;
            Invalidate();
        }

        // Add Tool Strip Menu Items
        private void nodeToolStripMenuItem_Click(object sender, EventArgs e) // Create Nodes
        {
            // A new Form103 is built on every click and opened inside Form107. Dock Fill makes it
            // cover Form107's client area. It receives the shared node table and Form102.
            _F103 = new Form103(MF1, _F104, _F102)
            {
                MdiParent = _F107,
                StartPosition = FormStartPosition.CenterParent,
                FormBorderStyle = FormBorderStyle.FixedSingle,
                Dock = DockStyle.Fill
            };
            _F103.Show();
        }
        private void nodeDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Load instance of Form104 is reused, not recreated, because MF1 and other forms
            // hold it. The form is shown if hidden, restored if minimized, then activated and
            // raised.
            _F104.MdiParent = _F107;  // assuming you have a Form107 instance
            _F104.StartPosition = FormStartPosition.CenterParent;
            _F104.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F104.Dock = DockStyle.Fill;
            if (!_F104.Visible)
            {
                _F104.Show();
            }
            if (_F104.WindowState == FormWindowState.Minimized)
            {
                _F104.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F104.Activate();
            _F104.BringToFront();
        }
        private void lineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing a modeless form disposes it, so a closed Form105 is rebuilt here. The three
            // initialize calls that took Form105 at Load run again so that they hold the new
            // instance.
            if (_F105 == null || _F105.IsDisposed)
            {
                _F105 = new Form105(MF1, _F118, _F124);
                _F105.Name = "Form105";
                // The holders set in Load would keep the disposed instance.
                MF1._F105 = _F105;
                MF1.CAB1.MInitialize(MF1, _F106, _F104, _F105);
                MF1.CEF1.MInitialize(MF1, _F102, _F105);
                MF1.CP1.MInitialize(MF1, _F105, _F125);
            }
            _F105.MdiParent = _F107;
            _F105.StartPosition = FormStartPosition.CenterParent;
            _F105.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F105.Dock = DockStyle.Fill;
            // Show runs before the Visible check, so by the check the form is normally visible and
            // the else branch brings it to the front.
            _F105.Show();
            if (!_F105.Visible)
            {
                _F105.Show();
            }

            else
            {
                _F105.BringToFront();
            }
        }
        private void beamDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shared beam table from Load is reused in the same way as the node table.
            _F106.MdiParent = _F107;  // assuming you have a Form107 instance
            _F106.StartPosition = FormStartPosition.CenterParent;
            _F106.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F106.Dock = DockStyle.Fill;
            if (!_F106.Visible)
            {
                _F106.Show();
            }
            if (_F106.WindowState == FormWindowState.Minimized)
            {
                _F106.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F106.Activate();
            _F106.BringToFront();
        }

        // Copy Tool Strip Menu Items
        private void nodeToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The designer wires this handler to Select > Node. A new Form109 is built per click
            // and gets the shared node table through its _F104 property.
            _F109 = new Form109(MF1);
            _F109._F104 = _F104;
            _F109.MdiParent = _F107;
            _F109.StartPosition = FormStartPosition.CenterParent;
            _F109.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F109.Dock = DockStyle.Fill;
            if (!_F109.Visible)
            {
                _F109.Show();
            }
            if (_F109.WindowState == FormWindowState.Minimized)
            {
                _F109.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F109.Activate();
            _F109.BringToFront();
        }
        private void beamToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Wired to Select > Beam. Each click builds a new Form110 inside Form107.
            _F110 = new Form110(MF1);
            _F110.MdiParent = _F107;
            _F110.StartPosition = FormStartPosition.CenterParent;
            _F110.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F110.Dock = DockStyle.Fill;
            if (!_F110.Visible)
            {
                _F110.Show();
            }
            if (_F110.WindowState == FormWindowState.Minimized)
            {
                _F110.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F110.Activate();
            _F110.BringToFront();
        }
        private void displaySelectedItemDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Load instance, which CDI1 refreshes after a delete, is filled with the current
            // node and beam selection before it is shown. It has no MdiParent, so it opens as a
            // window of its own.
            _F111.MLoadselectednode();
            _F111.MLoadselectedbeam();
            if (!_F111.Visible)
            {
                _F111.Show();
            }
            if (_F111.WindowState == FormWindowState.Minimized)
            {
                _F111.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F111.Activate();
            _F111.BringToFront();
        }

        // Edit Tool Strip Menu Items
        private void nodeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Wired to Edit > Copy > Node. Each click builds a new Form112.
            _F112 = new Form112(MF1);
            _F112.MdiParent = _F107;
            _F112.StartPosition = FormStartPosition.CenterParent;
            _F112.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F112.Dock = DockStyle.Fill;
            if (!_F112.Visible)
            {
                _F112.Show();
            }
            if (_F112.WindowState == FormWindowState.Minimized)
            {
                _F112.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F112.Activate();
            _F112.BringToFront();
        }
        private void beamToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Wired to Edit > Copy > Beam. Edit > Copy > Stairs opens the same Form113 type.
            _F113 = new Form113(MF1);
            _F113.MdiParent = _F107;
            _F113.StartPosition = FormStartPosition.CenterParent;
            _F113.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F113.Dock = DockStyle.Fill;
            if (!_F113.Visible)
            {
                _F113.Show();
            }
            if (_F113.WindowState == FormWindowState.Minimized)
            {
                _F113.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F113.Activate();
            _F113.BringToFront();
        }


        // ViewList ToolStrips
        private void setCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Form114 is the Load instance. ViewSelector_SelectedIndexChanged also refreshes it,
            // so its fields follow camera changes made from the view picker.
            _F114.MdiParent = _F107;
            _F114.StartPosition = FormStartPosition.CenterParent;
            _F114.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F114.Dock = DockStyle.Fill;
            if (!_F114.Visible)
            {
                _F114.Show();
            }
            if (_F114.WindowState == FormWindowState.Minimized)
            {
                _F114.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F114.Activate();
            _F114.BringToFront();
        }

        // Delete Tool Strips
        private void nodeToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Deletes whatever nodes are currently selected, through CDI1, which received the
            // node, beam and selected-item forms at Load.
            MF1.CDI1.MDeleteSelectedNode();
        }
        private void beamToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            MF1.CDI1.MDeleteSelectedBeams();
        }

        // Move Selected Elements
        private void beamToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Wired to Edit > Move > Beam. Edit > Move > Stairs opens the same Form115 type.
            _F115 = new Form115(MF1);
            _F115.MdiParent = _F107;
            _F115.StartPosition = FormStartPosition.CenterParent;
            _F115.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F115.Dock = DockStyle.Fill;
            if (!_F115.Visible)
            {
                _F115.Show();
            }
            if (_F115.WindowState == FormWindowState.Minimized)
            {
                _F115.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F115.Activate();
            _F115.BringToFront();
        }

        // File Tool Strip
        private void newFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The save prompt appears only when a project name is set. Yes saves and then closes,
            // No closes without saving, and Cancel leaves everything as it is. With no current
            // project, the dialog opens directly. If that dialog is later cancelled, the old
            // project stays closed and no new one is made.
            if (!string.IsNullOrEmpty(MF1.CFS1.CurrentProjectName))
            {
                var result = MessageBox.Show(
                    "Do you want to save it before creating a new project?",
                    "Save Project",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question
                );

                if (result == DialogResult.Cancel)
                    return;

                if (result == DialogResult.Yes)
                    MF1.CFS1.MSaveCurrrentProject(this);

                MF1.CFS1.CloseCurrentProject();
            }

            // Open SaveFileDialog only if user clicked "Yes" or "No"
            CreateNewProjectWithSaveDialog();
        }
        private void CreateNewProjectWithSaveDialog()
        {
            using (SaveFileDialog save = new SaveFileDialog())
            {
                save.InitialDirectory = @"C:";
                save.Title = "Create New Project";
                save.Filter = "Welrenex Project (*.welrenex)|*.welrenex|All Files (*.*)|*.*";

                // The dialog is owned by this form, so it stays above the editor strip.
                if (save.ShowDialog(this) != DialogResult.OK)
                    return;

                // For example, "D:\Work\Tower.welrenex" gives the project name "Tower" and the
                // folder "D:\Work". GetDirectoryName returns null for a root path, and a name that
                // is only an extension has an empty name; both are refused below.
                string fullPath = save.FileName;
                string projectName = Path.GetFileNameWithoutExtension(fullPath);
                string parentFolder = Path.GetDirectoryName(fullPath);

                if (string.IsNullOrWhiteSpace(projectName) || string.IsNullOrWhiteSpace(parentFolder))
                {
                    MessageBox.Show("Invalid project location.", "Create Project", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // MCreateProject reports success as a bool. Only on success does the title change
                // and the whole window set get rebuilt.
                bool created = MF1.CFS1.MCreateProject(projectName, parentFolder);

                if (created)
                {
                    Text = $"Welrenex - {projectName}";
                    ReloadProjectUI();
                }
                else
                {
                    MessageBox.Show("Failed to create the project.", "Create Project", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }


        }
        /// <summary>
        /// Rebuilds the windows for a new project. The render window, Form102 and Form105 are torn
        /// down, the model lists are emptied, and a new render thread starts with a fresh Form102.
        /// A fresh Form105 goes to the holders of the old one. Form107 is kept and reused.
        /// </summary>
        public void ReloadProjectUI()
        {
            if (MF1.MW != null)
            {
                // Close only asks the render thread to stop. Start sets MW to null once that
                // thread has left its loop, so no frame still draws through MW, and from then on
                // Form101_Resize returns early while the windows are being rebuilt.
                var window = MF1.MW;
                window.Close();
                while (MF1.MW == window) Application.DoEvents();
            }
            // The old Form102 and Form105 are closed and disposed, and new instances take their
            // place, because a disposed form cannot be shown again.
            if (_F102 != null)
            {
                _F102.Close();
                _F102.Dispose();
            }
            if (_F105 != null)
            {
                _F105.Close();
                _F105.Dispose();
            }
            // Re-initialize the Form102, and a new Form105 for the holders of the disposed one
            _F102 = new Form102(MF1);
            _F105 = new Form105(MF1, _F118, _F124) { Name = "Form105" };
            MF1._F105 = _F105;
            MF1.CAB1.MInitialize(MF1, _F106, _F104, _F105);
            MF1.CP1.MInitialize(MF1, _F105, _F125);
            // CBD1 and CEF1 received the old Form102 at Load, so they are re-initialized with the
            // new one. The other components' initialize calls took neither Form102 nor Form105 and
            // are not repeated.
            MF1.CBD1.MInitialize(MF1, _F102);
            MF1.CEF1.MInitialize(MF1, _F102, _F105);

            // Remove border
            _F102.FormBorderStyle = FormBorderStyle.None;

            // Clear the relevant data
            ClearScene();

            // Restart UI
            MLayoutset();

            // The restart follows the same order as Load. MLayoutset has already shown the new
            // Form102 before the thread passes it to MMainwindow.
            var thread = new Thread(() => MF1.MMainwindow(_F102, _F107, this));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Empties the model lists, the selection lists and the copy lists, plus every list the
        /// ATOP export builds, all held by components of MF1. The forms created at Load keep their
        /// instances; only their contents are reset.
        /// </summary>
        public void ClearScene()
        {
            MF1.CND1._Nodes.Clear();
            MF1.CBD1._Beams.Clear();
            MF1.CG1._GroupList.Clear();
            MF1.CP1.Plates.Clear();
            MF1.CE1.MidNodes.Clear();
            MF1.CE1.NewInsertNodes.Clear();
            MF1.CD1.ReleaseNodes.Clear();
            MF1.CND1.CNS1._Selectednodes.Clear();
            MF1.CBD1.CBS1._Selectedbeams.Clear();
            MF1.CNC1._Copynodes.Clear();
            MF1.CNC1._Nodelist.Clear();
            MF1.CBC1._Copybeams.Clear();
            MF1.CBC1._Beamlist.Clear();
            MF1.CPL1._ProfileList.Clear();
            MF1.CSM1.Nodes.Clear();
            MF1.CSM1.Beams.Clear();
            MF1.CFML1._Members.Clear();
            MF1.CD1.ReleaseNodes.Clear();
            MF1.CBXL1._BeamListX.Clear();
            MF1.CBXL1.uniqueYZ.Clear();
            MF1.CBXL1._ArrangedBeamXList.Clear();
            MF1.CBXL1._FinalBeamXList.Clear();
            MF1.CBZL1._BeamListZ.Clear();
            MF1.CBZL1.uniqueXY.Clear();
            MF1.CBZL1._ArrangedBeamZList.Clear();
            MF1.CBZL1._FinalBeamZList.Clear();
            MF1.CBZL1._BracingList.Clear();
            MF1.CCDL1._ColNodes.Clear();
            MF1.CCDL1._nodeData.Clear();
            MF1.CCDL1._ReleasesData.Clear();
            MF1.CCDL1._beamData.Clear();
            MF1.CCDL1._MemberList.Clear();
            MF1.CCDL1.uniqueXZ.Clear();
            MF1.CCDL1._ArrangedColumnList.Clear();
            MF1.CCDL1._FinalColumnList.Clear();
            // The tables are emptied too, as a later Save writes the node and beam grids.
            _F104.MPrintnodelist();
            _F106.MPrintbeamlist();
            // Form118's grid rows and Form124's plate combo are emptied directly, while Form125 is
            // reprinted from the now empty plate list.
            _F118.dataGridView1.Rows.Clear();
            _F124.comboPlate.Items.Clear();
            _F125.MPrintPlateList();
        }

        // Group
        private void groupToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // A Form119 is kept between clicks and rebuilt only once it has been closed and
            // disposed. Because Show runs first, the else branch normally raises it.
            if (_F119 == null || _F119.IsDisposed)
            {
                _F119 = new Form119(MF1);
                _F119.Name = "Form119";
            }
            _F119.MdiParent = _F107;
            _F119.StartPosition = FormStartPosition.CenterParent;
            _F119.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F119.Dock = DockStyle.Fill;
            _F119.Show();
            if (!_F119.Visible)
            {
                _F119.Show();
            }

            else
            {
                _F119.BringToFront();
            }

        }

        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Beam end display is switched with the strings "Yes" and "No" rather than a bool.
            MF1.MBeamendsstatus("Yes");
        }

        private void hideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MF1.MBeamendsstatus("No");
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Save As writes a .str file inside a folder named after the structure. Choosing
            // "D:\Work\Tower.str" creates "D:\Work\Tower" and saves to "D:\Work\Tower\Tower.str".
            // CreateDirectory does nothing if the folder already exists.
            using (SaveFileDialog project = new SaveFileDialog())
            {
                project.Filter = "Structure File (*.str)|*.str";
                project.Title = "Create Project";
                if (project.ShowDialog() == DialogResult.OK)
                {
                    string folderPath = Path.GetDirectoryName(project.FileName);
                    string structureName = Path.GetFileNameWithoutExtension(project.FileName);

                    // Create the folder with the structure name
                    string structureFolder = Path.Combine(folderPath, structureName);

                    // Ensure the folder is created
                    Directory.CreateDirectory(structureFolder);

                    // Create the full file path inside the name-based folder
                    string fullPath = Path.Combine(structureFolder, structureName + ".str");

                    // Function Calls
                    MF1.CFS1.SaveASProject(fullPath);
                }
            }
        }

        private void projectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The title uses the name of the file's parent folder, not the file name. For
            // "D:\Work\Tower\Tower.str" it becomes "Welrenex - Tower", which matches the layout
            // Save As produces. Unlike New, this path does not rebuild the windows.
            using (OpenFileDialog open = new OpenFileDialog())
            {
                open.Filter = "Structure File (*.str)|*.str";

                if (open.ShowDialog() == DialogResult.OK)
                {
                    MF1.CFS1.OpenProject(open.FileName);

                    // Assuming the Form object is `this`
                    DirectoryInfo parentFolder = new DirectoryInfo(Path.GetDirectoryName(open.FileName));
                    string folderName = parentFolder.Name;

                    this.Text = $"Welrenex - {folderName}";
                }
            }
        }

        private void showToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Beam beta text is switched with "Yes" and "No" strings, the same way as beam ends.
            MF1.MBbetatext("Yes");
        }

        private void hodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MF1.MBbetatext("No");
        }

        private void editorFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using OpenFileDialog open = new OpenFileDialog();
            open.Filter = "STAAD Files (*.std)|*.std|All Files (*.*)|*.*";
            if (open.ShowDialog() == DialogResult.OK)
            {
                string filePath = open.FileName;

                // Nodes are read from the file before beams, in two separate passes over the same
                // path. The title then takes the file name without its extension.
                MF1.CEF1.MReadStaadNodes(filePath);
                MF1.CEF1.MReadStaadBeams(filePath);

                string fileName = Path.GetFileNameWithoutExtension(filePath);
                this.Text = $"Welrenex - {fileName}";

            }
        }

        private void showToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            // Release point display is a plain flag on MF1.
            MF1._showReleasePoints = true;
        }

        private void hideToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            MF1._showReleasePoints = false;
        }

        private void viewSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is set before the empty check, so with no beams the view-selected mode is
            // still on but nothing is marked.
            MF1._viewselecteddata = true;

            if (MF1.CBD1 == null || MF1.CBD1._Beams.Count == 0)
                return; // Return if there are no beams

            // Step 1: Mark only the selected beams as visible
            foreach (var beam in MF1.CBD1._Beams)
            {
                // Selected beams become visible and lose their selection mark, and every other
                // beam is hidden. For example, if only B1 is selected, B1 stays in view and B2
                // drops out.
                if (beam.beamSelectionsts)
                {
                    beam.InViewB = true;
                    beam.beamSelectionsts = false; // Clear the selection status
                }
                else
                {
                    beam.InViewB = false;
                }
            }

            // Step 2: Mark only the nodes connected to the selected beams as visible
            foreach (var nodes in MF1.CND1._Nodes)
            {
                // A node stays in view only when its Coordinates compare equal to the Startcord or
                // Endcord of a visible beam. Each node is checked against every beam, and a
                // selected node with no visible beam is hidden. If B1 runs from N1 to N2, then N1
                // and N2 stay and all other nodes go.
                nodes.InViewN = false; // Initially mark the node as not visible
                nodes.Selectionsts = false; // The selection list is cleared below
                foreach (var beam in MF1.CBD1._Beams)
                {
                    if (beam.InViewB)
                    {
                        if (beam.Startcord == nodes.Coordinates || beam.Endcord == nodes.Coordinates)
                        {
                            nodes.InViewN = true; // Mark the node as visible if connected to a visible beam
                            nodes.Selectionsts = false; // Clear the selection status of the node
                        }
                    }
                }
            }

            // Step 3: Clear selections in the beams and nodes
            MF1.CBD1.CBS1._Selectedbeams.Clear();
            // The selection lists are emptied to match the cleared per-item flags above.
            MF1.CND1.CNS1._Selectednodes.Clear();
        }

        private void displayWholeStructureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Undoes View Selected by marking every node and beam as in view and clearing the mode
            // flag.
            MF1._viewselecteddata = false;
            foreach (var nodes in MF1.CND1._Nodes)
            {
                nodes.InViewN = true;
            }
            foreach (var beams in MF1.CBD1._Beams)
            {
                beams.InViewB = true;
            }
            MF1.CBD1.InViewB = true;
            MF1.CND1.InViewN = true;
        }

        private void showToolStripMenuItem6_Click(object sender, EventArgs e)
        {
            MF1._showoffset = true;
        }

        private void hideToolStripMenuItem5_Click(object sender, EventArgs e)
        {
            MF1._showoffset = false;
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // MW is switched with OpenTK's window states, not a Windows Forms form, so it is
            // closed separately after Application.Exit.
            Application.Exit();
            MF1.MW.Close();
        }

        private void aTOPFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The collectors run in a fixed order: column, node, release and beam data first, then
            // the X and Z beam lists and bracing. CombineAllMembers receives the three collectors,
            // so it has to run after them, and CLZML1 runs after that. All collection happens
            // before either dialog, even if both are cancelled.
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

            using (SaveFileDialog save = new SaveFileDialog())
            {
                save.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                save.Title = "Save ATOP Data";
                save.FileName = "DesignParameters.xlsx"; // optional default name

                // The Excel dialog and the .str dialog below are independent. Cancelling one still
                // offers the other.
                if (save.ShowDialog() == DialogResult.OK)
                {
                    string excelFilePath = save.FileName;
                    MF1.CLZML1.ExportListtoExcel(excelFilePath);
                }
            }

            using (SaveFileDialog project = new SaveFileDialog())
            {
                project.Filter = "Structure File (*.str)|*.str";
                project.Title = "Save Project";
                if (project.ShowDialog() == DialogResult.OK)
                {
                    MF1.CFS1.SaveProjectforATOP(project.FileName);
                }
            }
        }

        private void insertNodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click builds a new Form121, which receives both the node table and the beam
            // table.
            _F121 = new Form121(MF1, _F104, _F106);
            _F121.MdiParent = _F107;
            _F121.StartPosition = FormStartPosition.CenterParent;
            _F121.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F121.Dock = DockStyle.Fill;
            if (!_F121.Visible)
            {
                _F121.Show();
            }
            if (_F121.WindowState == FormWindowState.Minimized)
            {
                _F121.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F121.Activate();
            _F121.BringToFront();
        }

        private void nodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Wired to Edit > Move > Nodes. Each click builds a new Form122.
            _F122 = new Form122(MF1);
            _F122.MdiParent = _F107;
            _F122.StartPosition = FormStartPosition.CenterParent;
            _F122.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F122.Dock = DockStyle.Fill;
            if (!_F122.Visible)
            {
                _F122.Show();
            }
            if (_F122.WindowState == FormWindowState.Minimized)
            {
                _F122.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F122.Activate();
            _F122.BringToFront();
        }

        private void rotateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click builds a new Form123 inside Form107.
            _F123 = new Form123(MF1);
            _F123.MdiParent = _F107;
            _F123.StartPosition = FormStartPosition.CenterParent;
            _F123.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F123.Dock = DockStyle.Fill;
            if (!_F123.Visible) { _F123.Show(); }
            if (_F123.WindowState == FormWindowState.Minimized)
            {
                _F123.WindowState = FormWindowState.Normal;
            }
            // Bring it forward without flashing
            _F123.Activate();
            _F123.BringToFront();
        }

        private void plateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Select Peripheral Points.");
            // After the message, plate drawing mode stays on in MF1. The peripheral points are
            // picked while _drawplate is set.
            MF1._drawplate = true;
        }

        private void plateDataTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _F125.MdiParent = _F107;
            _F125.StartPosition = FormStartPosition.CenterParent;
            _F125.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F125.Dock = DockStyle.Fill;
            // The plate list is reprinted before showing, so every opening reflects the current
            // MF1.CP1.Plates.
            _F125.MPrintPlateList();
            if (!_F125.Visible)
            {
                _F125.Show();
            }
            if (_F125.WindowState == FormWindowState.Minimized)
            {
                _F125.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F125.Activate();
            _F125.BringToFront();
        }

        private void ViewSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new camera centre is placed on an axis line through the eye, at the same
            // distance as before. With the eye at (0,0,0) and the old centre at (3,0,4), the
            // distance is 5. Front gives (0,0,5), Side gives (5,0,0), Top gives (0,5,0), and Iso
            // gives (-5,5,5). The Iso point lies 5·√3 ≈ 8.66 from the eye, not 5.
            string selectedView = ViewSelector.SelectedItem.ToString();
            string viewTag = selectedView == "Isometric" ? "Iso" : selectedView;
            // The view tag is stored on CV1 before the camera moves.
            MF1.CV1._View = viewTag;

            // Get the current camera position
            float eyeX = MF1.CV1.Vx1, eyeY = MF1.CV1.Vy1, eyeZ = MF1.CV1.Vz1;
            float oldCx = MF1.CV1.Cx, oldCy = MF1.CV1.Cy, oldCz = MF1.CV1.Cz;

            // Compute the magnitude of the camera’s view vector
            float distance = (float)Math.Sqrt(Math.Pow(oldCx - eyeX, 2) + Math.Pow(oldCy - eyeY, 2) + Math.Pow(oldCz - eyeZ, 2));

            // Initialize new Cx, Cy, Cz to old values
            float newCx = oldCx, newCy = oldCy, newCz = oldCz;

            // Adjust Cx, Cy, Cz based on the selected view
            switch (viewTag)
            {
                case "Front":
                    newCx = eyeX;  // Keep Eye X
                    newCy = eyeY;  // Keep Eye Y
                    newCz = eyeZ + distance; // Move along +Z
                    break;

                case "Side":
                    newCx = eyeX + distance; // Move along +X
                    newCy = eyeY;  // Keep Eye Y
                    newCz = eyeZ;  // Keep Eye Z
                    break;

                case "Top":
                    newCx = eyeX;  // Keep Eye X
                    newCy = eyeY + distance; // Move along +Y
                    newCz = eyeZ;  // Keep Eye Z
                    break;

                case "Iso":
                    newCx = eyeX - distance; // Move along -X
                    newCy = eyeY + distance; // Move along +Y
                    newCz = eyeZ + distance; // Move along +Z
                    break;
            }

            // Update the camera center
            MF1.CV1.Cx = newCx;
            MF1.CV1.Cy = newCy;
            MF1.CV1.Cz = newCz;

            // The projection volume is recomputed from the new centre first. Then Form114 reloads
            // its fields, so the Set Camera form shows the moved camera.
            MF1.CV1.MProjvolsize();
            _F114.MUpdateUIFromCamera();
            _F114.MLoaddefaultvalues();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Save passes this form to the save routine, as New does when the user answers Yes.
            MF1.CFS1.MSaveCurrrentProject(this);
        }

        private void xLSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using SaveFileDialog save = new SaveFileDialog
            {
                InitialDirectory = @"C:",
                Filter = "Excel files (*.xlsx)|*.xlsx",
                Title = "Enter Excel File Name",
                FileName = "Data.xlsx"
            };

            if (save.ShowDialog() == DialogResult.OK)
            {
                // The success message shows right after MCreateExcelFile returns.
                MF1.CXLS1.MCreateExcelFile(save.FileName);
                MessageBox.Show($"EXCEL CREATED: {save.FileName}");
            }
        }

        private void prepareForATOPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nodes are renumbered before beams, and both use MF1's current lists.
            MF1.CR1.MRenumberNodes();
            MF1.CR1.MRenumberBeams();
        }

        private void IFCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using SaveFileDialog save = new SaveFileDialog
            {
                InitialDirectory = @"C:\MAIN SOFTWARE FILES\OTHERS",
                Filter = "IFC files (*.ifc)|*.ifc",
                Title = "Enter IFC File Name",
                FileName = "Model.ifc"
            };

            if (save.ShowDialog() == DialogResult.OK)
            {
                // The target path reaches CIFCEXP1 only through its filepath field, set here
                // before MBeamInfo is called.
                MF1.CIFCEXP1.filepath = save.FileName;
                MF1.CIFCEXP1.MBeamInfo();
                MessageBox.Show($"IFC CREATED: {save.FileName}");
            }
        }

        private void Form101_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing this form also closes the two side panels that MLayoutset placed.
            _F102.Close();
            _F107.Close();
        }

        private void Form101_Resize(object sender, EventArgs e)
        {
            // This returns early until all three windows exist. That covers resizes during Load
            // before the render thread sets MW, and the gap in ReloadProjectUI after MW is
            // cleared.
            if (_F102 == null || _F107 == null || MF1.MW == null)
                return;

            if (WindowState == FormWindowState.Minimized)
            {
                _F102.WindowState = FormWindowState.Minimized;
                _F107.WindowState = FormWindowState.Minimized;
                // Minimized, Maximized and Normal are mirrored onto both panels and onto MW. MW
                // uses OpenTK's WindowState enum.
                MF1.MW.WindowState = OpenTK.WindowState.Minimized;
            }
            else if (WindowState == FormWindowState.Maximized)
            {
                _F102.WindowState = FormWindowState.Maximized;
                _F107.WindowState = FormWindowState.Maximized;
                MF1.MW.WindowState = OpenTK.WindowState.Maximized;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                _F102.WindowState = FormWindowState.Normal;
                _F107.WindowState = FormWindowState.Normal;
                MF1.MW.WindowState = OpenTK.WindowState.Normal;
            }
        }

        private void sTAIRCASEToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Form126 is kept between clicks like Form119. It has no MdiParent, so it opens as a
            // window of its own, not inside Form107.
            if (_F126 == null || _F126.IsDisposed)
            {
                _F126 = new Form126(MF1);
                _F126.Name = "Form126";
            }
            _F126.Show();
            if (!_F126.Visible)
            {
                _F126.Show();
            }

            else
            {
                _F126.BringToFront();
            }
        }

        private void stairsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Select > Stairs resets the beam selection mode strings and the point selection flags
            // to "No" or empty before turning on staircase beam selection.
            MF1.CBD1.CBS1.Isbeamselect = "No";
            MF1.CBD1.CBS1._Methodselected = "";
            MF1._stsSelectBeamPoint = "No";
            MF1._stsSelectedPoint = "No";
            MF1._stsSelectStaircaseBeam = true;
        }

        private void stairsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Wired to Edit > Copy > Stairs. It builds the same Form113 type as Copy > Beam.
            _F113 = new Form113(MF1);
            _F113.MdiParent = _F107;
            _F113.StartPosition = FormStartPosition.CenterParent;
            _F113.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F113.Dock = DockStyle.Fill;
            if (!_F113.Visible)
            {
                _F113.Show();
            }
            if (_F113.WindowState == FormWindowState.Minimized)
            {
                _F113.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F113.Activate();
            _F113.BringToFront();
        }

        private void stairsToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Wired to Edit > Move > Stairs. It builds the same Form115 type as Move > Beam.
            _F115 = new Form115(MF1);
            _F115.MdiParent = _F107;
            _F115.StartPosition = FormStartPosition.CenterParent;
            _F115.FormBorderStyle = FormBorderStyle.FixedSingle;
            _F115.Dock = DockStyle.Fill;
            if (!_F115.Visible)
            {
                _F115.Show();
            }
            if (_F115.WindowState == FormWindowState.Minimized)
            {
                _F115.WindowState = FormWindowState.Normal;
            }

            // Bring it forward without flashing
            _F115.Activate();
            _F115.BringToFront();
        }

        private void iFCToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog importIFC = new OpenFileDialog())
            {
                importIFC.InitialDirectory = @"C:\MAIN SOFTWARE FILES\OTHERS";
                importIFC.Filter = "IFC files (*.ifc)|*.ifc|All files (*.*)|*.*";
                importIFC.FilterIndex = 1;
                importIFC.Title = "Select IFC File to Import";
                importIFC.Multiselect = false;
                if (importIFC.ShowDialog() == DialogResult.OK)
                {
                    string filePath = importIFC.FileName;

                    // Import returns the model, or null. On null no flag, tree text or message
                    // changes.
                    MF1._currentIfcModel = MF1.CIFCIMP1.Import(filePath);

                    if (MF1._currentIfcModel != null)
                    {
                        MF1._isIfcVisible = true;

                        // Show the imported file name in the tree view
                        string fileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
                        // The file name goes into the text of the first root node of Form102's
                        // tree, so the tree must already have one root node.
                        _F102.TreeViewControl.Nodes[0].Text = $"{fileName}";

                        // Vertices are stored from the model and the list is updated before the
                        // initialized flag is set. Then the projection volume is resized to
                        // include them.
                        MF1.CVD1.MStoreIfcVertices(MF1._currentIfcModel);
                        MF1.CVD1.MUpdateVertexDataList();
                        MF1.CVD1._IFCVertexDataInitialized = true;

                        MF1.CV1.MProjvolsize();

                        // Show confirmation
                        MessageBox.Show($"IFC Imported Successfully:\n\n{filePath}", "Import Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        private void nodeToNodeDistanceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Measuring modes are only flags here. The two points are picked afterwards while the
            // flag is on.
            MF1._nodedimensionmode = true;
        }

        private void verticesDistanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MF1._vertexdimensionmode = true;
        }

        private void verticesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Vertex selection needs both flags, one for picking vertices and one for drawing
            // them. Unselect Vertices clears both.
            MF1._stsSelectVertex = true;
            MF1._drawVertices = true;
        }

        private void unselectVerticesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unselecting clears the per-vertex flags, the selected list and the two single-vertex
            // references held by MF1, then leaves vertex mode.
            foreach (var pt in MF1.CVD1.VertexDataList)
            {
                pt.Selectionsts = false;
            }
            MF1.CVD1._Selectedvertices.Clear();

            MF1.selectedvertex = null;
            MF1.ClickedVertex = null;

            MF1._stsSelectVertex = false;
            MF1._drawVertices = false;
        }

        private void showToolStripMenuItem5_Click(object sender, EventArgs e)
        {
            // Only the display flag changes. The imported model stays loaded while hidden.
            MF1._isIfcVisible = true;

        }

        private void hideToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            MF1._isIfcVisible = false;
        }

        private void onToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // On builds the view volume from the nodes as they are at that moment. Off only clears
            // the enabled flag, so switching on again rebuilds the volume from the current nodes.
            MF1.CVV1.CreateViewVolume(MF1.CND1._Nodes);
        }

        private void offToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            MF1.CVV1._ViewVolumeEnabled = false;
        }

        private void editToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Form128 is kept between clicks and rebuilt only after disposal. Like Form126, it
            // opens outside Form107.
            if (_F128 == null || _F128.IsDisposed)
            {
                _F128 = new Form128(MF1);
                _F128.Name = "Form128";
            }
            _F128.Show();
            if (!_F128.Visible)
            {
                _F128.Show();
            }

            else
            {
                _F128.BringToFront();
            }
        }

    }
}
