using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OpenTK;

namespace WELRENEX
{
    /// <summary>
    /// Edit > Copy > Beam and Edit > Copy > Stairs. The offset is typed, or runs from a reference
    /// node to a target node picked in the 3D view. Beams are handed to CBC1 and copied by the next
    /// frame of MDraw; a staircase is drawn again from its start node moved by the offset.
    /// </summary>
    public partial class Form113 : Form
    {
        public COMPUTERGRAPHICS3D.CMainframe _MF1 { get; set; }
        private readonly SynchronizationContext _UI;
        public Form113(COMPUTERGRAPHICS3D.CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
            _UI = SynchronizationContext.Current;
            // Select > Stairs selects all the beams of one staircase, so such a selection opens
            // in Stairs mode.
            var names = _MF1.CBD1._Beams.Where(b => b.beamSelectionsts).Select(b => b.StaircaseName)
                .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            rbStairs.Checked = names.Count == 1 && !string.IsNullOrWhiteSpace(names[0]);
        }

        private void Form113_Activated(object sender, EventArgs e)
        {
            MShowpicks();
        }

        // The picks are taken by the next node click in the 3D view (CMainframe.MMouseclickdown).
        // MNodeSelectcursor hands the picked name to selectednodeback on the render thread.
        private void btnReference_Click(object sender, EventArgs e)
        {
            _MF1.ToSelection = false;
            _MF1.FromSelection = true;
            _MF1.selectednodeback = name => { _MF1.selectednodeback = null; _UI.Post(s => { if (!IsDisposed) lblReference.Text = name; }, null); };
        }

        private void btnTarget_Click(object sender, EventArgs e)
        {
            _MF1.FromSelection = false;
            _MF1.ToSelection = true;
            _MF1.selectednodeback = name => { _MF1.selectednodeback = null; _UI.Post(s => { if (!IsDisposed) lblTarget.Text = name; }, null); };
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            MShowpicks();
            if (!int.TryParse(txtCopies.Text, out int copies) || copies < 1)
            {
                MessageBox.Show("Please enter a valid number of copies.");
                return;
            }
            Vector3 offset;
            if (rbOffset.Checked)
            {
                if (!float.TryParse(txtX.Text, out float dx) || !float.TryParse(txtY.Text, out float dy) || !float.TryParse(txtZ.Text, out float dz))
                {
                    MessageBox.Show("Please enter valid offsets.");
                    return;
                }
                offset = new Vector3(dx, dy, dz);
            }
            else
            {
                if (_MF1.ReferenceNode == null || _MF1.CBC1._TargetNode == null)
                {
                    MessageBox.Show("Please pick reference and target nodes.");
                    return;
                }
                offset = _MF1.CBC1._TargetNode.Coordinates - _MF1.ReferenceNode.Coordinates;
            }

            if (rbBeams.Checked)
                MCopybeams(offset, copies);
            else
                MCopystairs(offset, copies);
        }

        private void MCopybeams(Vector3 AOffset, int ACopies)
        {
            bool byName = !string.IsNullOrWhiteSpace(txtBeamNames.Text);
            if (!byName && !_MF1.CBD1._Beams.Any(b => b.beamSelectionsts))
            {
                MessageBox.Show("Please select beams first.");
                return;
            }
            // MDraw numbers the copies from this counter, which a loaded project leaves stale.
            if (_MF1.CBD1._Beams.Count > 0)
                _MF1.CBD1._nextID = _MF1.CBD1._Beams.Max(b => b.ID);
            // The picks are cleared before the request, so the copy made on the render thread
            // cannot take an old pair instead of the offset given here.
            MClearpicks();
            // The method is set before the request, because the request flag may be read by the
            // render thread at once.
            if (byName)
            {
                _MF1.CBC1._CopyMethodSelected = "CopyByName";
                _MF1.CBC1.MCopybeam(txtBeamNames.Text, AOffset.X, AOffset.Y, AOffset.Z, ACopies);
            }
            else
            {
                _MF1.CBC1._CopyMethodSelected = "CopySelected";
                _MF1.CBC1.MCopyselectedbeams(AOffset.X, AOffset.Y, AOffset.Z, ACopies);
            }
        }

        private void MCopystairs(Vector3 AOffset, int ACopies)
        {
            var names = _MF1.CBD1._Beams.Where(b => b.beamSelectionsts && !string.IsNullOrWhiteSpace(b.StaircaseName))
                .Select(b => b.StaircaseName).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            if (names.Count != 1)
            {
                MessageBox.Show("Please select one staircase (Select > Stairs).");
                return;
            }
            var source = _MF1.CDSC1.Staircases.FirstOrDefault(s => string.Equals(s.Name, names[0], StringComparison.OrdinalIgnoreCase));
            if (source == null)
            {
                MessageBox.Show("Staircase data not found.");
                return;
            }
            var start = _MF1.CND1._Nodes.FirstOrDefault(n => n.Nodename == source.StartNodeName);
            if (start == null)
            {
                MessageBox.Show("Start node of the staircase not found.");
                return;
            }
            MClearpicks();

            for (int i = 1; i <= ACopies; i++)
            {
                Vector3 point = start.Coordinates + AOffset * i;
                _MF1.CND1.MAddnodeinlist(start.Site, start.Zone, start.Deptname, start.StructureName, point, Vector3.Zero, true, true);
                var node = _MF1.CND1._Nodes.First(n => (n.Coordinates - point).LengthSquared < 0.0001f);
                // MDrawStair draws only from a selected node.
                node.Selectionsts = true;
                var copy = _MF1.CDSC1.CreateCopiedStaircase(source);
                _MF1.CDSC1.MDrawStair(copy, node.Nodename);
            }

            _MF1.Gfn.MPrintnodelist();
            _MF1.Gfb.MPrintbeamlist();
            _MF1.CV1.MProjvolsize();
            foreach (var b in _MF1.CBD1._Beams)
                b.beamSelectionsts = false;
            _MF1.CBD1.CBS1._Selectedbeams = new List<string>();
        }

        private void MShowpicks()
        {
            lblReference.Text = _MF1.ReferenceNode?.Nodename;
            lblTarget.Text = _MF1.CBC1._TargetNode?.Nodename;
        }

        private void MClearpicks()
        {
            // The picks also went into the node selection (MNodeSelectcursor), which Delete > Node reads.
            _MF1.CND1.CNS1._Selectednodes.RemoveAll(n => n == _MF1.ReferenceNode?.Nodename || n == _MF1.CBC1._TargetNode?.Nodename);
            if (_MF1.ReferenceNode != null)
                _MF1.ReferenceNode.Selectionsts = false;
            if (_MF1.CBC1._TargetNode != null)
                _MF1.CBC1._TargetNode.Selectionsts = false;
            _MF1.ReferenceNode = null;
            _MF1.CBC1._TargetNode = null;
            MShowpicks();
        }
    }
}
