// SKELETON: signatures only, to be replaced by the real class.
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using COMPUTERGRAPHICS3D;
using WELRENEX;
namespace WELRENEX
{
    public class CCircleSection { public void MInitialize(CMainframe AMF1) { } public void MDrawCircleSection() { } }
}
