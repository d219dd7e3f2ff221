// Part of a stand-in replacement for the Xbim toolkit (not the real library) used by WELRENEX's IFC export/import.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xbim.Common.Geometry;
using Xbim.Common.XbimExtensions;
using Xbim.Ifc;
using Xbim.Ifc4.GeometricConstraintResource;
using Xbim.Ifc4.GeometricModelResource;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.Kernel;
using Xbim.Ifc4.ProfileResource;
using Xbim.Ifc4.RepresentationResource;

namespace Xbim.ModelGeometry.Scene
{
    public class XbimShapeInstance
    {
        public int IfcProductLabel { get; internal set; }
        public int ShapeGeometryLabel { get; internal set; }
        public XbimMatrix3D Transformation { get; internal set; }
    }

    public class XbimShapeGeometry : IXbimShapeGeometryData
    {
        public int ShapeLabel { get; internal set; }
        public byte[] ShapeData { get; internal set; }
    }

    public class XbimGeometryStore
    {
        internal List<XbimShapeInstance> Instances { get; } = new List<XbimShapeInstance>();
        internal Dictionary<int, XbimShapeGeometry> Geometries { get; } = new Dictionary<int, XbimShapeGeometry>();
        public XbimGeometryStoreReader BeginRead() => new XbimGeometryStoreReader(this);
    }

    public class XbimGeometryStoreReader : IDisposable
    {
        private readonly XbimGeometryStore store;
        internal XbimGeometryStoreReader(XbimGeometryStore store) { this.store = store; }
        public IEnumerable<XbimShapeInstance> ShapeInstances => store.Instances;
        public XbimShapeGeometry ShapeGeometry(int label) => store.Geometries.TryGetValue(label, out var g) ? g : null;
        public void Dispose() { }
    }

    /// <summary>
    /// Triangulates every product's Body items (extruded profiles and faceted breps) in object coordinates and
    /// file units; each instance carries the product's placement.
    /// </summary>
    public class Xbim3DModelContext
    {
        /// <summary>
        /// A circle always becomes 24 straight segments here, whatever its size; Xbim tessellates
        /// curves to the model's deflection tolerance.
        /// </summary>
        private const int CircleSegments = 24;
        private readonly IfcStore model;

        public Xbim3DModelContext(IfcStore model) { this.model = model; }

        public bool CreateContext()
        {
            var store = model.GeometryStore;
            store.Instances.Clear();
            store.Geometries.Clear();
            foreach (var product in model.Instances.InLabelOrder.OfType<IfcProduct>())
            {
                if (!(product.Representation is IfcProductDefinitionShape shape)) continue;
                var transform = Placement(product.ObjectPlacement);
                foreach (var rep in shape.Representations.Where(r => r.RepresentationIdentifier == null || r.RepresentationIdentifier == "Body"))
                    foreach (var item in rep.Items)
                    {
                        var mesh = new XbimShapeTriangulation();
                        mesh.Faces.Add(new XbimFaceTriangulation());
                        // Only extruded area solids and faceted breps give a mesh here, and any
                        // other item is skipped; Xbim's engine also triangulates other kinds, such
                        // as boolean results and other sweeps.
                        if (item is IfcExtrudedAreaSolid solid) Extrude(solid, mesh);
                        else if (item is IfcFacetedBrep brep) Brep(brep, mesh);
                        if (mesh.Faces[0].Indices.Count == 0) continue;
                        int label = store.Geometries.Count + 1;
                        var bytes = new MemoryStream();
                        using (var writer = new BinaryWriter(bytes)) writer.WriteShapeTriangulation(mesh);
                        store.Geometries[label] = new XbimShapeGeometry { ShapeLabel = label, ShapeData = bytes.ToArray() };
                        store.Instances.Add(new XbimShapeInstance { IfcProductLabel = product.EntityLabel, ShapeGeometryLabel = label, Transformation = transform });
                    }
            }
            return true;
        }

        private static XbimMatrix3D Placement(IfcObjectPlacement placement) => placement is IfcLocalPlacement local
            ? XbimMatrix3D.Multiply(Placement(local.PlacementRelTo), Axes(local.RelativePlacement))
            : XbimMatrix3D.Identity;

        /// <summary>Z = Axis, X = RefDirection made perpendicular to Z, Y = Z × X, origin = Location.</summary>
        private static XbimMatrix3D Axes(IfcAxis2Placement3D a)
        {
            if (a == null) return XbimMatrix3D.Identity;
            var z = Vec(a.Axis?.DirectionRatios, new V3(0, 0, 1)).Normalized();
            var x = Vec(a.RefDirection?.DirectionRatios, new V3(1, 0, 0));
            x = x - z * x.Dot(z);
            if (x.Length < 1e-9)
            {
                x = Math.Abs(z.X) < 0.9 ? new V3(1, 0, 0) : new V3(0, 1, 0);
                x = x - z * x.Dot(z);
            }
            x = x.Normalized();
            return new XbimMatrix3D { AxisX = x, AxisY = z.Cross(x), AxisZ = z, Origin = Vec(a.Location?.Coordinates, default) };
        }

        private static V3 Vec(List<double> c, V3 fallback) => c == null || c.Count == 0
            ? fallback
            : new V3(c[0], c.Count > 1 ? c[1] : 0, c.Count > 2 ? c[2] : 0);

        private static void AddTriangle(XbimShapeTriangulation mesh, V3 a, V3 b, V3 c)
        {
            foreach (var p in new[] { a, b, c })
            {
                mesh.Faces[0].Indices.Add(mesh.Vertices.Count);
                mesh.Vertices.Add(new XbimPoint3D(p.X, p.Y, p.Z));
            }
        }

        private static bool Finite(double v) => !double.IsNaN(v) && !double.IsInfinity(v);

        /// <summary>Bottom cap (reversed), top cap at Depth along the direction, one quad per outline edge, then Position.</summary>
        private static void Extrude(IfcExtrudedAreaSolid solid, XbimShapeTriangulation mesh)
        {
            var outline = Outline(solid.SweptArea);
            if (outline == null || !(solid.Depth > 0) || !Finite(solid.Depth) || outline.Any(p => !Finite(p.X) || !Finite(p.Y))) return;
            var d = Vec(solid.ExtrudedDirection?.DirectionRatios, new V3(0, 0, 1)).Normalized() * solid.Depth;
            var m = Axes(solid.Position);
            V3 Bottom(int k) => m.Apply(outline[k]);
            V3 Top(int k) => m.Apply(outline[k] + d);
            foreach (var (a, b, c) in EarClip(outline))
            {
                AddTriangle(mesh, Bottom(c), Bottom(b), Bottom(a));
                AddTriangle(mesh, Top(a), Top(b), Top(c));
            }
            for (int k = 0; k < outline.Count; k++)
            {
                int next = (k + 1) % outline.Count;
                AddTriangle(mesh, Bottom(k), Bottom(next), Top(next));
                AddTriangle(mesh, Bottom(k), Top(next), Top(k));
            }
        }

        /// <summary>Each face bound's loop, reversed when Orientation is false, fan-triangulated.</summary>
        private static void Brep(IfcFacetedBrep brep, XbimShapeTriangulation mesh)
        {
            if (brep.Outer == null) return;
            foreach (var bound in brep.Outer.CfsFaces.SelectMany(f => f.Bounds))
            {
                if (bound.Bound == null) continue;
                var points = bound.Bound.Polygon.Select(p => Vec(p.Coordinates, default)).ToList();
                if (!bound.Orientation) points.Reverse();
                for (int k = 1; k + 1 < points.Count; k++) AddTriangle(mesh, points[0], points[k], points[k + 1]);
            }
        }

        /// <summary>Counter-clockwise outline centred on its bounding box, or null for an unsupported profile.</summary>
        private static List<V3> Outline(IfcProfileDef profile)
        {
            double w, h, t;
            switch (profile)
            {
                case IfcRectangleProfileDef r:
                    w = r.XDim / 2; h = r.YDim / 2;
                    return Polygon(-w, -h, w, -h, w, h, -w, h);
                case IfcCircleProfileDef c:
                    return Enumerable.Range(0, CircleSegments).Select(k => 2 * Math.PI * k / CircleSegments)
                        .Select(a => new V3(c.Radius * Math.Cos(a), c.Radius * Math.Sin(a), 0)).ToList();
                case IfcIShapeProfileDef i:
                    w = i.OverallWidth / 2; h = i.OverallDepth / 2; t = i.FlangeThickness;
                    double tw = i.WebThickness / 2;
                    return Polygon(-w, -h, w, -h, w, -h + t, tw, -h + t, tw, h - t, w, h - t,
                                   w, h, -w, h, -w, h - t, -tw, h - t, -tw, -h + t, -w, -h + t);
                case IfcLShapeProfileDef l:
                    w = (l.Width ?? l.Depth) / 2; h = l.Depth / 2; t = l.Thickness;
                    return Polygon(-w, -h, w, -h, w, -h + t, -w + t, -h + t, -w + t, h, -w, h);
                case IfcCShapeProfileDef c:
                    w = c.Width / 2; h = c.Depth / 2; t = c.WallThickness;
                    double g = c.Girth;
                    return g > t
                        ? Polygon(-w, -h, w, -h, w, -h + g, w - t, -h + g, w - t, -h + t, -w + t, -h + t,
                                  -w + t, h - t, w - t, h - t, w - t, h - g, w, h - g, w, h, -w, h)
                        : Polygon(-w, -h, w, -h, w, -h + t, -w + t, -h + t, -w + t, h - t, w, h - t, w, h, -w, h);
                default:
                    // Arbitrary outlines and every other profile type give null, so their solid is
                    // skipped; Xbim triangulates those profiles too.
                    return null;
            }
        }

        private static List<V3> Polygon(params double[] xy) =>
            Enumerable.Range(0, xy.Length / 2).Select(k => new V3(xy[2 * k], xy[2 * k + 1], 0)).ToList();

        /// <summary>Ear clipping of a counter-clockwise simple polygon; gives n − 2 triangles of outline indices.</summary>
        private static List<(int, int, int)> EarClip(List<V3> p)
        {
            var left = Enumerable.Range(0, p.Count).ToList();
            var triangles = new List<(int, int, int)>();
            while (left.Count > 3)
            {
                int ear = -1;
                for (int k = 0; k < left.Count && ear < 0; k++)
                {
                    int a = left[(k + left.Count - 1) % left.Count], b = left[k], c = left[(k + 1) % left.Count];
                    if (Cross(p[a], p[b], p[c]) <= 1e-12) continue;
                    if (left.Any(q => q != a && q != b && q != c && Cross(p[a], p[b], p[q]) >= 0
                                      && Cross(p[b], p[c], p[q]) >= 0 && Cross(p[c], p[a], p[q]) >= 0)) continue;
                    triangles.Add((a, b, c));
                    ear = k;
                }
                if (ear < 0) return triangles; // degenerate outline: the rest of the cap is left open
                left.RemoveAt(ear);
            }
            if (left.Count == 3) triangles.Add((left[0], left[1], left[2]));
            return triangles;
        }

        private static double Cross(V3 a, V3 b, V3 c) => (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
    }
}
