using COMPUTERGRAPHICS3D;
using OpenTK;

namespace WELRENEX
{
    /// <summary>
    /// Draws visible "S3" beams as translucent angles (legs at local -Y and -Z).
    /// </summary>
    public class CAngleSection : CProfileSection
    {
        public void MDrawAngleSection()
        {
            MDrawSections("S3");
        }

        protected override void MDrawProfile(CBeamData beam, float half, Vector3 X, Vector3 Y, Vector3 Z, Vector3 midpoint, float beta)
        {
            float d = beam.D / 1000f;
            float bf = beam.Bf / 1000f;
            // Leg thickness is Tf (as the IFC export), Tw when Tf is not given.
            float t = (beam.Tf > 0 ? beam.Tf : beam.Tw) / 1000f;

            // Horizontal leg over the full width at -Y; the vertical leg at the -Z edge above it.
            MDrawBox(-half, half, t * 0.5f, bf * 0.5f, -(d - t) * 0.5f, 0, beam, X, Y, Z, midpoint, beta);
            MDrawBox(-half, half, (d - t) * 0.5f, t * 0.5f, t * 0.5f, (-bf + t) * 0.5f, beam, X, Y, Z, midpoint, beta);
        }
    }
}
