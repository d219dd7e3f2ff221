using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace COMPUTERGRAPHICS3D
{
    /// <summary>
    /// Display > Node Data Table. File > Save writes this grid (CFiles.UpdateModelFromUI reads
    /// cells 0 to 11 by position), so it is printed while the form is hidden too.
    /// </summary>
    public partial class Form104 : Form
    {
        public CMainframe _MF1 { get; set; }

        private readonly SynchronizationContext _UIContext;
        private readonly Thread _UIThread;
        private List<CNodeData> _pendingNodes; // latest copy waiting for the UI thread

        public Form104(CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
            // Built on the UI thread (Form101_Load); prints from other threads are posted to it.
            _UIContext = SynchronizationContext.Current;
            _UIThread = Thread.CurrentThread;
        }

        /// <summary>
        /// Runs on the render thread on every click (CView.MCalculateScreenCo) and on the UI
        /// thread. The list is copied on the calling thread; from other threads one print at a
        /// time is posted, and it prints the latest copy.
        /// </summary>
        public void MPrintnodelist()
        {
            List<CNodeData> nodes = _MF1.CND1._Nodes.ToList();
            if (Thread.CurrentThread == _UIThread)
            {
                _pendingNodes = null;
                MFillgrid(nodes);
                return;
            }
            if (Interlocked.Exchange(ref _pendingNodes, nodes) == null)
            {
                _UIContext.Post(s =>
                {
                    List<CNodeData> latest = Interlocked.Exchange(ref _pendingNodes, null);
                    if (latest != null) MFillgrid(latest);
                }, null);
            }
        }

        private void MFillgrid(List<CNodeData> ANodes)
        {
            // The rows are built first and added at once; adding them one by one takes seconds
            // for a few thousand nodes.
            var rows = new DataGridViewRow[ANodes.Count];
            for (int i = 0; i < rows.Length; i++)
            {
                CNodeData n = ANodes[i];
                rows[i] = new DataGridViewRow();
                // Numbers go in as numbers: their text is parsed back with the current culture.
                rows[i].CreateCells(dataGridView1, n.ID, n.Site, n.Zone, n.Deptname, n.StructureName, n.Nodename,
                    n.Coordinates.X, n.Coordinates.Y, n.Coordinates.Z,
                    n.Scoords.X, n.Scoords.Y, n.Scoords.Z);
            }
            dataGridView1.Rows.Clear();
            dataGridView1.Rows.AddRange(rows);
        }

        private void Form104_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Form101 shows this one instance again, so a user close only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void Form104_VisibleChanged(object sender, EventArgs e)
        {
            // Mono shows a hidden MDI child again under its siblings; restacking it once it is
            // up brings it to the front.
            if (Visible && IsMdiChild)
                BeginInvoke(new Action(() => { SendToBack(); BringToFront(); }));
        }
    }
}
