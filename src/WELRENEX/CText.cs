using OpenTK.Graphics.OpenGL;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace WELRENEX
{
    /// <summary>
    /// Text in window pixels (top-left origin, y down) over the 3D view: BeginScreenText, then
    /// MTextinput per label, then EndScreenText. Render thread only.
    /// </summary>
    public class CText
    {
        int _width;
        int _height;
        bool _active;

        /// <summary>
        /// Rendered labels by text, font and colour: labels are drawn every frame.
        /// </summary>
        readonly Dictionary<string, CTextBitmap> _cache = new Dictionary<string, CTextBitmap>();

        class CTextBitmap
        {
            public int Width;
            public int Height;
            public byte[] Pixels; // BGRA, bottom row first
        }

        public void BeginScreenText(int AWidth, int AHeight)
        {
            _width = AWidth;
            _height = AHeight;
            if (_active)
                return;

            // The enable bits cover lighting, depth test, blending and the view-volume clip planes.
            GL.PushAttrib(AttribMask.EnableBit | AttribMask.ColorBufferBit);
            GL.MatrixMode(MatrixMode.Projection);
            GL.PushMatrix();
            GL.LoadIdentity();
            GL.Ortho(0, AWidth, AHeight, 0, -1, 1);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.PushMatrix();
            GL.LoadIdentity();

            GL.Disable(EnableCap.DepthTest);
            GL.Disable(EnableCap.Lighting);
            for (int i = 0; i < 6; i++)
                GL.Disable(EnableCap.ClipPlane0 + i);
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            _active = true;
        }

        /// <summary>
        /// Draws AText with its top-left corner at pixel (AX, AY). A label whose corner lies
        /// outside the window is skipped (GL would drop it).
        /// </summary>
        public void MTextinput(string AText, Font AFont, Color AColor, float AX, float AY)
        {
            if (string.IsNullOrEmpty(AText))
                return;
            if (!_active)
                BeginScreenText(_width, _height);

            var bmp = MGetbitmap(AText, AFont, AColor);
            // DrawPixels draws upward from the raster position, so that is the bottom-left corner.
            float bottom = AY + bmp.Height;
            if (AX < 0 || AX >= _width || bottom <= 0 || bottom > _height)
                return;

            GL.RasterPos2(AX, bottom);
            GL.DrawPixels(bmp.Width, bmp.Height, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, bmp.Pixels);
        }

        /// <summary>
        /// Restores the state BeginScreenText changed. A second call without Begin does nothing.
        /// </summary>
        public void EndScreenText()
        {
            if (!_active)
                return;

            GL.MatrixMode(MatrixMode.Projection);
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Modelview);
            GL.PopMatrix();
            GL.PopAttrib();
            _active = false;
        }

        CTextBitmap MGetbitmap(string AText, Font AFont, Color AColor)
        {
            string key = $"{AText}|{AFont.Name}|{AFont.Size}|{AFont.Style}|{AColor.ToArgb()}";
            if (_cache.TryGetValue(key, out CTextBitmap cached))
                return cached;

            SizeF size;
            using (var dummy = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(dummy))
            {
                size = g.MeasureString(AText, AFont);
            }

            var result = new CTextBitmap { Width = System.Math.Max(1, (int)size.Width), Height = System.Math.Max(1, (int)size.Height) };
            using (var bmp = new Bitmap(result.Width, result.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (var g = Graphics.FromImage(bmp))
                using (var brush = new SolidBrush(AColor))
                {
                    g.Clear(Color.FromArgb(0, 0, 0, 0));
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.DrawString(AText, AFont, brush, 0, 0);
                }
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                result.Pixels = new byte[result.Width * result.Height * 4];
                // GL reads rows bottom first, so the rows are copied in reverse order.
                for (int row = 0; row < result.Height; row++)
                    System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + row * data.Stride, result.Pixels, (result.Height - 1 - row) * result.Width * 4, result.Width * 4);
                bmp.UnlockBits(data);
            }

            _cache[key] = result;
            return result;
        }
    }
}
