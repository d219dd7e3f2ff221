/*
 * Loads an IFC file with xBIM, triangulates its geometry and converts each shape instance into an
 * IfcElement inside a new IfcModel. For every shape instance, Import looks up its product and
 * reads the triangulation bytes. It then hands them to PopulateMesh with the instance transform.
 * PopulateMesh moves the vertices into world space, rescales them and swaps axes, then adds
 * flat-shaded triangles to the element's mesh.
 */
using System;
using System.IO;
using Xbim.Common.Geometry;
using Xbim.Common.XbimExtensions;
using Xbim.Ifc;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.UtilityResource;
using Xbim.ModelGeometry.Scene;
using OpenTK;

namespace WELRENEX.IFC
{
    public class IfcImporter
    {
        public IfcModel Import(string filePath)
        {
            var model = new IfcModel();

            using (var store = IfcStore.Open(filePath))
            {
                var context = new Xbim3DModelContext(store);
                // CreateContext generates the geometry store that is read below, so it must run
                // first.
                context.CreateContext();

                using (var geomReader = store.GeometryStore.BeginRead())
                {
                    // One element is created per shape instance, so a product with several
                    // instances appears several times with the same EntityLabel.
                    foreach (var shapeInstance in geomReader.ShapeInstances)
                    {
                        var product = store.Instances[shapeInstance.IfcProductLabel] as IIfcProduct;
                        if (product == null) continue;

                        var ifcEl = new IfcElement
                        {
                            EntityLabel = product.EntityLabel,
                            Name = product.Name?.ToString() ?? string.Empty,
                            Type = product.ExpressType.Type.Name,
                            GlobalId = IfcGloballyUniqueId.ConvertFromBase64(product.GlobalId)
                        };

                        var shape = geomReader.ShapeGeometry(shapeInstance.ShapeGeometryLabel);
                        // The element is added only after its geometry is read, so products
                        // without shape data are silently left out of the model.
                        if (shape == null) continue;

                        byte[] shapeData = ((IXbimShapeGeometryData)shape).ShapeData;
                        if (shapeData == null || shapeData.Length == 0) continue;

                        using (var ms = new MemoryStream(shapeData))
                        using (var br = new BinaryReader(ms))
                        {
                            var mesh = br.ReadShapeTriangulation();
                            var transform = shapeInstance.Transformation;

                            PopulateMesh(ifcEl.Mesh, mesh, transform);
                        }

                        model.Elements.Add(ifcEl);
                    }
                }
            }

            return model;
        }

        private void PopulateMesh(IfcMesh mesh, XbimShapeTriangulation meshData, XbimMatrix3D transform)
        {
            // Every coordinate is divided by 1000, and axes are remapped to (X, Z, -Y); for
            // example (1000, 2000, 3000) becomes (1, 3, -2).
            int scale = 1000;
            var transformedVertices = new OpenTK.Vector3[meshData.Vertices.Count];
            for (int i = 0; i < meshData.Vertices.Count; i++)
            {
                var v = transform.Transform(meshData.Vertices[i]);
                transformedVertices[i] = new OpenTK.Vector3(
                    (float)v.X / scale,
                    (float)v.Z / scale,
                    (float)-v.Y / scale
                );
            }

            foreach (var face in meshData.Faces)
            {
                // Each consecutive group of three face indices forms one triangle in the
                // transformed vertex array.
                for (int i = 0; i < face.Indices.Count; i += 3)
                {
                    var p1 = transformedVertices[face.Indices[i]];
                    var p2 = transformedVertices[face.Indices[i + 1]];
                    var p3 = transformedVertices[face.Indices[i + 2]];

                    // Compute normal
                    var edge1 = p2 - p1;
                    var edge2 = p3 - p1;
                    var normal = OpenTK.Vector3.Cross(edge1, edge2);

                    // Near-degenerate triangles, whose squared cross product is at most 0.00001,
                    // get a zero normal instead of an unstable normalized one.
                    if (normal.LengthSquared > 0.00001f)
                        normal.Normalize();
                    else
                        normal = OpenTK.Vector3.Zero;

                    mesh.AddTriangle(p1, p2, p3, normal);
                }
            }
        }
    }
}
