using COMPUTERGRAPHICS3D;
using OpenTK;

namespace WELRENEX
{
    /// <summary>
    /// Draws visible "S4" beams as translucent channels (web and two flanges, open towards local
    /// +Z).
    /// </summary>
    public class CChannelSection : CProfileSection
    {
        public void MDrawCSection()
        {
            MDrawSections("S4");
        }

        protected override void MDrawProfile(CBeamData beam, float half, Vector3 X, Vector3 Y, Vector3 Z, Vector3 midpoint, float beta)
        {
            float d = beam.D / 1000f;
            float bf = beam.Bf / 1000f;
            float tf = beam.Tf / 1000f;
            float tw = beam.Tw / 1000f;

            // Flanges over the full width; the web at the -Z edge fills the gap between them.
            MDrawBox(-half, half, tf * 0.5f, bf * 0.5f, (d - tf) * 0.5f, 0, beam, X, Y, Z, midpoint, beta);
            MDrawBox(-half, half, tf * 0.5f, bf * 0.5f, -(d - tf) * 0.5f, 0, beam, X, Y, Z, midpoint, beta);
            MDrawBox(-half, half, (d - 2 * tf) * 0.5f, tw * 0.5f, 0, (-bf + tw) * 0.5f, beam, X, Y, Z, midpoint, beta);
        }
    }
}
