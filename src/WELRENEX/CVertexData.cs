using COMPUTERGRAPHICS3D;
using OpenTK;
using System;
using System.Collections.Generic;

namespace WELRENEX
{
    /// <summary>
    /// One pickable vertex and, through MF.CVD1, the vertex lists: the corners of the drawn
    /// sections (ProfileVertexData), the points of an imported IFC model (IFCVertexData) and both
    /// together (VertexDataList), which vertex picking and measuring read.
    /// </summary>
    public class CVertexData
    {
        public string VertexName { get; set; }
        public Vector3 GlobalCoordinate { get; set; }
        public Vector3 VScoords { get; set; }
        public bool InViewV { get; set; } = true;
        public bool Selectionsts { get; set; }

        public List<CVertexData> VertexDataList { get; set; } = new List<CVertexData>();
        public List<CVertexData> ProfileVertexData { get; set; } = new List<CVertexData>();
        public List<CVertexData> IFCVertexData { get; set; } = new List<CVertexData>();
        public List<CFaceData> FaceDataList { get; set; } = new List<CFaceData>();
        public List<string> _Selectedvertices { get; set; } = new List<string>();
        public bool _profileVertexDataInitialized;
        public bool _IFCVertexDataInitialized;

        public CMainframe _MF1 { get; set; }

        // Beam and 1-based number within that beam, for the name of a profile vertex.
        CBeamData _beam;
        int _number;

        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        /// <summary>
        /// Appends one vertex to ProfileVertexData. ALocal is a point in the drawers' beam frame
        /// (axes AX, AY, AZ at AMid, then ABetaDeg about X); its world position is stored. A beam's
        /// vertices are stored one after another and named "B3-V1", "B3-V2", ...
        /// </summary>
        public void MStoreVertex(CBeamData ABeam, Vector3 ALocal, Vector3 AX, Vector3 AY, Vector3 AZ, Vector3 AMid, float ABetaDeg)
        {
            double b = ABetaDeg * Math.PI / 180.0;
            float cos = (float)Math.Cos(b), sin = (float)Math.Sin(b);
            Vector3 global = AMid + AX * ALocal.X + AY * (ALocal.Y * cos - ALocal.Z * sin) + AZ * (ALocal.Y * sin + ALocal.Z * cos);

            int count = ProfileVertexData.Count;
            CVertexData last = count > 0 ? ProfileVertexData[count - 1] : null;
            int number = last != null && last._beam == ABeam ? last._number + 1 : 1;

            ProfileVertexData.Add(new CVertexData
            {
                VertexName = $"{ABeam.Beamname}-V{number}",
                GlobalCoordinate = global,
                InViewV = true,
                Selectionsts = false,
                _beam = ABeam,
                _number = number
            });
        }

        /// <summary>
        /// IFCVertexData becomes one vertex per distinct mesh point of the model (points within
        /// 0.0001 count as one; meshes repeat them per triangle), named "IFC-V1", "IFC-V2", ...
        /// </summary>
        public void MStoreIfcVertices(WELRENEX.IFC.IfcModel AModel)
        {
            var list = new List<CVertexData>();
            var seen = new HashSet<(long, long, long)>();
            if (AModel != null)
            {
                foreach (var element in AModel.Elements)
                {
                    if (element.Mesh == null)
                        continue;
                    foreach (var p in element.Mesh.Vertices)
                    {
                        if (!seen.Add(((long)Math.Round(p.X * 10000.0), (long)Math.Round(p.Y * 10000.0), (long)Math.Round(p.Z * 10000.0))))
                            continue;
                        list.Add(new CVertexData { VertexName = $"IFC-V{list.Count + 1}", GlobalCoordinate = p });
                    }
                }
            }
            // A new list is assigned, so loops over the old one on the render thread are not broken.
            IFCVertexData = list;
        }

        /// <summary>
        /// VertexDataList becomes the IFC vertices followed by the profile vertices (the same
        /// objects, so selections stay), as a new list.
        /// </summary>
        public void MUpdateVertexDataList()
        {
            var list = new List<CVertexData>(IFCVertexData);
            list.AddRange(ProfileVertexData);
            VertexDataList = list;
        }
    }
}
