using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;

namespace WELRENEX
{
    /// <summary>
    /// View > View Volume: a world-space box around the nodes. While it is enabled the model is
    /// clipped to it by clip planes 0-5, the box is drawn, and nodes and beams outside it cannot
    /// be picked.
    /// </summary>
    public class CViewVolume
    {
        public bool _ViewVolumeEnabled;
        public float _VXmin, _VXmax, _VYmin, _VYmax, _VZmin, _VZmax;

        public CMainframe _MF1 { get; set; }
        string _selectedFace;

        public void MIntialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        /// <summary>
        /// The box becomes the bounds of ANodes, widened by 0.001 so that nodes on a face (and a
        /// flat frame) are not clipped. No nodes: nothing changes.
        /// </summary>
        public void CreateViewVolume(List<CNodeData> ANodes)
        {
            if (ANodes == null || ANodes.Count == 0)
                return;

            const float pad = 0.001f;
            Vector3 min = new Vector3(float.MaxValue), max = new Vector3(float.MinValue);
            foreach (var node in ANodes.ToArray())
            {
                min = Vector3.ComponentMin(min, node.Coordinates);
                max = Vector3.ComponentMax(max, node.Coordinates);
            }
            _VXmin = min.X - pad; _VXmax = max.X + pad;
            _VYmin = min.Y - pad; _VYmax = max.Y + pad;
            _VZmin = min.Z - pad; _VZmax = max.Z + pad;
            _ViewVolumeEnabled = true;
        }

        /// <summary>
        /// Called with the view matrix loaded, so the planes stay fixed in world space.
        /// </summary>
        public void ApplyViewVolume()
        {
            if (!_ViewVolumeEnabled)
            {
                for (int i = 0; i < 6; i++)
                    GL.Disable(EnableCap.ClipPlane0 + i);
                return;
            }

            // A point is kept where a*x + b*y + c*z + d >= 0.
            double[][] planes =
            {
                new double[] { 1, 0, 0, -_VXmin }, new double[] { -1, 0, 0, _VXmax },
                new double[] { 0, 1, 0, -_VYmin }, new double[] { 0, -1, 0, _VYmax },
                new double[] { 0, 0, 1, -_VZmin }, new double[] { 0, 0, -1, _VZmax },
            };
            for (int i = 0; i < 6; i++)
            {
                GL.ClipPlane(ClipPlaneName.ClipPlane0 + i, planes[i]);
                GL.Enable(EnableCap.ClipPlane0 + i);
            }
        }

        /// <summary>
        /// The twelve edges of the box; the face chosen in Form128 is shaded.
        /// </summary>
        public void DrawBox()
        {
            if (!_ViewVolumeEnabled)
                return;

            Vector3[] c = new Vector3[8];
            for (int i = 0; i < 8; i++)
                c[i] = new Vector3((i & 1) == 0 ? _VXmin : _VXmax, (i & 2) == 0 ? _VYmin : _VYmax, (i & 4) == 0 ? _VZmin : _VZmax);

            GL.PushAttrib(AttribMask.EnableBit | AttribMask.CurrentBit | AttribMask.LineBit | AttribMask.ColorBufferBit | AttribMask.PolygonBit | AttribMask.DepthBufferBit);
            GL.Disable(EnableCap.Lighting);

            GL.LineWidth(1.5f);
            GL.Color3(1f, 0.5f, 0f); // Orange
            GL.Begin(PrimitiveType.Lines);
            for (int i = 0; i < 8; i++)
            {
                // Each corner joins the corners that differ in one bit, once.
                for (int bit = 1; bit < 8; bit <<= 1)
                {
                    if ((i & bit) == 0)
                    {
                        GL.Vertex3(c[i]);
                        GL.Vertex3(c[i | bit]);
                    }
                }
            }
            GL.End();

            int[] face = MFacecorners(_selectedFace);
            if (face != null)
            {
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                GL.DepthMask(false);
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
                GL.Color4(1f, 0.8f, 0f, 0.3f);
                GL.Begin(PrimitiveType.Quads);
                foreach (int i in face)
                    GL.Vertex3(c[i]);
                GL.End();
            }
            GL.PopAttrib();
        }

        // Corner numbers (bit 1 = X max, bit 2 = Y max, bit 4 = Z max) of a face, in loop order.
        static int[] MFacecorners(string AFace)
        {
            switch (AFace)
            {
                case "X -Ve": return new[] { 0, 2, 6, 4 };
                case "X +Ve": return new[] { 1, 3, 7, 5 };
                case "Y -Ve": return new[] { 0, 1, 5, 4 };
                case "Y +Ve": return new[] { 2, 3, 7, 6 };
                case "Z -Ve": return new[] { 0, 1, 3, 2 };
                case "Z +Ve": return new[] { 4, 5, 7, 6 };
                default: return null;
            }
        }

        /// <summary>
        /// True when any part of the segment lies in the closed box (Liang-Barsky), so a beam cut
        /// by the box can still be picked on its visible part.
        /// </summary>
        public bool IsBeamInBox(Vector3 AStart, Vector3 AEnd, float xmin, float xmax, float ymin, float ymax, float zmin, float zmax)
        {
            float t0 = 0f, t1 = 1f;
            Vector3 d = AEnd - AStart;
            return MClip(d.X, AStart.X, xmin, xmax, ref t0, ref t1)
                && MClip(d.Y, AStart.Y, ymin, ymax, ref t0, ref t1)
                && MClip(d.Z, AStart.Z, zmin, zmax, ref t0, ref t1);
        }

        // Narrows [t0, t1] to the part of p + t*d within [min, max]; false when nothing is left.
        static bool MClip(float d, float p, float min, float max, ref float t0, ref float t1)
        {
            if (Math.Abs(d) < 1e-12f)
                return p >= min && p <= max;
            float ta = (min - p) / d, tb = (max - p) / d;
            if (ta > tb) { float t = ta; ta = tb; tb = t; }
            t0 = Math.Max(t0, ta);
            t1 = Math.Min(t1, tb);
            return t0 <= t1;
        }

        /// <summary>
        /// Moves one face outward by ADist ("X -Ve" lowers _VXmin, "X +Ve" raises _VXmax, ...); a
        /// negative ADist moves it inward, at most onto the opposite face.
        /// </summary>
        public void ExpandViewVolume(string AFace, float ADist)
        {
            switch (AFace)
            {
                case "X -Ve": _VXmin = Math.Min(_VXmin - ADist, _VXmax); break;
                case "X +Ve": _VXmax = Math.Max(_VXmax + ADist, _VXmin); break;
                case "Y -Ve": _VYmin = Math.Min(_VYmin - ADist, _VYmax); break;
                case "Y +Ve": _VYmax = Math.Max(_VYmax + ADist, _VYmin); break;
                case "Z -Ve": _VZmin = Math.Min(_VZmin - ADist, _VZmax); break;
                case "Z +Ve": _VZmax = Math.Max(_VZmax + ADist, _VZmin); break;
            }
        }

        public void SetSelectedFace(string AFace)
        {
            _selectedFace = AFace;
        }
    }
}
