/*
 * Marks beams as selected by setting beamSelectionsts when they lie flat in one coordinate plane
 * and slope across it. Each method first sets _stsSelectBeamPoint to "No". When _viewselecteddata
 * is set, only beams with InViewB true are considered. The methods only set the flag and never
 * clear it, so earlier selections remain.
 */
using COMPUTERGRAPHICS3D;
using OpenTK;
using System;
using System.Windows.Forms;

namespace WELRENEX
{
    public class CSelectBracings
    {
        private const float Tolerance = 0.001f;
        public CMainframe _MF1 { get; set; }
        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }
        /// <summary>
        /// A beam qualifies when its Y extent is under 1e-6 and both its X and Z extents exceed it.
        /// So (0,0,0)→(5,0,5) is selected, while (0,0,0)→(5,0,0) is not.
        /// </summary>
        public void GetBeamsParallelToXZ()
        {
            _MF1._stsSelectBeamPoint = "No";
            foreach (var beam in _MF1.CBD1._Beams)
            {
                if (_MF1._viewselecteddata && !beam.InViewB)
                    continue;

                float dx = Math.Abs(beam.Endcord.X - beam.Startcord.X);
                float dy = Math.Abs(beam.Endcord.Y - beam.Startcord.Y);
                float dz = Math.Abs(beam.Endcord.Z - beam.Startcord.Z);

                // Mainly along X and Z, NOT along Y
                if (dy < 1e-6f && dx > 1e-6f && dz > 1e-6f)
                {
                    beam.beamSelectionsts = true;
                }
            }
        }
        /// <summary>
        /// This uses the same test with X as the flat axis: the X extent must be under 1e-6 and
        /// both the Y and Z extents above it.
        /// </summary>
        public void GetBeamsParallelToYZ()
        {
            _MF1._stsSelectBeamPoint = "No";
            foreach (var beam in _MF1.CBD1._Beams)
            {
                if (_MF1._viewselecteddata && !beam.InViewB)
                    continue;

                float dy = Math.Abs(beam.Endcord.Y - beam.Startcord.Y);
                float dx = Math.Abs(beam.Endcord.X - beam.Startcord.X);
                float dz = Math.Abs(beam.Endcord.Z - beam.Startcord.Z);

                // Mainly along Y and Z, NOT along X
                if (dx < 1e-6f && dy > 1e-6f && dz > 1e-6f)
                {
                    beam.beamSelectionsts = true;
                }
            }
        }
        /// <summary>
        /// This uses the same test with Z as the flat axis: the Z extent must be under 1e-6 and
        /// both the X and Y extents above it.
        /// </summary>
        public void GetBeamsParallelToXY()
        {
            _MF1._stsSelectBeamPoint = "No";
            foreach (var beam in _MF1.CBD1._Beams)
            {
                if (_MF1._viewselecteddata && !beam.InViewB)
                    continue;
                float dx = Math.Abs(beam.Endcord.X - beam.Startcord.X);
                float dy = Math.Abs(beam.Endcord.Y - beam.Startcord.Y);
                float dz = Math.Abs(beam.Endcord.Z - beam.Startcord.Z);

                if (dz < 1e-6f && dx > 1e-6f && dy > 1e-6f)
                {
                    beam.beamSelectionsts = true;
                }
            }
        }
    }

}
