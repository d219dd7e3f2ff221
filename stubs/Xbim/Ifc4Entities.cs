// Part of a stand-in replacement for the Xbim toolkit (not the real library) used by WELRENEX's IFC export/import.
// Each concrete class lists its IFC4 attributes in file order; attributes with no property are written as $.
using System;
using System.Collections.Generic;
using System.Linq;
using Xbim.Common;
using Xbim.Ifc;
using Xbim.Ifc4.GeometricConstraintResource;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.Kernel;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.ProfileResource;
using Xbim.Ifc4.RepresentationResource;
using Xbim.Ifc4.TopologyResource;

namespace Xbim.Ifc4.Interfaces
{
    public interface IIfcProduct
    {
        int EntityLabel { get; }
        string Name { get; }
        string GlobalId { get; }
        ExpressType ExpressType { get; }
    }
}

namespace Xbim.Ifc4.Kernel
{
    public abstract class IfcRoot : StepEntity
    {
        /// <summary>
        /// OwnerHistory has no property, so it is always written as $. Xbim, given editor
        /// credentials, fills it with an IfcOwnerHistory for each new IfcRoot entity.
        /// </summary>
        internal const string RootAttributes = "GlobalId,OwnerHistory,Name,Description";
        internal const string ProductAttributes = RootAttributes + ",ObjectType,ObjectPlacement,Representation";
        /// <summary>
        /// GlobalId and Name are plain strings here. Xbim types them as IfcGloballyUniqueId and
        /// IfcLabel?, which convert implicitly from string, so assignments look alike but reads
        /// give a string instead of those wrapper types.
        /// </summary>
        public string GlobalId { get; set; } = StepWriter.NewGlobalId();
        public string Name { get; set; }
        public string Description { get; set; }
    }
    public abstract class IfcObjectDefinition : IfcRoot { }
    /// <summary>
    /// Xbim derives IfcProduct from IfcObject, which carries ObjectType. This stub has no
    /// IfcObject, so ObjectType is always written as $ and is dropped when a file is read.
    /// </summary>
    public abstract class IfcProduct : IfcObjectDefinition, IIfcProduct
    {
        public IfcObjectPlacement ObjectPlacement { get; set; }
        public IfcProductRepresentation Representation { get; set; }
    }
    public class IfcProject : IfcObjectDefinition
    {
        internal override string StepAttributes => RootAttributes + ",ObjectType,LongName,Phase,RepresentationContexts,UnitsInContext";
        public List<IfcRepresentationContext> RepresentationContexts { get; } = new List<IfcRepresentationContext>();
        public IfcUnitAssignment UnitsInContext { get; set; }
        /// <summary>SIUnitsUK: millimetre lengths, square and cubic metres, radians.</summary>
        public void Initialize(ProjectUnits units)
        {
            // The units argument is never read: this stub always assigns the four SI units below,
            // whereas Xbim picks the units from the value passed.
            IfcSIUnit Unit(IfcUnitEnum type, IfcSIUnitName name, IfcSIPrefix? prefix = null) =>
                Model.Instances.New<IfcSIUnit>(u => { u.UnitType = type; u.Name = name; u.Prefix = prefix; });
            var list = new[]
            {
                Unit(IfcUnitEnum.LENGTHUNIT, IfcSIUnitName.METRE, IfcSIPrefix.MILLI),
                Unit(IfcUnitEnum.AREAUNIT, IfcSIUnitName.SQUARE_METRE),
                Unit(IfcUnitEnum.VOLUMEUNIT, IfcSIUnitName.CUBIC_METRE),
                Unit(IfcUnitEnum.PLANEANGLEUNIT, IfcSIUnitName.RADIAN)
            };
            UnitsInContext = Model.Instances.New<IfcUnitAssignment>(a => a.Units.AddRange(list));
        }
    }
    public class IfcRelAggregates : IfcRoot
    {
        internal override string StepAttributes => RootAttributes + ",RelatingObject,RelatedObjects";
        public IfcObjectDefinition RelatingObject { get; set; }
        public List<IfcObjectDefinition> RelatedObjects { get; } = new List<IfcObjectDefinition>();
    }
}

namespace Xbim.Ifc4.ProductExtension
{
    public abstract class IfcSpatialStructureElement : IfcProduct { }
    public class IfcSite : IfcSpatialStructureElement
    {
        internal override string StepAttributes => ProductAttributes +
            ",LongName,CompositionType,RefLatitude,RefLongitude,RefElevation,LandTitleNumber,SiteAddress";
    }
    public class IfcBuilding : IfcSpatialStructureElement
    {
        internal override string StepAttributes => ProductAttributes +
            ",LongName,CompositionType,ElevationOfRefHeight,ElevationOfTerrain,BuildingAddress";
    }
    public class IfcBuildingStorey : IfcSpatialStructureElement
    {
        internal override string StepAttributes => ProductAttributes + ",LongName,CompositionType,Elevation";
    }
    /// <summary>Note the IFC4 order: RelatedElements comes before RelatingStructure.</summary>
    public class IfcRelContainedInSpatialStructure : IfcRoot
    {
        internal override string StepAttributes => RootAttributes + ",RelatedElements,RelatingStructure";
        public List<IfcProduct> RelatedElements { get; } = new List<IfcProduct>();
        public IfcSpatialStructureElement RelatingStructure { get; set; }
    }
}

namespace Xbim.Ifc4.SharedBldgElements
{
    /// <summary>
    /// Tag and PredefinedType have no properties, so they are always written as $ and ignored when
    /// a file is read; Xbim exposes both.
    /// </summary>
    public class IfcBeam : IfcProduct { internal override string StepAttributes => ProductAttributes + ",Tag,PredefinedType"; }
    public class IfcPlate : IfcProduct { internal override string StepAttributes => ProductAttributes + ",Tag,PredefinedType"; }
}

namespace Xbim.Ifc4.GeometricConstraintResource
{
    public abstract class IfcObjectPlacement : StepEntity { }
    public class IfcLocalPlacement : IfcObjectPlacement
    {
        internal override string StepAttributes => "PlacementRelTo,RelativePlacement";
        public IfcObjectPlacement PlacementRelTo { get; set; }
        public IfcAxis2Placement3D RelativePlacement { get; set; }
    }
}

namespace Xbim.Ifc4.GeometryResource
{
    public abstract class IfcRepresentationItem : StepEntity { }
    public class IfcCartesianPoint : IfcRepresentationItem
    {
        internal override string StepAttributes => "Coordinates";
        public List<double> Coordinates { get; } = new List<double>();
        public void SetXYZ(double x, double y, double z) { Coordinates.Clear(); Coordinates.AddRange(new[] { x, y, z }); }
    }
    public class IfcDirection : IfcRepresentationItem
    {
        internal override string StepAttributes => "DirectionRatios";
        public List<double> DirectionRatios { get; } = new List<double>();
        public void SetXYZ(double x, double y, double z) { DirectionRatios.Clear(); DirectionRatios.AddRange(new[] { x, y, z }); }
    }
    public class IfcAxis2Placement3D : IfcRepresentationItem
    {
        internal override string StepAttributes => "Location,Axis,RefDirection";
        public IfcCartesianPoint Location { get; set; }
        public IfcDirection Axis { get; set; }
        public IfcDirection RefDirection { get; set; }
    }
}

namespace Xbim.Ifc4.GeometricModelResource
{
    public class IfcExtrudedAreaSolid : IfcRepresentationItem
    {
        internal override string StepAttributes => "SweptArea,Position,ExtrudedDirection,Depth";
        public IfcProfileDef SweptArea { get; set; }
        public IfcAxis2Placement3D Position { get; set; }
        public IfcDirection ExtrudedDirection { get; set; }
        public double Depth { get; set; }
    }
    public class IfcFacetedBrep : IfcRepresentationItem
    {
        internal override string StepAttributes => "Outer";
        public IfcClosedShell Outer { get; set; }
    }
}

namespace Xbim.Ifc4.TopologyResource
{
    public class IfcPolyLoop : IfcRepresentationItem
    {
        internal override string StepAttributes => "Polygon";
        public List<IfcCartesianPoint> Polygon { get; } = new List<IfcCartesianPoint>();
    }
    public class IfcFaceOuterBound : IfcRepresentationItem
    {
        internal override string StepAttributes => "Bound,Orientation";
        public IfcPolyLoop Bound { get; set; }
        public bool Orientation { get; set; }
    }
    public class IfcFace : IfcRepresentationItem
    {
        internal override string StepAttributes => "Bounds";
        public List<IfcFaceOuterBound> Bounds { get; } = new List<IfcFaceOuterBound>();
    }
    public class IfcClosedShell : IfcRepresentationItem
    {
        internal override string StepAttributes => "CfsFaces";
        public List<IfcFace> CfsFaces { get; } = new List<IfcFace>();
    }
}

namespace Xbim.Ifc4.ProfileResource
{
    public enum IfcProfileTypeEnum { CURVE, AREA }
    /// <summary>Profiles are centred on their bounding box; Position is not modelled and is written as $.</summary>
    public abstract class IfcProfileDef : StepEntity
    {
        internal const string ProfileAttributes = "ProfileType,ProfileName,Position";
        public IfcProfileTypeEnum ProfileType { get; set; }
    }
    public class IfcRectangleProfileDef : IfcProfileDef
    {
        internal override string StepAttributes => ProfileAttributes + ",XDim,YDim";
        public double XDim { get; set; }
        public double YDim { get; set; }
    }
    public class IfcCircleProfileDef : IfcProfileDef
    {
        internal override string StepAttributes => ProfileAttributes + ",Radius";
        public double Radius { get; set; }
    }
    public class IfcLShapeProfileDef : IfcProfileDef
    {
        internal override string StepAttributes => ProfileAttributes + ",Depth,Width,Thickness,FilletRadius,EdgeRadius,LegSlope";
        public double Depth { get; set; }
        public double? Width { get; set; }
        public double Thickness { get; set; }
    }
    public class IfcCShapeProfileDef : IfcProfileDef
    {
        internal override string StepAttributes => ProfileAttributes + ",Depth,Width,WallThickness,Girth,InternalFilletRadius";
        public double Depth { get; set; }
        public double Width { get; set; }
        public double WallThickness { get; set; }
        public double Girth { get; set; }
    }
    /// <summary>Unlike the L and C profiles, the width comes before the depth.</summary>
    public class IfcIShapeProfileDef : IfcProfileDef
    {
        internal override string StepAttributes => ProfileAttributes +
            ",OverallWidth,OverallDepth,WebThickness,FlangeThickness,FilletRadius,FlangeEdgeRadius,FlangeSlope";
        public double OverallWidth { get; set; }
        public double OverallDepth { get; set; }
        public double WebThickness { get; set; }
        public double FlangeThickness { get; set; }
    }
}

namespace Xbim.Ifc4.RepresentationResource
{
    public abstract class IfcRepresentationContext : StepEntity { }
    public class IfcGeometricRepresentationContext : IfcRepresentationContext
    {
        internal override string StepAttributes =>
            "ContextIdentifier,ContextType,CoordinateSpaceDimension,Precision,WorldCoordinateSystem,TrueNorth";
        public string ContextType { get; set; }
        public int CoordinateSpaceDimension { get; set; }
        public double? Precision { get; set; }
        public IfcAxis2Placement3D WorldCoordinateSystem { get; set; }
    }
    public class IfcShapeRepresentation : StepEntity
    {
        internal override string StepAttributes => "ContextOfItems,RepresentationIdentifier,RepresentationType,Items";
        public IfcRepresentationContext ContextOfItems { get; set; }
        public string RepresentationIdentifier { get; set; }
        public string RepresentationType { get; set; }
        public List<IfcRepresentationItem> Items { get; } = new List<IfcRepresentationItem>();
    }
    public abstract class IfcProductRepresentation : StepEntity { }
    public class IfcProductDefinitionShape : IfcProductRepresentation
    {
        internal override string StepAttributes => "Name,Description,Representations";
        public List<IfcShapeRepresentation> Representations { get; } = new List<IfcShapeRepresentation>();
    }
}

namespace Xbim.Ifc4.MeasureResource
{
    /// <summary>
    /// Only the values the exporter writes are defined, where Xbim's enums carry the full IFC4
    /// sets. When reading, a name not defined here leaves the property at its default: null for
    /// Prefix, LENGTHUNIT for UnitType and METRE for Name.
    /// </summary>
    public enum IfcUnitEnum { LENGTHUNIT, AREAUNIT, VOLUMEUNIT, PLANEANGLEUNIT }
    public enum IfcSIPrefix { MILLI }
    public enum IfcSIUnitName { METRE, SQUARE_METRE, CUBIC_METRE, RADIAN }
    public class IfcUnitAssignment : StepEntity
    {
        internal override string StepAttributes => "Units";
        public List<IfcSIUnit> Units { get; } = new List<IfcSIUnit>();
    }
    /// <summary>Dimensions is derived and written as *.</summary>
    public class IfcSIUnit : StepEntity
    {
        internal override string StepAttributes => "*Dimensions,UnitType,Prefix,Name";
        public IfcUnitEnum UnitType { get; set; }
        public IfcSIPrefix? Prefix { get; set; }
        public IfcSIUnitName Name { get; set; }
    }
}

namespace Xbim.Ifc4.UtilityResource
{
    public struct IfcGloballyUniqueId
    {
        /// <summary>
        /// The Guid of a 22-digit IFC GlobalId: the first digit holds the top 2 bits, each other
        /// digit 6 more; the 16 bytes are in the order the Guid's text shows them.
        /// </summary>
        public static Guid ConvertFromBase64(string base64StrId)
        {
            var bytes = new byte[16];
            int bit = 0;
            for (int d = 0; d < 22; d++)
            {
                int value = StepWriter.GlobalIdDigits.IndexOf(base64StrId[d]);
                if (value < 0) throw new FormatException("Not an IFC GlobalId: " + base64StrId);
                for (int k = d == 0 ? 1 : 5; k >= 0; k--, bit++)
                    bytes[bit >> 3] |= (byte)((value >> k & 1) << (7 - (bit & 7)));
            }
            return new Guid(string.Concat(bytes.Select(b => b.ToString("x2"))));
        }
    }
}
