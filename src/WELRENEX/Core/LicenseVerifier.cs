// SKELETON: signatures only, to be replaced by the real class.
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using COMPUTERGRAPHICS3D;
using WELRENEX;
namespace WELRENEX.Core
{
    public static class LicenseVerifier { public static bool Verify(WELRENEX.Models.CLicenseResponse AResponse) { return false; } }
}
