/*
 * Holds the 3D camera: the eye (Cx, Cy, Cz), the look-at point (Vx1, Vy1, Vz1), the up vector and
 * the projection window, and maps points between world and screen. MProjvolsize fits the camera to
 * the node bounding box and pushes the window and clip distances to the mainframe. It then calls
 * MSelectedview, which rebuilds the eye, target and up vectors from the float fields and resets
 * the orbit offset. MRotate turns the float eye position about the target, while
 * ApplyQuaternionRotation orbits using _offset and _target and syncs the floats back. MReciveCND1
 * sets _MF1 and _CND1, and MProjvolsize does nothing while _MF1 is null.
 */
using OpenTK;
using System;
using System.Collections.Generic;
using System.Linq;

namespace COMPUTERGRAPHICS3D
{
    public class CView
    {
        public CMainframe _MF1 { get; set; }
        public CNodeData _CND1 { get; set; }
        /// <summary>
        /// These lists are cleared and refilled on each MProjvolsize call to find the bounding box.
        /// </summary>
        public List<float> _valueX = new List<float>();
        public List<float> _valueY = new List<float>();
        public List<float> _valueZ = new List<float>();
        public List<float> _valueVx = new List<float>();
        public List<float> _valueVy = new List<float>();
        public List<float> _valueVz = new List<float>();
        public string _View { get; set; }
        public float Cww { get; set; }
        public float Cwh { get; set; }
        public float Dnear { get; set; }
        public float Dfar { get; set; }
        public float Cx { get; set; }
        public float Cy { get; set; }
        public float Cz { get; set; }
        public float Vx1 { get; set; }
        public float Vy1 { get; set; }
        public float Vz1 { get; set; }
        public Vector3 V1eye { get; set; }
        public Vector3 V2target { get; set; }
        public Vector3 V3up { get; set; }

        /// <summary>
        /// _offset is eye minus target, and _target is the orbit centre used by
        /// ApplyQuaternionRotation.
        /// </summary>
        public Vector3 _target, _offset;


        public void MReciveCND1(CNodeData ACND1, CMainframe AMF1)
        {

            _CND1 = ACND1;
            _MF1 = AMF1;
            InitCameraOffset();   // ← IMPORTANT
        }
        public void MSelectedview(string AView)
        {
            _View = AView;
            // Every case takes the eye and target from the float fields. Only Top uses (0,0,-1) as
            // up, because its camera looks along Y and a Y up vector would be parallel to the view
            // direction. An unknown view name leaves the previous vectors in place.
            switch (AView)
            {
                case "Front":
                    V1eye = new Vector3(Cx, Cy, Cz);
                    V2target = new Vector3(Vx1, Vy1, Vz1);
                    V3up = new Vector3(0.0f, 1.0f, 0.0f);
                    break;
                case "Side":
                    V1eye = new Vector3(Cx, Cy, Cz);
                    V2target = new Vector3(Vx1, Vy1, Vz1);
                    V3up = new Vector3(0.0f, 1.0f, 0.0f);
                    break;
                case "Top":
                    V1eye = new Vector3(Cx, Cy, Cz);
                    V2target = new Vector3(Vx1, Vy1, Vz1);
                    V3up = new Vector3(0.0f, 0.0f, -1.0f);
                    break;
                case "Iso":
                    V1eye = new Vector3(Cx, Cy, Cz);
                    V2target = new Vector3(Vx1, Vy1, Vz1);
                    V3up = new Vector3(0.0f, 1.0f, 0.0f);
                    break;


            }
            EYE();
            TARGET();
            UP();
            // Resetting the offset here makes the next quaternion orbit start from the pose just
            // set.
            InitCameraOffset();
        }
        public Vector3 EYE()
        {

            return V1eye;
        }

        public Vector3 TARGET()
        {

            return V2target;
        }
        public Vector3 UP()
        {

            return V3up;
        }



        public void InitCameraOffset()
        {
            // For example, eye (-30,30,30) and target (0,5,0) give an offset of (-30,25,30).
            _offset = new Vector3(Cx - Vx1, Cy - Vy1, Cz - Vz1);
            _target = new Vector3(Vx1, Vy1, Vz1);
        }


        /// Scale or Zoom
        /// <summary>
        /// Projection volume/ size
        /// </summary>
        public void MProjvolsize()
        {

            if (_MF1 == null ||
     _MF1.CND1     == null ||
     _MF1.CND1._Nodes == null ||
     _MF1.CND1._Nodes.Count == 0)
     {
  return;
  }

            _valueX.Clear();
            _valueY.Clear();
            _valueZ.Clear();

            foreach (var DBV in _CND1._Nodes)
            {
                _valueX.Add(DBV.Coordinates.X);
                _valueY.Add(DBV.Coordinates.Y);
                _valueZ.Add(DBV.Coordinates.Z);
            }

            float vxmin = _valueX.Min();
            float vymin = _valueY.Min();
            float vzmin = _valueZ.Min();

            float vxmax = _valueX.Max();
            float vymax = _valueY.Max();
            float vzmax = _valueZ.Max();

            // A flat extent is widened by 50 each way so the box has nonzero size. For example,
            // all nodes at x = 10 give a range of -40 to 60.
            if (vxmax == vxmin) { vxmax = vxmax + 50.0f; vxmin = vxmin - 50.0f; }
            if (vymax == vymin) { vymax = vymax + 50.0f; vymin = vymin - 50.0f; }
            if (vzmax == vzmin) { vzmax = vzmax + 50.0f; vzmin = vzmin - 50.0f; }
            if (_View == "Iso")
            {
                // Camera placed at (-r, r, r) looking at the model centre (Vx1, Vy1, Vz1)
                double xRange = Math.Max(vxmax, Math.Abs(vxmin)) + 5;
                double yRange = Math.Max(vymax, Math.Abs(vymin)) + 5;
                double zRange = Math.Max(vzmax, Math.Abs(vzmin)) + 5;

                double maxRange = Math.Max(Math.Max(xRange, yRange), zRange);
                Cx = (float)(-maxRange);
                Cy = (float)maxRange;
                Cz = (float)maxRange;
                // The look-at point is the centre of the bounding box, not the origin.
                Vx1 = (vxmax + vxmin) / 2;
                Vy1 = (vymax + vymin) / 2;
                Vz1 = (vzmax + vzmin) / 2;

                // The window width is twice the diagonal r√2, plus 5. With r = 25 that is about
                // 75.7. The far plane is twice this width, past the far model corner at 2r√3.
                Cww = 2f * (float)Math.Sqrt(2.0 * maxRange * maxRange) + 5.0f;
                Cwh = Cww;
                Dnear = 0.1f;
                Dfar = Cww * 2f;
            }
            else
            {
                // All other view types

                // Current look-at centre
                float centerX = Vx1;
                float centerY = Vy1;
                float centerZ = Vz1;

                // Save original camera position delta from look-at
                float dx = Cx - centerX;
                float dy = Cy - centerY;
                float dz = Cz - centerZ;

                // These views keep the current eye-to-target distance and move the eye onto an
                // axis through the target. For example, eye (3,4,0) with target (0,0,0) gives a
                // distance of 5, so Front places the eye at (0,0,5). The window size and clip
                // distances are not recomputed on this path, so their last values are pushed to
                // the mainframe.
                float originalDistance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);

                switch (_View)
                {
                    case "Front":
                        // Look along -Z (camera is in front at +Z)

                        Cx = centerX;
                        Cy = centerY;
                        Cz = centerZ + originalDistance; // preserve same distance
                        break;
                    case "Side":
                        // Look along -X (camera on +X side)
                        Cx = centerX + originalDistance;
                        Cy = centerY;
                        Cz = centerZ;
                        break;
                    case "Top":
                        // Look along -Y (camera on +Y side)
                        Cx = centerX;
                        Cy = centerY + originalDistance;
                        Cz = centerZ;
                        break;
                }
            }
            // The mainframe receives the projection values here, before the view vectors are
            // rebuilt.
            _MF1._Cww = Cww;
            _MF1._Cwh = Cwh;
            _MF1._Dnear = Dnear;
            _MF1._Dfar = Dfar;
            // Re-setup view matrices
            MSelectedview(_View);
        }

        public void MCalculateScreenCo()
        {
            foreach (var item in _MF1.CND1._Nodes)
            {
                // Each node is mapped through MVP into a viewport of size Vpw by Vph with depth 0
                // to 1.
                Vector3 vsov1 = Vector3.Project(
                    new Vector3(item.Coordinates.X,
                    item.Coordinates.Y,
                    item.Coordinates.Z),
                    0, 0, _MF1.Vpw, _MF1.Vph, 0, 1, _MF1.MVP);

                // The projected Y grows upward, so it is flipped to a top-left pixel origin. For
                // example, with Vph = 600 a projected Y of 100 becomes 500.
                item.Scoords = new Vector3(vsov1.X, _MF1.Vph - vsov1.Y, vsov1.Z);
            }
            _MF1.Gfn.MPrintnodelist();
            _MF1.CND1.MGetallnode();

        }
        public Vector3 MCalculateWorldCo(Vector3 AMcord)
        {
            // This maps a viewport point with depth 0 to 1 back into world space through invMVP.
            Vector3 vswor1 = Vector3.Unproject(
            new Vector3(AMcord.X, AMcord.Y, AMcord.Z),
            0, 0, _MF1.Vpw, _MF1.Vph, 0, 1, _MF1.invMVP);
            return vswor1;

        }
      
        public void MRotate(float rxDeg, float ryDeg, float rzDeg)
        {
            // Compute offset from target
            Vector3 offset = new Vector3(Cx - Vx1, Cy - Vy1, Cz - Vz1);

            // Convert to radians
            float rxRad = MathHelper.DegreesToRadians(rxDeg);
            float ryRad = MathHelper.DegreesToRadians(ryDeg);
            float rzRad = MathHelper.DegreesToRadians(rzDeg);

            // Build rotation matrix
            Matrix4 rot = Matrix4.Identity;

            // Zero angles are skipped, so a call with all three angles at 0 leaves the eye
            // unchanged.
            if (rzDeg != 0)
                rot = Matrix4.CreateRotationZ(rzRad) * rot;

            if (rxDeg != 0)
                rot = Matrix4.CreateRotationX(rxRad) * rot;

            if (ryDeg != 0)
                rot = Matrix4.CreateRotationY(ryRad) * rot;

            // Apply rotation to offset vector
            Vector4 rotated = new Vector4(offset, 0f);
            rotated = Vector4.Transform(rotated, rot);
            offset = rotated.Xyz;

            // Apply resulting position back to camera
            Cx = Vx1 + offset.X;
            Cy = Vy1 + offset.Y;
            Cz = Vz1 + offset.Z;
        }

        public void ApplyQuaternionRotation(Vector2 delta)
        {
            float sensitivity = 0.005f;
            // Mouse pixels are turned into radians, with yaw at half rate. For example, a delta of
            // (100, 100) gives a yaw of -0.25 and a pitch of 0.5.
            float yaw = -delta.X * sensitivity * 0.5f;
            float pitch = delta.Y * sensitivity;

            // The pitch axis is perpendicular to both the view offset and the current up vector.
            Vector3 right = Vector3.Cross(_offset, V3up);
            right.Normalize();

            Quaternion qYaw = Quaternion.FromAxisAngle(V3up, yaw);
            Quaternion qPitch = Quaternion.FromAxisAngle(right, pitch);
            Quaternion combined = qYaw * qPitch;

            _offset = Vector3.Transform(_offset, combined);
            // The up vector is rotated along with the offset, so the camera stays consistent as it
            // pitches over the top.
            V3up = Vector3.Transform(V3up, combined);

            // Re-scaling to the old length counters float drift, so repeated drags do not change
            // the zoom distance.
            float len = _offset.Length;
            _offset.Normalize();
            _offset *= len;   // preserve zoom
            V3up = V3up.Normalized();

            // Recompute eye
            V1eye = _target + _offset;

            // Sync back to float fields
            Cx = V1eye.X;
            Cy = V1eye.Y;
            Cz = V1eye.Z;

            // The look-at floats are refreshed from V2target.
            Vx1 = V2target.X;
            Vy1 = V2target.Y;
            Vz1 = V2target.Z;
        }
    }
}
