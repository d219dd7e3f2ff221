using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OpenTK;

namespace COMPUTERGRAPHICS3D
{
    /// <summary>
    /// Display > Beam Data Table. File > Save writes this grid (CFiles.UpdateModelFromUI reads it
    /// by column name, FillBeamGrid fills it by position), so it is printed while hidden too.
    /// </summary>
    public partial class Form106 : Form
    {
        public CMainframe _MF1 { get; set; }
        public Form104 _F104 { get; set; }

        private readonly SynchronizationContext _UIContext;
        private readonly Thread _UIThread;
        private List<CBeamData> _pendingBeams; // latest copy waiting for the UI thread

        public Form106(CMainframe AMF1, Form104 AF104)
        {
            InitializeComponent();
            _MF1 = AMF1;
            _F104 = AF104;
            // Built on the UI thread (Form101_Load); prints from other threads are posted to it.
            _UIContext = SynchronizationContext.Current;
            _UIThread = Thread.CurrentThread;
        }

        /// <summary>
        /// Runs on the render thread (beam copy) and on the UI thread. The list is copied on the
        /// calling thread; from other threads one print at a time is posted, and it prints the
        /// latest copy.
        /// </summary>
        public void MPrintbeamlist()
        {
            List<CBeamData> beams = _MF1.CBD1._Beams.ToList();
            if (Thread.CurrentThread == _UIThread)
            {
                _pendingBeams = null;
                MFillgrid(beams);
                return;
            }
            if (Interlocked.Exchange(ref _pendingBeams, beams) == null)
            {
                _UIContext.Post(s =>
                {
                    List<CBeamData> latest = Interlocked.Exchange(ref _pendingBeams, null);
                    if (latest != null) MFillgrid(latest);
                }, null);
            }
        }

        private void MFillgrid(List<CBeamData> ABeams)
        {
            // The rows are built first and added at once; adding them one by one is slow.
            var rows = new DataGridViewRow[ABeams.Count];
            for (int i = 0; i < rows.Length; i++)
            {
                CBeamData b = ABeams[i];
                rows[i] = new DataGridViewRow();
                // Coordinates, sizes and offsets are read back with the invariant culture
                // (CMainframe.ParseVector3/ParseFloat), so they are written with it.
                rows[i].CreateCells(dataGridView1, b.ID, b.ProfileType, b.SectionName, b.MaterialName, b.BetaV,
                    b.Site, b.Zone, b.Deptname, b.StructureName, b.Beamname,
                    "(" + MVectortext(b.Startcord) + ")", "(" + MVectortext(b.Endcord) + ")",
                    b.ViewProfile.ToString(), b.StartReleases.ToString(), b.EndReleases.ToString(),
                    b.D.ToString(CultureInfo.InvariantCulture), b.Bf.ToString(CultureInfo.InvariantCulture),
                    b.Tf.ToString(CultureInfo.InvariantCulture), b.Tw.ToString(CultureInfo.InvariantCulture),
                    MVectortext(b.GStartOffset), MVectortext(b.GEndOffset));
            }
            dataGridView1.Rows.Clear();
            dataGridView1.Rows.AddRange(rows);
        }

        // "x,y,z"; Vector3.ToString would use the culture's list separator.
        private static string MVectortext(Vector3 AV)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", AV.X, AV.Y, AV.Z);
        }

        private void Form106_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Form101 shows this one instance again, so a user close only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void Form106_VisibleChanged(object sender, EventArgs e)
        {
            // Mono shows a hidden MDI child again under its siblings; restacking it once it is
            // up brings it to the front.
            if (Visible && IsMdiChild)
                BeginInvoke(new Action(() => { SendToBack(); BringToFront(); }));
        }
    }
}
