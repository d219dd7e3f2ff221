/*
 * Exports the beams and plates held by a CMainframe into an IFC4 file built with xBIM. MBeamInfo
 * opens a new store and, inside one transaction, creates a project, site, building and storey
 * chained by aggregation relationships, plus one 3D geometric context. It then hands each entry of
 * _MF1.CBD1._Beams to CreateIfcBeam and each entry of _MF1.CP1.Plates to CreateIfcPlate, commits,
 * and writes to filepath. Beams become profile extrusions positioned by a local placement, while
 * plates become faceted solids already in global coordinates. MInitialize and filepath must be set
 * first, and CreateIfcBeam reads the StartC and Dirvec properties that MBeamInfo sets for each
 * beam.
 */
using System;
using System.Collections.Generic;
using System.IO;
using COMPUTERGRAPHICS3D;
using OpenTK;
using Xbim.Ifc;
using Xbim.Ifc4.GeometricConstraintResource;
using Xbim.Ifc4.GeometricModelResource;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.Kernel;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.ProductExtension;
using Xbim.Ifc4.ProfileResource;
using Xbim.Ifc4.RepresentationResource;
using Xbim.Ifc4.SharedBldgElements;
using Xbim.IO;

namespace WELRENEX
{
    /// <summary>
    /// Holds the per-beam working state (StartC, EndC, Dirvec) shared between MBeamInfo and
    /// CreateIfcBeam, so one instance should not export two models at once.
    /// </summary>
    public class CIFCExporter
    {
        /// <summary>
        /// Beam start point in the source Y-up coordinates, offset included; overwritten for every
        /// beam in the loop and read by CreateIfcBeam as the placement origin.
        /// </summary>
        public Vector3 StartC { get; set; }
        public Vector3 EndC { get; set; }
        /// <summary>
        /// Unit vector from StartC to EndC in Y-up coordinates; CreateIfcBeam turns it into the
        /// placement's Z axis after swapping to Z-up.
        /// </summary>
        public Vector3 Dirvec { get; set; }
        /// <summary>
        /// Target path for IfcStore.SaveAs; it must hold a usable path before MBeamInfo is called,
        /// since the save is the last step.
        /// </summary>
        public string filepath { get; set; }


        /// <summary>
        /// Must run before MBeamInfo, which dereferences _MF1 to reach the beam and plate
        /// collections.
        /// </summary>
        public void MInitialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }
        public CMainframe _MF1 { get; set; }
        /// <summary>
        /// Builds the whole model and saves it; every entity is created inside the single "Create
        /// Beam" transaction, and nothing is written to disk until after the commit.
        /// </summary>
        public void MBeamInfo()
        {
            var credentials = new Xbim.Ifc.XbimEditorCredentials
            {
                ApplicationDevelopersName = "ExampleCompany",
                ApplicationFullName = "WinForms IFC Beam Generator",
                ApplicationIdentifier = "WFBEAM",
                ApplicationVersion = "1.0",
                EditorsFamilyName = "Doe",
                EditorsGivenName = "John",
                EditorsOrganisationName = "ExampleCompany"
            };

            // The store and its transaction are both disposed by using blocks, so the SaveAs call
            // stays inside the outer block, after the transaction has been committed.
            using (var model = IfcStore.Create(credentials, Xbim.Common.Step21.XbimSchemaVersion.Ifc4x1, XbimStoreType.EsentDatabase))
            {
                using (var txn = model.BeginTransaction("Create Beam"))
                {
                    // Create project
                    var project = model.Instances.New<IfcProject>(p =>
                    {
                        p.Name = "Beam Project";
                        p.Initialize(Xbim.Common.ProjectUnits.SIUnitsUK);
                    });

                    // Create spatial structure
                    IfcSite site = model.Instances.New<IfcSite>();
                    IfcBuilding building = model.Instances.New<IfcBuilding>();
                    IfcBuildingStorey storey = model.Instances.New<IfcBuildingStorey>();

                    // Aggregate spatial structure
                    model.Instances.New<IfcRelAggregates>(r =>
                    {
                        r.RelatingObject = project;
                        r.RelatedObjects.Add(site);
                    });

                    model.Instances.New<IfcRelAggregates>(r =>
                    {
                        r.RelatingObject = site;
                        r.RelatedObjects.Add(building);
                    });

                    model.Instances.New<IfcRelAggregates>(r =>
                    {
                        r.RelatingObject = building;
                        r.RelatedObjects.Add(storey);
                    });

                    // Create geometric context
                    var context = model.Instances.New<IfcGeometricRepresentationContext>(c =>
                    {
                        // One shared 3D "Model" context; every shape representation created later
                        // points at it through ContextOfItems, and it is registered on the project
                        // just below.
                        c.ContextType = "Model";
                        c.CoordinateSpaceDimension = 3;
                        c.Precision = 1e-5;
                        c.WorldCoordinateSystem = model.Instances.New<IfcAxis2Placement3D>(a => a.Location = model.Instances.New<IfcCartesianPoint>(pt => pt.SetXYZ(0, 0, 0)));
                    });
                    project.RepresentationContexts.Add(context);

                    foreach (var sbeam in _MF1.CBD1._Beams)
                    {
                        // Offsets are added before the length is measured, so the exported beam
                        // spans the offset ends rather than the raw node coordinates.
                        StartC = (sbeam.Startcord + sbeam.GStartOffset);
                        EndC = (sbeam.Endcord + sbeam.GEndOffset);
                        // Length is taken in source units before scaling, so Dirvec is a true unit
                        // vector; only afterwards is Length multiplied by 1000 for the extrusion
                        // depth. Example: ends (0,0,0) and (0,3,0) give Length 3, Dirvec (0,1,0),
                        // depth 3000.
                        float Length = (EndC - StartC).Length;
                        Dirvec = (EndC - StartC) / Length;
                        Length = Length * 1000;

                        // StartC and Dirvec are set just above and are read inside this call, so
                        // the assignments must come before it.
                        CreateIfcBeam(model, context, storey, Length, sbeam.D, sbeam.Bf, sbeam.Tw, sbeam.Tf, sbeam.BetaV, sbeam.ProfileType);
                    }

                    // Create plates from CP1.Plates
                    foreach (var plate in _MF1.CP1.Plates)
                    {
                        CreateIfcPlate(model, context, storey, plate);
                    }

                    txn.Commit();
                }

                model.SaveAs(filepath);
            }
        }

        /// <summary>
        /// Creates one IfcBeam: a cross-section chosen by profiletype, extruded along its local Z
        /// by beamLength, then placed at StartC with local Z along the beam axis and local X along
        /// a reference direction rotated by beta. The string comparisons are exact and
        /// case-sensitive; any other value, including null, falls through to the I-shape branch.
        /// </summary>
        public void CreateIfcBeam(IfcStore model, IfcGeometricRepresentationContext context, IfcBuildingStorey storey, float beamLength, float beamDepth, float flangeWidth, float webThickness, float flangeThickness, string beta, string profiletype)
        {


            IfcProfileDef profile = null;


            if (profiletype == "S1")

            {

                // Rectangle with XDim along the profile's local X, which the placement maps onto
                // the reference direction, and YDim as the depth.
                profile = model.Instances.New<IfcRectangleProfileDef>(p =>
                {
                    p.ProfileType = IfcProfileTypeEnum.AREA;
                    p.XDim = flangeWidth;
                    p.YDim = beamDepth;
                });
            }

            else if (profiletype == "S2")
            {
                profile = model.Instances.New<IfcCircleProfileDef>(p =>
                    {
                        // CIRCULAR
                        p.ProfileType = IfcProfileTypeEnum.AREA;
                        // The depth is the circle's diameter.
                        p.Radius = beamDepth / 2;
                    });
            }

            else if (profiletype == "S3")
            {
                // L-SHAPED
                profile = model.Instances.New<IfcLShapeProfileDef>(p =>
                {

                    p.ProfileType = IfcProfileTypeEnum.AREA;
                    p.Depth = beamDepth;
                    p.Width = flangeWidth;
                    p.Thickness = flangeThickness;

                });
            }
            else if (profiletype == "S4")
            {
                // CHANNEL/C-SHAPED
                profile = model.Instances.New<IfcCShapeProfileDef>(p =>
                {

                    p.ProfileType = IfcProfileTypeEnum.AREA;
                    p.Width = flangeWidth;
                    p.Depth = beamDepth;
                    p.WallThickness = webThickness;
                    p.Girth = flangeThickness;

                }); ;
            }
            else if (profiletype == "S5")
            {


                // S-SHAPED
                profile = model.Instances.New<IfcIShapeProfileDef>(p =>
                {


                    p.ProfileType = IfcProfileTypeEnum.AREA;
                    p.OverallWidth = flangeWidth;
                    p.OverallDepth = beamDepth;
                    p.WebThickness = webThickness;
                    p.FlangeThickness = flangeThickness;

                });
            }

            else
            {

                // I-SHAPED
                profile = model.Instances.New<IfcIShapeProfileDef>(p =>
                {
                    p.ProfileType = IfcProfileTypeEnum.AREA;
                    p.OverallWidth = flangeWidth;
                    p.OverallDepth = beamDepth;
                    p.WebThickness = webThickness;
                    p.FlangeThickness = flangeThickness;
                });
            }

            // The solid extrudes along its own +Z from the origin; the beam's placement later
            // turns that local Z onto the beam axis, so the extrusion runs from the start point
            // towards the end point.
            var direction = model.Instances.New<IfcDirection>();
            direction.SetXYZ(0, 0, 1);
            var solid = model.Instances.New<IfcExtrudedAreaSolid>(s =>
            {
                s.SweptArea = profile;
                s.Depth = beamLength;
                // axis aligned with Z
                s.ExtrudedDirection = direction;
                s.Position = model.Instances.New<IfcAxis2Placement3D>(p =>
                {
                    p.Location = model.Instances.New<IfcCartesianPoint>(pt => pt.SetXYZ(0, 0, 0));
                });
            });

            // "Body"/"SweptSolid" labels the representation as an extruded body; it is wrapped in
            // an IfcProductDefinitionShape below before being attached to the beam.
            var shape = model.Instances.New<IfcShapeRepresentation>(r =>
            {
                r.ContextOfItems = context;
                r.RepresentationIdentifier = "Body";
                r.RepresentationType = "SweptSolid";
                r.Items.Add(solid);
            });

            // Helper function to rotate vector around axis using Rodrigues' rotation formula
            Xbim.Common.Geometry.XbimVector3D RotateAroundAxis(Xbim.Common.Geometry.XbimVector3D v, Xbim.Common.Geometry.XbimVector3D axis, double angle)
            {
                double cos = Math.Cos(angle);
                double sin = Math.Sin(angle);
                // The formula is v·cosθ + (k×v)·sinθ + k·(k·v)·(1−cosθ) and assumes axis k is a
                // unit vector, which holds because axisVec is normalized before the call.
                double dot = v.X * axis.X + v.Y * axis.Y + v.Z * axis.Z;

                return new Xbim.Common.Geometry.XbimVector3D(
                    v.X * cos + (axis.Y * v.Z - axis.Z * v.Y) * sin + axis.X * dot * (1 - cos),
                    v.Y * cos + (axis.Z * v.X - axis.X * v.Z) * sin + axis.Y * dot * (1 - cos),
                    v.Z * cos + (axis.X * v.Y - axis.Y * v.X) * sin + axis.Z * dot * (1 - cos)
                );
            }

            var productShape = model.Instances.New<IfcProductDefinitionShape>();
            productShape.Representations.Add(shape);

            // Convert from OpenTK Y-up to Revit's Z-up convention
            // Z_revit = Y_opentk, Y_revit = -Z_opentk

            // Create axis2Placement3D for the beam axis
            double startX = StartC.X;
            // Y-up to Z-up swap: (x, y, z) becomes (x, −z, y). Example: StartC (1, 2, 3) becomes
            // (1, −3, 2), later scaled to (1000, −3000, 2000).
            double startY = -StartC.Z;  // Revit Y = -OpenTK Z
            double startZ = StartC.Y;   // Revit Z = OpenTK Y

            // Transform direction vector: X_rev = X_opentk, Y_rev = -Z_opentk, Z_rev = Y_opentk
            double axisX = Dirvec.X;
            double axisY = -Dirvec.Z;
            double axisZ = Dirvec.Y;


            // The RefDirection must be PERPENDICULAR to the axis direction
            // Choose a perpendicular direction that's as horizontal as possible

            Xbim.Common.Geometry.XbimVector3D axisVec = new Xbim.Common.Geometry.XbimVector3D(axisX, axisY, axisZ);

            // Normalize the axis vector
            double axisLen = Math.Sqrt(axisVec.X * axisVec.X + axisVec.Y * axisVec.Y + axisVec.Z * axisVec.Z);
            // The guard skips division when the axis has zero length, leaving the vector as it was
            // instead of dividing by zero.
            if (axisLen > 0.0)
            {
                axisVec = new Xbim.Common.Geometry.XbimVector3D(axisVec.X / axisLen, axisVec.Y / axisLen, axisVec.Z / axisLen);
            }

            Xbim.Common.Geometry.XbimVector3D refDirVec;
            // Above 0.99 the axis is within about 8 degrees of vertical, where the cross product
            // with world up would be tiny; world Y is used instead. Example: Dirvec (0,1,0) maps
            // to axis (0,0,1), so RefDirection becomes (0,1,0).
            if (Math.Abs(axisVec.Z) > 0.99)
            {
                // Beam is nearly vertical, use Y as reference
                refDirVec = new Xbim.Common.Geometry.XbimVector3D(0, 1, 0);
            }
            else
            {
                // Create a perpendicular reference direction
                Xbim.Common.Geometry.XbimVector3D upVector = new Xbim.Common.Geometry.XbimVector3D(0, 0, 1);
                // Axis crossed with world up is perpendicular to both, so the reference direction
                // is horizontal and square to the beam; for an axis along X it lies along the Y
                // line.
                refDirVec = axisVec.CrossProduct(upVector);

                // Normalize
                double len = Math.Sqrt(refDirVec.X * refDirVec.X + refDirVec.Y * refDirVec.Y + refDirVec.Z * refDirVec.Z);
                if (len > 0.0)
                {
                    refDirVec = new Xbim.Common.Geometry.XbimVector3D(refDirVec.X / len, refDirVec.Y / len, refDirVec.Z / len);
                }
            }

            // Apply beta rotation if specified
            double betaAngle = 0.0;
            // If beta is not a number, TryParse leaves betaAngle at 0 and no rotation is applied;
            // the value is read as degrees.
            double.TryParse(beta, out betaAngle);
            double betaRad = betaAngle * Math.PI / 180.0;
            // Rotates the reference direction about the beam axis, which turns the cross-section
            // about its own length. Example: axis (1,0,0), ref (0,−1,0) and beta "90" give
            // (0,0,−1).
            refDirVec = RotateAroundAxis(refDirVec, axisVec, betaRad);

            // Re-normalize after rotation
            double refLen = Math.Sqrt(refDirVec.X * refDirVec.X + refDirVec.Y * refDirVec.Y + refDirVec.Z * refDirVec.Z);
            // Rotation keeps the length in exact arithmetic; this re-normalization only removes
            // floating-point drift before the direction is written.
            if (refLen > 0.0)
            {
                refDirVec = new Xbim.Common.Geometry.XbimVector3D(refDirVec.X / refLen, refDirVec.Y / refLen, refDirVec.Z / refLen);
            }

            var placement = model.Instances.New<IfcLocalPlacement>(lp =>
            {
                lp.RelativePlacement = model.Instances.New<IfcAxis2Placement3D>(a =>
                {
                    a.Location = model.Instances.New<IfcCartesianPoint>(p =>
                    {
                        // Convert from OpenTK Y-up to IFC/Revit Z-up coordinates
                        p.SetXYZ(startX * 1000, startY * 1000, startZ * 1000);
                    });
                    // In IfcAxis2Placement3D, Axis is the local Z (extrusion direction) and
                    // RefDirection the local X, so the profile's width dimension follows
                    // refDirVec.
                    a.Axis = model.Instances.New<IfcDirection>(d => d.SetXYZ(axisVec.X, axisVec.Y, axisVec.Z));
                    a.RefDirection = model.Instances.New<IfcDirection>(d => d.SetXYZ(refDirVec.X, refDirVec.Y, refDirVec.Z));
                });
            });

            var beam = model.Instances.New<IfcBeam>(b =>
            {
                // The beam is named from the profile code, e.g. "S3 Beam", so names repeat for
                // beams sharing a profile.
                b.Name = profiletype + " Beam";
                b.ObjectPlacement = placement;
                b.Representation = productShape;

            });

            // Each beam gets its own containment relationship to the storey, giving one
            // IfcRelContainedInSpatialStructure per exported element.
            model.Instances.New<IfcRelContainedInSpatialStructure>(r =>
            {
                r.RelatingStructure = storey;
                r.RelatedElements.Add(beam);
            });
        }

        /// <summary>
        /// Turns one plate mesh into a closed faceted solid: every node is pushed half the
        /// thickness both ways along one normal, triangles give top and bottom faces, and
        /// consecutive nodes give side quads.
        /// </summary>
        private void CreateIfcPlate(IfcStore model, IfcGeometricRepresentationContext context, IfcBuildingStorey storey, CPlateData plate)
        {
            // Null plates, plates with fewer than three nodes and plates with fewer than three
            // triangle indices return before any IFC entity is created, so nothing partial is left
            // in the model.
            if (plate == null)
                return;

            // Avoid modifying CP1.Plates, just read from nodes and triangles.
            if (plate.Nodes == null || plate.Nodes.Count < 3)
                return;

            // Triangles is a flat index list with three entries per triangle, read in steps of
            // three below; three entries is the minimum for one face.
            if (plate.Triangles == null || plate.Triangles.Count < 3)
                return;

            // Create IFC plate element
            var ifcPlate = model.Instances.New<IfcPlate>(p =>
            {
                p.Name = plate.PlateNo;
                p.Description = "Structural Plate";
            });

            // Calculate normal vector from first 3 nodes
            Vector3 p0 = plate.Nodes[0].Coordinates;
            // A single normal taken from the first three nodes is used for every node, so the
            // offset treats the plate as flat; node order sets which side counts as top.
            Vector3 p1 = plate.Nodes[1].Coordinates;
            Vector3 p2 = plate.Nodes[2].Coordinates;
            Vector3 normal = Vector3.Cross(p1 - p0, p2 - p0);
            normal.Normalize();

            // Thickness offset: half the plate thickness on each side
            float halfThickness = plate.Thickness / 2.0f;

            // Create top and bottom surface points using normal-based offset
            // IMPORTANT: Apply coordinate transformation from OpenTK (Y-up) to IFC/Revit (Z-up) and mm scaling
            // OpenTK: X, Y(up), Z
            // Revit:  X, Z(up), -Y
            // Scale: *1000 (meters to mm)
            var cartesianPoints = new List<IfcCartesianPoint>();
            // Each node adds two points in a fixed order, top then bottom, so node k's top sits at
            // index 2k and its bottom at 2k+1. Example: node 3 uses points 6 and 7.
            foreach (var node in plate.Nodes)
            {
                Vector3 pos = node.Coordinates;

                // Calculate top and bottom surface points using normal
                Vector3 top = pos + normal * halfThickness;
                // The offset is applied before the ×1000 scaling, so Thickness is in the same
                // units as the node coordinates. Example: 0.02 gives ±0.01, a 20 mm solid after
                // scaling.
                Vector3 bottom = pos - normal * halfThickness;

                // Transform and scale to mm
                cartesianPoints.Add(model.Instances.New<IfcCartesianPoint>(p => p.SetXYZ(top.X * 1000, -top.Z * 1000, top.Y * 1000)));    // Top surface
                cartesianPoints.Add(model.Instances.New<IfcCartesianPoint>(p => p.SetXYZ(bottom.X * 1000, -bottom.Z * 1000, bottom.Y * 1000))); // Bottom surface
            }

            // Create faces for the whole solid (top, bottom, and sides)
            var faces = new List<Xbim.Ifc4.TopologyResource.IfcFace>();

            // 1. Top and bottom faces (all triangles)
            for (int i = 0; i < plate.Triangles.Count; i += 3)
            {
                // Triangle entries are node indices, doubled below to reach the matching top point
                // or doubled plus one for the bottom point.
                int idx0 = plate.Triangles[i];
                int idx1 = plate.Triangles[i + 1];
                int idx2 = plate.Triangles[i + 2];

                // Top face (counter-clockwise when viewed from outside)
                var topLoop = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcPolyLoop>();
                topLoop.Polygon.Add(cartesianPoints[idx0 * 2]);
                topLoop.Polygon.Add(cartesianPoints[idx1 * 2]);
                topLoop.Polygon.Add(cartesianPoints[idx2 * 2]);
                var topBound = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFaceOuterBound>(b =>
                {
                    b.Bound = topLoop;
                    b.Orientation = true;
                });
                var topFace = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFace>();
                topFace.Bounds.Add(topBound);
                faces.Add(topFace);

                // Bottom face (clockwise when viewed from outside, counter-clockwise from inside)
                var bottomLoop = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcPolyLoop>();
                // The bottom loop uses the same three nodes in reverse order (0, 2, 1), so its
                // face normal points opposite to the top face's.
                bottomLoop.Polygon.Add(cartesianPoints[idx0 * 2 + 1]);
                bottomLoop.Polygon.Add(cartesianPoints[idx2 * 2 + 1]);
                bottomLoop.Polygon.Add(cartesianPoints[idx1 * 2 + 1]);
                var bottomBound = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFaceOuterBound>(b =>
                {
                    b.Bound = bottomLoop;
                    b.Orientation = true;
                });
                var bottomFace = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFace>();
                bottomFace.Bounds.Add(bottomBound);
                faces.Add(bottomFace);
            }

            // 2. Side faces (for each edge, create one quad)
            for (int i = 0; i < plate.Nodes.Count; i++)
            {
                // The modulo wraps the last node back to node 0, so the nodes are treated as one
                // closed boundary loop in list order. Example: with 4 nodes the edges are 0-1,
                // 1-2, 2-3 and 3-0.
                int next = (i + 1) % plate.Nodes.Count;

                // Create a quad for this edge
                var sideLoop = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcPolyLoop>();
                // Each side quad runs top[i] → top[next] → bottom[next] → bottom[i], joining the
                // top and bottom edges of one boundary segment.
                sideLoop.Polygon.Add(cartesianPoints[i * 2]);           // top[i]
                sideLoop.Polygon.Add(cartesianPoints[next * 2]);        // top[next]
                sideLoop.Polygon.Add(cartesianPoints[next * 2 + 1]);    // bottom[next]
                sideLoop.Polygon.Add(cartesianPoints[i * 2 + 1]);       // bottom[i]

                var sideBound = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFaceOuterBound>(b =>
                {
                    b.Bound = sideLoop;
                    b.Orientation = true;
                });
                var sideFace = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFace>();
                sideFace.Bounds.Add(sideBound);
                faces.Add(sideFace);
            }

            // Create closed shell with all faces
            var closedShell = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcClosedShell>();
            foreach (var face in faces)
            {
                closedShell.CfsFaces.Add(face);
            }

            // Create BRep (Boundary Representation)
            var brep = model.Instances.New<IfcFacetedBrep>();
            // The shell gathers every top, bottom and side face; IfcFacetedBrep takes it as its
            // outer boundary, and the representation type is set to "Brep" to match.
            brep.Outer = closedShell;

            // Create shape representation with BRep
            var shape = model.Instances.New<IfcShapeRepresentation>(r =>
            {
                r.ContextOfItems = context;
                r.RepresentationIdentifier = "Body";
                r.RepresentationType = "Brep";
                r.Items.Add(brep);
            });

            var productShape = model.Instances.New<IfcProductDefinitionShape>();
            productShape.Representations.Add(shape);

            // Create placement at origin (geometry is already in global coordinates)
            var placement = model.Instances.New<IfcLocalPlacement>(lp =>
            {
                // The points were already converted and scaled into global Z-up millimetres, so
                // the placement is an identity one at the origin.
                lp.RelativePlacement = model.Instances.New<IfcAxis2Placement3D>(a =>
                {
                    a.Location = model.Instances.New<IfcCartesianPoint>(p => p.SetXYZ(0, 0, 0));
                });
            });

            ifcPlate.ObjectPlacement = placement;
            ifcPlate.Representation = productShape;

            // Like the beams, each plate gets its own containment relationship to the single
            // storey.
            model.Instances.New<IfcRelContainedInSpatialStructure>(r =>
            {
                r.RelatingStructure = storey;
                r.RelatedElements.Add(ifcPlate);
            });
        }
    }
}
