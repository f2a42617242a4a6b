/*
 * An immutable record of one Salesforce object's schema: boolean capability flags, names and
 * labels, a string-keyed URL map and optional nested collections of action overrides, child
 * relationships, fields and scopes. It derives from JsonRecord, and its init-only properties can
 * be set only while the instance is created, so later code reads a fixed snapshot.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Channels;
using Microsoft.Extensions.Primitives;
using NetCoreForce.Client;

namespace UniversalMigrator.Connectivity.SalesForceBase;

/// <summary>
/// Record equality compares every property, but the immutable collection properties compare by
/// reference, so two instances with equal contents in separately built collections are unequal.
/// </summary>
internal record SchemaJsonRaw
    : JsonRecord
{
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
    public bool Activateable { get; init; }
    public string AssociateEntityType { get; init; }
    public string AssociateParentEntity { get; init; }
    public bool Createable { get; init; }
    public bool Custom { get; init; }
    public bool CustomSetting { get; init; }
    public bool DeepCloneable { get; init; }
    public bool Deletable { get; init; }
    public bool DeprecatedAndHidden { get; init; }
    public bool FeedEnabled { get; init; }
    public bool HasSubtypes { get; init; }
    public bool IsInterface { get; init; }
    public bool IsSubtype { get; init; }
    public string KeyPrefix { get; init; }
    public string Label { get; init; }
    public string LabelPlural { get; init; }
    public bool Layoutable { get; init; }
    public bool Mergeable { get; init; }
    public bool MruEnabled { get; init; }
    public string Name { get; init; }
    public bool Queryable { get; init; }
    public bool Replicateable { get; init; }
    public bool Retrieveable { get; init; }
    public bool Searchable { get; init; }
    public bool Triggerable { get; init; }
    public bool Undeletable { get; init; }
    public bool Updateable { get; init; }
    public ImmutableDictionary<string, string> Urls { get; init; }

    /// <summary>
    /// The nullable wrapper lets an absent collection be null rather than a default ImmutableArray,
    /// whose enumeration throws; check HasValue before reading.
    /// </summary>
    public ImmutableArray<SchemaJsonActionOverride>? ActionOverrides { get; init; }
    public ImmutableArray<SchemaJsonChildRelationship>? ChildRelationships { get; init; }
    public bool CompactLayoutable { get; init; }
    public string DefaultImplementation { get; init; }
    public string ExtendedBy { get; init; }
    public string ExtendsInterfaces { get; init; }
    public ImmutableArray<FieldJson>? Fields { get; init; }
    public string ImplementedBy { get; init; }
    public string ImplementsInterfaces { get; init; }
    
    /// <summary>
    /// These object-typed members hold values of no fixed type, so callers must test the runtime
    /// type before use.
    /// </summary>
    public object ListViewable { get; init; }
    public object LookupLayoutable { get; init; }
    public object RecordTypeInfos { get; init; }
    public object NamedLayoutInfos { get; init; }
    public object SearchLayoutable { get; init; }
    
    public ImmutableArray<SchemaJsonScope>? SupportedScopes { get; init; }
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
}
