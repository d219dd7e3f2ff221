// Part of a stand-in replacement for the Xbim toolkit (not the real library) used by WELRENEX's IFC export/import.
using System;
using System.Collections.Generic;
using System.IO;
using Xbim.Common.Geometry;

namespace Xbim.Common.Geometry
{
    public struct XbimVector3D
    {
        public XbimVector3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public XbimVector3D CrossProduct(XbimVector3D v) => new XbimVector3D(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
    }

    public struct XbimPoint3D
    {
        public XbimPoint3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    /// <summary>Vector arithmetic used inside the geometry engine.</summary>
    internal struct V3
    {
        public readonly double X, Y, Z;
        public V3(double x, double y, double z) { X = x; Y = y; Z = z; }
        public static V3 operator +(V3 a, V3 b) => new V3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static V3 operator -(V3 a, V3 b) => new V3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static V3 operator *(V3 a, double s) => new V3(a.X * s, a.Y * s, a.Z * s);
        public double Dot(V3 b) => X * b.X + Y * b.Y + Z * b.Z;
        public V3 Cross(V3 b) => new V3(Y * b.Z - Z * b.Y, Z * b.X - X * b.Z, X * b.Y - Y * b.X);
        public double Length => Math.Sqrt(Dot(this));
        public V3 Normalized() => this * (1.0 / Length);
    }

    /// <summary>Rigid placement: a point p maps to Origin + p.X·AxisX + p.Y·AxisY + p.Z·AxisZ.</summary>
    public struct XbimMatrix3D
    {
        /// <summary>
        /// Xbim's XbimMatrix3D is a full 4×4 matrix with members M11 to M44 and offset members.
        /// This stub keeps only three axis vectors and an origin, so any matrix it holds is affine.
        /// Its Identity and Multiply are also internal here rather than public.
        /// </summary>
        internal V3 AxisX, AxisY, AxisZ, Origin;

        internal static XbimMatrix3D Identity =>
            new XbimMatrix3D { AxisX = new V3(1, 0, 0), AxisY = new V3(0, 1, 0), AxisZ = new V3(0, 0, 1) };

        internal V3 Rotate(V3 v) => AxisX * v.X + AxisY * v.Y + AxisZ * v.Z;
        internal V3 Apply(V3 p) => Origin + Rotate(p);

        public XbimPoint3D Transform(XbimPoint3D p)
        {
            var r = Apply(new V3(p.X, p.Y, p.Z));
            return new XbimPoint3D(r.X, r.Y, r.Z);
        }

        /// <summary>outer · inner: inner is applied first.</summary>
        internal static XbimMatrix3D Multiply(XbimMatrix3D outer, XbimMatrix3D inner) => new XbimMatrix3D
        {
            AxisX = outer.Rotate(inner.AxisX), AxisY = outer.Rotate(inner.AxisY),
            AxisZ = outer.Rotate(inner.AxisZ), Origin = outer.Apply(inner.Origin)
        };
    }

    public class XbimShapeTriangulation
    {
        public List<XbimPoint3D> Vertices { get; } = new List<XbimPoint3D>();
        public List<XbimFaceTriangulation> Faces { get; } = new List<XbimFaceTriangulation>();
    }

    public class XbimFaceTriangulation
    {
        public List<int> Indices { get; } = new List<int>();
    }

    public interface IXbimShapeGeometryData
    {
        byte[] ShapeData { get; }
    }
}

namespace Xbim.Common.XbimExtensions
{
    /// <summary>
    /// The stub's own shape format (little-endian): int32 vertexCount, vertexCount × 3 doubles, int32 faceCount,
    /// then per face int32 indexCount and indexCount × int32.
    /// </summary>
    public static class ShapeTriangulationExtensions
    {
        public static XbimShapeTriangulation ReadShapeTriangulation(this BinaryReader reader)
        {
            var t = new XbimShapeTriangulation();
            for (int n = reader.ReadInt32(); n > 0; n--)
                t.Vertices.Add(new XbimPoint3D(reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble()));
            for (int f = reader.ReadInt32(); f > 0; f--)
            {
                var face = new XbimFaceTriangulation();
                for (int n = reader.ReadInt32(); n > 0; n--) face.Indices.Add(reader.ReadInt32());
                t.Faces.Add(face);
            }
            return t;
        }

        internal static void WriteShapeTriangulation(this BinaryWriter writer, XbimShapeTriangulation t)
        {
            writer.Write(t.Vertices.Count);
            foreach (var v in t.Vertices) { writer.Write(v.X); writer.Write(v.Y); writer.Write(v.Z); }
            writer.Write(t.Faces.Count);
            foreach (var face in t.Faces)
            {
                writer.Write(face.Indices.Count);
                foreach (int i in face.Indices) writer.Write(i);
            }
        }
    }
}
