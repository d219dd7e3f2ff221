// Part of a stand-in replacement for the Xbim toolkit (not the real library) used by WELRENEX's IFC export/import.
using System;
using Xbim.Ifc;

namespace Xbim.Common
{
    public enum ProjectUnits { SIUnitsUK }

    public class ExpressType
    {
        internal ExpressType(Type type) { Type = type; }
        public Type Type { get; }
    }

    /// <summary>Base of every entity held in a model; StepAttributes lists the IFC4 attributes in file order.</summary>
    public abstract class StepEntity
    {
        public int EntityLabel { get; internal set; }
        internal IfcStore Model { get; set; }
        public ExpressType ExpressType => new ExpressType(GetType());
        internal abstract string StepAttributes { get; }
        internal virtual string StepName => GetType().Name.ToUpperInvariant();
    }

    /// <summary>An entity read from a file whose class the stub does not model.</summary>
    internal sealed class UnknownEntity : StepEntity
    {
        private readonly string name;
        internal UnknownEntity(string name) { this.name = name; }
        internal override string StepAttributes => "";
        internal override string StepName => name;
    }
}

namespace Xbim.Common.Step21
{
    public enum XbimSchemaVersion { Ifc4, Ifc4x1 }
}
