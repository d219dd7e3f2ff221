using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace WELRENEX
{
    /// <summary>
    /// Display > Plate Data Table: one row per plate of CPlateDraw.Plates.
    /// </summary>
    public partial class Form125 : Form
    {
        public COMPUTERGRAPHICS3D.CMainframe _MF1 { get; set; }

        private readonly SynchronizationContext _UIContext;
        private readonly Thread _UIThread;
        private List<CPlateData> _pendingPlates; // latest copy waiting for the UI thread

        public Form125(COMPUTERGRAPHICS3D.CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
            // Built on the UI thread (Form101_Load); prints from other threads are posted to it.
            _UIContext = SynchronizationContext.Current;
            _UIThread = Thread.CurrentThread;
        }

        /// <summary>
        /// Runs on the render thread when a plate loop closes (CPlateDraw.MSelectPoints) and on the
        /// UI thread. The list is copied on the calling thread; from other threads one print at a
        /// time is posted, and it prints the latest copy.
        /// </summary>
        public void MPrintPlateList()
        {
            List<CPlateData> plates = _MF1.CP1.Plates.ToList();
            if (Thread.CurrentThread == _UIThread)
            {
                _pendingPlates = null;
                MFillgrid(plates);
                return;
            }
            if (Interlocked.Exchange(ref _pendingPlates, plates) == null)
            {
                _UIContext.Post(s =>
                {
                    List<CPlateData> latest = Interlocked.Exchange(ref _pendingPlates, null);
                    if (latest != null) MFillgrid(latest);
                }, null);
            }
        }

        private void MFillgrid(List<CPlateData> APlates)
        {
            // The rows are built first and added at once; adding them one by one is slow.
            var rows = new DataGridViewRow[APlates.Count];
            for (int i = 0; i < rows.Length; i++)
            {
                CPlateData p = APlates[i];
                rows[i] = new DataGridViewRow();
                rows[i].CreateCells(dataGridView1, p.RefId, p.PlateNo, string.Join(",", p.Nodes.Select(n => n.Nodename)),
                    p.Thickness, p.OffsetFactor, p.Material, p.IsSelected);
            }
            dataGridView1.Rows.Clear();
            dataGridView1.Rows.AddRange(rows);
        }

        private void Form125_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Form101 shows this one instance again, so a user close only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void Form125_VisibleChanged(object sender, EventArgs e)
        {
            // Mono shows a hidden MDI child again under its siblings; restacking it once it is
            // up brings it to the front.
            if (Visible && IsMdiChild)
                BeginInvoke(new Action(() => { SendToBack(); BringToFront(); }));
        }
    }
}
