// SKELETON: signatures only, to be replaced by the real class.
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using COMPUTERGRAPHICS3D;
using WELRENEX;
namespace WELRENEX
{
    public class CText
    {
        public void BeginScreenText(int AWidth, int AHeight) { }
        public void MTextinput(string AText, Font AFont, Color AColor, float AX, float AY) { }
        public void EndScreenText() { }
    }
}
