/*
 * Records beam faces as four vertex strings each, adding them to the face list held by _MF1.CVD1
 * and turning each beam's profile code into a shape type. MInitialize must run first, because
 * AddFace and PrintFaceDataList reach the list through _MF1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELRENEX.ATOP;

using System.Windows.Forms;
using System.Drawing;
using System.Numerics;
using Xbim.Ifc;
using Xbim.IO.Memory;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    public class CFaceData
    {
        public bool _facesPrinted;
        public CMainframe _MF1 { get; set; }
        public string BeamName { get; set; }
        public string FaceName { get; set; }
        public BeamShapeType ShapeType { get; set; }
        public List<string> Vertices { get; set; } = new List<string>();

       

        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        public void AddFace(CBeamData beam, string v1, string v2, string v3, string v4)
        {

            // The number comes from the list's current size, so with 3 faces stored the new one is
            // "Face 4". If faces are removed, a later face can get a name that is already in use.
            int Faceno = (_MF1.CVD1.FaceDataList.Count) + 1;

            // The new entry gets no _MF1 of its own. Its shape comes from CFC1's GetShapeType, not
            // from the method in this class.
            _MF1.CVD1.FaceDataList.Add(new CFaceData
            {
                BeamName = beam.Beamname,
                FaceName = $"Face {Faceno}",
                ShapeType = _MF1.CFC1.GetShapeType(beam.ProfileType),
                Vertices = new List<string> { v1, v2, v3, v4 }
            });

        }


        public enum BeamShapeType
        {
            Unknown,
            Rectangle,
            Circle,
            Angle,
            CShape,
            IShape
        }

        public BeamShapeType GetShapeType(string profileType)
        {
            // Codes are matched exactly and case-sensitively, so "s1" or a null code gives
            // Unknown.
            switch (profileType)
            {
                case "S1": return BeamShapeType.Rectangle;
                case "S2": return BeamShapeType.Circle;
                case "S3": return BeamShapeType.Angle;

                case "S4": return BeamShapeType.CShape;
                case "S5": return BeamShapeType.IShape;

                default: return BeamShapeType.Unknown;
            }
        }

        public void PrintFaceDataList()
        {
           
            foreach (var face in _MF1.CVD1.FaceDataList)
            {
               


                // Joins the four vertices with ", ", giving for example "a, b, c, d".
                var verticesPrint = string.Join(", ", face.Vertices);
      
            }
        }

        
    }
}
