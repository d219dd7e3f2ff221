// Part of a stand-in replacement for the Xbim toolkit (not the real library) used by WELRENEX's IFC export/import.
using System;
using System.Collections.Generic;
using System.IO;
using Xbim.Common;
using Xbim.Common.Step21;
using Xbim.Ifc;
using Xbim.IO;
using Xbim.IO.Memory;
using Xbim.ModelGeometry.Scene;

namespace Xbim.IO
{
    /// <summary>Accepted for compatibility; the stub always keeps the model in memory.</summary>
    public enum XbimStoreType { InMemoryModel, EsentDatabase }
}

namespace Xbim.IO.Memory
{
    /// <summary>The model's entities, keyed and ordered by their STEP label.</summary>
    public class EntityCollection
    {
        private readonly SortedDictionary<int, StepEntity> entities = new SortedDictionary<int, StepEntity>();
        private readonly IfcStore model;
        private int maxLabel;

        internal EntityCollection(IfcStore model) { this.model = model; }

        public StepEntity this[int label] => entities.TryGetValue(label, out var e) ? e : null;

        public T New<T>() where T : StepEntity, new() => New<T>(null);

        /// <summary>Labels and adds the entity before running the initializer, so initializers may nest.</summary>
        public T New<T>(Action<T> initializer) where T : StepEntity, new()
        {
            var entity = new T();
            Add(entity, maxLabel + 1);
            initializer?.Invoke(entity);
            return entity;
        }

        internal void Add(StepEntity entity, int label)
        {
            entity.EntityLabel = label;
            entity.Model = model;
            entities[label] = entity;
            maxLabel = Math.Max(maxLabel, label);
        }

        internal IEnumerable<StepEntity> InLabelOrder => entities.Values;
    }
}

namespace Xbim.Ifc
{
    public class XbimEditorCredentials
    {
        public string ApplicationDevelopersName { get; set; }
        public string ApplicationFullName { get; set; }
        public string ApplicationIdentifier { get; set; }
        public string ApplicationVersion { get; set; }
        public string EditorsFamilyName { get; set; }
        public string EditorsGivenName { get; set; }
        public string EditorsOrganisationName { get; set; }
    }

    /// <summary>Commit only marks the transaction; there is no rollback.</summary>
    public class XbimTransaction : IDisposable
    {
        internal bool Committed { get; private set; }
        public void Commit() => Committed = true;
        public void Dispose() { }
    }

    public class IfcStore : IDisposable
    {
        private IfcStore(XbimEditorCredentials credentials, XbimSchemaVersion schema)
        {
            Credentials = credentials;
            Schema = schema;
            Instances = new EntityCollection(this);
        }

        internal XbimEditorCredentials Credentials { get; }
        internal XbimSchemaVersion Schema { get; set; }
        public EntityCollection Instances { get; }
        public XbimGeometryStore GeometryStore { get; } = new XbimGeometryStore();

        public static IfcStore Create(XbimEditorCredentials credentials, XbimSchemaVersion schema, XbimStoreType storeType) =>
            new IfcStore(credentials, schema);

        /// <summary>Reads an ISO 10303-21 IFC4 file; labels are kept as in the file.</summary>
        public static IfcStore Open(string path)
        {
            var store = new IfcStore(new XbimEditorCredentials(), XbimSchemaVersion.Ifc4);
            StepReader.Read(File.ReadAllText(path), store);
            return store;
        }

        public XbimTransaction BeginTransaction(string name) => new XbimTransaction();

        /// <summary>Always writes ISO 10303-21 text, overwriting the file.</summary>
        public void SaveAs(string path) => File.WriteAllText(path, StepWriter.Write(this, Path.GetFileName(path)));

        public void Dispose() { }
    }
}
