/*
 * Holds the camera as eye fields (Cx, Cy, Cz), target fields (Vx1, Vy1, Vz1) and an up vector, and
 * turns them into V1eye, V2target and V3up through MSelectedview. MReciveCND1 must run first,
 * since MProjvolsize returns at once without the mainframe. MProjvolsize fits an isometric camera
 * to the bounds of the nodes and IFC mesh vertices, or swings the eye onto an axis, and hands the
 * projection sizes to the mainframe. The remaining methods map between world and window
 * coordinates and orbit the eye around the target.
 */
using OpenTK;
using WELRENEX;
using WELRENEX.IFC;
using System;
using System.Collections.Generic;
using System.Linq;
using static COMPUTERGRAPHICS3D.CMainframe;

namespace COMPUTERGRAPHICS3D
{
    public class CView
    {
        public List<float> _valueX = new List<float>();
        public List<float> _valueY = new List<float>();
        public List<float> _valueZ = new List<float>();
        public List<float> _valueVx = new List<float>();
        public List<float> _valueVy = new List<float>();
        public List<float> _valueVz = new List<float>();
        /// <summary>
        /// _offset is eye minus target. InitCameraOffset rebuilds both from the fields and
        /// ApplyQuaternionRotation turns _offset, so an orbit starts from wherever the last view
        /// change left the camera.
        /// </summary>
        public Vector3 _target, _offset; // internal camera state for orbit logic
        public string _View { get; set; } = null;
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
        public CNodeData _CND1 { get; set; } = null;
        public CMainframe _MF1 { get; set; } = null;
        public void MReciveCND1(CNodeData ACND1, CMainframe AMF1)
        {
            _CND1 = ACND1;
            _MF1 = AMF1;
            InitCameraOffset();
        }

        /// <summary>
        /// The four named views read eye and target from the same fields; only up differs. Top uses
        /// -Z because MProjvolsize places the Top eye straight above the target on +Y, and an up
        /// vector along the view direction leaves the look-at undefined. Any other name leaves all
        /// three vectors as they were.
        /// </summary>
        public void MSelectedview(string AView)
        {
            _View = AView;

            switch (AView)
            {
                case "Front":
                    V1eye = new Vector3(Cx, Cy, Cz);
                    V2target = new Vector3(Vx1, Vy1, Vz1);
                    V3up = new Vector3(0f, 1f, 0f);
                    break;
                case "Side":
                    V1eye = new Vector3(Cx, Cy, Cz);
                    V2target = new Vector3(Vx1, Vy1, Vz1);
                    V3up = new Vector3(0f, 1f, 0f);
                    break;
                case "Top":
                    V1eye = new Vector3(Cx, Cy, Cz);
                    V2target = new Vector3(Vx1, Vy1, Vz1);
                    V3up = new Vector3(0f, 0f, -1f);
                    break;
                case "Iso":
                    V1eye = new Vector3(Cx, Cy, Cz);
                    V2target = new Vector3(Vx1, Vy1, Vz1);
                    V3up = new Vector3(0f, 1f, 0f);
                    break;
            }
            EYE();
            TARGET();
            UP();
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
            _offset = new Vector3(
                Cx - Vx1,
                Cy - Vy1,
                Cz - Vz1);
            _target = new Vector3(Vx1, Vy1, Vz1);
        }
        public void MProjvolsize()
        {
            // Bounding box across nodes + IFC
            var MinX = float.MaxValue; var MaxX = float.MinValue;
            var MinY = float.MaxValue; var MaxY = float.MinValue;
            var MinZ = float.MaxValue; var MaxZ = float.MinValue;

            if (_MF1 == null) return;
            bool any = false;
            // Collect nodes from the model memory
            if (_MF1.CND1 != null && _MF1.CND1._Nodes != null && _MF1.CND1._Nodes.Count > 0)
            {
                foreach (var node in _MF1.CND1._Nodes)
                {
                    float x = node.Coordinates.X;
                    float y = node.Coordinates.Y;
                    float z = node.Coordinates.Z;
                    MinX = Math.Min(MinX, x); MaxX = Math.Max(MaxX, x);
                    MinY = Math.Min(MinY, y); MaxY = Math.Max(MaxY, y);
                    MinZ = Math.Min(MinZ, z); MaxZ = Math.Max(MaxZ, z);
                    any = true;
                }
            }

            // Collect geometry from all IFC elements
            if (_MF1._currentIfcModel?.Elements != null)
            {
                foreach (var element in _MF1._currentIfcModel.Elements)
                {
                    var mesh = element.Mesh;
                    if (mesh == null || mesh.Vertices == null || mesh.Vertices.Count == 0)
                        continue;

                    foreach (var v in mesh.Vertices)
                    {
                        float x = v.X;
                        float y = v.Y;
                        float z = v.Z;

                        MinX = Math.Min(MinX, x); MaxX = Math.Max(MaxX, x);
                        MinY = Math.Min(MinY, y); MaxY = Math.Max(MaxY, y);
                        MinZ = Math.Min(MinZ, z); MaxZ = Math.Max(MaxZ, z);
                        any = true;
                    }
                }
            }

            if (!any) return;
            // If there's only one point (min == max), expand by a small fixed amount
            if (MaxX == MinX)
            {
                MaxX += 50.0f;
                MinX -= 50.0f;
            }
            if (MaxY == MinY)
            {
                MaxY += 50.0f;
                MinY -= 50.0f;
            }
            if (MaxZ == MinZ)
            {
                MaxZ += 50.0f;
                MinZ -= 50.0f;
            }
            if (_View == "Iso")
            {
                // The fit uses the largest absolute coordinate per axis, measured from the origin
                // rather than the box center, plus 5. Example: X from -30 to 20 gives mx = 35.
                double mx = Math.Max(Math.Abs(MaxX), Math.Abs(MinX)) + 5;
                double my = Math.Max(Math.Abs(MaxY), Math.Abs(MinY)) + 5;
                double mz = Math.Max(Math.Abs(MaxZ), Math.Abs(MinZ)) + 5;
                // ensure reasonable distance so model fits
                double distance = Math.Max(Math.Max(mx, my), mz);

                // place the camera and compute projection params
                Cx = (float)(-distance);
                Cy = (float)(distance);
                Cz = (float)(distance);

                Vx1 = (MaxX + MinX) / 2.0f;
                Vy1 = (MaxY + MinY) / 2.0f;
                Vz1 = (MaxZ + MinZ) / 2.0f;
                // Ortho width slightly larger than diagonal of bounding box to ensure model fits
                this.Cww = 2.0f * (float)Math.Sqrt(2.0 * distance * distance) + 5.0f;
                // With distance 35 the width is 2 * sqrt(2450) + 5, about 104. The height matches
                // it for a square volume, and the far plane sits at twice the width, about 208.
                this.Cwh = this.Cww;
                this.Dnear = 0.1f;
                this.Dfar = this.Cww * 2.0f;
            }
            else
            {
                // The target stays put and the eye keeps its distance, moving onto the +Z, +X or
                // +Y line through the target. Example: eye (-35,35,35), target (0,0,0) and Front
                // give an eye of about (0,0,60.6). Cww, Cwh and the planes keep their previous
                // values.
                float tx = Vx1;
                float ty = Vy1;
                float tz = Vz1;

                float dx = Cx - tx;
                float dy = Cy - ty;
                float dz = Cz - tz;

                float dist = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);

                switch (_View)
                {
                    case "Front": Cx = tx; Cy = ty; Cz = tz + dist; break;
                    case "Side": Cx = tx + dist; Cy = ty; Cz = tz; break;
                    case "Top": Cx = tx; Cy = ty + dist; Cz = tz; break;
                }

            }
            // Copies the projection sizes to the mainframe; MSelectedview then rebuilds eye,
            // target and up from the updated fields.
            _MF1._Cww = Cww;
            _MF1._Cwh = Cwh;
            _MF1._Dnear = Dnear;
            _MF1._Dfar = Dfar;

            MSelectedview(_View);
        }
        /// <summary>
        /// Uses the current MVP and viewport size, so it has to be rerun after either changes for
        /// Scoords and VScoords to stay in step.
        /// </summary>
        public void MCalculateScreenCo()
        {
            foreach (CNodeData beamnode in _MF1.CND1._Nodes)
            {
                // Vector3.Project gives window coordinates with Y counted from the bottom and
                // depth from 0 to 1, and Y is flipped to count from the top. Example: with Vph
                // 600, a projected Y of 100 is stored as 500.
                Vector3 proj = Vector3.Project(
                    new Vector3(beamnode.Coordinates.X, beamnode.Coordinates.Y, beamnode.Coordinates.Z),
                    0, 0, _MF1.Vpw, _MF1.Vph,
                    0.0f, 1.0f,
                    _MF1.MVP);

                // Update new values
                beamnode.Scoords = new Vector3(proj.X, _MF1.Vph - proj.Y, proj.Z);
            }
           
                foreach (var item in _MF1.CVD1.VertexDataList)
                {
                    // Project using the MVP and viewport bounds (as done for nodes)
                    var screenVec = Vector3.Project(item.GlobalCoordinate, 0, 0, _MF1.Vpw, _MF1.Vph, 0.0f, 1.0f, _MF1.MVP);

                    // Update preview/screen coords so selection projects remain current
                    item.VScoords = new Vector3(screenVec.X, _MF1.Vph - screenVec.Y, screenVec.Z);
                }
                _MF1.Gfn.MPrintnodelist();
                _MF1.CND1.MGetallnode();
            
        }

        public Vector3 MCalculateWorldCo(Vector3 AMcord)
        {
            // AMcord is in window coordinates with depth 0 to 1 in Z. invMVP must be current.
            // OpenTK 2.0's Vector3.Unproject maps the depth wrongly, so the window point is taken
            // to normalized device coordinates and through invMVP here.
            Vector4 ndc = new Vector4(AMcord.X / _MF1.Vpw * 2 - 1, AMcord.Y / _MF1.Vph * 2 - 1, AMcord.Z * 2 - 1, 1);
            // Example for the X term: with Vpw 800, window X 400 maps to 0 and X 0 maps to -1. Y 0
            // likewise maps to -1, the bottom of the view. Dividing by W turns the homogeneous
            // result back into a world point.
            Vector4 Worldcords = Vector4.Transform(ndc, _MF1.invMVP);
            return Worldcords.Xyz / Worldcords.W;
        }
        /// <summary>
        /// Rotates the eye about the target by the given degrees; a zero angle adds no matrix.
        /// Target and up are untouched and the distance to the target is kept. Only Cx, Cy and Cz
        /// change, so V1eye and _offset follow only when MSelectedview runs.
        /// </summary>
        public void MRotate(float rxDeg, float ryDeg, float rzDeg)
        {
            // Offset from target to eye
            Vector3 offset = new Vector3(Cx - Vx1, Cy - Vy1, Cz - Vz1);

            // Convert degrees to radians
            float rx = MathHelper.DegreesToRadians(rxDeg);
            float ry = MathHelper.DegreesToRadians(ryDeg);
            float rz = MathHelper.DegreesToRadians(rzDeg);


            // Build rotation matrix
            Matrix4 rotation = Matrix4.Identity;
            if (rzDeg != 0)
            {
                rotation = Matrix4.CreateRotationZ(rz) * rotation;
            }
            if (rxDeg != 0)
            {
                rotation = Matrix4.CreateRotationX(rx) * rotation;
            }
            if (ryDeg != 0)
            {
                rotation = Matrix4.CreateRotationY(ry) * rotation;
            }

            // Rotate offset
            Vector4 rotated = new Vector4(offset, 0f);
            rotated = Vector4.Transform(rotated, rotation);
            offset = rotated.Xyz;

            // Update camera eye
            Cx = Vx1 + offset.X;
            Cy = Vy1 + offset.Y;
            Cz = Vz1 + offset.Z;
        }
        /// <summary>
        /// Orbits the eye about _target from a 2D drag delta, with yaw about the up vector and
        /// pitch about the axis across the view. Example: delta (100, 0) gives a yaw of -0.25
        /// radians, and delta (0, 100) a pitch of 0.5 radians. The offset must not lie along up, or
        /// the cross product is zero and has no direction.
        /// </summary>
        public void ApplyQuaternionRotation(Vector2 delta)
        {
            const float rotateSpeed = 0.005f;
            float yaw = -delta.X * rotateSpeed * 0.5f;
            float pitch = (delta.Y) * rotateSpeed;

            // Axis perpendicular to the offset and the up vector
            Vector3 forward = Vector3.Cross(_offset, this.V3up);
            forward.Normalize();

            Quaternion qYaw = Quaternion.FromAxisAngle(this.V3up, yaw);
            Quaternion qPitch = Quaternion.FromAxisAngle(forward, pitch);

            // In qYaw * qPitch the pitch acts first, then the yaw. Up is turned with the offset,
            // so the angle between them is kept.
            Quaternion q = qYaw * qPitch;

            _offset = Vector3.Transform(_offset, q);
            this.V3up = Vector3.Transform(this.V3up, q);

            // Rescaling to the old length and renormalizing up keep rounding from stretching the
            // orbit or the up vector over many drags.
            float distance = _offset.Length;
            _offset.Normalize();
            _offset *= distance;
            this.V3up = this.V3up.Normalized();

            this.V1eye = _target + _offset;

            // Sync camera params used by gluLookAt
            Cx = this.V1eye.X;
            Cy = this.V1eye.Y;
            Cz = this.V1eye.Z;
            // The eye was built from _target while the target fields come from V2target. After
            // MSelectedview and InitCameraOffset, both hold the same point.
            Vx1 = this.V2target.X;
            Vy1 = this.V2target.Y;
            Vz1 = this.V2target.Z;
        }


    }
}
